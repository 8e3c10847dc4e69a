namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Video capturing modes.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// An unknown or not supported video capturing mode.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Produce a video capture mode to a local file.
        /// </summary>
        File = 0,

        /// <summary>
        /// Produce a video capture mode to stream. Currently not supported.
        /// </summary>
        Stream = 1,
    }
}
