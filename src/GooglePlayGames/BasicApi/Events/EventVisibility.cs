namespace GooglePlayGames.BasicApi.Events
{
    /// <summary> The event visibility.</summary>
    public enum EventVisibility
    {
        /// <summary>
        /// No member is 0, so default(EventVisibility) is not a named value.
        /// </summary>
        Hidden = 1,
        Revealed = 2
    }
}
