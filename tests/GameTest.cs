using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Program;

// the scripts share static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: no scene, no saved progress, the stand-ins as a new install finds them.
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.LevelLoader = null;
		Application.LoadLevel("");
		Engine.Frame(0f);
		Engine.LevelLoader = Scenes.Load;

		NotificationCenter.defaultCenter = new NotificationCenter();
		PlayerPrefs.DeleteAll();
		typeof(SingletonPlayerPref).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Screen.width = 640;
		Screen.height = 1136;
		AudioListener.pause = false;
		UICamera.genericEventHandler = null;
		HZIncentivizedAd.available = false;
		HZIncentivizedAd.shownTag = HZInterstitialAd.shownTag = null;
		AndroidMessage.shown = null;
		AndroidDialog.shown = null;
		Store.IsConnectd = Store.IsInventoryLoaded = Store.storeRequested = false;
		Store.requestedSKU = null;
		Store.inventory.products.Clear();
		GooglePlayManager.instance.unlockedAchievements.Clear();
	}

	protected static SingletonPlayerPref Player
	{
		get { return SingletonPlayerPref.Instance; }
	}

	protected static AndroidInAppPurchaseManager Store
	{
		get { return AndroidInAppPurchaseManager.instance; }
	}

	// the scene loads, then its first frame runs
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame(FrameTime);
		Engine.Frame(FrameTime);
	}

	protected static void Click(string name)
	{
		UICamera.Click(GameObject.Find(name));
	}

	protected static void Post(Notification note)
	{
		NotificationCenter.defaultCenter.postNotification(note);
	}

	// what each post of that type carried, taken as it was posted
	protected static List<T> Listen<T>(NotificationType type, Func<Notification, T> value)
	{
		List<T> heard = new List<T>();
		NotificationCenter.defaultCenter.addListener(note => heard.Add(value(note)), type);
		return heard;
	}
}
