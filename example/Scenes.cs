/*
 * Builds each scene on demand: Load, which Program hands to Engine as its level loader, calls the
 * matching scene method, and every scene method builds its objects with the same few helpers. Make
 * creates and parents GameObjects. Widget, Button, Price, Tween and AddFade each attach and wire
 * one kind of UI component. Scripts later find these objects by name, tag or component, or read
 * the fields set here, so those names and fields must stay as the scripts expect. GamePlayScene
 * has the one ordering rule: LevelController is filled in while inactive and switched on last.
 */
using UnityEngine;

/// <summary>
/// Scenes.
/// Unity's part: each method builds one scene as Unity would load it, with only the objects that the
/// scripts look up (by name, tag or component) or whose inspector fields they read. Art is blank.
/// </summary>
public static class Scenes
{
	// Loads the scene of that name, as Unity would; a scene with none of the game's scripts in it is not built.
	public static void Load(string name)
	{
		switch (name)
		{
		case "MainMenu": MainMenuScene(); break;
		case "Shop": ShopScene(); break;
		case "HowToPlay": HowToPlayScene(); break;
		case "GamePlay": GamePlayScene(); break;
		}
	}

	public static void MainMenuScene()
	{
		AddFade(Make("SceneFade", null));
		GameObject music = Make("MusicManager", null);
		// MusicManager plays and queries the object's own audio, so its AudioSource must sit on
		// the same object.
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicManager>();

		GameObject panel = Make("Panel", null);
		panel.AddComponent<UIPanel>();

		// onClick is left null, so UIButton's delegate does nothing. A click acts only through the
		// OnClick message that UICamera.Click sends to every component on the object.
		foreach (string name in new string[] { "Go1", "Lock1", "Lock2", "Lock3", "UnlockAll", "Options" })
			Button(name, panel, null).gameObject.AddComponent<MainMenu>().Panel = panel;

		GameObject coins = Make("Coins", panel);
		// The label sits on a child, and Program's Find<UILabel>("Coins") still reaches it because
		// Find uses GetComponentInChildren.
		Make("Label", coins).AddComponent<UILabel>();
		coins.AddComponent<MainMenu>();

		foreach (string name in new string[] { "Nitro", "Magnet", "DoubleScore" })
		{
			GameObject power = Make(name, panel);
			// The same child layout lets Find<UISprite>("Nitro") read the Progress sprite.
			Make("Progress", power).AddComponent<UISprite>();
			power.AddComponent<MainMenu>();
		}

		GameObject score = Make("TextScore", Make("ScorePanel", panel));
		score.AddComponent<UILabel>();
		score.AddComponent<MainMenu>();

		Button("MoreCoins", panel, null).gameObject.AddComponent<MoreCoins>().panel = panel;
	}

	public static void ShopScene()
	{
		AddFade(Make("SceneFade", null));

		GameObject go = Make("ShopMenu", null);
		go.AddComponent<AudioSource>();
		ShopMenu shop = go.AddComponent<ShopMenu>();
		shop.coinReward = new AudioClip();
		// The shop's Coins object keeps the main menu's child-label layout.
		shop.Coins = Make("Coins", go);
		Make("Label", shop.Coins).AddComponent<UILabel>();

		shop.NitroProgress = Make("NitroProgress", go).AddComponent<UISprite>();
		shop.MagnetProgress = Make("MagnetProgress", go).AddComponent<UISprite>();
		shop.DoubleScoreProgress = Make("DoubleScoreProgress", go).AddComponent<UISprite>();
		// Each method group binds to this shop instance. Price hangs a child "Price" label under
		// the button, which is the label Program reads with Find<UILabel>("UpgradeNitro").
		shop.NitroPrice = Price(Button("UpgradeNitro", go, shop.UpgradeNitro));
		shop.MagnetPrice = Price(Button("UpgradeMagnet", go, shop.UpgradeMagnet));
		shop.DoubleScorePrice = Price(Button("UpgradeDoubleScore", go, shop.UpgradeDoubleScore));
		shop.PriceNoAds = Price(Button("NoAds", go, shop.NoADs));

		Button("FreeCoins", go, shop.FreeCoins);
		Button("Back", go, shop.GoBack);
		Button("Play", go, shop.PlayGame);
	}

	public static void HowToPlayScene()
	{
		GameObject go = Make("HowToPlayEventHandler", null);
		// ClickAudio is the AudioSource on this same object.
		go.AddComponent<HowToPlayEventHandler>().ClickAudio = go.AddComponent<AudioSource>();
	}

	public static void GamePlayScene()
	{
		Camera camera = Make("GameCamera", null).AddComponent<Camera>();
		camera.fieldOfView = 70f;
		camera.transform.position = new Vector3(0f, 1f, -8f);

		GameObject startPoint = Make("StartPoint", null);
		startPoint.transform.position = new Vector3(0f, -4f, -12f);
		// A new GameObject sits at the origin, so the play position is (0, 0, 0), 4 units above
		// and 12 ahead of StartPoint.
		GameObject gamePlayPoint = Make("GamePlayPoint", null);

		GameObject[] airplanes = new GameObject[4];
		for (int i = 0; i < airplanes.Length; i++)
		{
			airplanes[i] = Engine.Prefab(Make("Airplane" + (i + 1), null));
			// Each of the four airplanes, Airplane1 to Airplane4, is tagged Player and carries a
			// PlayerControls.
			airplanes[i].tag = "Player";
			airplanes[i].AddComponent<PlayerControls>();
		}

		GameObject hud = Make("HUD", null);
		hud.AddComponent<UIPanel>();

		// its fields are set before its Awake, as a scene's saved values are
		GameObject go = Make("LevelController", null);
		go.SetActive(false);
		LevelController level = go.AddComponent<LevelController>();
		level.GameCamera = camera;
		level.Airplanes = airplanes;
		level.SpeedUpAudio = go.AddComponent<AudioSource>();
		level.FadeObject = AddFade(Engine.Prefab(Make("FadeObject", null))).gameObject;
		level.StartPoint = startPoint.transform;
		level.GamePlayPoint = gamePlayPoint.transform;

		level.NGUIPanel = hud;
		// The last argument is the starting state: the coins, score, life and icon widgets show at
		// once, while the game-over label, both end buttons and the black background start hidden.
		level.CoinsLabel = Widget<UILabel>("CoinsLabel", hud, true);
		level.ScoreLabel = Widget<UILabel>("ScoreLabel", hud, true);
		level.LifeBar = Widget<UISprite>("LifeBar", Make("Life", hud), true);
		level.NitroIcon = Widget<UISprite>("NitroIcon", hud, true);
		level.JumpIcon = Widget<UISprite>("JumpIcon", hud, true);
		level.GameOverLabel = Widget<UILabel>("GameOverLabel", hud, false);
		level.PlayAgain = Widget<UISprite>("PlayAgain", hud, false);
		// The return button is named EndButton, the name Program clicks.
		level.ReturnToMenu = Widget<UISprite>("EndButton", hud, false);
		level.BlackBG = Widget<UITexture>("BlackBG", hud, false);

		foreach (UISprite button in new UISprite[] { level.PlayAgain, level.ReturnToMenu })
		{
			// Both end buttons need to be active before UICamera.Click can hit them.
			button.gameObject.AddComponent<Collider>();
			button.gameObject.AddComponent<GameOver>();
		}

		GUITextureResolution background = level.BlackBG.gameObject.AddComponent<GUITextureResolution>();
		background.calculatePixelSize = true;
		background.texIphone960X2 = new Texture2D(640, 960);
		background.texIphone1136X2 = new Texture2D(640, 1136);
		background.texIpad = new Texture2D(768, 1024);
		background.texIpadX2 = new Texture2D(1536, 2048);

		level.TapToAccelerate = Widget<UILabel>("TapToAccelerate", hud, true);
		// The first tween runs from the scene's start. With the default duration of 1 and 30
		// frames a second, it finishes after 30 frames, then calls its handler and disables
		// itself. The second stays off until something enables it.
		Tween<TweenAlpha>(level.TapToAccelerate, level.OnTapToAccelerateFirstTweenerFinished, true);
		Tween<TweenAlpha>(level.TapToAccelerate, level.OnTapToAccelerateSecondTweenerFinished, false);
		level.TapToFire = Widget<UILabel>("TapToFire", hud, true);
		Tween<TweenAlpha>(level.TapToFire, null, true);
		Tween<TweenAlpha>(level.TapToFire, null, false);
		level.Go = Widget<UILabel>("Go", hud, true);
		// Both of the Go tweens start off. The first is given the HUD's origin as its target.
		Tween<TweenPosition>(level.Go, level.OnGoFirstTweenerFinished, false).to = Vector3.zero;
		Tween<TweenPosition>(level.Go, level.OnGoSecondTweenerFinished, false);
		level.SpeedUp = Widget<UILabel>("SpeedUp", hud, false);
		Tween<TweenScale>(level.SpeedUp, level.OnSpeedUpTweenerFinished, false);
		// Switching the controller on comes last, so every field and tween above is attached when
		// it wakes.
		go.SetActive(true);

		GameObject terrain = Make("Terrain", null);
		terrain.transform.position = new Vector3(0f, -6f, 100f);
		terrain.AddComponent<TerrainMovement>();

		// an enemy ahead of the player, facing it, as the enemy spawner (not among the scripts) would place it
		GameObject enemy = Make("Enemy", null);
		enemy.transform.position = new Vector3(0f, 0f, 60f);
		// The quaternion (0, 1, 0, 0) is a half turn about y, so the enemy's forward points down
		// -z, toward the player at lower z.
		enemy.transform.rotation = new Quaternion(0f, 1f, 0f, 0f);
		// Program keeps hitting the enemy while this stays kinematic.
		enemy.AddComponent<Rigidbody>().isKinematic = true;
		EnemyBehaviour behaviour = enemy.AddComponent<EnemyBehaviour>();
		// The out argument writes the gun's Fire system straight into the behaviour's field.
		behaviour.LeftGun = Gun("LeftGun", enemy, -1.5f, out behaviour.LeftFire);
		behaviour.RightGun = Gun("RightGun", enemy, 1.5f, out behaviour.RightFire);
		behaviour.HP = 3f;
		behaviour.Bullets = 6;
	}

	// a gun with its fire particles: a spark, a halo and a mesh flash facing the camera
	private static Transform Gun(string name, GameObject enemy, float x, out ParticleSystem fire)
	{
		GameObject gun = Make(name, enemy);
		// The half turn maps local (x, 0, z) to (-x, 0, -z). So LeftGun, at local x -1.5, ends at
		// world (1.5, 0, 58).
		gun.transform.localPosition = new Vector3(x, 0f, 2f);
		fire = Make("Fire", gun).AddComponent<ParticleSystem>();
		Make("Spark", fire.gameObject).AddComponent<ParticleSystem>();
		Make("Halo", fire.gameObject).AddComponent<HaloParticle>();

		GameObject flash = Make("Flash", fire.gameObject);
		flash.AddComponent<ParticleSystem>();
		Mesh quad = new Mesh();
		// These are the corners of a 2 by 2 square in the flash's XY plane.
		quad.vertices = new Vector3[] { new Vector3(-1f, -1f, 0f), new Vector3(1f, -1f, 0f), new Vector3(1f, 1f, 0f), new Vector3(-1f, 1f, 0f) };
		flash.AddComponent<ParticleSystemRenderer>().mesh = quad;
		flash.AddComponent<WFX_ParticleMeshBillboard>();
		return gun.transform;
	}

	private static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// Without a parent, the object stays at the scene root.
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	private static T Widget<T>(string name, GameObject parent, bool active) where T : UIWidget, new()
	{
		T widget = Make(name, parent).AddComponent<T>();
		widget.gameObject.SetActive(active);
		return widget;
	}

	// a button with its collider, calling onClick as the scene sets it
	private static UIButton Button(string name, GameObject parent, System.Action onClick)
	{
		GameObject go = Make(name, parent);
		// AppEventHandler.DisableAllButtons switches this collider off, and UICamera.Click treats
		// an object whose collider is off as missed.
		go.AddComponent<Collider>();
		UIButton button = go.AddComponent<UIButton>();
		// A null onClick is allowed, because UIButton checks for it.
		button.onClick = onClick;
		return button;
	}

	private static UILabel Price(UIButton button)
	{
		return Make("Price", button.gameObject).AddComponent<UILabel>();
	}

	private static T Tween<T>(UIWidget widget, System.Action onFinished, bool enabled) where T : UITweener, new()
	{
		T tween = widget.gameObject.AddComponent<T>();
		tween.onFinished = onFinished;
		// A disabled tween gets no Update, so it waits until PlayForward turns it on.
		tween.enabled = enabled;
		return tween;
	}

	// the black full-screen widget, clear until it fades
	private static SceneFade AddFade(GameObject go)
	{
		// The texture goes on before SceneFade, whose Awake takes the first UIWidget on the object
		// as the widget to fade. Alpha 0 keeps it clear.
		go.AddComponent<UITexture>().color = new Color(0f, 0f, 0f, 0f);
		return go.AddComponent<SceneFade>();
	}
}
