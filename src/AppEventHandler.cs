using UnityEngine;

/// <summary>
/// AppEventHandler.
/// The game's achievements, the player's Google Play connection, and the buttons of a panel.
/// </summary>
public class AppEventHandler
{
	// the score at which each achievement is won
	public static int[] AchievementPoints = { 500, 1000, 2500, 5000, 10000 };

	// the Google Play id of each achievement (placeholders, no real ids are known)
	public static string[] Achievements = { "achievement_1", "achievement_2", "achievement_3", "achievement_4", "achievement_5" };

	public static bool IsPlayerGameCenterAuthenticated()
	{
		return SingletonPlayerPref.Instance.PlayerConnected > 0;
	}

	// so that a second tap can't start a second scene change during the fade
	public static void DisableAllButtons(GameObject panel)
	{
		foreach (UIButton button in panel.GetComponentsInChildren<UIButton>())
		{
			button.SetState(UIButtonColor.State.Disabled, false);
			button.collider.enabled = false;
		}
	}
}
