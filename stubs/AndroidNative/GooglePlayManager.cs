// Stands in for Google Play games (Android Native's GooglePlayManager): a plain stand-in that records the achievements unlocked.
using System.Collections.Generic;

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public List<string> unlockedAchievements = new List<string>();

	public void UnlockAchievement(string achievementId)
	{
		unlockedAchievements.Add(achievementId);
	}
}
