// Stand-in for MiniFramework's Singleton: one instance, made at first use.
namespace MiniFramework
{
    public class Singleton<T> where T : new()
    {
        private static T instance;

        public static T Instance => instance ??= new T();
    }
}
