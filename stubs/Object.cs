// A plain stand-in for the Unity engine, not the engine: the object, component and hierarchy
// members that src/ and the example host call, with Awake, Start, Update and messages found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// The copy keeps the original's local position under parent, or stands at the root.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // A component passed as original fails here, unlike Unity, which copies the
            // component's GameObject and returns the copied component.
            GameObject copy = (original as GameObject).Copy(parent, original.name + "(Clone)");
            EngineHost.Wake(copy);
            return copy as T;
        }

        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.Remove();
        }

        public static void Destroy(Object obj, float t)
        {
            EngineHost.After(null, t, () => Destroy(obj));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab, removed;
        bool active = true;
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws for an undefined tag.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.roots.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// A scene object that is not destroyed; prefabs and what hangs under them are not live.
        /// </summary>
        internal bool live => !removed && (transform.parent == null ? !prefab : transform.parent.gameObject.live);

        public void SetActive(bool value)
        {
            bool was = active;
            active = value;
            if (value && !was)
            {
                EngineHost.Wake(this);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            if (found != null || transform.parent == null)
            {
                return found;
            }
            return transform.parent.gameObject.GetComponentInParent<T>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            EngineHost.Wake(this);
            return component;
        }

        public static GameObject Find(string name)
        {
            // Only whole names match here, unlike Unity, which also follows slash-separated paths.
            return EngineHost.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is silently skipped, unlike Unity, which logs an
            // error by default.
            foreach (Component component in components.ToList())
            {
                EngineHost.Call(component, methodName, value);
            }
        }

        internal GameObject Copy(Transform parent, string copyName)
        {
            GameObject copy = new GameObject(copyName) { active = active, tag = tag };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.Attach(parent);
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)component.MemberwiseCopy();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform, child.name);
            }
            return copy;
        }

        internal void Remove()
        {
            removed = true;
            transform.Detach();
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal object MemberwiseCopy()
        {
            return MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            EngineHost.After(this, time, () => EngineHost.Call(this, methodName, null));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.Step(this, routine);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Only parent positions are added, unlike Unity, which also applies parent rotation
            // and scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// A new parent keeps the world position, as Unity's does.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                Attach(value);
                position = world;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        internal void Attach(Transform value)
        {
            Detach();
            parentTransform = value;
            if (value == null)
            {
                EngineHost.roots.Add(gameObject);
            }
            else
            {
                value.children.Add(this);
            }
        }

        /// <summary>
        /// Takes the object off its parent's children, or off the scene's roots.
        /// </summary>
        internal void Detach()
        {
            if (parentTransform == null)
            {
                EngineHost.roots.Remove(gameObject);
            }
            else
            {
                parentTransform.children.Remove(this);
            }
        }
    }
}
