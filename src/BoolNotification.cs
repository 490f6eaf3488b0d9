/// <summary>
/// BoolNotification.
/// A notification that carries one bool.
/// </summary>
public class BoolNotification : Notification
{
	public bool varBool;

	public BoolNotification(NotificationType type, bool varBool) : base(type)
	{
		this.varBool = varBool;
	}
}
