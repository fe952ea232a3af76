// Stand-in for UnityEngine.Animator: parameters and the state last played, kept for a look.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        public Dictionary<string, bool> parameters { get; } = new Dictionary<string, bool>();
        public string state { get; private set; } = "";

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool v) && v;
        public void Play(string stateName) => state = stateName;
    }
}
