/*
 * Drives the GamePlay scene through the stubbed engine and checks how the level's scripts respond.
 * Each test loads the scene and moves time on, either with Engine.Frame or with the base class's
 * frame helpers. It posts notifications for the player, coins and buttons, and collects the
 * notifications the scripts post so it can assert on them. The level field is read from the
 * LevelController after a load, so Score, Tick and GameOver only work once a test has set it. Tick
 * advances by exactly ScoreUpdateTime, so each call is one score step.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Program;

// Gameplay, game over, enemies, terrain and effects, through the example's GamePlay scene. The posts of parts
// the scripts don't hold (the player's hits and death, coins, the accelerate button) are made here.
public class GamePlayTests : GameTest
{
	/// <summary>
	/// Set by Play, or by tests that load the scene themselves. Score, Tick and GameOver read it,
	/// so it must be set again after every Load.
	/// </summary>
	private LevelController level;

	// the scene loads and its intro runs until play begins
	private LevelController Play()
	{
		Load("GamePlay");
		level = Find<LevelController>("LevelController");
		// 2.3 seconds covers the intro. The first test sees OnIntroDone only after 1 + 1.1 = 2.1
		// seconds, so play has begun when this returns.
		Frames(2.3f);
		return level;
	}

	private int Score()
	{
		// Before play begins the label is empty (the first test asserts ""), and int.Parse would
		// throw on it.
		return int.Parse(level.ScoreLabel.text);
	}

	private void Tick()
	{
		// One frame of exactly ScoreUpdateTime gives one score step. At multiplier 1 the tests
		// expect +1 per Tick.
		Engine.Frame(level.ScoreUpdateTime);
	}

	private void GameOver()
	{
		Post(new Notification(NotificationType.OnPlayerDestroyed));
		// Waiting 0.2 s past TimeBeforeDeath is enough for the game-over screen. The damage test
		// shows it is still hidden at TimeBeforeDeath - 0.5 and shown by TimeBeforeDeath + 0.2.
		Frames(level.TimeBeforeDeath + 0.2f);
	}

	private static void AssertNear(Vector3 expected, Vector3 actual)
	{
		// Compares by distance because rotating and normalizing in float leaves small errors.
		// Assert.Equal on Vector3 compares fields exactly and would fail on them.
		Assert.InRange((expected - actual).magnitude, 0f, 0.001f);
	}

	[Fact]
	public void TheSelectedPlaneFliesInAndTheScoreStartsToTick()
	{
		Player.PlayerAirplane = 2;
		Player.ShouldFadeIn = true;
		List<Notification> introDone = Listen(NotificationType.OnIntroDone, note => note);
		Load("GamePlay");
		level = Find<LevelController>("LevelController");
		PlayerControls plane = level.GetComponentInChildren<PlayerControls>();
		UIWidget fade = Find<UIWidget>("FadeObject");

		Assert.Equal("Airplane3", plane.name);
		Assert.Same(level.transform, plane.transform.parent);
		// With ShouldFadeIn on, the fade widget starts mostly opaque and is fully clear after one
		// second.
		Assert.InRange(fade.color.a, 0.5f, 1f);
		Frames(1f);
		Assert.Equal(0f, fade.color.a);
		// After one second the plane is between StartPoint and one unit short of GamePlayPoint. No
		// intro-done post and no score have appeared yet.
		Assert.InRange(plane.transform.position.z, level.StartPoint.position.z, level.GamePlayPoint.position.z - 1f);
		Assert.Empty(introDone);
		Assert.Equal("", level.ScoreLabel.text);

		// 1.1 more seconds (2.1 in all) ends the intro. OnIntroDone is posted once and the plane
		// stands at GamePlayPoint.
		Frames(1.1f);
		Assert.Single(introDone);
		AssertNear(level.GamePlayPoint.position, plane.transform.position);
		Frames(0.5f);
		Assert.True(Score() > 0);
	}

	[Fact]
	public void ScoreCountsTicksAcceleratingMultipliersEnemiesAndCoins()
	{
		Play();
		int score = Score();
		Tick();
		Assert.Equal(score + 1, Score());

		// Multiplier 3 makes the next tick add 3, so the total is score + 1 + 3 = score + 4.
		Post(new Notification(NotificationType.OnScoreMultiplierChanged, 3));
		Tick();
		Assert.Equal(score + 4, Score());
		// With nitro on, a tick adds ScoreIncrement times the multiplier (still 3) instead of the
		// multiplier alone.
		Post(new BoolNotification(NotificationType.OnNitroAccel, true));
		Tick();
		Assert.Equal(score + 4 + level.ScoreIncrement * 3, Score());
		Post(new BoolNotification(NotificationType.OnNitroAccel, false));

		score = Score();
		// A kill adds 50 at once, with no frame needed. Two coin posts show 2 on the coin label.
		Post(new Vector3Notification(NotificationType.OnEnemyDestroyed, Vector3.zero));
		Assert.Equal(score + 50, Score());
		Post(new Notification(NotificationType.OnCoinGet));
		Post(new Notification(NotificationType.OnCoinGet));
		Assert.Equal("2", level.CoinsLabel.text);

		// Once the player is destroyed, kills no longer change the score.
		Post(new Notification(NotificationType.OnPlayerDestroyed));
		Post(new Vector3Notification(NotificationType.OnEnemyDestroyed, Vector3.zero));
		Assert.Equal(score + 50, Score());
	}

	[Fact]
	public void EnemiesComeFasterAndInGroupsFrom1500Points()
	{
		Play();
		List<Notification> single = Listen(NotificationType.OnSpawnEnemy, note => note);
		List<Notification> multiple = Listen(NotificationType.OnSpawnMultipleEnemies, note => note);
		List<Notification> coins = Listen(NotificationType.OnCoinSpawn, note => note);
		List<Notification> powerUps = Listen(NotificationType.OnPowerUpSpawn, note => note);

		Frames(30f);
		// Below 1500 points only single enemies spawn. The wide range allows for random gaps
		// between spawns.
		Assert.InRange(single.Count, 9, 31);
		Assert.Empty(multiple);

		// 30 kills at 50 points each add 1500. After that, groups spawn with gaps of 0.5 to 2 s,
		// and coins and power-ups have appeared.
		for (int i = 0; i < 30; i++)
			Post(new Vector3Notification(NotificationType.OnEnemyDestroyed, Vector3.zero));
		Frames(30f);
		Assert.InRange(multiple.Count, 14, 61);
		Assert.Equal(0.5f, level.EnemyMinSpawnTime);
		Assert.Equal(2f, level.EnemyMaxSpawnTime);
		Assert.NotEmpty(coins);
		Assert.NotEmpty(powerUps);
	}

	[Fact]
	public void SpeedUpsAndAchievementsComeAtTheirPoints()
	{
		Play();
		List<float> speedUps = Listen(NotificationType.OnSpeedUp, note => ((FloatNotification)note).varFloat);
		// Six kills and one tick bring exactly one speed-up, with its banner and sound, and
		// SpeedUpAchievedAt then reads 600.
		for (int i = 0; i < 6; i++)
			Post(new Vector3Notification(NotificationType.OnEnemyDestroyed, Vector3.zero));
		Tick();

		Assert.Equal(new[] { level.SpeedIncrementWhenSpeedUp }, speedUps);
		Assert.Equal(600, level.SpeedUpAchievedAt);
		Assert.True(level.SpeedUp.gameObject.activeSelf);
		Assert.True(level.SpeedUpAudio.isPlaying);

		// Four more kills earn the first achievement. PlayerConnected is unset, so nothing is
		// unlocked on Google Play.
		for (int i = 0; i < 4; i++)
			Post(new Vector3Notification(NotificationType.OnEnemyDestroyed, Vector3.zero));
		Tick();
		Assert.Equal(1, Player.PlayerAchievements);
		Assert.Empty(GooglePlayManager.instance.unlockedAchievements);

		// Once connected, the next achievement is also unlocked on Google Play, as entry 1 of
		// AppEventHandler.Achievements.
		Player.PlayerConnected = 1;
		for (int i = 0; i < 10; i++)
			Post(new Vector3Notification(NotificationType.OnEnemyDestroyed, Vector3.zero));
		Tick();
		Assert.Equal(2, Player.PlayerAchievements);
		Assert.Equal(new[] { AppEventHandler.Achievements[1] }, GooglePlayManager.instance.unlockedAchievements);
	}

	[Fact]
	public void TouchesFireAndAccelerationWidensTheView()
	{
		Play();
		List<bool> fire = Listen(NotificationType.OnTouchedScreenFire, note => ((BoolNotification)note).varBool);
		List<bool> accel = Listen(NotificationType.OnTouchedScreenAccel, note => ((BoolNotification)note).varBool);

		// A touch on the right half posts fire true at once, and fire false follows within 0.2 s.
		// A touch on the left half does not fire, but its end still posts fire false.
		Touch(new Vector2(Screen.width * 0.75f, Screen.height / 2), TouchPhase.Began);
		Assert.Equal(new[] { true }, fire);
		Frames(0.2f);
		Assert.Equal(new[] { true, false }, fire);
		Touch(new Vector2(Screen.width * 0.25f, Screen.height / 2), TouchPhase.Began);
		Assert.Equal(2, fire.Count);
		Touch(new Vector2(Screen.width * 0.25f, Screen.height / 2), TouchPhase.Ended);
		Assert.Equal(new[] { true, false, false }, fire);

		// Nitro widens the field of view toward 80 over about a second and brings it back to 70
		// within a second after it ends. Accel is posted once for each nitro change.
		Post(new BoolNotification(NotificationType.OnNitroAccel, true));
		Frames(0.3f);
		Assert.InRange(level.GameCamera.fieldOfView, 71f, 79f);
		Frames(1f);
		Assert.InRange(level.GameCamera.fieldOfView, 80f, 80.6f);
		Post(new BoolNotification(NotificationType.OnNitroAccel, false));
		Frames(1f);
		Assert.InRange(level.GameCamera.fieldOfView, 69.4f, 70f);
		Assert.Equal(new[] { true, false }, accel);
	}

	[Fact]
	public void DamageShakesTheCameraAndEmptiesTheLifeBarUntilGameOver()
	{
		Play();
		Vector3 camera = level.GameCamera.transform.position;
		Color life = level.LifeBar.color;

		Post(new FloatNotification(NotificationType.OnPlayerReceiveDamage, 50f));
		// One frame is enough for the shake to move the camera. 50 damage halves the bar, so a
		// full bar here is 100.
		Engine.Frame(FrameTime);
		Assert.NotEqual(camera, level.GameCamera.transform.position);
		Assert.Equal(0.5f, level.LifeBar.fillAmount, 3);
		Assert.Equal(life, level.LifeBar.color);
		// At 30 life left the bar turns red.
		Post(new FloatNotification(NotificationType.OnPlayerReceiveDamage, 20f));
		Assert.Equal(Color.red, level.LifeBar.color);

		Post(new Notification(NotificationType.OnPlayerDestroyed));
		Assert.Equal(0f, level.LifeBar.fillAmount);
		// Half a second before TimeBeforeDeath nothing has changed. At TimeBeforeDeath + 0.2 the
		// HUD is hidden and the game-over screen shows.
		Frames(level.TimeBeforeDeath - 0.5f);
		Assert.False(level.GameOverLabel.gameObject.activeSelf);
		Frames(0.7f);
		Assert.False(level.LifeBar.transform.parent.gameObject.activeSelf);
		Assert.False(level.NitroIcon.gameObject.activeSelf || level.JumpIcon.gameObject.activeSelf);
		Assert.True(level.GameOverLabel.gameObject.activeSelf && level.PlayAgain.gameObject.activeSelf);
		Assert.True(level.ReturnToMenu.gameObject.activeSelf && level.BlackBG.gameObject.activeSelf);
	}

	[Fact]
	public void PlayAgainOnThisMachineRefillsTheLifeBarAndPlays()
	{
		Play();
		GameOver();
		// Application.platform is still the default LinuxPlayer, so Play Again restarts straight
		// away with no ad.
		Click("PlayAgain");

		Assert.False(level.PlayAgain.gameObject.activeSelf || level.GameOverLabel.gameObject.activeSelf || level.BlackBG.gameObject.activeSelf);
		Assert.True(level.LifeBar.transform.parent.gameObject.activeSelf);
		// After 1.1 s the bar is full again and ticks add 1 as before.
		Frames(1.1f);
		Assert.Equal(1f, level.LifeBar.fillAmount);
		int score = Score();
		Tick();
		Assert.Equal(score + 1, Score());
	}

	[Fact]
	public void PlayAgainOnAndroidShowsAVideoOrReturnsToTheMenu()
	{
		Play();
		GameOver();
		Application.platform = RuntimePlatform.Android;
		HZIncentivizedAd.available = true;
		// On Android with a video available, Play Again shows the incentivized ad tagged
		// continue-free. The OnVideoShown post stands in for the ad's answer, after which the
		// button hides.
		Click("PlayAgain");
		Assert.Equal("continue-free", HZIncentivizedAd.shownTag);
		Post(new BoolNotification(NotificationType.OnVideoShown, true));
		Assert.False(level.PlayAgain.gameObject.activeSelf);

		GameOver();
		HZIncentivizedAd.available = false;
		// With no video, a message is shown. Closing it loads Score within half a second, without
		// an interstitial.
		Click("PlayAgain");
		Assert.Equal("Sorry! there are no videos available at the moment.", AndroidMessage.shown.message);
		AndroidMessage.shown.Close();
		Frames(0.5f);
		Assert.Null(HZInterstitialAd.shownTag);
		Assert.Equal("Score", Application.loadedLevelName);
	}

	[Fact]
	public void EndButtonSavesTheGameAndAsksForTheScore()
	{
		Player.Coins = 30;
		Play();
		Post(new Notification(NotificationType.OnCoinGet));
		GameOver();
		int score = Score();
		Click("EndButton");

		Assert.Equal("score-menu", HZInterstitialAd.shownTag);
		// The click shows the interstitial but has not asked for a level yet, because
		// Application.LoadLevel would set loadedLevelName at once. The load comes within half a
		// second.
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Frames(0.5f);
		Assert.Equal("Score", Application.loadedLevelName);
		Assert.Equal(score, PlayerPrefs.GetInt("ScoreUser"));
		// The 30 saved coins plus the one picked up are saved as 31, and the score is saved under
		// ScoreUser.
		Assert.Equal(31, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, Player.CoinsRecolected);
	}

	[Fact]
	public void LabelTweensFadeSlideAndHideTheirLabels()
	{
		// Without Play, the intro tweens are watched from the start of the scene.
		Load("GamePlay");
		level = Find<LevelController>("LevelController");
		Frames(0.5f);
		Assert.InRange(level.TapToAccelerate.color.a, 0.3f, 0.7f);
		Frames(1f);
		Assert.True(level.TapToFire.GetComponents<TweenAlpha>()[1].enabled);
		Assert.InRange(level.TapToAccelerate.color.a, 0.3f, 0.7f);
		Frames(1f);
		// By 2.5 s both tap labels are out of the scene (Find only sees active scene objects). Go
		// slides from right to left and is gone by 4.5 s.
		Assert.Null(GameObject.Find("TapToAccelerate"));
		Assert.Null(GameObject.Find("TapToFire"));
		Assert.InRange(level.Go.transform.localPosition.x, 1f, 369f);
		Frames(1f);
		Assert.InRange(level.Go.transform.localPosition.x, -369f, -1f);
		Frames(1f);
		Assert.Null(GameObject.Find("Go"));

		// The speed-up banner's scale tween hides it when it ends and restores
		// SpeedUpOriginalScale.
		level.SpeedUp.gameObject.SetActive(true);
		level.SpeedUp.GetComponent<TweenScale>().PlayForward();
		Frames(1.1f);
		Assert.False(level.SpeedUp.gameObject.activeSelf);
		Assert.Equal(level.SpeedUpOriginalScale, level.SpeedUp.transform.localScale.x);
	}

	[Fact]
	public void EnemyFliesRocksAndSpeedsUp()
	{
		Play();
		EnemyBehaviour enemy = Find<EnemyBehaviour>("Enemy");
		float z = enemy.transform.position.z;
		Engine.Frame(0.1f);
		// 1 unit in 0.1 s means a start speed of 10 toward lower z. The rock is sin(3t) times
		// Oscillation in the rotation's x.
		Assert.InRange(z - enemy.transform.position.z, 0.99f, 1.02f);
		Assert.Equal(Mathf.Sin(Time.time * 3f) * enemy.Oscillation, enemy.transform.rotation.x, 4);

		// A speed-up of 5 gives 10 + 5 = 15 once it has settled.
		Post(new FloatNotification(NotificationType.OnSpeedUp, 5f));
		Frames(1.1f);
		Assert.Equal(15f, enemy.Speed);
		Assert.Equal(15f, enemy.FinalSpeed);
		// Holding accel raises FinalSpeed toward 25 over about a second. Releasing it drops
		// FinalSpeed back to 15 in one frame.
		Post(new BoolNotification(NotificationType.OnTouchedScreenAccel, true));
		Frames(0.1f);
		Assert.InRange(enemy.FinalSpeed, 15.5f, 24f);
		Frames(1f);
		Assert.InRange(enemy.FinalSpeed, 24f, 25f);
		Post(new BoolNotification(NotificationType.OnTouchedScreenAccel, false));
		Engine.Frame(FrameTime);
		Assert.Equal(15f, enemy.FinalSpeed);
	}

	[Fact]
	public void EnemyFiresFromBothGunsWhileItHasBullets()
	{
		Play();
		EnemyBehaviour enemy = Find<EnemyBehaviour>("Enemy");
		List<BulletNotification> shots = Listen(NotificationType.OnSpawnBullets, note => (BulletNotification)note);
		// The first shot comes when the enemy is 20 to 25 units out, from both guns at its speed.
		RunUntil(() => shots.Count > 0);

		Assert.InRange(enemy.transform.position.z, 20f, 25f);
		Assert.Equal(enemy.LeftGun.position, shots[0].firstPoint);
		Assert.Equal(enemy.RightGun.position, shots[0].secondPoint);
		Assert.Equal(enemy.FinalSpeed, shots[0].speed);
		Assert.Equal("Enemy", shots[0].tag);
		Assert.True(enemy.LeftFire.enableEmission && enemy.RightFire.GetComponentsInChildren<ParticleSystem>()[1].enableEmission);
		// The next shot comes between 0.3 and 0.5 s after the first.
		Frames(0.3f);
		Assert.Single(shots);
		Frames(0.2f);
		Assert.Equal(2, shots.Count);

		// With no bullets left, no more shots come and the muzzle fire stops.
		enemy.Bullets = 0;
		Frames(1f);
		Assert.Equal(2, shots.Count);
		Assert.False(enemy.LeftFire.enableEmission);
	}

	[Fact]
	public void EnemyDiesOnceHitsTheWaterOnceAndHidesWhenUnseen()
	{
		Play();
		EnemyBehaviour enemy = Find<EnemyBehaviour>("Enemy");
		List<Vector3> destroyed = Listen(NotificationType.OnEnemyDestroyed, note => ((Vector3Notification)note).varVector3);
		List<Vector3> water = Listen(NotificationType.OnEnemyHitWater, note => ((Vector3Notification)note).varVector3);

		// 2 damage is not enough. After 4 in all, exactly one OnEnemyDestroyed has been posted,
		// with the enemy's position, and the body falls under gravity.
		enemy.ReceiveDamage(2f);
		Assert.Empty(destroyed);
		enemy.ReceiveDamage(1f);
		enemy.ReceiveDamage(1f);
		Assert.Equal(new[] { enemy.transform.position }, destroyed);
		Assert.False(enemy.rigidbody.isKinematic);
		Assert.True(enemy.rigidbody.useGravity);

		// Below the water line, the water hit is posted once, at height -5.99.
		enemy.transform.position = new Vector3(1f, -6.5f, 10f);
		Frames(0.2f);
		Assert.Single(water);
		Assert.Equal(-5.99f, water[0].y);

		// Going out of view deactivates the enemy and stops its fire.
		enemy.gameObject.SendMessage("OnBecameInvisible");
		Assert.False(enemy.gameObject.activeSelf);
		Assert.False(enemy.LeftFire.enableEmission);
	}

	[Fact]
	public void TerrainScrollsWrapsAndSpeedsUp()
	{
		Load("GamePlay");
		TerrainMovement terrain = Find<TerrainMovement>("Terrain");
		float z = terrain.transform.position.z;
		Engine.Frame(0.1f);
		// The start speed is -10 per second, so 0.1 s takes 1 off z.
		Assert.Equal(z - 1f, terrain.transform.position.z, 3);

		Post(new BoolNotification(NotificationType.OnTouchedScreenAccel, true));
		// The first frame lets accel take hold. After that, each 0.1 s moves the terrain 2.5, a
		// speed of -25.
		Engine.Frame(0.1f);
		z = terrain.transform.position.z;
		Engine.Frame(0.1f);
		Assert.Equal(z - 2.5f, terrain.transform.position.z, 3);

		// Three speed-ups of 5 take the speed from -10 to -25 and the accel limit to -30. The
		// touch speed reaches that limit in one frame.
		for (int i = 0; i < 3; i++)
			Post(new FloatNotification(NotificationType.OnSpeedUp, 5f));
		Assert.Equal(-25f, terrain.TerrainSpeed);
		Assert.Equal(-30f, terrain.TouchSpeedLimiter);
		Engine.Frame(0.1f);
		Assert.Equal(-30f, terrain.TerrainTouchSpeed);

		// z = -149 is past the wrap point, so one frame puts the terrain at 323.4.
		terrain.transform.position = new Vector3(0f, -6f, -149f);
		Engine.Frame(0.1f);
		Assert.Equal(323.4f, terrain.transform.position.z);
	}

	[Fact]
	public void HaloSitsBehindItsParentFacingTheCameraAndPulses()
	{
		Load("GamePlay");
		HaloParticle halo = Find<HaloParticle>("Enemy");
		Transform camera = Camera.allCameras[0].transform;
		List<float> scales = new List<float>();
		// 200 frames give the halo time to settle and to pulse through at least one
		// grow-and-shrink.
		for (int i = 0; i < 200; i++)
		{
			Engine.Frame(FrameTime);
			scales.Add(halo.transform.localScale.x);
		}

		Vector3 parent = halo.transform.parent.position;
		// The halo sits 0.5 units behind its parent on the line from the camera and faces the
		// camera.
		AssertNear(parent + (parent - camera.position).normalized * 0.5f, halo.transform.position);
		AssertNear((camera.position - halo.transform.position).normalized, halo.transform.forward);
		// After the first frame near maxScale, a later frame comes near minScale.
		int grown = scales.FindIndex(s => s > halo.maxScale - 0.1f);
		Assert.True(grown > 0);
		Assert.Contains(scales.GetRange(grown, scales.Count - grown), s => s < halo.minScale + 0.1f);
	}

	[Fact]
	public void BillboardTurnsItsFirstVerticesTowardTheRenderingCamera()
	{
		// The level loader runs at the end of this frame, so the scene is built once the frame
		// returns.
		Application.LoadLevel("GamePlay");
		Engine.Frame(FrameTime);
		WFX_ParticleMeshBillboard billboard = Find<WFX_ParticleMeshBillboard>("Enemy");
		Mesh mesh = billboard.GetComponent<ParticleSystemRenderer>().mesh;
		Vector3[] first = mesh.vertices;
		Camera camera = Camera.allCameras[0];
		camera.transform.rotation = new Quaternion(0f, 0.3826834f, 0f, 0.9238795f);

		Engine.Frame(FrameTime);
		Engine.Frame(FrameTime);
		// Each first vertex, turned by the camera's rotation and brought back into the billboard's
		// own frame, is what the mesh now holds.
		Quaternion back = Quaternion.Inverse(billboard.transform.rotation);
		for (int i = 0; i < first.Length; i++)
			AssertNear(back * (camera.transform.rotation * first[i]), mesh.vertices[i]);

		Vector3[] rendered = mesh.vertices;
		camera.transform.rotation = Quaternion.identity;
		// Sent outside the engine's rendering, Camera.current is null, and the mesh stays as it
		// was.
		billboard.gameObject.SendMessage("OnWillRenderObject");
		Assert.Equal(rendered, mesh.vertices);
	}

	[Fact]
	public void GameOverBackgroundTakesTheTextureOfTheDevice()
	{
		// Each size picks its device in the retinaPro table. 800x600 matches no device.
		int[][] screens = { new[] { 768, 1024 }, new[] { 1536, 2048 }, new[] { 640, 960 }, new[] { 640, 1136 }, new[] { 800, 600 } };
		List<int> heights = new List<int>();
		List<int> widths = new List<int>();
		foreach (int[] screen in screens)
		{
			Screen.width = screen[0];
			Screen.height = screen[1];
			Load("GamePlay");
			UITexture background = Find<LevelController>("LevelController").BlackBG;
			// Width 7 marks the no-device case, because the width only changes when a device
			// matched.
			background.width = 7;
			background.gameObject.SetActive(true);
			Engine.Frame(FrameTime);
			heights.Add(background.mainTexture.height);
			widths.Add(background.width);
		}

		// the texture for each: iPad, iPad@2x, iPhone 960, iPhone 1136, and iPad@2x for no device
		Assert.Equal(new[] { 1024, 2048, 960, 1136, 2048 }, heights);
		// Widths are the device's screen width times its pixelSize: 768 × 1 = 768, 1536 × 0.5 =
		// 768, 640 × 0.5 = 320.
		Assert.Equal(new[] { 768, 768, 320, 320, 7 }, widths);
	}
}
