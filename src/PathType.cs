/// <summary>
/// Names the shape of a guard's path; the level builder gives ping two points and circle three.
/// </summary>
public enum PathType
{
    circle,
    ping
}
