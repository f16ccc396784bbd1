namespace GooglePlayGames.BasicApi
{
    /// <summary> The Leaderboard TimeSpan</summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// No member is 0, so default(LeaderboardTimeSpan) is not a named value.
        /// </summary>
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }
}
