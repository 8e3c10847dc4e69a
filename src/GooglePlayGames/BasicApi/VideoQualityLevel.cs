namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Video Capture quality levels.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Unknown video quality level.
        /// </summary>
        Unknown = -1,

        /// <summary>Standard definition.</summary>
        SD = 0,

        /// <summary>High definition, 720p.</summary>
        HD = 1,

        /// <summary>Extra high definition. Bitrate capped at 8Mbps.</summary>
        XHD = 2,

        /// <summary>Full High definition. Available on Android only.</summary>
        FullHD = 3,
    }
}
