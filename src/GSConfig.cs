using Prime31;

/// <summary>
/// Play-games ids: the leaderboard, and one achievement for every 10 levels unlocked.
/// </summary>
public class GSConfig
{
	public static string LeaderBoardID = "leaderboard-placeholder-id";
	public static string[] achievementIDs = { "achievement-10-levels-id", "achievement-20-levels-id", "achievement-30-levels-id" };

	public static void CheckAchievments ()
	{
		int levels = PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked);
		for (int i = 0; i < achievementIDs.Length && levels >= (i + 1) * 10; i++) {
			PlayGameServices.unlockAchievement (achievementIDs [i], true);
		}
	}
}
