// Stand-in for UnityEngine.Gizmos: each line drawn is printed with its colour.
using System;

namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine("gizmo line " + from + " to " + to + " " + color);
    }
}
