/*
 * Public is 1 and Social is 2; no member is 0, so a default value matches neither.
 */
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Constants determining the leaderboard collection to be loaded.
    /// </summary>
    public enum LeaderboardCollection
    {
#pragma warning disable 1591
        Public = 1,
        Social = 2,
#pragma warning restore 1591
    }
}
