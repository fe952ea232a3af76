// Stand-in for UnityEngine.Object: names, destruction as Unity's null, copies of hierarchies, look-ups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public static bool operator ==(Object a, Object b) => Alive(a) == Alive(b) && (!Alive(a) || ReferenceEquals(a, b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);

        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        private static bool Alive(Object o) => o is not null && !o.destroyed && !(o is Component c && c.gameObject is not null && c.gameObject.destroyed);

        public static void Destroy(Object obj)
        {
            if (Alive(obj))
            {
                Engine.pendingDestroys.Add(obj);
            }
        }

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            T copy = Copy(original, out GameObject root);
            Engine.Place(root, parent);
            root.Refresh();
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
        {
            T copy = Copy(original, out GameObject root);
            Engine.Place(root, parent);
            root.transform.position = position;
            root.transform.rotation = rotation;
            root.Refresh();
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Component c in Engine.LiveComponents())
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        private static T Copy<T>(T original, out GameObject root) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (object copy in new List<object>(map.Values))
            {
                if (copy is Component component)
                {
                    FixFields(component, component.GetType(), map);
                }
            }
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source, map);
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, map);
            }
            return go;
        }

        internal Object CloneShallow() => (Object)MemberwiseClone();

        private static void FixFields(object target, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields without SerializeField are copied here as well, unlike Unity,
                    // whose copies take only serialized fields; NonSerialized and delegate fields
                    // become zero or null rather than their initial values.
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        f.SetValue(target, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                    }
                    else if (!f.FieldType.IsPrimitive)
                    {
                        f.SetValue(target, CopyValue(f.GetValue(target), map));
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value is null || value is string)
            {
                return value;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            Type type = value.GetType();
            if (type.IsClass && type.IsSerializable && type.GetCustomAttribute<SerializableAttribute>() != null)
            {
                object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
                FixFields(copy, type, map);
                return copy;
            }
            return value;
        }
    }
}
