// Stand-in for the Unity engine (UnityEngine): objects, components and scripts, with only the members
// that src/, stubs/ and player/ call. Plain C#: nothing is rendered, positions are world positions.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned in this stub: passing a component makes the cast
            // give null and the call throw, whereas Unity clones the component's whole object and
            // returns the copied component.
            return (original as GameObject).Clone("(Clone)") as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            (clone as GameObject).transform.position = position;
            return clone;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        public static void Destroy(Object target)
        {
            // Destroying a component here removes its whole GameObject, whereas Unity's Destroy
            // removes only that component.
            Engine.Destroy((target as Component)?.gameObject ?? (GameObject)target);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Components<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool live = true, kept, activeSelf = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        /// <summary>
        /// Inactive children are searched too, whereas Unity's parameterless
        /// GetComponentsInChildren and GetComponentInChildren skip inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() { return Tree().SelectMany(g => g.components).OfType<T>().ToArray(); }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));
        }

        public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }

        internal GameObject Clone(string suffix)
        {
            GameObject clone = new GameObject(name + suffix) { tag = tag, activeSelf = activeSelf };
            clone.components = components.Select(c => c.Copy(clone)).ToList();
            clone.transform = clone.GetComponent<Transform>();
            foreach (Transform child in transform.children)
                child.gameObject.Clone("").transform.parent = clone.transform;
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        internal virtual Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        internal override Component Copy(GameObject owner)
        {
            Transform copy = (Transform)base.Copy(owner);
            copy.children = new List<Transform>();
            copy.parentTransform = null;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RequireComponent : System.Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds no required component, as Unity would.
        /// </summary>
        public RequireComponent(System.Type type) { }
    }
}
