// Stand-in for UnityEngine.GameObject: active state, components and their look-ups.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal Scene scene;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Nothing to comment here.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Add(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            scene = Engine.building ?? (Engine.loaded.Count > 0 ? Engine.loaded[0] : null);
            Engine.Roots(scene).Add(this);
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        internal GameObject(GameObject source, Dictionary<object, object> map)
        {
            name = source.name;
            tag = source.tag;
            layer = source.layer;
            active = source.active;
            map[source] = this;
            foreach (Component c in source.components)
            {
                Component copy = (Component)c.CloneShallow();
                map[c] = copy;
                Add(copy);
            }
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => !destroyed && (scene is null || scene.isLoaded);

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                Refresh();
            }
        }

        internal void Refresh()
        {
            foreach (Component c in components.ToArray())
            {
                c.Sync();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Refresh();
            }
        }

        private void Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(r.type) is null)
                {
                    AddComponent(r.type);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            for (Type t = type; t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField));
                    if (serialized && f.FieldType.IsClass && f.FieldType.IsSerializable && f.FieldType.GetConstructor(Type.EmptyTypes) != null && f.GetValue(c) is null)
                    {
                        f.SetValue(c, Activator.CreateInstance(f.FieldType));
                    }
                }
            }
            Add(c);
            c.Sync();
            return c;
        }

        internal Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public T[] GetComponents<T>() => components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        /// <summary>
        /// The object's own components are collected even when it is inactive, unlike Unity, whose
        /// GetComponentInChildren without includeInactive also skips an inactive object itself.
        /// </summary>
        private void Collect<T>(List<T> found, bool includeInactive)
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                if (includeInactive || child.gameObject.activeInHierarchy)
                {
                    child.gameObject.Collect(found, includeInactive);
                }
            }
        }

        /// <summary>
        /// Inactive objects on the way up are searched too, unlike Unity, whose
        /// GetComponentInParent without includeInactive returns only components on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t is not null; t = t.parent)
            {
                if (t.gameObject.GetComponent(typeof(T)) is T found)
                {
                    return found;
                }
            }
            return default;
        }
    }
}
