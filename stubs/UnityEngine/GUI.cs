// Stand-in for UnityEngine.GUI: a button is clicked when the host's click falls inside it.
namespace UnityEngine
{
    public static class GUI
    {
        internal static Vector2? click;

        public static bool Button(Rect position, string text) => click.HasValue && position.Contains(click.Value);
    }
}
