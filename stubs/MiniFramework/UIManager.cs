// Stand-in for MiniFramework's UIManager: finds its panels among its children, active or not.
namespace MiniFramework
{
    public class UIManager : MonoSingleton<UIManager>
    {
        public T GetPanel<T>() where T : UIPanel => GetComponentInChildren<T>(true);

        public T Open<T>() where T : UIPanel
        {
            T panel = GetPanel<T>();
            panel.Open();
            return panel;
        }

        public void Close<T>() where T : UIPanel => GetPanel<T>().Close();
    }
}
