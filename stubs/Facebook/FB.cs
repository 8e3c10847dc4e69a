// Stands in for the Facebook SDK for Unity (Facebook.Unity): a plain sign-in stand-in. Calls are logged and
// answered at once; nobody is signed in unless a test names a user through FB.StandIn.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}

	public interface ILoginResult : IResult { }

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; private set; }

		internal AccessToken(string userId) { UserId = userId; }
	}

	public static class Constants
	{
		// The game's target is Android.
		public static bool IsMobile { get { return true; } }
	}

	public static class FB
	{
		// The hook for tests: set LoggedInUserId (and UserName) and the next log-in succeeds as that user, whose friends
		// who play the game are Friends (id, name).
		public static class StandIn
		{
			public static string LoggedInUserId;
			public static string UserName;
			public static readonly Dictionary<string, string> Friends = new Dictionary<string, string>();

			public static void Reset()
			{
				LoggedInUserId = null;
				UserName = null;
				Friends.Clear();
				IsInitialized = false;
				AccessToken.CurrentAccessToken = null;
			}
		}

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse)
		{
			Debug.Log("FB.Init");
			// Ignores onHideUnity and authResponse and calls onInitComplete before returning,
			// while the SDK sets up its native side and calls back only once that is done.
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			Debug.Log("FB.LogInWithReadPermissions: " + string.Join(",", permissions));
			// No login dialog is shown and the permissions are ignored: with no
			// StandIn.LoggedInUserId the answer is a cancelled result, while the SDK asks the user
			// to sign in.
			if (StandIn.LoggedInUserId == null) {
				Answer(callback, new Dictionary<string, object> { { "cancelled", true } });
				return;
			}
			AccessToken.CurrentAccessToken = new AccessToken(StandIn.LoggedInUserId);
			Answer(callback, new Dictionary<string, object> { { "user_id", StandIn.LoggedInUserId } });
		}

		public static void LogOut()
		{
			Debug.Log("FB.LogOut");
			AccessToken.CurrentAccessToken = null;
		}

		// Signed in: "/me?..." gives id, name and first_name, "/me/friends..." StandIn.Friends, a ".../picture" path a blank
		// picture, anything else an empty data list.
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			Debug.Log("FB.API " + method + " " + query);
			if (!IsLoggedIn) {
				Answer(callback, NotAvailable("not logged in"));
				return;
			}
			var dict = new Dictionary<string, object>();
			if (query.StartsWith("/me?")) {
				string name = StandIn.UserName ?? string.Empty;
				dict["id"] = AccessToken.CurrentAccessToken.UserId;
				dict["name"] = name;
				dict["first_name"] = name.Split(' ')[0];
			} else if (query.StartsWith("/me/friends")) {
				var friends = new List<object>();
				foreach (KeyValuePair<string, string> f in StandIn.Friends)
					friends.Add(new Dictionary<string, object> { { "id", f.Key }, { "name", f.Value } });
				dict["data"] = friends;
			} else if (!query.Contains("/picture")) {
				dict["data"] = new List<object>();
			}
			var result = new Result(dict);
			if (query.Contains("/picture")) result.Texture = new Texture2D(120, 120);
			if (callback != null) callback(result);
		}

		public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
			int? maxRecipients, string data, string title, FacebookDelegate<IResult> callback)
		{
			Debug.Log("FB.AppRequest: " + message);
			// Shows no request dialog and always answers with an error result, while the SDK opens
			// the app request dialog.
			Answer(callback, NotAvailable("dialogs are not shown"));
		}

		public static void GetAppLink(FacebookDelegate<IResult> callback)
		{
			Debug.Log("FB.GetAppLink");
			Answer(callback, NotAvailable("no app link"));
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			// Only writes the event to the log; the SDK sends it to Facebook's app events.
			Debug.Log("FB.LogAppEvent: " + logEvent + " " + valueToSum);
		}

		public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters)
		{
			Debug.Log("FB.LogPurchase: " + logPurchase + " " + currency);
		}

		public static class Mobile
		{
			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IResult> callback)
			{
				Debug.Log("FB.Mobile.AppInvite: " + appLinkUrl);
				Answer(callback, NotAvailable("dialogs are not shown"));
			}

			public static void RefreshCurrentAccessToken(FacebookDelegate<IResult> callback)
			{
				Debug.Log("FB.Mobile.RefreshCurrentAccessToken");
				Answer(callback, IsLoggedIn ? new Dictionary<string, object> { { "user_id", AccessToken.CurrentAccessToken.UserId } } : NotAvailable("not logged in"));
			}

			public static void FetchDeferredAppLinkData(FacebookDelegate<IResult> callback)
			{
				Debug.Log("FB.Mobile.FetchDeferredAppLinkData");
				Answer(callback, NotAvailable("no app link"));
			}
		}

		class Result : IGraphResult, ILoginResult
		{
			public string Error { get; set; }
			public bool Cancelled { get; set; }
			public string RawResult { get; set; }
			public IDictionary<string, object> ResultDictionary { get; set; }
			public Texture2D Texture { get; set; }

			public Result(Dictionary<string, object> dict)
			{
				ResultDictionary = dict;
				RawResult = JsonSerializer.Serialize(dict);
				object error;
				if (dict.TryGetValue("error", out error)) Error = error.ToString();
				Cancelled = dict.ContainsKey("cancelled");
			}

			public override string ToString() { return "Result: " + RawResult; }
		}

		static Dictionary<string, object> NotAvailable(string why)
		{
			return new Dictionary<string, object> { { "error", "Facebook stand-in: " + why } };
		}

		static void Answer<T>(FacebookDelegate<T> callback, Dictionary<string, object> dict) where T : IResult
		{
			if (callback != null) callback((T)(IResult)new Result(dict));
		}
	}
}
