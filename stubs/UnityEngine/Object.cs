// Stand-in of the Unity engine's API: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
// The engine's behaviour behind them (messages, activation, Instantiate, Destroy, Find) is in EngineLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.PlayerLoop;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        static int lastId;
        readonly int instanceId = ++lastId;
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => instanceId;
        /// <summary>
        /// Uses the short type name, as in "Player (GameObject)", where Unity prints the full name,
        /// as in "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)EngineLoop.Instantiate(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)EngineLoop.Instantiate(original, position, rotation);
        public static void Destroy(Object obj) => EngineLoop.Destroy(obj);
        public static void DontDestroyOnLoad(Object target) => EngineLoop.Keep(target);
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var c in EngineLoop.FindAll(typeof(T))) return (T)(Object)c;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object => EngineLoop.FindAll(typeof(T)).ConvertAll(c => (T)(Object)c).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, isPrefab, kept;
        internal int order;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            EngineLoop.Register(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted in this stub; Unity throws when a tag that is not defined in its
        /// tag list is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => EngineLoop.SetActive(this, value);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => EngineLoop.AddComponent(this, type, true);

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            foreach (var c in GetComponentsInChildren<T>(includeInactive)) return c;
            return default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }
        static void Collect<T>(GameObject g, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            foreach (var c in g.components) if (!c.destroyed && c is T t) found.Add(t);
            foreach (var child in g.transform.children.ToArray()) Collect(child.gameObject, includeInactive, found);
        }
        public T GetComponentInParent<T>()
        {
            // Walks up the parents whether or not their objects are active, whereas Unity's
            // GetComponentInParent without includeInactive passes over inactive objects.
            for (var t = transform; !(t is null); t = t.parent)
            {
                var c = t.gameObject.GetComponent(typeof(T));
                if (!(c is null)) return (T)(object)c;
            }
            return default;
        }

        /// <summary>
        /// Matches the whole name exactly, so a path such as "Parent/Child" finds only an object
        /// literally named that, unlike Unity, which follows such paths down the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => EngineLoop.FindObject(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.FindObject(g => g.tag == tag);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        internal bool enabledSelf = true, awakened, onEnableSent;
        public bool enabled { get => enabledSelf; set => EngineLoop.SetEnabled(this, value); }
        public bool isActiveAndEnabled => enabledSelf && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<EngineLoop.Invocation> invocations = new List<EngineLoop.Invocation>();
        internal readonly List<EngineLoop.Routine> routines = new List<EngineLoop.Routine>();

        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => invocations.Add(new EngineLoop.Invocation(methodName, Time.time + time, repeatRate));
        public void CancelInvoke() => invocations.Clear();
        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartRoutine(this, routine);
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;

        public Vector3 position
        {
            // There is no scale in this stub, so a parent's scale never stretches the local offset
            // as it does in Unity; only the parent's rotation and position apply.
            get => parentT is null ? localPos : parentT.position + parentT.rotation * localPos;
            set => localPos = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }
        public Quaternion rotation
        {
            get => parentT is null ? localRot : parentT.rotation * localRot;
            set => localRot = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        // Moves in local space: turned 180° about y, +x goes toward world -x.
        public void Translate(Vector3 translation) => position += rotation * translation;

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            bool wasActive = go.activeInHierarchy;
            parentT?.children.Remove(this);
            parentT = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            EngineLoop.HierarchyChanged(go, wasActive);
        }
        public Transform root => parentT is null ? this : parentT.root;
        /// <summary>
        /// A root object gives 0 here, while Unity gives its index among the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() => parentT is null ? 0 : parentT.children.IndexOf(this);
        public void SetAsLastSibling()
        {
            if (parentT is null) { go.order = EngineLoop.NextOrder(); return; }
            parentT.children.Remove(this);
            parentT.children.Add(this);
        }
    }

    public class Coroutine { }
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
}
