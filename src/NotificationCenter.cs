using System.Collections.Generic;

public delegate void OnNotificationDelegate(Notification note);

/// <summary>
/// NotificationCenter.
/// Every script talks to the others through the default center: it keeps the listeners of each
/// notification type and calls them, in the order they were added, when one is posted.
/// </summary>
public class NotificationCenter
{
	public static NotificationCenter defaultCenter = new NotificationCenter();

	private Dictionary<NotificationType, List<OnNotificationDelegate>> listeners = new Dictionary<NotificationType, List<OnNotificationDelegate>>();

	public void addListener(OnNotificationDelegate newListener, NotificationType type)
	{
		if (!listeners.ContainsKey(type))
			listeners[type] = new List<OnNotificationDelegate>();

		listeners[type].Add(newListener);
	}

	// a new delegate of the same method and object stands for the one added
	public void removeListener(OnNotificationDelegate listener, NotificationType type)
	{
		if (listeners.ContainsKey(type))
			listeners[type].Remove(listener);
	}

	public void postNotification(Notification note)
	{
		if (!listeners.ContainsKey(note.type))
			return;

		List<OnNotificationDelegate> registered = listeners[note.type];

		// a listener may add or remove listeners, or end the scene, while the post runs
		foreach (OnNotificationDelegate listener in registered.ToArray())
		{
			if (registered.Contains(listener))
				listener(note);
		}
	}
}
