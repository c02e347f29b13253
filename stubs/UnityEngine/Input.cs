// Stand-in for the Unity engine's Input and Screen: not the engine. There is no device here: the
// host side (the example or a test) sets the keys, axes, pointer, tilt and screen size.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Space = 32,
        A = 97,
        D = 100,
        S = 115,
        W = 119
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> _keys = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();

        /// <summary>
        /// The pointer's position in pixels; set by the host.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// The device's acceleration in g, as the tilt sensor would give it; set by the host.
        /// </summary>
        public static Vector3 acceleration { get; set; }

        public static bool GetKey(KeyCode key)
        {
            return _keys.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return _axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        // ---- Host side

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) { _keys.Add(key); } else { _keys.Remove(key); }
        }

        public static void SetAxis(string axisName, float value)
        {
            _axes[axisName] = value;
        }

        internal static void Reset()
        {
            _keys.Clear();
            _axes.Clear();
            mousePosition = Vector3.zero;
            acceleration = Vector3.zero;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen's height in pixels; set by the host.
        /// </summary>
        public static int height { get; set; } = 1080;
    }
}
