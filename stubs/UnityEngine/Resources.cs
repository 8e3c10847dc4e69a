// Stand-in for the Unity engine's Resources (data from src/Resources copied beside the build: TextAsset from .xml/.txt/.json/
// .bytes, prefabs from a plain .prefab description, PNG art; missing art is a blank placeholder) and WWW (file:// and http).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] tekst = { ".xml", ".txt", ".json", ".bytes", ".csv" };
		static readonly Dictionary<string, GameObject> prefabi = new Dictionary<string, GameObject>();
		/// <summary>Where the Resources folder is (src/Resources is copied beside the build).</summary>
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Ucitaj(path, null); }
		public static T Load<T>(string path) where T : Object { return Ucitaj(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance) { return Ucitaj(path, systemTypeInstance); }
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Folder, path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => Ucitaj(Path.Combine(path, Path.GetFileNameWithoutExtension(f)), typeof(T)) as T).Where(o => o != null).ToArray();
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
		public static void UnloadAsset(Object o) { }

		/// <summary>A file that is there is loaded; a missing one is null where its folder ships data, and blank art elsewhere.</summary>
		static Object Ucitaj(string path, Type tip)
		{
			string osnova = Path.Combine(Folder, path);
			if (tip == null || tip == typeof(GameObject) || tip == typeof(Object))
			{
				if (File.Exists(osnova + ".prefab")) return Prefab(path, osnova + ".prefab");
				if (tip == typeof(GameObject)) return null;
			}
			if (tip == null || tip == typeof(TextAsset) || tip == typeof(Object))
				foreach (string e in tekst)
					if (File.Exists(osnova + e)) return new TextAsset(File.ReadAllBytes(osnova + e)) { name = Path.GetFileName(path) };
			if (tip == typeof(TextAsset)) return null;
			string slika = new[] { ".png", ".jpg" }.Select(e => osnova + e).FirstOrDefault(File.Exists);
			if (tip == null)
			{
				string folder = path.Split('/')[0];
				if (slika == null && Directory.Exists(Path.Combine(Folder, folder))) return null;
				tip = typeof(Texture2D);
			}
			string ime = Path.GetFileName(path);
			if (tip == typeof(Texture2D) || tip == typeof(Texture) || tip == typeof(Sprite))
			{
				var t = new Texture2D(4, 4) { name = ime };
				if (slika != null) t.LoadImage(File.ReadAllBytes(slika));
				if (tip == typeof(Sprite)) return Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
				return t;
			}
			if (tip == typeof(AudioClip)) return new AudioClip { name = ime };
			if (tip == typeof(Material)) return new Material(Shader.Find("Standard")) { name = ime };
			if (tip == typeof(Font)) return new Font(ime);
			return null;
		}

		/// <summary>A .prefab file: one object a line, tab-indented under its parent, as "Name: Component, Component"; "-Name" starts inactive.</summary>
		static GameObject Prefab(string path, string fajl)
		{
			if (prefabi.TryGetValue(path, out GameObject gotov) && gotov != null) return gotov;
			var nivoi = new List<GameObject>();
			GameObject koren = null;
			bool bilo = Host.PravimPrefab;
			Host.PravimPrefab = true;
			try
			{
				foreach (string red in File.ReadAllLines(fajl))
				{
					if (red.Trim().Length == 0 || red.TrimStart().StartsWith("#")) continue;
					int dubina = red.Length - red.TrimStart('\t').Length;
					string[] delovi = red.Trim().Split(new[] { ':' }, 2);
					string ime = delovi[0].Trim();
					bool neaktivan = ime.StartsWith("-");
					var go = new GameObject(neaktivan ? ime.Substring(1) : ime);
					if (delovi.Length > 1)
						foreach (string k in delovi[1].Split(',').Select(s => s.Trim()).Where(s => s.Length > 0)) go.AddComponent(Tip(k));
					if (dubina == 0) koren = go; else go.transform.SetParent(nivoi[dubina - 1].transform, false);
					if (nivoi.Count > dubina) nivoi.RemoveRange(dubina, nivoi.Count - dubina);
					nivoi.Add(go);
					if (neaktivan) go.SetActive(false);
				}
			}
			finally { Host.PravimPrefab = bilo; }
			prefabi[path] = koren;
			return koren;
		}

		static Type Tip(string ime)
		{
			Type t = typeof(Resources).Assembly.GetTypes().FirstOrDefault(x => x.FullName == ime) ?? typeof(Resources).Assembly.GetTypes().FirstOrDefault(x => x.Name == ime);
			if (t == null) throw new InvalidOperationException("Prefab component type not found: " + ime);
			return t;
		}
	}

	/// <summary>Downloads a file:// URL at once and an http URL in the background; the game waits for it as in Unity.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly Task<byte[]> posao;
		public string url { get; private set; }
		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://")) posao = Task.FromResult(Procitaj(url.Substring(7)));
			else posao = Task.Run(async () => { using (var c = new HttpClient()) return await c.GetByteArrayAsync(url); });
		}
		static byte[] Procitaj(string put) { return File.ReadAllBytes(put); }
		public bool isDone { get { return posao.IsCompleted; } }
		public override bool keepWaiting { get { return !posao.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return posao.IsFaulted ? posao.Exception.InnerException.Message : (posao.IsCompleted ? null : ""); } }
		public byte[] bytes { get { return posao.IsCompleted && !posao.IsFaulted ? posao.Result : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
		{
			if (!isDone || posao.IsFaulted || bytes.Length == 0) return null;
			return new AudioClip { name = Path.GetFileNameWithoutExtension(new Uri(url.StartsWith("file://") ? url : url).LocalPath), samples = bytes.Length };
		}
		public AudioClip GetAudioClip(bool threeD) { return GetAudioClip(threeD, false, AudioType.UNKNOWN); }
		public void Dispose() { }
	}
}
