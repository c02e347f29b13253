// Stand-in for the Unity engine's player loop: not the engine. The host side (the example or a
// test) builds the objects a scene would hold and calls RunFrame; this runs the scripts' messages
// in Unity's documented order: pending Starts, FixedUpdate, Update, then coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private const BindingFlags _declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
        private static int _frame;

        internal static List<GameObject> Objects { get { return _objects; } }

        // ---- Host side

        /// <summary>
        /// Runs one frame of the given length in seconds, scaled by Time.timeScale.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            _frame++;
            Time.Advance(seconds);
            foreach (MonoBehaviour behaviour in _behaviours.ToArray())
            {
                if (!behaviour._started && !behaviour._destroyed && behaviour.isActiveAndEnabled)
                {
                    behaviour._started = true;
                    if (Send(behaviour, "Start", null) is IEnumerator routine)
                    {
                        StartCoroutine(behaviour, routine, null);
                    }
                }
            }
            // In this stub, FixedUpdate runs at most once per frame, and only while timeScale is
            // above zero. Unity instead runs it once for each whole fixed step that fits into the
            // elapsed time, which can be zero, one or several times in a frame.
            if (Time.timeScale > 0f) { Broadcast("FixedUpdate"); }
            Broadcast("Update");
            foreach (Coroutine coroutine in _coroutines.ToArray())
            {
                if (!coroutine._done && coroutine._lastFrame != _frame && coroutine.Ready())
                {
                    Step(coroutine);
                }
            }
        }

        /// <summary>
        /// Runs frames of the given length until the given time has passed.
        /// </summary>
        public static void Run(float seconds, float frame = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / frame); i > 0; i--) { RunFrame(frame); }
        }

        /// <summary>
        /// Empties the scene, kept objects included, and resets time and input.
        /// </summary>
        public static void Reset()
        {
            DestroyRoots(false);
            _objects.Clear();
            _behaviours.Clear();
            _coroutines.Clear();
            _frame = 0;
            Time.Reset();
            Input.Reset();
            SceneManagement.SceneManager.SetActive(string.Empty);
        }

        // ---- Scene

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        internal static void Added(Component component)
        {
            if (!(component is MonoBehaviour behaviour)) { return; }
            _behaviours.Add(behaviour);
            if (behaviour.gameObject.activeInHierarchy)
            {
                behaviour._awoken = true;
                Send(behaviour, "Awake", null);
                UpdateLive(behaviour);
            }
        }

        /// <summary>
        /// Sends OnEnable or OnDisable when a script's live state changes.
        /// </summary>
        internal static void UpdateLive(Behaviour component)
        {
            if (!(component is MonoBehaviour behaviour) || !behaviour._awoken) { return; }
            bool live = behaviour.enabled && !behaviour._destroyed && behaviour.gameObject.activeInHierarchy;
            if (live == behaviour._live) { return; }
            behaviour._live = live;
            Send(behaviour, live ? "OnEnable" : "OnDisable", null);
        }

        /// <summary>
        /// Applies an activation change to an object and its children: Awake on first activation,
        /// OnEnable or OnDisable, and coroutines stopped on deactivation.
        /// </summary>
        internal static void RefreshActive(Transform node)
        {
            GameObject go = node.gameObject;
            bool active = go.activeInHierarchy;
            if (active != go._wasActive)
            {
                go._wasActive = active;
                foreach (Component component in go.Components.ToArray())
                {
                    if (!(component is MonoBehaviour behaviour) || behaviour._destroyed) { continue; }
                    if (!active) { StopCoroutines(behaviour, null); }
                    if (active && !behaviour._awoken)
                    {
                        behaviour._awoken = true;
                        Send(behaviour, "Awake", null);
                    }
                    UpdateLive(behaviour);
                }
            }
            foreach (Transform child in node.Children.ToArray()) { RefreshActive(child); }
        }

        internal static void Destroy(Object obj)
        {
            if (obj is GameObject go) { DestroyObject(go); }
            else if (obj is Component component && !(component is Transform)) { DestroyComponent(component); }
        }

        private static void DestroyObject(GameObject go)
        {
            if (go._destroyed) { return; }
            go._destroyed = true;
            foreach (Transform child in go.transform.Children.ToArray()) { DestroyObject(child.gameObject); }
            foreach (Component component in go.Components.ToArray())
            {
                if (!(component is Transform)) { DestroyComponent(component); }
            }
            go.transform.SetParent(null, false);
            _objects.Remove(go);
        }

        private static void DestroyComponent(Component component)
        {
            if (component._destroyed) { return; }
            component._destroyed = true;
            if (component is MonoBehaviour behaviour)
            {
                UpdateLive(behaviour);
                StopCoroutines(behaviour, null);
                _behaviours.Remove(behaviour);
            }
            component.gameObject.Components.Remove(component);
        }

        /// <summary>
        /// Destroys every root object that DontDestroyOnLoad did not keep.
        /// </summary>
        internal static void UnloadScene()
        {
            DestroyRoots(true);
        }

        private static void DestroyRoots(bool spareKept)
        {
            foreach (GameObject go in _objects.ToArray())
            {
                if (go.transform.parent == null && !(spareKept && go._keptOnLoad)) { DestroyObject(go); }
            }
        }

        // ---- Messages

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in _behaviours.ToArray())
            {
                if (behaviour._started && !behaviour._destroyed && behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, message, null);
                }
            }
        }

        /// <summary>
        /// Finds a message method by name on the script's class or its base classes, public or
        /// not, taking no argument or one.
        /// </summary>
        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (_messages.TryGetValue((type, name), out MethodInfo found)) { return found; }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(_declared))
                {
                    if (method.Name == name && method.GetParameters().Length <= 1) { found = method; break; }
                }
            }
            _messages[(type, name)] = found;
            return found;
        }

        /// <summary>
        /// Calls a message if the script has it. An exception is logged and the loop goes on, as
        /// the engine does.
        /// </summary>
        internal static object Send(MonoBehaviour behaviour, string message, object value)
        {
            MethodInfo method = FindMessage(behaviour.GetType(), message);
            if (method == null) { return null; }
            try
            {
                return method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        // ---- Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine coroutine = new Coroutine(owner, routine, name);
            _coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine coroutine in _coroutines.ToArray())
            {
                if (coroutine._owner == owner && (name == null || coroutine._name == name))
                {
                    coroutine._done = true;
                    _coroutines.Remove(coroutine);
                }
            }
        }

        private static void Step(Coroutine coroutine)
        {
            coroutine._lastFrame = _frame;
            bool more;
            try
            {
                more = coroutine._routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more || coroutine._done)
            {
                coroutine._done = true;
                _coroutines.Remove(coroutine);
                return;
            }
            coroutine.Wait(coroutine._routine.Current);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour _owner;
        internal readonly IEnumerator _routine;
        internal readonly string _name;
        internal int _lastFrame;
        internal bool _done;
        private object _waitFor;
        private double _resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            _owner = owner;
            _routine = routine;
            _name = name;
        }

        internal void Wait(object instruction)
        {
            _waitFor = instruction;
            if (instruction is WaitForSeconds wait) { _resumeAt = Time._time + wait._seconds; }
        }

        internal bool Ready()
        {
            if (_waitFor is WaitForSeconds) { return Time._time >= _resumeAt - 1e-5; }
            if (_waitFor is CustomYieldInstruction custom) { return !custom.keepWaiting; }
            if (_waitFor is Coroutine other) { return other._done; }
            // Any other yielded value, null included, resumes the routine on the next frame, after
            // Update. Only WaitForSeconds, CustomYieldInstruction and Coroutine are waited on
            // here; this stub has no separate timing for Unity's end-of-frame or fixed-update
            // waits.
            return true;
        }
    }

    /// <summary>
    /// Waits the given time in scaled game time, so it does not pass while time is stopped.
    /// </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public static class Time
    {
        internal static double _time;

        public static float time { get { return (float)_time; } }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            // Unlike Unity, where fixedDeltaTime is a set step that frames do not change, this
            // stub overwrites it with each frame's scaled delta. A 0.02 frame at timeScale 0.5
            // leaves it at 0.01, and any value a script assigns is lost on the next frame.
            fixedDeltaTime = deltaTime;
            _time += deltaTime;
        }

        internal static void Reset()
        {
            _time = 0;
            deltaTime = 0f;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
        }
    }
}
