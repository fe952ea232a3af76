// Stand-in for UnityEngine.Component: the object it sits on, the look-ups, and the engine's messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject;
        [NonSerialized]
        internal bool awoken;
        [NonSerialized]
        internal bool enabledCalled;
        [NonSerialized]
        internal bool started;
        [NonSerialized]
        internal List<Coroutine> coroutines;

        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal virtual bool isEnabled => true;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal void Sync()
        {
            bool on = !destroyed && gameObject.live && gameObject.activeInHierarchy;
            if (on && !awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
            }
            on = on && isEnabled && gameObject.activeInHierarchy;
            if (on && !enabledCalled)
            {
                enabledCalled = true;
                Engine.Send(this, "OnEnable");
            }
            else if (!on && enabledCalled)
            {
                enabledCalled = false;
                if (!gameObject.activeInHierarchy)
                {
                    coroutines = null;
                }
                Engine.Send(this, "OnDisable");
            }
        }

        internal void Kill()
        {
            if (enabledCalled)
            {
                enabledCalled = false;
                Engine.Send(this, "OnDisable");
            }
            coroutines = null;
            if (awoken)
            {
                Engine.Send(this, "OnDestroy");
            }
            destroyed = true;
        }

        internal void Step()
        {
            if (coroutines is null)
            {
                return;
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (coroutines is null)
                {
                    return;
                }
                if (Time.time + 1e-4f >= c.resumeAt)
                {
                    c.Advance();
                    if (c.done)
                    {
                        coroutines?.Remove(c);
                    }
                }
            }
        }
    }
}
