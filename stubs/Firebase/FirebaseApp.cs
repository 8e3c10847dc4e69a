// Stand-in for the Firebase Unity SDK core (Firebase.FirebaseApp) and its editor helper
// (Firebase.Unity.Editor.FirebaseEditorExtensions): only what src calls. There is no server;
// the database stand-in (Database.cs) keeps its data locally, so the URL is only remembered.
namespace Firebase
{
	public sealed class FirebaseApp
	{
		public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();

		internal string databaseUrl;
	}
}

namespace Firebase.Unity.Editor
{
	public static class FirebaseEditorExtensions
	{
		public static void SetEditorDatabaseUrl(this FirebaseApp app, string url)
		{
			app.databaseUrl = url;
		}
	}
}
