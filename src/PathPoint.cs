/*
 * A serializable waypoint holding a position and a delay, used for the points of a guard's path.
 */
using System;
using UnityEngine;

[Serializable]
public class PathPoint
{
    public Vector3 pos;
    public float delay;
}
