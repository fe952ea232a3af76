// Stand-in for UnityEngine.RectTransform: the transform of a UI object.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
