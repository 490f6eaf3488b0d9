/// <summary>
/// FloatNotification.
/// A notification that carries one float.
/// </summary>
public class FloatNotification : Notification
{
	public float varFloat;

	public FloatNotification(NotificationType type, float varFloat) : base(type)
	{
		this.varFloat = varFloat;
	}
}
