// Stand-in for UnityEngine.Events.UnityEvent: listeners called in the order they came.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        private List<Action> listeners = new List<Action>();

        public void AddListener(Action call) => listeners.Add(call);
        public void RemoveListener(Action call) => listeners.Remove(call);

        public void Invoke()
        {
            foreach (Action call in listeners.ToArray())
            {
                call();
            }
        }
    }
}
