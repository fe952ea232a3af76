// Stand-in for UnityEngine.Material: a colour and integer properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Material : Object
    {
        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public Color color = Color.white;

        /// <summary>
        /// Unity has no Material constructor without a shader; this one gives a plain white
        /// material.
        /// </summary>
        public Material()
        {
            name = "Material";
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            ints = new Dictionary<string, int>(source.ints);
        }

        public void SetInt(string name, int value) => ints[name] = value;
    }
}
