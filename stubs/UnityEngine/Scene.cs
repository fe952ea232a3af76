// Stand-in for UnityEngine.SceneManagement.Scene: a named set of root objects.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public sealed class Scene
    {
        public readonly string name;
        internal bool isLoaded;
        internal readonly List<GameObject> roots = new List<GameObject>();

        internal Scene(string name)
        {
            this.name = name;
        }
    }
}
