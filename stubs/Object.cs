// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        internal virtual bool IsDestroyed => destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as the scripts' `== null` checks expect.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.IsDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.IsDestroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsDestroyed;
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Gives the name alone, whereas Unity's ToString adds the type in brackets after the name.
        /// </summary>
        public override string ToString() => name;

        public static Object Instantiate(Object original) => Engine.Clone(original, null, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Clone(original, position, rotation);

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) Engine.ScheduleDestroy(obj, t);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal bool active = true;

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public bool activeInHierarchy =>
            active && !IsDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.roots.Add(this);
        }

        internal bool InScene => !IsDestroyed && !transform.root.gameObject.isAsset;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (component is Behaviour b && b.Running && !Engine.loading && InScene) Engine.Send(b, "OnEnable");
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            var before = Engine.RunningBehaviours(this);
            active = value;
            if (Engine.loading || !InScene) return;
            Engine.ActiveChanged?.Invoke(this);
            var after = Engine.RunningBehaviours(this);
            foreach (Behaviour b in before.Except(after))
            {
                Engine.StopCoroutines(b as MonoBehaviour);
                Engine.Send(b, "OnDisable");
            }
            foreach (Behaviour b in after.Except(before)) Engine.Send(b, "OnEnable");
        }

        /// <summary>
        /// Compares the whole string with each name, so a slash-separated path finds nothing unless
        /// some name equals it exactly, whereas Unity follows such a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.ActiveObjects().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that no active object carries gives null in this stub, and no tag is checked
        /// against a list of defined tags, whereas Unity throws when the tag is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.ActiveObjects().FirstOrDefault(g => g.tag == tag);
        /// <summary>
        /// An undefined tag gives an empty array here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.ActiveObjects().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool IsDestroyed => destroyed || gameObject == null || gameObject.destroyed;

        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        // Called once a frame for components of active objects; engine parts override it.
        internal virtual void EngineUpdate() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool started;

        internal bool Running => isEnabled && !IsDestroyed && gameObject.activeInHierarchy;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                bool was = Running;
                isEnabled = value;
                if (Engine.loading || !gameObject.InScene || was == Running) return;
                Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = Engine.FindMethod(GetType(), methodName);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
                return null;
            }
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public void StopAllCoroutines() => Engine.StopCoroutines(this);

        public void Invoke(string methodName, float time) => Engine.ScheduleInvoke(this, methodName, time);

        public static void print(object message) => Debug.Log(message);
    }
}
