// Stand-in for UnityEngine.EventSystems (uGUI's selection event interface; no event system runs).
namespace UnityEngine.EventSystems
{
	public class BaseEventData { }

	public interface ISelectHandler
	{
		void OnSelect(BaseEventData eventData);
	}
}
