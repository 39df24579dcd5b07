// Stand-in for Unity's engine: Object, Component and MonoBehaviour, with Unity's rules for copies,
// destruction, invokes and coroutines, kept plain.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        internal virtual bool Alive => !destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && obj.Alive;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !a && !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies a GameObject with its children and components, out of any parent.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Anything but a GameObject leaves source null and is not handled here, while Unity's
            // Instantiate also takes a component, copies its GameObject and returns the copy's
            // matching component.
            var source = original as GameObject;
            var copy = source.CopyInto(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            Host.Awaken(copy);
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float seconds) => Host.Destroy(obj, seconds);
        public static void DontDestroyOnLoad(Object target) => Host.Keep(target);
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;
        internal override bool Alive => !destroyed && owner.Alive;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(string type) => owner.GetComponent(type);
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);
        public void Invoke(string methodName, float time) => Host.Schedule(this, methodName, null, time);
        public void StartCoroutine(IEnumerator routine) => Host.Schedule(this, null, routine, 0);
        public void StartCoroutine(string methodName) =>
            Host.Schedule(this, methodName, (IEnumerator)GetType().GetMethod(methodName, Host.Members).Invoke(this, null), 0);
        public void StopCoroutine(string methodName) => Host.Stop(this, methodName);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The name is dropped; Unity lists the script under it in the editor's Add Component menu.
        /// </summary>
        public AddComponentMenu(string menuName) { }
    }
}
