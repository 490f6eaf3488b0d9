using UnityEngine;

/// <summary>
/// Vector3Notification.
/// A notification that carries one position.
/// </summary>
public class Vector3Notification : Notification
{
	public Vector3 varVector3;

	public Vector3Notification(NotificationType type, Vector3 varVector3) : base(type)
	{
		this.varVector3 = varVector3;
	}
}
