// Stand-in for UnityEngine.SceneManagement.SceneManager: loads and unloads take effect at the next frame.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Engine.pendingLoads.Add((sceneName, mode));
        }

        /// <summary>
        /// Returns nothing, unlike Unity's UnloadSceneAsync, which returns an AsyncOperation.
        /// </summary>
        public static void UnloadSceneAsync(string sceneName)
        {
            Engine.pendingUnloads.Add(sceneName);
        }

        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode) => sceneLoaded?.Invoke(scene, mode);
        internal static void RaiseUnloaded(Scene scene) => sceneUnloaded?.Invoke(scene);

        internal static void Clear()
        {
            sceneLoaded = null;
            sceneUnloaded = null;
        }
    }
}
