// Stand-in for the Unity engine's GUI Event (UnityEngine): a plain replacement written from the game's calls.
// The engine stand-in calls OnGUI once a frame, as the repaint pass.
namespace UnityEngine
{
	public enum EventType { Repaint }

	public class Event
	{
		public EventType type = EventType.Repaint;
		public static Event current { get; } = new Event();
	}
}
