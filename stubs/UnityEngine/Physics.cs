// Stand-in of the Unity engine's API: audio, sprites and 2D physics. Contacts are reported by the host
// (EngineLoop.Contact); Physics2D.Raycast and Gizmos only compile.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool playing;
        float playStart, oneShotEnd = -1f;
        public AudioClip clip;
        public bool mute, loop, playOnAwake = true;
        public AudioClip lastOneShot { get; private set; }

        public bool isPlaying
            => (playing && clip != null && (loop || Time.time - playStart < clip.length)) || Time.time < oneShotEnd;
        public void Play() { playing = true; playStart = Time.time; }
        public void Stop() { playing = false; oneShotEnd = -1f; }
        /// <summary>
        /// volumeScale is ignored and no sound is produced; only the clip and the time it would end
        /// are recorded, which isPlaying then reads.
        /// </summary>
        public void PlayOneShot(AudioClip shot, float volumeScale = 1f)
        {
            if (shot == null) return;
            lastOneShot = shot;
            oneShotEnd = Math.Max(oneShotEnd, Time.time + shot.length);
        }
        void Awake() { if (playOnAwake && clip != null) Play(); }
        void OnDisable() => Stop();
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public bool flipX;
        public Color color = Color.white;
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        // True for a contact that the host reported, until one of the two is destroyed.
        public bool IsTouching(Collider2D collider) => collider && PlayerLoop.EngineLoop.Touching(gameObject, collider.gameObject);
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Collider2D collider => gameObject.GetComponent<Collider2D>();
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => new RaycastHit2D();
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
