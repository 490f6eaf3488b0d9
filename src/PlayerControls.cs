using UnityEngine;

/// <summary>
/// PlayerControls.
/// The player's airplane. Init starts the intro: the airplane flies from StartPosition to
/// GamePlayPosition and, once there, posts OnIntroDone so that the game begins.
/// </summary>
public class PlayerControls : MonoBehaviour
{
	public float HP = 100f;
	public float IntroTime = 2f;

	public Transform StartPosition = null;
	public Transform GamePlayPosition = null;
	public Camera GameCamera = null;

	private float introTime = 0f;
	private bool onIntro = false;

	public void Init()
	{
		transform.position = StartPosition.position;
		introTime = 0f;
		onIntro = true;
	}

	void Update()
	{
		if (!onIntro)
			return;

		introTime += Time.deltaTime;
		transform.position = Vector3.Lerp(StartPosition.position, GamePlayPosition.position, introTime / IntroTime);

		if (introTime >= IntroTime)
		{
			onIntro = false;
			NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnIntroDone));
		}
	}
}
