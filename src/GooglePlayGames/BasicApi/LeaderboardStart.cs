namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Constants specifying starting positions for leaderboard requests.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Retrieve top scores.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Retrieve scores for the user and their immediate neighbors.
        /// </summary>
        PlayerCentered = 2,
    }
}
