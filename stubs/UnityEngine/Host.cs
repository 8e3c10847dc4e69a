// Stand-in for the Unity engine's player loop: Host does Unity's part (frames in simulated time, scene loading,
// input as a player gives it). Also Time, coroutines and their yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The host program's side of the engine: tests and the start call it to build scenes, run frames and give input.</summary>
	public static class Host
	{
		internal class Poziv { public string ime; public float vreme, period; }
		internal static readonly List<Object> ZaUnistenje = new List<Object>();
		static readonly List<(float vreme, Action akcija)> zakazano = new List<(float, Action)>();
		internal static bool OdlozenoBudjenje, PravimPrefab;
		static int? scenaNaCekanju;
		static string scenaNaCekanjuIme;
		static readonly Dictionary<int, Action> graditelji = new Dictionary<int, Action>();
		internal static readonly List<string> imenaScena = new List<string>();
		internal static List<AsyncOperation> ucitavanja = new List<AsyncOperation>();

		/// <summary>Builds a scene's objects as Unity loads them: fields are set first, then Awake and OnEnable run for all.</summary>
		public static void Scene(Action build)
		{
			bool bilo = OdlozenoBudjenje;
			OdlozenoBudjenje = true;
			var pre = new HashSet<GameObject>(GameObject.Svi);
			try { build(); }
			finally { OdlozenoBudjenje = bilo; }
			if (bilo) return;
			foreach (GameObject go in GameObject.Svi.Where(g => !pre.Contains(g)).ToList())
				if (go.activeInHierarchy) go.Aktiviran();
		}

		/// <summary>Registers what scene <paramref name="index"/> holds (and its name), built whenever the game loads it.</summary>
		public static void RegisterScene(int index, string name, Action build)
		{
			graditelji[index] = build;
			while (imenaScena.Count <= index) imenaScena.Add("Scene" + imenaScena.Count);
			imenaScena[index] = name;
		}

		/// <summary>Clears everything: objects, scenes (loaded at the end of the frame again), time, input, PlayerPrefs in memory. persistentDataPath is set to <paramref name="persistentDataPath"/>.</summary>
		public static void Reset(string persistentDataPath)
		{
			foreach (GameObject go in GameObject.Svi.ToList()) go.Unisti();
			GameObject.Svi.Clear(); ZaUnistenje.Clear(); zakazano.Clear(); graditelji.Clear(); imenaScena.Clear(); ucitavanja.Clear();
			scenaNaCekanju = null; scenaNaCekanjuIme = null; LoadScenes = true;
			Time.Reset(); Input.Reset(); SceneManager.Reset(); Debug.Log_.Clear(); AndroidJavaObject.Calls.Clear(); Application.Reset();
			Application.persistentDataPath = persistentDataPath;
			System.IO.Directory.CreateDirectory(persistentDataPath);
			PlayerPrefs.Reset();
		}

		internal static void Zakazi(float vreme, Action akcija) { zakazano.Add((vreme, akcija)); }

		internal static void ZatraziScenu(int index, string ime) { scenaNaCekanju = index; scenaNaCekanjuIme = ime; }

		/// <summary>The scene the game asked for that is not loaded yet (Unity loads it at the end of the frame).</summary>
		public static int? RequestedScene { get { return scenaNaCekanju; } }

		/// <summary>Loads the scene the game asked for, if any: its objects are destroyed but for DontDestroyOnLoad ones, the registered builder runs.</summary>
		public static void LoadRequestedScene()
		{
			if (scenaNaCekanju == null) return;
			int index = scenaNaCekanju.Value;
			scenaNaCekanju = null;
			foreach (GameObject go in GameObject.Svi.Where(g => g.transform.parent == null && !g.neUnistavaj).ToList()) go.Unisti();
			SceneManager.Postavi(index, scenaNaCekanjuIme);
			Action graditelj;
			if (graditelji.TryGetValue(index, out graditelj)) Scene(graditelj);
			SceneManager.Ucitana();
		}

		/// <summary>When true, a scene the game asks for is loaded at the end of the frame, as in Unity; when false, it waits in RequestedScene.</summary>
		public static bool LoadScenes = true;

		/// <summary>Runs game code as Unity's main thread does: task continuations (ContinueWith, also on the main thread's SynchronizationContext) run in place, at once.</summary>
		public static void Do(Action action)
		{
			if (TaskScheduler.Current == redom) { action(); return; }
			SynchronizationContext bilo = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(glavnaNit);
			try
			{
				var t = new Task(action);
				t.RunSynchronously(redom);
				t.GetAwaiter().GetResult();
			}
			finally { SynchronizationContext.SetSynchronizationContext(bilo); }
		}
		static readonly GlavnaNit glavnaNit = new GlavnaNit();
		sealed class GlavnaNit : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) { d(state); }
		}
		static readonly Redom redom = new Redom();
		sealed class Redom : TaskScheduler
		{
			protected override void QueueTask(Task task) { TryExecuteTask(task); }
			protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) { return TryExecuteTask(task); }
			protected override IEnumerable<Task> GetScheduledTasks() { return new Task[0]; }
		}

		/// <summary>One frame of <paramref name="seconds"/> simulated seconds, in Unity's order.</summary>
		public static void Frame(float seconds = 1f / 30f) { Do(() => JedanFrejm(seconds)); }

		static void JedanFrejm(float seconds)
		{
			Time.Napreduj(seconds);
			var skripte = GameObject.Svi.Where(g => g.activeInHierarchy).SelectMany(g => g.komponente.OfType<MonoBehaviour>()).Where(mb => mb.probudjenoBudjenje).ToList();
			foreach (MonoBehaviour mb in skripte)
				if (Zivo(mb) && !mb.pokrenutStart && mb.probudjenoBudjenje) { mb.pokrenutStart = true; Poruke.Pozovi(mb, "Start"); }
			foreach (MonoBehaviour mb in skripte) if (Zivo(mb)) Poruke.Pozovi(mb, "FixedUpdate");
			foreach (Rigidbody r in GameObject.Svi.Where(g => g.activeInHierarchy).SelectMany(g => g.komponente.OfType<Rigidbody>()).ToList()) r.Okreni(Time.deltaTime);
			foreach (MonoBehaviour mb in skripte) if (Zivo(mb)) Poruke.Pozovi(mb, "Update");
			foreach (var z in zakazano.Where(z => z.vreme <= Time.time).ToList()) { zakazano.Remove(z); z.akcija(); }
			foreach (MonoBehaviour mb in skripte)
			{
				if (mb.unisten || !mb.gameObject.activeInHierarchy) continue;
				foreach (Poziv p in mb.pozivi.Where(p => p.vreme <= Time.time).ToList())
				{
					if (p.period > 0f) p.vreme += p.period; else mb.pozivi.Remove(p);
					Poruke.Pozovi(mb, p.ime);
				}
			}
			Coroutine.Nastavi(false);
			foreach (Animator a in GameObject.Svi.Where(g => g.activeInHierarchy).SelectMany(g => g.komponente.OfType<Animator>()).ToList()) if (a.enabled) a.AzurirajStanje();
			foreach (AsyncOperation op in ucitavanja.ToList()) op.Napreduj();
			foreach (MonoBehaviour mb in skripte) if (Zivo(mb)) Poruke.Pozovi(mb, "LateUpdate");
			Coroutine.Nastavi(true);
			foreach (Object o in ZaUnistenje.ToList()) Object.DestroyImmediate(o);
			ZaUnistenje.Clear();
			Input.KrajFrejma();
			if (LoadScenes) LoadRequestedScene();
		}

		static bool Zivo(MonoBehaviour mb) { return !mb.unisten && mb.enabled && mb.gameObject.activeInHierarchy; }

		/// <summary>Frames of <paramref name="step"/> seconds until <paramref name="seconds"/> have passed.</summary>
		public static void Run(float seconds, float step = 1f / 30f)
		{
			float kraj = Time.unscaledTime + seconds - step / 2f;
			while (Time.unscaledTime < kraj) Frame(step);
		}

		/// <summary>The application is paused or resumed by the device.</summary>
		public static void Pause(bool paused) { Posalji("OnApplicationPause", paused); }
		/// <summary>The player quits: OnApplicationQuit, then PlayerPrefs are saved.</summary>
		public static void Quit() { Posalji("OnApplicationQuit", null); PlayerPrefs.Save(); }
		static void Posalji(string poruka, object arg)
		{
			foreach (GameObject go in GameObject.Svi.Where(g => g.activeInHierarchy).ToList())
				foreach (MonoBehaviour mb in go.komponente.OfType<MonoBehaviour>().ToList()) if (mb.enabled) Poruke.Pozovi(mb, poruka, arg);
		}

		/// <summary>A tap (mouse button 0) at a screen point: one frame pressed, one released.</summary>
		public static void Click(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.Pritisni(0); Frame();
			Input.Pusti(0); Frame();
		}
		/// <summary>A tap on the object the main camera sees at <paramref name="worldPoint"/>.</summary>
		public static void ClickAt(Vector3 worldPoint) { Click(Camera.main.WorldToScreenPoint(worldPoint)); }
		public static void MouseDown(Vector3 screenPoint) { Input.mousePosition = screenPoint; Input.Pritisni(0); Frame(); }
		public static void MouseMove(Vector3 screenPoint) { Input.mousePosition = screenPoint; Frame(); }
		public static void MouseUp(Vector3 screenPoint) { Input.mousePosition = screenPoint; Input.Pusti(0); Frame(); }
		/// <summary>A key pressed for one frame and released in the next.</summary>
		public static void Key(KeyCode key) { Input.PritisniTaster(key); Frame(); Input.PustiTaster(key); Frame(); }
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeSinceLevelLoad { get { return time; } }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static int frameCount { get; private set; }
		internal static void Napreduj(float s) { unscaledDeltaTime = s; unscaledTime += s; deltaTime = s * timeScale; time += deltaTime; frameCount++; }
		internal static void Reset() { time = 0; deltaTime = 0; unscaledDeltaTime = 0; unscaledTime = 0; timeScale = 1f; frameCount = 0; }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float sekunde; public WaitForSeconds(float seconds) { sekunde = seconds; } }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForFixedUpdate : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float kraj;
		public WaitForSecondsRealtime(float time) { kraj = Time.unscaledTime + time; }
		public override bool keepWaiting { get { return Time.unscaledTime < kraj - 0.0001f; } }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> uslov;
		public WaitUntil(Func<bool> predicate) { uslov = predicate; }
		public override bool keepWaiting { get { return !uslov(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> uslov;
		public WaitWhile(Func<bool> predicate) { uslov = predicate; }
		public override bool keepWaiting { get { return uslov(); } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		static readonly List<Coroutine> sve = new List<Coroutine>();
		internal readonly Stack<IEnumerator> stek = new Stack<IEnumerator>();
		internal IEnumerator koren;
		internal string ime;
		internal MonoBehaviour vlasnik;
		internal bool gotova;
		object cekam;
		float cekamDo;

		internal static Coroutine Pokreni(MonoBehaviour mb, IEnumerator en, string ime)
		{
			var k = new Coroutine { vlasnik = mb, koren = en, ime = ime };
			k.stek.Push(en);
			if (!mb.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!"); k.gotova = true; return k; }
			mb.korutine.Add(k);
			sve.Add(k);
			k.Korak();
			return k;
		}

		bool Spremna(bool krajFrejma)
		{
			if (cekam is WaitForEndOfFrame) return krajFrejma;
			if (krajFrejma) return false;
			if (cekam is WaitForSeconds) return Time.time >= cekamDo - 0.0001f;
			if (cekam is Coroutine c) return c.gotova;
			if (cekam is AsyncOperation op) return op.isDone;
			if (cekam is CustomYieldInstruction cy) return !cy.keepWaiting;
			return true;
		}

		internal static void Nastavi(bool krajFrejma)
		{
			foreach (Coroutine k in sve.ToList())
			{
				if (k.gotova || k.vlasnik.unisten || !k.vlasnik.gameObject.activeInHierarchy) { k.gotova = true; sve.Remove(k); k.vlasnik.korutine.Remove(k); continue; }
				if (k.Spremna(krajFrejma)) k.Korak();
			}
		}

		void Korak()
		{
			while (!gotova && stek.Count > 0)
			{
				IEnumerator en = stek.Peek();
				if (!en.MoveNext()) { stek.Pop(); continue; }
				object y = en.Current;
				if (y is IEnumerator ug && !(y is CustomYieldInstruction)) { stek.Push(ug); continue; }
				cekam = y;
				if (y is WaitForSeconds w) cekamDo = Time.time + w.sekunde;
				return;
			}
			gotova = true;
			sve.Remove(this);
			vlasnik.korutine.Remove(this);
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal Action naKraju;
		int frejmova;
		public bool isDone { get; private set; }
		public float progress { get { return isDone ? 1f : (allowSceneActivation ? 0.5f : 0.9f); } }
		public bool allowSceneActivation = true;
		public int priority;
		internal void Napreduj()
		{
			if (isDone || !allowSceneActivation || ++frejmova < 2) return;
			isDone = true;
			Host.ucitavanja.Remove(this);
			naKraju?.Invoke();
		}
	}
}
