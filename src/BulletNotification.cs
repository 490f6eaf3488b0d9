using UnityEngine;

/// <summary>
/// BulletNotification.
/// Asks for a pair of bullets: who shoots them (its tag), their speed and damage, and where each gun is.
/// </summary>
public class BulletNotification : Notification
{
	public string tag;
	public float speed;
	public float damage;
	public Vector3 firstPoint;
	public Vector3 secondPoint;

	public BulletNotification(NotificationType type, string tag, float speed, float damage, Vector3 firstPoint, Vector3 secondPoint) : base(type)
	{
		this.tag = tag;
		this.speed = speed;
		this.damage = damage;
		this.firstPoint = firstPoint;
		this.secondPoint = secondPoint;
	}
}
