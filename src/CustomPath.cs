/*
 * Draws editor gizmo lines between consecutive path points in the chosen color; with fewer than
 * two points nothing is drawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomPath : MonoBehaviour
{
    public PathType pathType;
    public Color pathColor = Color.red;
    public List<PathPoint> points = new List<PathPoint>();

    private void OnDrawGizmos()
    {
        Gizmos.color = pathColor;
        for (int i = 0; i < points.Count - 1; i++)
        {
            Gizmos.DrawLine(points[i].pos, points[i + 1].pos);
        }
    }
}
