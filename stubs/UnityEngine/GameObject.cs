// Stand-in for Unity's engine: GameObject, with its components, tag, activity and the static finds.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            activeSelf = true;
            Attach(new Transform());
            Host.objects.Add(this);
        }

        public string tag { get; set; }
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            activeSelf = value;
            Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            Host.Awaken(this);
            return component;
        }

        T Attach<T>(T component) where T : Component
        {
            component.owner = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        /// <summary>
        /// A method that no script on the object has is skipped silently here, while Unity's
        /// SendMessage logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName) => Host.Send(this, methodName, null);

        internal GameObject CopyInto(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components.Skip(1))
            {
                var clone = copy.Attach(component.Copy());
                clone.awoken = clone.started = false;
            }
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.CopyInto(copy.transform);
            return copy;
        }

        internal static IEnumerable<GameObject> Active => Host.objects.Where(o => o && o.activeInHierarchy);
        public static GameObject Find(string name) => Active.FirstOrDefault(o => o.name == name);
        /// <summary>
        /// A tag that is not defined gives null here, while Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Active.FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(o => o.tag == tag).ToArray();
    }
}
