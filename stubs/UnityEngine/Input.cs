// Stand-in for UnityEngine.Input: the axes and keys that the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static readonly List<(KeyCode key, bool pressed)> pending = new List<(KeyCode, bool)>();

        /// <summary>
        /// An axis name that was never set gives 0 here, unlike Unity, which throws an
        /// ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        internal static void NextFrame()
        {
            down.Clear();
            up.Clear();
            foreach ((KeyCode key, bool pressed) in pending)
            {
                (pressed ? down : up).Add(key);
                if (pressed)
                {
                    held.Add(key);
                }
                else
                {
                    held.Remove(key);
                }
            }
            pending.Clear();
        }

        internal static void Clear()
        {
            axes.Clear();
            held.Clear();
            down.Clear();
            up.Clear();
            pending.Clear();
        }
    }
}
