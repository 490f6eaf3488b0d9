using UnityEngine;

/// <summary>
/// Program.
/// The start: plays Unity's part for the game's scripts and walks a player through the game, from the
/// main menu to the score screen, printing one line a step.
/// </summary>
public static class Program
{
	public const float FrameTime = 1f / 30f;

	public static void Main()
	{
		int enemies = 0, coins = 0, powerUps = 0, shots = 0;
		bool introDone = false;

		// The enemy, coin and power-up spawners and the player's guns are not among the scripts:
		// the example counts what LevelController and the enemy ask of them.
		NotificationCenter center = NotificationCenter.defaultCenter;
		center.addListener(note => enemies++, NotificationType.OnSpawnEnemy);
		center.addListener(note => enemies++, NotificationType.OnSpawnMultipleEnemies);
		center.addListener(note => coins++, NotificationType.OnCoinSpawn);
		center.addListener(note => powerUps++, NotificationType.OnPowerUpSpawn);
		center.addListener(note => shots++, NotificationType.OnSpawnBullets);
		center.addListener(note => introDone = true, NotificationType.OnIntroDone);
		center.addListener(note => Print("fire " + (((BoolNotification)note).varBool ? "on" : "off")), NotificationType.OnTouchedScreenFire);
		center.addListener(note => Print("SPEED UP: +" + ((FloatNotification)note).varFloat + " at score " + Label("ScoreLabel")), NotificationType.OnSpeedUp);

		Engine.LevelLoader = Scenes.Load;
		RunUntilLoaded("MainMenu");
		Print("main menu: coins " + Find<UILabel>("Coins").text + ", plane " + SingletonPlayerPref.Instance.PlayerAirplane
			+ " nitro " + Find<UISprite>("Nitro").spriteName + ", magnet " + Find<UISprite>("Magnet").spriteName
			+ ", double score " + Find<UISprite>("DoubleScore").spriteName + ", music playing " + Find<MusicManager>("MusicManager").IsMusicPlaying());

		UICamera.Click(GameObject.Find("Go1"));
		Print("clicked Go1: plane " + SingletonPlayerPref.Instance.PlayerAirplane + ", fading out");
		RunUntilLoaded("Shop");
		Print("shop: coins " + Find<UILabel>("Coins").text + ", next nitro level costs " + Find<UILabel>("UpgradeNitro").text + ", no ads " + Find<UILabel>("NoAds").text);

		UICamera.Click(GameObject.Find("UpgradeNitro"));
		Print("upgrade nitro: level " + SingletonPlayerPref.GetNitroLevelByElement() + ", coins " + SingletonPlayerPref.Instance.Coins);

		UICamera.Click(GameObject.Find("Play"));
		RunUntilLoaded(SingletonPlayerPref.Instance.NextSceneToLoad);
		if (Application.loadedLevelName == "HowToPlay")
		{
			Print("how to play: click anywhere");
			UICamera.Click(null);
			RunUntilLoaded("GamePlay");
		}

		LevelController level = Find<LevelController>("LevelController");
		Print("game play: plane " + level.GetComponentInChildren<PlayerControls>().transform.position + " at the start point");
		RunUntil(() => introDone);
		Print("intro done: plane at " + level.GetComponentInChildren<PlayerControls>().transform.position);

		// a touch on the right half of the screen
		Touch(new Vector2(Screen.width * 0.75f, Screen.height * 0.5f), TouchPhase.Began);
		Frames(0.5f);
		Print("score ticking: " + Label("ScoreLabel"));

		EnemyBehaviour enemy = Find<EnemyBehaviour>("Enemy");
		RunUntil(() => shots > 0);
		Print("enemy fired at the player from z " + enemy.transform.position.z.ToString("F1"));

		// the player's bullets are not among the scripts: the example hits the enemy for them
		while (enemy.rigidbody.isKinematic)
			enemy.ReceiveDamage(1f);
		Engine.Frame(FrameTime);
		Print("enemy destroyed: score " + Label("ScoreLabel") + ", handed to gravity " + enemy.rigidbody.useGravity);
		enemy.gameObject.SendMessage("OnBecameInvisible");

		// the coin is not among the scripts: the example posts its pick-up
		center.postNotification(new Notification(NotificationType.OnCoinGet));
		Print("coin picked up: coins " + Label("CoinsLabel"));

		// the accelerate button is not among the scripts: the example posts its press and release
		center.postNotification(new BoolNotification(NotificationType.OnNitroAccel, true));
		Frames(25f);
		Print("accelerating: score " + Label("ScoreLabel") + ", field of view " + level.GameCamera.fieldOfView.ToString("F0")
			+ ", achievements " + SingletonPlayerPref.Instance.PlayerAchievements + " (sent to Play Games: " + GooglePlayManager.instance.unlockedAchievements.Count + ")");
		center.postNotification(new BoolNotification(NotificationType.OnNitroAccel, false));
		Frames(1f);
		Print("released: field of view " + level.GameCamera.fieldOfView.ToString("F0"));

		// the player's airplane takes hits and is destroyed (its damage is not among the scripts)
		center.postNotification(new FloatNotification(NotificationType.OnPlayerReceiveDamage, 70f));
		Print("hit: life " + level.LifeBar.fillAmount.ToString("F1") + (level.LifeBar.color.g == 0f ? " (red)" : ""));
		center.postNotification(new Notification(NotificationType.OnPlayerDestroyed));
		Frames(level.TimeBeforeDeath + 0.5f);
		Print("game over: label shown " + level.GameOverLabel.gameObject.activeSelf + ", buttons shown " + level.ReturnToMenu.gameObject.activeSelf);

		UICamera.Click(GameObject.Find("EndButton"));
		RunUntilLoaded("Score");
		Print("spawns asked for: " + enemies + " enemy, " + coins + " coin, " + powerUps + " power-up; the enemy fired " + shots + " times");
		Print("end: score " + SingletonPlayerPref.Instance.ActualScore + ", coins saved " + PlayerPrefs.GetInt("Coins")
			+ ", ad shown " + HZInterstitialAd.shownTag + ", scene asked for " + Application.loadedLevelName);
	}

	// Unity loads the first scene; later ones come from the scripts' Application.LoadLevel
	private static void RunUntilLoaded(string level)
	{
		if (Application.loadedLevelName == "")
			Application.LoadLevel(level);

		Engine.Frame(FrameTime);
		RunUntil(() => Application.loadedLevelName == level);
		// the scene's first frame
		Engine.Frame(FrameTime);
		Print("scene " + level);
	}

	// frames until done, a minute of game time at most
	public static void RunUntil(System.Func<bool> done)
	{
		for (int frame = 0; !done(); frame++)
		{
			if (frame * FrameTime > 60f)
				throw new System.TimeoutException("the game is stuck");
			Engine.Frame(FrameTime);
		}
	}

	// the frames of that many seconds
	public static void Frames(float seconds)
	{
		for (int i = (int)System.Math.Round(seconds / FrameTime); i > 0; i--)
			Engine.Frame(FrameTime);
	}

	// a touch for one frame
	public static void Touch(Vector2 position, TouchPhase phase)
	{
		Touch touch = new Touch();
		touch.position = position;
		touch.phase = phase;
		Input.touches = new Touch[] { touch };
		Engine.Frame(FrameTime);
		Input.touches = new Touch[0];
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponentInChildren<T>();
	}

	public static string Label(string name)
	{
		return Find<UILabel>(name).text;
	}

	private static void Print(string line)
	{
		System.Console.WriteLine(line);
	}
}
