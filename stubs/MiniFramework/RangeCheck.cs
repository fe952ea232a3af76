// Stand-in for MiniFramework's RangeCheck: whether a point lies in a fan before a transform, on the ground plane.
using System;
using UnityEngine;

namespace MiniFramework
{
    public static class RangeCheck
    {
        public static bool FanCheck(Transform self, Vector3 point, float angle, float radius)
        {
            Vector3 to = point - self.position;
            to.y = 0;
            Vector3 forward = self.forward;
            forward.y = 0;
            if (to.magnitude > radius)
            {
                return false;
            }
            if (to.magnitude < 1e-5f)
            {
                return true;
            }
            float cos = Vector3.Dot(to.normalized, forward.normalized);
            return MathF.Acos(Math.Clamp(cos, -1, 1)) * 180 / MathF.PI <= angle / 2;
        }
    }
}
