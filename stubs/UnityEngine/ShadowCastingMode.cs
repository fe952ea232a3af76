// Stand-in for UnityEngine.Rendering.ShadowCastingMode.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On
    }
}
