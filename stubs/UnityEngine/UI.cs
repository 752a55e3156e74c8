// Stand-in of the Unity engine's API: UnityEngine.UI (Text, Image, Button, Slider), UnityEngine.Events
// and UnityEngine.EventSystems (EventSystem.RaycastAll over the active Images).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.PlayerLoop;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        /// <summary>The size of the rectangle that a pointer hits, around the object's position.</summary>
        public Vector2 size = new Vector2(100, 100);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        Sprite overrideSpriteValue;
        public Sprite sprite;
        public Sprite overrideSprite { get => overrideSpriteValue ? overrideSpriteValue : sprite; set => overrideSpriteValue = value; }
    }

    public class Selectable : Behaviour
    {
        Image targetImage;
        public bool interactable = true;
        public Image image { get => targetImage ? targetImage : GetComponent<Image>(); set => targetImage = value; }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // A click calls the listeners only while the button is active and interactable.
        public void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored here, so a click with any pointer button counts, unlike Unity's
            // Button, which reacts only to the left button.
            if (!isActiveAndEnabled || !interactable) return;
            onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        float current;
        public float minValue = 0f, maxValue = 1f;
        /// <summary>
        /// Setting value only clamps it into minValue to maxValue, while Unity's Slider also
        /// invokes its onValueChanged event, which this one does not have.
        /// </summary>
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }
        void OnEnable() => current = this;
        void OnDisable() { if (current == this) current = null; }

        // The active Images with raycastTarget under the pointer, topmost (drawn last) first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<(List<int> key, GameObject g)>();
            foreach (var g in EngineLoop.SceneObjects)
            {
                var img = g.GetComponent<UI.Image>();
                if (img == null || !img.isActiveAndEnabled || !img.raycastTarget) continue;
                Vector2 p = g.transform.position;
                // A hit is a box of Graphic.size centred on the transform position, with no canvas
                // or camera, unlike Unity, whose raycasters test each RectTransform.
                if (Math.Abs(eventData.position.x - p.x) <= img.size.x / 2 && Math.Abs(eventData.position.y - p.y) <= img.size.y / 2)
                    hits.Add((DrawOrder(g.transform), g));
            }
            hits.Sort((a, b) => Compare(b.key, a.key));
            foreach (var hit in hits) raycastResults.Add(new RaycastResult { gameObject = hit.g });
        }
        static List<int> DrawOrder(Transform t)
        {
            var key = t.parent == null ? new List<int> { t.gameObject.order } : DrawOrder(t.parent);
            if (t.parent != null) key.Add(t.GetSiblingIndex());
            return key;
        }
        static int Compare(List<int> a, List<int> b)
        {
            for (int i = 0; i < Math.Min(a.Count, b.Count); i++) if (a[i] != b[i]) return a[i].CompareTo(b[i]);
            return a.Count.CompareTo(b.Count);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName) => EngineLoop.RequestLoad(sceneName);
        public static Scene GetActiveScene() => new Scene { name = EngineLoop.activeScene };
    }
}
