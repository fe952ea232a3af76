// Stand-in for UnityEngine.EventSystems.IEventSystemHandler.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
