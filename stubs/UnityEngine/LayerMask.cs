// Stand-in for UnityEngine.LayerMask: Unity's built-in layers and the project's layer 8, "Wall".
using System;

namespace UnityEngine
{
    public static class LayerMask
    {
        private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Wall" };

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                mask |= layer > 0 || n == "Default" ? 1 << layer : 0;
            }
            return mask;
        }
    }
}
