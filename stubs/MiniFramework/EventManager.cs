// Stand-in for MiniFramework's EventManager: named events and their handlers, called in the order they came.
using System;
using System.Collections.Generic;

namespace MiniFramework
{
    public class EventManager : Singleton<EventManager>
    {
        private readonly Dictionary<string, List<Action<object[]>>> handlers = new Dictionary<string, List<Action<object[]>>>();

        public void Regist(string name, Action<object[]> handler)
        {
            if (!handlers.TryGetValue(name, out List<Action<object[]>> list))
            {
                handlers[name] = list = new List<Action<object[]>>();
            }
            list.Add(handler);
        }

        public void UnRegist(string name, Action<object[]> handler)
        {
            if (handlers.TryGetValue(name, out List<Action<object[]>> list))
            {
                list.Remove(handler);
            }
        }

        public void Dispatch(string name, params object[] data)
        {
            if (!handlers.TryGetValue(name, out List<Action<object[]>> list))
            {
                return;
            }
            foreach (Action<object[]> handler in list.ToArray())
            {
                if (!(handler.Target is UnityEngine.Object o && o == null))
                {
                    handler(data);
                }
            }
        }
    }
}
