// Stand-in for the Unity engine (UnityEngine): objects, components and behaviours, written from
// what the game's scripts call. No Unity code; the life cycle is run by Engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() =>
            Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = original.Clone(original.name + "(Clone)", parent);
            if (copy.activeInHierarchy) Engine.Awaken(copy);
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((Time.time + t, obj));

        /// <summary>
        /// Marks any object it is given, with no root check; Unity keeps only root objects this way
        /// and warns for one that has a parent.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        internal Object Copy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Compares the whole name; Unity's Find also treats a name containing '/' as a path
        /// through parents.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy && !Engine.building) Engine.Awaken(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy && !Engine.building) Engine.Awaken(this);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour c in components.OfType<MonoBehaviour>().ToArray())
                if (!destroyed) Engine.Call(c, methodName, value);
        }

        internal GameObject Clone(string name, Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.rotation = transform.rotation;
            copy.transform.SetParent(parent);
            foreach (Component c in components)
            {
                Component part = (Component)c.Copy();
                part.gameObject = copy;
                part.awoken = part.started = false;
                copy.components.Add(part);
            }
            foreach (Transform child in transform.children) child.gameObject.Clone(child.name, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>The engine's own components act here when their object first becomes active.</summary>
        internal virtual void OnAwake() { }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
