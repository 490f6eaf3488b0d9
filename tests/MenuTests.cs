/*
 * Drives the example's scenes the way a player would. Each test sets saved values through Player,
 * loads a scene, then clicks named objects or posts notifications, and checks labels, sprites,
 * button states, store requests and PlayerPrefs. Scene changes that wait for a fade only happen
 * once enough frames have run, so tests pass time with Frames before checking the loaded level.
 * Every test relies on GameTest's constructor having reset the shared static state first.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Program;

// Menus, shop, tutorial and saved progress, through the example's scenes.
public class MenuTests : GameTest
{
	/// <summary>
	/// The star sprite under the power's name; its step number shows that power's level for the
	/// selected plane.
	/// </summary>
	private static string Level(string power)
	{
		return Find<UISprite>(power).spriteName;
	}

	[Fact]
	public void MainMenuShowsThePlayersState()
	{
		// Plane index 1 reads the Second* levels, so the stars show 3, 2 and 5 and not the first
		// plane's levels, which are still zero.
		Player.Coins = 120;
		Player.PlayerAirplane = 1;
		Player.SecondNitroLevel = 3;
		Player.SecondMagnetLevel = 2;
		Player.SecondScoreLevel = 5;
		Player.HighScore = 900;
		Player.SoundOption = SingletonPlayerPref.SoundOff;
		Load("MainMenu");

		Assert.Equal("120", Label("Coins"));
		Assert.Equal("icono-estrella-paso-3", Level("Nitro"));
		Assert.Equal("icono-estrella-paso-2", Level("Magnet"));
		Assert.Equal("icono-estrella-paso-5", Level("DoubleScore"));
		Assert.Equal("900", Label("TextScore"));
		// With sound off the listener is paused, yet the music still counts as playing.
		Assert.True(Find<MusicManager>("MusicManager").IsMusicPlaying());
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void MainMenuRefreshesTheLevelsAndTheScore()
	{
		Load("MainMenu");
		Assert.Null(GameObject.Find("ScorePanel"));
		Assert.False(AudioListener.pause);

		// With plane 3 selected the magnet stars come from ForthMagnetLevel, but only after
		// OnElementChanged makes the menu read the levels again.
		Player.PlayerAirplane = 3;
		Player.ForthMagnetLevel = 4;
		Post(new Notification(NotificationType.OnElementChanged));
		Assert.Equal("icono-estrella-paso-4", Level("Magnet"));

		Player.HighScore = 700;
		Post(new Notification(NotificationType.OnScoreLoaded));
		Assert.Equal("700", Label("TextScore"));
	}

	[Fact]
	public void PlanesOpenTheShopAfterTheFadeWithThePanelDisabled()
	{
		Load("MainMenu");
		// Go1 selects plane 0 and disables the panel, so the Lock1 click that follows is ignored
		// until MainMenu is loaded afresh.
		Player.PlayerAirplane = 3;
		Click("Go1");
		Assert.Equal(0, Player.PlayerAirplane);
		Assert.Equal(UIButtonColor.State.Disabled, Find<UIButton>("Lock1").state);
		Click("Lock1");
		Assert.Equal(0, Player.PlayerAirplane);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// The shop loads only after 0.6 seconds of frames, once the fade has run.
		Frames(0.6f);
		Assert.Equal("Shop", Application.loadedLevelName);
		Assert.True(Player.ShouldFadeIn);

		Load("MainMenu");
		Click("Lock1");
		Assert.Equal(1, Player.PlayerAirplane);
	}

	[Fact]
	public void LockedPlanesAndUnlockAllAskTheStoreUntilBought()
	{
		// Lock2 and Lock3 stay locked until purchased: clicks only request their SKU, and a second
		// later the scene, plane and purchase flags are unchanged.
		Load("MainMenu");
		Click("Lock2");
		Assert.Equal("com.calvonia.skywarsfree.f15", Store.requestedSKU);
		Click("Lock3");
		Assert.Equal("com.calvonia.skywarsfree.f18hornet", Store.requestedSKU);
		Click("UnlockAll");
		Assert.Equal("com.calvonia.skywarsfree.unlockall", Store.requestedSKU);
		Assert.True(Player.PlayerBuying);
		Frames(1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, Player.PlayerAirplane);
		Assert.Equal(0, Player.ThirdPlanePurchased + Player.FourthPlanePurchased + Player.UnlockAllPurchased);

		// Once the third plane is purchased, Lock2 selects plane 2 and fades to the shop.
		Player.ThirdPlanePurchased = 1;
		Click("Lock2");
		Assert.Equal(2, Player.PlayerAirplane);
		Frames(0.6f);
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsAndMoreCoinsLoadTheirSceneOnceAfterTheFade()
	{
		Load("MainMenu");
		Click("Options");
		Frames(0.6f);
		Assert.Equal("Configuration", Application.loadedLevelName);

		Load("MainMenu");
		// 0.4 seconds is short of the fade and 0.6 completes it, and the fade-out is reported
		// exactly once.
		List<Notification> fadeOuts = Listen(NotificationType.OnFadeOutDone, note => note);
		Click("MoreCoins");
		Assert.Equal(UIButtonColor.State.Disabled, Find<UIButton>("Go1").state);
		Frames(0.4f);
		Assert.Empty(fadeOuts);
		Frames(0.2f);
		Assert.Single(fadeOuts);
		Assert.Equal("Coins", Application.loadedLevelName);
	}

	[Fact]
	public void HowToPlayGoesToTheGameOnAnyClick()
	{
		Load("HowToPlay");
		Player.ShouldFadeIn = true;
		// A click on nothing still counts, and the level changes at once, with no frames run.
		UICamera.Click(null);

		Assert.True(Find<AudioSource>("HowToPlayEventHandler").isPlaying);
		Assert.True(Player.TutorialShowedToPlayer);
		Assert.False(Player.ShouldFadeIn);
		Assert.Null(UICamera.genericEventHandler);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void ShopShowsCoinsLevelsAndPrices()
	{
		Player.Coins = 40;
		Player.FirstMagnetLevel = 4;
		Player.FirstScoreLevel = 8;
		// The shop shows the first plane's levels: nitro 0 costs 25, magnet 4 costs 150 (the fifth
		// price), and score at the maximum 8 shows --- with its button disabled.
		Load("Shop");

		Assert.Equal("40", Label("Coins"));
		Assert.Equal("icono-estrella-paso-4", Find<UISprite>("MagnetProgress").spriteName);
		Assert.Equal("25", Label("UpgradeNitro"));
		Assert.Equal("150", Label("UpgradeMagnet"));
		Assert.Equal("---", Label("UpgradeDoubleScore"));
		Assert.Equal(UIButtonColor.State.Disabled, Find<UIButton>("UpgradeDoubleScore").state);
		Assert.False(Find<Collider>("UpgradeDoubleScore").enabled);
	}

	[Fact]
	public void NoAdsShowsBuyItsPriceOrDone()
	{
		// Off Android, or without a loaded inventory, the label stays BUY and the shop asks the
		// store to connect; the click only requests the SKU, and the purchase flag stays 0.
		Load("Shop");
		Assert.Equal("BUY", Label("NoAds"));
		Assert.True(Store.storeRequested);
		Click("NoAds");
		Assert.Equal("com.wellanorgames.skywarsfree.noads", Store.requestedSKU);
		Assert.Equal(0, Player.NoAdsPurchased);

		// With a connected store that lists the SKU, its price replaces BUY and no new store
		// request is made.
		Application.platform = RuntimePlatform.Android;
		Store.IsConnectd = Store.IsInventoryLoaded = true;
		Store.inventory.products.Add(new GoogleProductTemplate { SKU = "com.wellanorgames.skywarsfree.noads", price = "$0.99" });
		Store.storeRequested = false;
		Load("Shop");
		Assert.Equal("$0.99", Label("NoAds"));
		Assert.False(Store.storeRequested);

		Player.NoAdsPurchased = 1;
		Load("Shop");
		Assert.Equal("DONE!", Label("NoAds"));
		Assert.False(Find<Collider>("NoAds").enabled);
	}

	[Fact]
	public void UpgradesPayEachLevelsPriceUpToLevel8()
	{
		Player.Coins = 2000;
		Load("Shop");
		List<string> prices = new List<string>();
		// Nine clicks: eight levels cost 25+50+75+100+150+200+250+300 = 1150, leaving 2000-1150 =
		// 850, and the ninth click at level 8 costs nothing.
		for (int i = 0; i < 9; i++)
		{
			prices.Add(Label("UpgradeNitro"));
			Click("UpgradeNitro");
		}

		Assert.Equal(new[] { "25", "50", "75", "100", "150", "200", "250", "300", "---" }, prices);
		Assert.Equal(850, Player.Coins);
		Assert.Equal("850", Label("Coins"));
		Assert.Equal("icono-estrella-paso-8", Find<UISprite>("NitroProgress").spriteName);
		Assert.Equal(8, PlayerPrefs.GetInt("1NL"));
		Assert.Equal(850, PlayerPrefs.GetInt("Coins"));
		// Calling the handler directly at level 8 is refused as well.
		Find<ShopMenu>("ShopMenu").UpgradeNitro();
		Assert.Equal(850, Player.Coins);

		// Magnet and double score each cost 25 at level 0, so 850-50 = 800, and the next
		// double-score price is 50.
		Click("UpgradeMagnet");
		Click("UpgradeDoubleScore");
		Assert.Equal(800, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("1ML"));
		Assert.Equal(1, PlayerPrefs.GetInt("1SL"));
		Assert.Equal("50", Label("UpgradeDoubleScore"));
	}

	[Fact]
	public void TooFewCoinsChangeNothingButOfferACoinPackOnAndroid()
	{
		Player.Coins = 10;
		Load("Shop");
		// Magnet level 0 costs 25, so with 10 coins the upgrade is refused. Off Android no dialog
		// appears; on Android with the coin pack listed, the dialog names the shortfall 25-10 =
		// 15, and YES only requests the pack's SKU.
		Click("UpgradeMagnet");
		Assert.Equal(0, SingletonPlayerPref.GetMagnetLevelByElement());
		Assert.Equal(10, Player.Coins);
		Assert.Null(AndroidDialog.shown);

		Application.platform = RuntimePlatform.Android;
		Store.IsConnectd = Store.IsInventoryLoaded = true;
		Store.inventory.products.Add(new GoogleProductTemplate { SKU = "com.wellanorgames.skywarsfree.stackofcoins", price = "$1.99" });
		Click("UpgradeMagnet");
		Assert.Equal("You need 15 more coins. Buy 1500 for $1.99?", AndroidDialog.shown.message);
		AndroidDialog.shown.Answer(AndroidDialogResult.YES);
		Assert.Equal("com.wellanorgames.skywarsfree.stackofcoins", Store.requestedSKU);
		Assert.Equal(10, Player.Coins);
	}

	[Fact]
	public void FreeCoinsRewardAWatchedVideoOrSayThereIsNone()
	{
		Load("Shop");
		// A finished video adds 25 coins, saves and shows them, and plays the reward clip. An
		// unavailable video shows a message, and closing it requests an ad and posts one return to
		// menu.
		Click("FreeCoins");
		Assert.Equal("free-coins", HZIncentivizedAd.shownTag);

		Post(new BoolNotification(NotificationType.OnVideoShown, true));
		Assert.Equal(25, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("25", Label("Coins"));
		ShopMenu shop = Find<ShopMenu>("ShopMenu");
		Assert.Same(shop.coinReward, shop.audio.clip);
		Assert.True(shop.audio.isPlaying);

		List<Notification> returns = Listen(NotificationType.OnPressedReturnToMenu, note => note);
		Post(new BoolNotification(NotificationType.OnVideoShown, false));
		Assert.Equal("Sorry! there are no videos available at the moment.", AndroidMessage.shown.message);
		AndroidMessage.shown.Close();
		Assert.True(Player.ShowAdRequested);
		Assert.Single(returns);
	}

	[Fact]
	public void PlayAndBackLeaveTheShopAfterTheFade()
	{
		Load("Shop");
		// Play disables Back during the fade. A fresh install's first Play goes to HowToPlay, and
		// the next goes straight to GamePlay.
		Click("Play");
		Assert.False(Find<Collider>("Back").enabled);
		Frames(0.6f);
		Assert.Equal("HowToPlay", Application.loadedLevelName);

		Load("Shop");
		Click("Play");
		Frames(0.6f);
		Assert.Equal("GamePlay", Application.loadedLevelName);

		Load("Shop");
		Click("Back");
		Frames(0.6f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BoughtItemsRefreshTheShop()
	{
		Load("Shop");
		Player.Coins = 1500;
		// OnBoughtItem makes the open shop read coins and the no-ads state again.
		Post(new Notification(NotificationType.OnBoughtItem));
		Assert.Equal("1500", Label("Coins"));
		Assert.Equal("BUY", Label("NoAds"));

		Player.NoAdsPurchased = 1;
		Post(new Notification(NotificationType.OnBoughtItem));
		Assert.Equal("DONE!", Label("NoAds"));
	}

	[Fact]
	public void SavedProgressComesBackThroughPlayerPrefs()
	{
		string[] saved = { "ActualScore", "HighScore", "SoundOption", "SecondPlanePurchased", "ThirdPlanePurchased", "FourthPlanePurchased",
			"UnlockAllPurchased", "NoAdsPurchased", "Coins", "FirstNitroLevel", "FirstMagnetLevel", "FirstScoreLevel", "SecondNitroLevel",
			"SecondMagnetLevel", "SecondScoreLevel", "ThirdNitroLevel", "ThirdMagnetLevel", "ThirdScoreLevel", "ForthNitroLevel",
			"ForthMagnetLevel", "ForthScoreLevel", "PlayerConnectionAttemps", "PlayerConnected", "PlayerAchievements" };
		// Each property gets a distinct value from 1 to 24, so two properties sharing one key
		// would show up.
		for (int i = 0; i < saved.Length; i++)
			typeof(SingletonPlayerPref).GetProperty(saved[i]).SetValue(Player, i + 1);
		Player.Save();

		// Clearing the singleton makes the next Player read everything back from PlayerPrefs.
		typeof(SingletonPlayerPref).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		for (int i = 0; i < saved.Length; i++)
			Assert.Equal(i + 1, typeof(SingletonPlayerPref).GetProperty(saved[i]).GetValue(Player));
	}

	[Fact]
	public void LevelsFollowTheSelectedPlaneAndMagnetAndScoreStayWithin0To8()
	{
		// Plane p gets nitro p+1, magnet p+2 and score p+3, each in that plane's own fields; for
		// example, plane 3 gives ForthNitroLevel 4 and ForthScoreLevel 6.
		for (int plane = 0; plane < 4; plane++)
		{
			Player.PlayerAirplane = plane;
			SingletonPlayerPref.SetNitroLevelByElement(plane + 1);
			SingletonPlayerPref.SetMagnetLevelByElement(plane + 2);
			SingletonPlayerPref.SetScoreLevelByElement(plane + 3);
		}

		int[] levels = { Player.FirstNitroLevel, Player.SecondMagnetLevel, Player.ThirdScoreLevel, Player.ForthNitroLevel, Player.ForthScoreLevel };
		Assert.Equal(new[] { 1, 3, 5, 4, 6 }, levels);
		Player.PlayerAirplane = 1;
		Assert.Equal(2, SingletonPlayerPref.GetNitroLevelByElement());
		Assert.Equal(4, SingletonPlayerPref.GetScoreLevelByElement());

		// Out-of-range values are clamped: 12 becomes 8 and -3 becomes 0.
		SingletonPlayerPref.SetMagnetLevelByElement(12);
		SingletonPlayerPref.SetScoreLevelByElement(-3);
		Assert.Equal(8, SingletonPlayerPref.GetMagnetLevelByElement());
		Assert.Equal(0, SingletonPlayerPref.GetScoreLevelByElement());
	}
}
