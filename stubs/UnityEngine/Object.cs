// Stand-in for the Unity engine: UnityEngine.Object, GameObject, Component, Behaviour and
// MonoBehaviour. This is not the engine; it holds one scene in memory and runs the scripts'
// messages through EngineLoop, written from Unity's documented behaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string _name = string.Empty;
        internal bool _destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static void Destroy(Object obj)
        {
            EngineLoop.Destroy(obj);
        }

        /// <summary>
        /// Keeps the root object of the target, with its children, across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            // A child target marks its root here; Unity applies DontDestroyOnLoad only to root
            // objects, or to components on them, and for a child only logs a warning.
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            Transform root = go.transform;
            while (root.parent != null) { root = root.parent; }
            root.gameObject._keptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineLoop.Objects)
            {
                if (!go.activeInHierarchy) { continue; }
                T found = go.GetComponent<T>();
                if (found != null) { return found; }
            }
            return null;
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a._destroyed;
            bool bNull = ReferenceEquals(b, null) || b._destroyed;
            if (aNull || bNull) { return aNull && bNull; }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == (other as Object);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private readonly Transform _transform;
        private bool _activeSelf = true;
        internal bool _wasActive = true;
        internal bool _keptOnLoad;

        public string tag = "Untagged";

        /// <summary>
        /// Joins the one scene. With typeof(RectTransform) among the components the object is a UI
        /// object and carries a RectTransform in place of its Transform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            EngineLoop.Register(this);
            foreach (Type type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type)) { AddComponent(type); }
            }
        }

        public Transform transform { get { return _transform; } }
        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get { return !_destroyed && _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        internal List<Component> Components { get { return _components; } }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) { return; }
            _activeSelf = value;
            EngineLoop.RefreshActive(_transform);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the components named by RequireComponent first. Awake and OnEnable run at once when
        /// the object is active.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.requiredComponent) == null) { AddComponent(required.requiredComponent); }
            }
            Component component = (Component)Activator.CreateInstance(type, true);
            component._gameObject = this;
            _components.Add(component);
            EngineLoop.Added(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _components)
            {
                if (component is T found && !component._destroyed) { return found; }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in _components)
            {
                if (type.IsInstanceOfType(component) && !component._destroyed) { return component; }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in _components)
            {
                if (component is T match && !component._destroyed) { found.Add(match); }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        /// <summary>
        /// Depth first, this object included, active objects only.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(_transform, found);
            return found.ToArray();
        }

        private static void Collect<T>(Transform node, List<T> found)
        {
            if (!node.gameObject.activeInHierarchy) { return; }
            found.AddRange(node.gameObject.GetComponents<T>());
            foreach (Transform child in node.Children) { Collect(child, found); }
        }

        /// <summary>
        /// Climbs through inactive parents too and can return their components; Unity's
        /// GetComponentInParent skips inactive objects unless told to include them.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform node = _transform; node != null; node = node.parent)
            {
                T found = node.gameObject.GetComponent<T>();
                if (found != null) { return found; }
            }
            return default(T);
        }

        /// <summary>
        /// Calls the named method on every script of this object, with the value when the method
        /// takes one. The host side delivers the physics messages this way.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in _components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour._destroyed)
                {
                    EngineLoop.Send(behaviour, methodName, value);
                }
            }
        }

        /// <summary>
        /// Compares the whole name only, so a name with slashes must match exactly; Unity reads
        /// slashes as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return FindActive(go => go.name == name);
        }

        /// <summary>
        /// An undefined tag gives null here, as an unused one does; Unity throws for a tag that is
        /// not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return FindActive(go => go.tag == tag);
        }

        private static GameObject FindActive(Predicate<GameObject> match)
        {
            foreach (GameObject go in EngineLoop.Objects)
            {
                if (go.activeInHierarchy && match(go)) { return go; }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject.transform; } }

        public override string name
        {
            get { return _gameObject.name; }
            set { _gameObject.name = value; }
        }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        /// <summary>
        /// Turning a script on or off on an active object sends OnEnable or OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) { return; }
                _enabled = value;
                EngineLoop.UpdateLive(this);
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _started;
        internal bool _live;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)EngineLoop.FindMessage(GetType(), methodName).Invoke(this, null);
            return EngineLoop.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            EngineLoop.StopCoroutines(this, methodName);
        }
    }
}
