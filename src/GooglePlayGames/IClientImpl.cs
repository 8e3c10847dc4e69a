/*
 * Declares the platform hooks of the Play Games client. They set popup gravity for a native API
 * client pointer, fetch player stats through a callback that receives a status code with the
 * stats, build a platform configuration from the client configuration, and create a token client
 * with a reset flag. The file also declares ReportProgress, a delegate taking an id, a double
 * progress value and a bool callback.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Quests;
using GooglePlayGames.OurUtils;
using GooglePlayGames.Native.PInvoke;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    /// <summary>
    /// Interface implemented by the PlatformImpl objects, cleaning up the business logic
    /// of GooglePlayGames.cs.  This interface provides the Android specific methods for
    /// talking to the Java side (and includes methods implemented in iOS that are
    /// not actually supported in Unity social.)
    /// </summary>
    #pragma warning disable 612, 618
    internal interface IClientImpl
    {
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

        void GetPlayerStats(IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);

        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);
    }
    #pragma warning restore 612, 618

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
