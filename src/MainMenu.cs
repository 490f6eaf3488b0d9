/*
 * One script shared by several menu objects, each choosing its behaviour by the GameObject's name.
 * The Go1, Lock1–3 and Options buttons look up the scene fade. Only Go1 listens for fade-out done
 * and then loads the scene stored in NextSceneToLoad, so the other buttons rely on it to finish
 * their transition. The power-up rows show a star sprite for their level and refresh it when an
 * element changes, and the score text hides its row until a score exists. Every instance applies
 * the saved sound option and starts the menu music if it is not already playing.
 */
using UnityEngine;

/// <summary>
/// MainMenu.
/// This is controls the different objects apart of the main menu.
/// </summary>
public class MainMenu : MonoBehaviour 
{
	/// <summary>
	/// Container whose buttons are disabled before a scene change.
	/// </summary>
	public GameObject Panel = null;

	private SceneFade sceneFade;
	private MusicManager musicManager;

	// Use this for initialization
	void Start ()
	{
		if (gameObject.name == "Go1" || gameObject.name == "Lock1" || gameObject.name == "Lock2" || gameObject.name == "Lock3" || gameObject.name == "Options")
		{
			sceneFade = GameObject.Find("SceneFade").GetComponent<SceneFade>();

			// Only Go1 subscribes, so the scene load after any button's fade-out depends on Go1
			// being in the scene.
			if (gameObject.name == "Go1")
				NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnLoadNextScene), NotificationType.OnFadeOutDone);
		}

		musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();

		// Sound counts as on when the saved option is above SoundOff; when it is off, the whole
		// audio listener is paused.
		bool soundOn = SingletonPlayerPref.Instance.SoundOption > SingletonPlayerPref.SoundOff;
		AudioListener.pause = !soundOn;

		if (!musicManager.IsMusicPlaying())
		{
			musicManager.PlayMusic();
		}
		
		if (gameObject.name == "Coins")
		{
			this.GetComponentInChildren<UILabel>().text = SingletonPlayerPref.Instance.Coins.ToString();
		}

		if (gameObject.name == "Nitro")
		{
			// The sprite name is a fixed prefix plus the current level, so the atlas needs one
			// sprite per level.
			gameObject.transform.FindChild("Progress").GetComponent<UISprite>().spriteName = "icono-estrella-paso-" + SingletonPlayerPref.GetNitroLevelByElement();
			NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(RefreshPowerProgress), NotificationType.OnElementChanged);
		}
		else if (gameObject.name == "Magnet")
		{
			gameObject.transform.FindChild("Progress").GetComponent<UISprite>().spriteName = "icono-estrella-paso-" + SingletonPlayerPref.GetMagnetLevelByElement();
			NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(RefreshPowerProgress), NotificationType.OnElementChanged);
		}
		else if (gameObject.name == "DoubleScore")
		{
			gameObject.transform.FindChild("Progress").GetComponent<UISprite>().spriteName = "icono-estrella-paso-" + SingletonPlayerPref.GetScoreLevelByElement();
			NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(RefreshPowerProgress), NotificationType.OnElementChanged);
		}
		else if (gameObject.name == "TextScore")
		{
			// The score row stays hidden unless either score is positive. OnScoreLoaded shows it
			// again when scores arrive.
			if (SingletonPlayerPref.Instance.HighScore <= 0 && SingletonPlayerPref.Instance.ActualScore <= 0)
			{
				transform.parent.gameObject.SetActive(false);
			}
			else
			{
				this.GetComponent<UILabel>().text = SingletonPlayerPref.Instance.HighScore.ToString();
			}

			NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnScoreLoaded), NotificationType.OnScoreLoaded);
		}
	}

	/// <summary>
	/// Removes exactly the subscription that Start added for this object's name.
	/// </summary>
	void OnDestroy()
	{
		if (gameObject.name == "Go1")
			NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnLoadNextScene), NotificationType.OnFadeOutDone);
		else if (gameObject.name == "Nitro" || gameObject.name == "Magnet" || gameObject.name == "DoubleScore")
		{
			NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(RefreshPowerProgress), NotificationType.OnElementChanged);
		}
		else if (gameObject.name == "TextScore")
		{
			NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnScoreLoaded), NotificationType.OnScoreLoaded);
		}
	}

	/// <summary>
	/// Dispatches on the touched object's name. Go1 and Lock1 always select planes 0 and 1, while
	/// planes 2 and 3 need a purchase; an unbought plane or UnlockAll starts an in-app purchase
	/// with PlayerBuying set instead.
	/// </summary>
	private void OnClick()
	{	if (UICamera.currentTouch != null && UICamera.currentTouch.current != null)
		{
			string name = UICamera.currentTouch.current.name;

			if (name == "Go1")
			{
				SingletonPlayerPref.Instance.PlayerAirplane = 0;
				LoadShopScene();
			}
			else if (name == "Lock1")
			{
				SingletonPlayerPref.Instance.PlayerAirplane = 1;
				LoadShopScene();
			}
			else if (name == "Lock2")
			{
				if (SingletonPlayerPref.Instance.ThirdPlanePurchased > 0)
				{
					SingletonPlayerPref.Instance.PlayerAirplane = 2;
					LoadShopScene();
				}
				else
				{
					SingletonPlayerPref.Instance.PlayerBuying = true;
					AndroidInAppPurchaseManager.instance.purchase("com.calvonia.skywarsfree.f15");
				}
			}
			else if (name == "Lock3")
			{
				if (SingletonPlayerPref.Instance.FourthPlanePurchased > 0)
				{
					SingletonPlayerPref.Instance.PlayerAirplane = 3;
					LoadShopScene();
				}
				else
				{
					SingletonPlayerPref.Instance.PlayerBuying = true;
					AndroidInAppPurchaseManager.instance.purchase("com.calvonia.skywarsfree.f18hornet");
				}
			}
			else if (name == "UnlockAll")
			{
				SingletonPlayerPref.Instance.PlayerBuying = true;
				AndroidInAppPurchaseManager.instance.purchase("com.calvonia.skywarsfree.unlockall");
			}
			else if (name == "Options")
			{
				// Options uses the same fade path as the plane buttons, targeting the
				// configuration scene.
				SingletonPlayerPref.Instance.NextSceneToLoad = "Configuration";
				AppEventHandler.DisableAllButtons(Panel);
				sceneFade.FadeOut();
			}
		}
	}

	/// <summary>
	/// Shows the score row again, fills in the high score, then refits and refreshes the row's
	/// widgets, because they were hidden when laid out.
	/// </summary>
	private void OnScoreLoaded(Notification note)
	{
		this.transform.parent.gameObject.SetActive(true);

		UILabel label = GetComponent<UILabel>();
		label.text = SingletonPlayerPref.Instance.HighScore.ToString();

		retinaProUtil.sharedInstance.refreshAllWidgetsPixelPerfect(this.transform.parent.gameObject);

		this.transform.parent.gameObject.BroadcastMessage("Update", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Disables the buttons so no second click can start another transition, then fades out. The
	/// load happens in OnLoadNextScene.
	/// </summary>
	private void LoadShopScene()
	{
		SingletonPlayerPref.Instance.NextSceneToLoad = "Shop";
		AppEventHandler.DisableAllButtons(Panel);
		sceneFade.FadeOut();
	}

	/// <summary>
	/// Re-reads this row's level and rebuilds its star sprite name.
	/// </summary>
	private void RefreshPowerProgress(Notification note)
	{
		if (gameObject.name == "Nitro")
		{
			gameObject.transform.FindChild("Progress").GetComponent<UISprite>().spriteName = "icono-estrella-paso-" + SingletonPlayerPref.GetNitroLevelByElement();
		}
		else if (gameObject.name == "Magnet")
		{
			gameObject.transform.FindChild("Progress").GetComponent<UISprite>().spriteName = "icono-estrella-paso-" + SingletonPlayerPref.GetMagnetLevelByElement();
		}
		else if (gameObject.name == "DoubleScore")
		{
			gameObject.transform.FindChild("Progress").GetComponent<UISprite>().spriteName = "icono-estrella-paso-" + SingletonPlayerPref.GetScoreLevelByElement();
		}
	}

	/// <summary>
	/// Marks the next scene to fade in (LevelController.Start reads this flag) and loads whatever
	/// NextSceneToLoad names.
	/// </summary>
	private void OnLoadNextScene(Notification note)
	{
		SingletonPlayerPref.Instance.ShouldFadeIn = true;
		Application.LoadLevel(SingletonPlayerPref.Instance.NextSceneToLoad);
	}
}
