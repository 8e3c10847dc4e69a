/*
 * ReadCacheOrNetwork is 0, the default value of the type, so an unset field uses it rather than
 * ReadNetworkOnly.
 */
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Constants specifying a way to retrieve data in a cache.
    /// </summary>
    public enum DataSource
    {
#pragma warning disable 1591
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
#pragma warning restore 1591
    }
}
