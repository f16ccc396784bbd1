/*
 * Sets up Google Play Games as Unity's Social back end when the object starts, then signs the
 * local user in. The static helpers pass achievement, leaderboard and UI calls through Social, so
 * they reach Play Games only after Start has run Activate.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class PlayGamesServiceScript : MonoBehaviour
{
    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        signIn();
    }

    public void signIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            
        });
    }

    public static void unlockAchievement(string id)
    {
        // A progress of 100.0 reports the achievement as fully complete.
        Social.ReportProgress(id, 100.0, (bool success) =>
        {
        });
    }

    public static void showAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public static void addScoreToLeaderboard(string leaderboardId, long score)
    {
        Social.ReportScore(score, leaderboardId, (bool success) =>
        {
        });
    }

    public static void showLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
}
