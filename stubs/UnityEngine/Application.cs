// Stand-in for UnityEngine.Application: the save folder and the old scene loader.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                path = string.IsNullOrEmpty(path) ? Path.Combine(Directory.GetCurrentDirectory(), "save") : path;
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }
}
