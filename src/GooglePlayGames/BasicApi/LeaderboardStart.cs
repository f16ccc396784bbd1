/*
 * Chooses whether a leaderboard view starts at the top scores or around the player.
 */
namespace GooglePlayGames.BasicApi
{
    /**
     * Leaderboard Start
     */
    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2,
    }
}
