/// <summary>
/// Notification.
/// A message of one type, with optional user info, posted through the NotificationCenter.
/// </summary>
public class Notification
{
	public NotificationType type;
	public object userInfo;

	public Notification(NotificationType type) : this(type, null)
	{
	}

	public Notification(NotificationType type, object userInfo)
	{
		this.type = type;
		this.userInfo = userInfo;
	}
}
