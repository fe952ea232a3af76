// Stand-in for UnityEngine.Camera: only which camera is the main one.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.LiveComponents())
                {
                    if (c is Camera cam && cam.enabledCalled && cam.tag == "MainCamera")
                    {
                        return cam;
                    }
                }
                return null;
            }
        }
    }
}
