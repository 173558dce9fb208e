// Part of the engine stand-in (stubs/UnityEngine): objects, components and their hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;
        internal virtual bool dead => destroyed;

        public static void Destroy(Object obj) => EngineHost.Destroy(obj);

        /// <summary>Keeps the root of the object's hierarchy through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // The root is kept even when target is a child, whereas Unity's DontDestroyOnLoad only
            // works on root objects and warns for others.
            go.root.keep = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = EngineHost.Clone(original, null);
            copy.transform.SetPositionAndRotation(position, rotation);
            if (copy.activeSelf) EngineHost.Wake(copy);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object => Found<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Found<T>().ToArray();
        static IEnumerable<T> Found<T>() => EngineHost.Live().SelectMany(go => go.components.OfType<T>());

        internal Object Copy() => (Object)MemberwiseClone();

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.dead, bNull = b is null || b.dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && dead;
        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        internal bool isPrefab;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => !destroyed && activeInHierarchy && !root.isPrefab;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            EngineHost.components.Add(c);
            c.Attached();
            if (live) EngineHost.Awake(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (live) EngineHost.Wake(this);
        }

        /// <summary>Calls the named method on every component of this object, as the physics engine's messages do.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!live) return;
            foreach (Component c in components.ToArray())
                EngineHost.Call(c, methodName, value);
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.Live().Where(go => go.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal bool awoken, started;
        internal override bool dead => destroyed || gameObject.destroyed;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>Runs when the component is added, before its Awake.</summary>
        internal virtual void Attached() { }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.Start(this, routine);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal int startFrame;
        internal float scaledWait, realWait;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set
            {
                Quaternion q = value.Normalized();
                localRotation = parentTransform == null ? q : Quaternion.Inverse(parentTransform.rotation) * q;
            }
        }

        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Rotate(Vector3 eulers) => localRotation = (localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z)).Normalized();

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public Transform GetChild(int index) => children[index];
    }
}
