/*
 * Sends the player to the Coins scene. A click stores Coins as the next scene, disables the
 * panel's buttons and starts the fade-out. The fade-out-done notification then triggers the load.
 */
using UnityEngine;

/// <summary>
/// MoreCoins.
/// Script that helps to go to the Extra coins scene
/// </summary>
public class MoreCoins : MonoBehaviour {

	public GameObject panel = null;

	private SceneFade fade;

	// Use this for initialization
	void Start ()
	{
		fade = GameObject.Find("SceneFade").GetComponent<SceneFade>();
		// Answers every fade-out-done notification, so this handler also loads the stored scene
		// when another button started the fade.
		NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(LoadNextScene), NotificationType.OnFadeOutDone);
	}
	
	private void OnClick()
	{	
		if (UICamera.currentTouch != null && UICamera.currentTouch.current != null)
		{
			SingletonPlayerPref.Instance.NextSceneToLoad = "Coins";
			AppEventHandler.DisableAllButtons(panel);
			fade.FadeOut();
		}
	}

	void OnDestroy()
	{
		NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(LoadNextScene), NotificationType.OnFadeOutDone);
	}

	/// <summary>
	/// Marks the next scene to fade in before loading it.
	/// </summary>
	private void LoadNextScene(Notification note)
	{
		SingletonPlayerPref.Instance.ShouldFadeIn = true;
		Application.LoadLevel(SingletonPlayerPref.Instance.NextSceneToLoad);
	}
}
