// Replaces Android Native's event classes (UnionAssets.FLE): an event by name, dispatched to its listeners.
using System.Collections.Generic;

namespace UnionAssets.FLE
{
	public delegate void DataEventHandlerFunction(CEvent e);

	public class CEvent
	{
		public const string COMPLETE = "complete";

		public string name;
		public EventDispatcher dispatcher;

		public CEvent(string name, EventDispatcher dispatcher)
		{
			this.name = name;
			this.dispatcher = dispatcher;
		}
	}

	public class EventDispatcher
	{
		private readonly Dictionary<string, List<DataEventHandlerFunction>> listeners = new Dictionary<string, List<DataEventHandlerFunction>>();

		public void addEventListener(string eventName, DataEventHandlerFunction handler)
		{
			if (!listeners.ContainsKey(eventName))
				listeners[eventName] = new List<DataEventHandlerFunction>();
			listeners[eventName].Add(handler);
		}

		public void removeEventListener(string eventName, DataEventHandlerFunction handler)
		{
			if (listeners.ContainsKey(eventName))
				listeners[eventName].Remove(handler);
		}

		public void dispatch(string eventName)
		{
			if (!listeners.ContainsKey(eventName))
				return;

			// a listener may remove itself
			foreach (DataEventHandlerFunction handler in listeners[eventName].ToArray())
				handler(new CEvent(eventName, this));
		}
	}
}
