// Stand-in for UnityEngine.Events.UnityEvent<T>: listeners called in the order they came.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T>
    {
        private List<Action<T>> listeners = new List<Action<T>>();

        public void AddListener(Action<T> call) => listeners.Add(call);
        public void RemoveListener(Action<T> call) => listeners.Remove(call);

        public void Invoke(T arg)
        {
            foreach (Action<T> call in listeners.ToArray())
            {
                call(arg);
            }
        }
    }
}
