namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Video Capture overlay state.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// The video capture overlay state is not known or not supported.
        /// </summary>
        Unknown = -1,

        /// <summary>Overlay is shown.</summary>
        Shown = 1,

        /// <summary>Video Recording is started. This state is always called before
        /// <c>OnRecordingStarted</c>.</summary>
        Started = 2,

        /// <summary>Recording is stopped. This state is always called before <c>OnRecodingStopped</c></summary>
        Stopped = 3,

        /// <summary>Overlay is dismissed</summary>
        Dismissed = 4,
    }
}
