// Stand-in for MiniFramework's MonoSingleton: the live instance in the scenes, made when there is none.
using UnityEngine;

namespace MiniFramework
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (SimpleInstance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return instance;
            }
        }

        public static T SimpleInstance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                }
                return instance;
            }
        }

        protected virtual void Awake()
        {
            instance = (T)this;
        }
    }
}
