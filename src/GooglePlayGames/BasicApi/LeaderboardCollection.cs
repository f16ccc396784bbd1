namespace GooglePlayGames.BasicApi
{
    /// <summary> The Leaderboard Collection</summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// No member is 0, so default(LeaderboardCollection) is not a named value.
        /// </summary>
        Public = 1,
        Social = 2,
    }
}
