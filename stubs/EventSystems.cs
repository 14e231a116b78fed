// Stand-in for Unity's event system (UnityEngine.EventSystems): the scripts only name the namespace.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
