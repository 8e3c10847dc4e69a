namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Constants specifying the time span for leaderboard requests.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Retrieve scores from the past day.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Retrieve scores from the past week.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// Retrieve all-time scores.
        /// </summary>
        AllTime = 3,
    }
}
