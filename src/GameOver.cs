/*
 * Handles taps on the game over screen and turns them into NotificationCenter posts. The object's
 * name tells which button was hit.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{

	private Notification message;
	private BoolNotification videoMessage;

	void Start()
	{
		// Both notifications are built once and reused. The type is set again before each post, so
		// Start must run before any click.
		message = new Notification(NotificationType.OnPressedReturnToMenu);
		videoMessage = new BoolNotification(NotificationType.OnVideoShown, false);
	}

	void OnClick()
	{
		if (UICamera.currentTouch != null && UICamera.currentTouch.current != null)
		{
			string name = UICamera.currentTouch.current.name;

			if(name == "PlayAgain")
			{
				// On mobile, Play Again goes through the "continue-free" incentivized ad. If no ad
				// is ready, OnVideoShown is posted with false instead.
				if (Application.platform == RuntimePlatform.Android
				    || Application.platform == RuntimePlatform.IPhonePlayer)
				{
					if (HZIncentivizedAd.isAvailable("continue-free"))
					{
						HZIncentivizedAd.show("continue-free");
					}
					else
					{
						videoMessage.varBool = false;
						NotificationCenter.defaultCenter.postNotification(videoMessage);
					}
				}
				else
				{
					message.type = NotificationType.OnPressedPlayAgain;
					NotificationCenter.defaultCenter.postNotification(message);
				}
			}else if(name == "EndButton"){
				message.type = NotificationType.OnPressedReturnToMenu;
				NotificationCenter.defaultCenter.postNotification(message);
			}
		}
	}
}
