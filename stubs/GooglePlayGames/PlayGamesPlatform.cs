// Stands in for the Google Play Games plugin's PlayGamesPlatform (sign-in, leaderboards, achievements) and its saved
// games: a plain sign-in stand-in. Calls are logged and answered at once; nobody is signed in unless a test sets
// PlayGamesPlatform.StandIn.SignedIn. A signed-in player's saved games are files under persistentDataPath/GooglePlayCloud.
using System;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		/// <summary>Only tests sign a player in.</summary>
		public static class StandIn { public static bool SignedIn; }

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public ISavedGameClient SavedGame { get; } = new SavedGameClient();

		internal static bool Odgovori(string poziv)
		{
			Debug.Log("Google Play: " + poziv + (StandIn.SignedIn ? "" : " (not signed in)"));
			return StandIn.SignedIn;
		}

		/// <summary>
		/// Sign-in is never attempted here: the answer is whatever a test put in StandIn.SignedIn.
		/// </summary>
		public bool IsAuthenticated() { return StandIn.SignedIn; }
		/// <summary>
		/// The callback runs at once on the caller's thread, with no sign-in UI, whereas the plugin
		/// calls back after its sign-in flow ends.
		/// </summary>
		public void Authenticate(Action<bool> callback) { callback(Odgovori("Authenticate")); }
		/// <summary>
		/// This only logs; no score, achievement step or leaderboard screen reaches any service.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback) { callback(Odgovori("ReportScore " + board + " " + score)); }
		public void ShowLeaderboardUI(string leaderboardId) { Odgovori("ShowLeaderboardUI " + leaderboardId); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(Odgovori("ReportProgress " + achievementID + " " + progress)); }
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) { callback(Odgovori("IncrementAchievement " + achievementID + " " + steps)); }
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success = 1, TimeoutError = -1, InternalError = -2, AuthenticationError = -3, BadInputError = -4 }

	public enum ConflictResolutionStrategy { UseLongestPlaytime = 1 }

	public struct SavedGameMetadataUpdate { }

	public interface ISavedGameMetadata { string Filename { get; } }

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
	}

	class SavedGameClient : ISavedGameClient
	{
		class Metadata : ISavedGameMetadata { public string Filename { get; set; } }

		static string Fajl(ISavedGameMetadata m) { return Path.Combine(Application.persistentDataPath, "GooglePlayCloud", m.Filename); }
		static SavedGameRequestStatus Status(string poziv)
		{
			return GooglePlayGames.PlayGamesPlatform.Odgovori(poziv) ? SavedGameRequestStatus.Success : SavedGameRequestStatus.AuthenticationError;
		}

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
		{
			SavedGameRequestStatus s = Status("open saved game " + filename);
			completedCallback(s, s == SavedGameRequestStatus.Success ? new Metadata { Filename = filename } : null);
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			SavedGameRequestStatus s = Status("commit saved game " + metadata.Filename + ", " + updatedBinaryData.Length + " bytes");
			if (s == SavedGameRequestStatus.Success)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Fajl(metadata)));
				File.WriteAllBytes(Fajl(metadata), updatedBinaryData);
			}
			callback(s, metadata);
		}

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			SavedGameRequestStatus s = Status("read saved game " + metadata.Filename);
			completedCallback(s, s == SavedGameRequestStatus.Success && File.Exists(Fajl(metadata)) ? File.ReadAllBytes(Fajl(metadata)) : new byte[0]);
		}
	}
}
