// Stand-in for the Unity engine's services: Debug, Application, PlayerPrefs (kept in a file under persistentDataPath),
// Screen, SystemInfo, Input (set by Host as a player gives it), JsonUtility, and the Android bridge (calls are logged).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { English = 10, Arabic = 1, Serbian = 32, Unknown = 42 }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		/// <summary>Everything the game logged, in order (the host prints it too).</summary>
		public static readonly List<string> Log_ = new List<string>();
		public static bool Print = true;
		static void Upisi(string nivo, object m)
		{
			string s = nivo + (m == null ? "Null" : m.ToString());
			Log_.Add(s);
			if (Print) Console.WriteLine(s);
		}
		public static void Log(object message) { Upisi("", message); }
		public static void Log(object message, Object context) { Upisi("", message); }
		public static void LogWarning(object message) { Upisi("Warning: ", message); }
		public static void LogWarning(object message, Object context) { Upisi("Warning: ", message); }
		public static void LogError(object message) { Upisi("Error: ", message); }
		public static void LogError(object message, Object context) { Upisi("Error: ", message); }
		public static void LogException(Exception e) { Upisi("Exception: ", e); }
		public static void LogFormat(string format, params object[] args) { Upisi("", string.Format(format, args)); }
		/// <summary>
		/// These draw nothing in this stub, unlike Unity, which draws the line or ray in the Scene
		/// view.
		/// </summary>
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c, float d) { }
		public static void DrawRay(Vector3 a, Vector3 d) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c, float t) { }
		/// <summary>
		/// Always true here, whereas in Unity it is true only in the Editor and in Development
		/// builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }
	}

	public static class Application
	{
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-persistent");
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static string temporaryCachePath { get { return Path.Combine(persistentDataPath, "cache"); } }
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate = -1;
		public static bool isMobilePlatform { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static string version = "1.0";
		public static string identifier = "com.game.pet";
		public static string productName = "Pet";
		public static bool runInBackground;
		/// <summary>URLs the game asked the device to open.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();
		public static bool Quitted { get; private set; }

		public static void OpenURL(string url) { OpenedURLs.Add(url); Debug.Log("Application.OpenURL: " + url); }
		public static void Quit() { Quitted = true; Debug.Log("Application.Quit"); }
		public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }
		public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }
		public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return SceneManager.LoadSceneAsync(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return SceneManager.LoadSceneAsync(name); }
		/// <summary>No renderer here: the screenshot is a blank PNG of the screen's size. As on Android, the file name is
		/// appended to persistentDataPath (the game passes "/MyPregnantEmma/Photo01.png").</summary>
		public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 1); }
		/// <summary>
		/// superSize is ignored and the image always has the screen's size, unlike Unity, which
		/// multiplies the resolution by superSize.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			string put = filename.StartsWith(persistentDataPath) ? filename : Path.Combine(persistentDataPath, filename.TrimStart('/'));
			Directory.CreateDirectory(Path.GetDirectoryName(put));
			File.WriteAllBytes(put, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
		internal static void Reset() { OpenedURLs.Clear(); Quitted = false; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> podaci;
		static string ucitanIz;
		const string Fajl = "PlayerPrefs.txt";

		static Dictionary<string, object> Podaci
		{
			get
			{
				// The cache is tied to persistentDataPath. When that path changes, the cache is
				// dropped and reread from the new folder's file, so values set but not saved are
				// lost. Unity's PlayerPrefs do not depend on persistentDataPath.
				if (podaci != null && ucitanIz == Application.persistentDataPath) return podaci;
				ucitanIz = Application.persistentDataPath;
				podaci = new Dictionary<string, object>();
				string put = Path.Combine(ucitanIz, Fajl);
				if (File.Exists(put))
					foreach (string red in File.ReadAllLines(put))
					{
						string[] d = red.Split('\t');
						if (d.Length < 3) continue;
						string kljuc = Uri.UnescapeDataString(d[1]), v = Uri.UnescapeDataString(d[2]);
						podaci[kljuc] = d[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : d[0] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
					}
				return podaci;
			}
		}

		internal static void Reset() { podaci = null; ucitanIz = null; }

		public static void SetInt(string key, int value) { Podaci[key] = value; }
		public static void SetFloat(string key, float value) { Podaci[key] = value; }
		public static void SetString(string key, string value) { Podaci[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Podaci.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Podaci.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Podaci.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Podaci.ContainsKey(key); }
		public static void DeleteKey(string key) { Podaci.Remove(key); }
		public static void DeleteAll() { Podaci.Clear(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(Path.Combine(Application.persistentDataPath, Fajl), Podaci.Select(p =>
				(p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t" +
				Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
	}

	public static class Screen
	{
		public static int width = 720, height = 1280;
		public static float dpi = 320f;
		public static int sleepTimeout = -2;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static bool fullScreen = true;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class SystemInfo
	{
		public static string deviceModel = "Android device";
		public static string deviceUniqueIdentifier = "standin-device";
		public static string operatingSystem = "Android OS";
		public static int systemMemorySize = 4096;
	}

	public static class JsonUtility
	{
		static readonly System.Text.Json.JsonSerializerOptions opcije = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) { return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), opcije); }
		/// <summary>
		/// prettyPrint is ignored, so output is always compact, whereas Unity indents the JSON when
		/// prettyPrint is true.
		/// </summary>
		public static string ToJson(object obj, bool prettyPrint) { return ToJson(obj); }
		public static T FromJson<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, opcije); }
		public static object FromJson(string json, Type type) { return System.Text.Json.JsonSerializer.Deserialize(json, type, opcije); }
	}

	/// <summary>The Android app around the game is not here: calls into it are logged and kept in Calls; it answers with nothing.</summary>
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Every call the game made into the Android app: "method(arg, arg…)".</summary>
		public static readonly List<string> Calls = new List<string>();
		protected readonly string ime;
		public AndroidJavaObject(string className, params object[] args) { ime = className; }
		public void Call(string methodName, params object[] args)
		{
			if (args != null && args.Length == 1 && args[0] is object[] unutra) args = unutra;
			string s = methodName + "(" + string.Join(", ", (args ?? new object[0]).Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
			Calls.Add(s);
			Debug.Log("AndroidJavaObject " + ime + "." + s);
		}
		/// <summary>Answers a new proxy for Java objects; no app is installed here, so an app's launch intent is null.</summary>
		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			if (typeof(T) == typeof(AndroidJavaObject) && !methodName.StartsWith("getLaunchIntent")) return (T)(object)new AndroidJavaObject(methodName);
			return default(T);
		}
		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }
		/// <summary>
		/// No Java field is read here. An AndroidJavaObject request gets a new proxy named after
		/// the field, and any other type gets default(T). Unity returns the field's value instead.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T); }
		public T Get<T>(string fieldName) { return GetStatic<T>(fieldName); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
