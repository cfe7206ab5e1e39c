// Stand-in for Spine.Event and Spine.EventData (an animation event and its name).
namespace Spine {
	public class EventData {
		public string Name;
	}

	public class Event {
		public EventData Data;
	}
}
