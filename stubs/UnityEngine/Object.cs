// Stand-in for the Unity engine (UnityEngine), not the engine itself: Object, GameObject and
// Component as far as the scripts in src/ call them. The host (example, tests) builds the scene in
// code and delivers the engine's messages with GameObject.SendMessage.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Copies a GameObject with copies of its components; the copy is named with "(Clone)".</summary>
        public static Object Instantiate(Object original)
        {
            return ((GameObject)original).Copy();
        }

        /// <summary>Destroys at once: a GameObject's components get OnDestroy and the object goes inactive.</summary>
        public static void DestroyImmediate(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null) return;
            go.Deliver("OnDestroy");
            go.SetActive(false);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>Adds the component and, as the engine does, calls its Awake.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Message(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        /// <summary>Calls the named method, private or public, on each component; an inactive object gets no messages.</summary>
        public void SendMessage(string methodName)
        {
            if (activeSelf) Deliver(methodName);
        }

        internal void Deliver(string methodName)
        {
            foreach (Component c in components.ToArray())
                Message(c, methodName);
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.activeSelf = activeSelf;
            copy.transform.position = transform.position;
            copy.transform.localRotation = Quaternion.Euler(transform.eulerAngles);
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
                if (!(c is Transform)) copy.Attach(c.Clone());
            foreach (Component c in copy.components.ToArray())
                if (!(c is Transform)) Message(c, "Awake");
            return copy;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        static void Message(Component target, string methodName)
        {
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(target, null);
                    return;
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }
}
