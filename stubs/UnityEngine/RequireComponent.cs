// Stand-in for UnityEngine.RequireComponent: AddComponent adds the named type first.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
