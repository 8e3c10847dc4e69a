// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour): a plain object model
// that runs the game's scripts the way Unity calls them. Host (Host.cs) drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public class Object
	{
		string imeObjekta = "";
		internal bool unisten;
		public virtual string name { get { return imeObjekta; } set { imeObjekta = value; } }
		public HideFlags hideFlags { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.unisten, bNull = ReferenceEquals(b, null) || b.unisten;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object u ? this == u : (o == null && unisten); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public int GetInstanceID() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) { return Klon.Kloniraj(original, null, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent) { return Klon.Kloniraj(original, parent, false, Vector3.zero, Quaternion.identity); }
		/// <summary>
		/// The instantiateInWorldSpace argument is ignored here, so the copy always takes the
		/// original's local placement under the parent; in Unity, true keeps the original's world
		/// position and rotation.
		/// </summary>
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Klon.Kloniraj(original, parent, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Klon.Kloniraj(original, null, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Klon.Kloniraj(original, parent, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool worldSpace) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		/// <summary>Destroyed at the end of the frame (or after t seconds), as in Unity.</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			if (t > 0f) Host.Zakazi(Time.time + t, () => DestroyImmediate(obj));
			else Host.ZaUnistenje.Add(obj);
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (obj == null) return;
			if (obj is GameObject go) go.Unisti();
			else if (obj is Component c) c.gameObject.UkloniKomponentu(c);
			else obj.unisten = true;
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			// The root of the target's hierarchy is marked even when the target is a child; Unity
			// acts only on root objects and warns otherwise.
			if (go != null) go.transform.root.gameObject.neUnistavaj = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var lista = new List<Object>();
			foreach (GameObject go in GameObject.Svi.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) lista.Add(go);
				foreach (Component c in go.komponente) if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) lista.Add(c);
			}
			return lista.ToArray();
		}

		internal Object KlonPlitak() { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> Svi = new List<GameObject>();
		internal readonly List<Component> komponente = new List<Component>();
		internal bool neUnistavaj, uSceni;
		bool aktivan = true;
		Transform tr;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			// Every object gets a RectTransform in this stub, where Unity gives a plain Transform
			// to objects outside a UI canvas.
			tr = new RectTransform();
			tr.PostaviObjekat(this);
			komponente.Add(tr);
			uSceni = !Host.PravimPrefab;
			if (uSceni) Svi.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return aktivan; } }
		public bool activeInHierarchy { get { return aktivan && !unisten && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool isStatic { get; set; }
		/// <summary>
		/// This gives the active scene for every object; in Unity it is the scene that holds the
		/// object, and objects kept with DontDestroyOnLoad are in a scene of their own.
		/// </summary>
		public Scene scene { get { return SceneManager.GetActiveScene(); } }

		public void SetActive(bool value)
		{
			if (aktivan == value) return;
			bool bio = activeInHierarchy;
			aktivan = value;
			bool sada = activeInHierarchy;
			if (bio == sada) return;
			foreach (GameObject go in HijerarhijaOd(this).ToList())
			{
				if (sada && go.activeInHierarchy) go.Aktiviran();
				else if (!sada) go.Deaktiviran();
			}
		}

		internal static IEnumerable<GameObject> HijerarhijaOd(GameObject go)
		{
			yield return go;
			foreach (Transform t in go.tr.deca.ToList())
				foreach (GameObject d in HijerarhijaOd(t.gameObject)) yield return d;
		}

		/// <summary>Awake and OnEnable of this object's components, as Unity raises them when it becomes active.</summary>
		internal void Aktiviran()
		{
			if (!uSceni || Host.OdlozenoBudjenje) return;
			foreach (Component c in komponente.ToList())
				if (c is MonoBehaviour mb) mb.Probudi();
		}

		void Deaktiviran()
		{
			foreach (Component c in komponente.ToList())
				if (c is MonoBehaviour mb) mb.Uspavaj();
		}

		internal void Unisti()
		{
			if (unisten) return;
			foreach (Transform t in tr.deca.ToList()) t.gameObject.Unisti();
			if (activeInHierarchy) Deaktiviran();
			foreach (Component c in komponente.ToList())
			{
				if (c is MonoBehaviour mb && mb.probudjenoBudjenje) Poruke.Pozovi(mb, "OnDestroy");
				c.unisten = true;
			}
			if (tr.parent != null) tr.parent.deca.Remove(tr);
			unisten = true;
			Svi.Remove(this);
		}

		internal void UkloniKomponentu(Component c)
		{
			if (c is MonoBehaviour mb) { if (activeInHierarchy) mb.Uspavaj(); if (mb.probudjenoBudjenje) Poruke.Pozovi(mb, "OnDestroy"); }
			komponente.Remove(c);
			c.unisten = true;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform) || componentType == typeof(RectTransform)) return tr;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			DodajKomponentu(c);
			if (c is MonoBehaviour mb && activeInHierarchy && uSceni && !Host.OdlozenoBudjenje) mb.Probudi();
			return c;
		}

		internal void DodajKomponentu(Component c)
		{
			c.PostaviObjekat(this);
			komponente.Add(c);
		}

		internal void ZameniTransform(Transform novi) { komponente.Remove(tr); tr = novi; komponente.Insert(0, novi); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return komponente.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return komponente.FirstOrDefault(c => c.GetType().Name == type); }
		public T[] GetComponents<T>() { return komponente.OfType<T>().ToArray(); }
		public Component[] GetComponents(Type type) { return komponente.Where(c => type.IsInstanceOfType(c)).ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return HijerarhijaOd(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.komponente.OfType<T>()).ToArray();
		}
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			return HijerarhijaOd(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.komponente.Where(c => type.IsInstanceOfType(c))).ToArray();
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}
		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			var l = new List<T>();
			for (Transform t = tr; t != null; t = t.parent) if (includeInactive || t.gameObject.activeInHierarchy) l.AddRange(t.gameObject.GetComponents<T>());
			return l.ToArray();
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool primio = false;
			foreach (Component c in komponente.ToList())
				if (c is MonoBehaviour mb && Poruke.Pozovi(mb, methodName, value)) primio = true;
			if (!primio && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			// The options argument is ignored, so no error is ever logged here; in Unity,
			// RequireReceiver logs an error when nothing receives the message.
			foreach (GameObject go in HijerarhijaOd(this).Where(g => g.activeInHierarchy).ToList())
				go.SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
		}
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options argument is ignored here, while Unity logs an error under
			// RequireReceiver when no receiver is found.
			for (Transform t = tr; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>An active object by name, or by path ("a/b", "/root/b").</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] delovi = name.TrimStart('/').Split('/');
				foreach (GameObject koren in Svi.Where(g => g.tr.parent == null && g.name == delovi[0] && g.activeInHierarchy).ToList())
				{
					Transform t = delovi.Length > 1 ? koren.tr.Find(string.Join("/", delovi.Skip(1))) : koren.tr;
					if (t != null && t.gameObject.activeInHierarchy && (!name.StartsWith("/") || koren.tr.parent == null)) return t.gameObject;
				}
				if (!name.StartsWith("/"))
					foreach (GameObject go in Svi.Where(g => g.name == delovi[0] && g.activeInHierarchy).ToList())
					{
						Transform t = go.tr.Find(string.Join("/", delovi.Skip(1)));
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			return Svi.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag that is not defined gives null or an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Svi.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Svi.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var go = new GameObject(type.ToString(), typeof(MeshFilter), typeof(MeshRenderer));
			// Only spheres get a SphereCollider and all other shapes a BoxCollider; Unity gives
			// capsules and cylinders a CapsuleCollider and planes and quads a MeshCollider.
			if (type == PrimitiveType.Sphere) go.AddComponent<SphereCollider>(); else go.AddComponent<BoxCollider>();
			return go;
		}
	}

	public class Component : Object
	{
		GameObject objekat;
		internal void PostaviObjekat(GameObject go) { objekat = go; }
		public GameObject gameObject { get { return objekat; } }
		public Transform transform { get { return objekat.transform; } }
		public override string name { get { return objekat != null ? objekat.name : base.name; } set { if (objekat != null) objekat.name = value; else base.name = value; } }
		public string tag { get { return objekat.tag; } set { objekat.tag = value; } }
		public T GetComponent<T>() { return objekat.GetComponent<T>(); }
		public Component GetComponent(Type type) { return objekat.GetComponent(type); }
		public Component GetComponent(string type) { return objekat.GetComponent(type); }
		public T[] GetComponents<T>() { return objekat.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return objekat.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return objekat.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return objekat.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return objekat.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return objekat.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>() { return objekat.GetComponentsInParent<T>(); }
		public bool CompareTag(string tag) { return objekat.CompareTag(tag); }
		public void SendMessage(string methodName) { objekat.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { objekat.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { objekat.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { objekat.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { objekat.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object parameter) { objekat.BroadcastMessage(methodName, parameter); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { objekat.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { objekat.BroadcastMessage(methodName, parameter, options); }
	}

	public class Behaviour : Component
	{
		bool ukljucen = true;
		public bool enabled
		{
			get { return ukljucen; }
			set
			{
				if (ukljucen == value) return;
				ukljucen = value;
				if (this is MonoBehaviour mb && gameObject != null && gameObject.activeInHierarchy && mb.probudjenoBudjenje)
					Poruke.Pozovi(mb, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool probudjenoBudjenje, pokrenutStart;
		internal readonly List<Coroutine> korutine = new List<Coroutine>();
		internal readonly List<Host.Poziv> pozivi = new List<Host.Poziv>();
		public bool useGUILayout = true;

		internal void Probudi()
		{
			if (!probudjenoBudjenje)
			{
				probudjenoBudjenje = true;
				Poruke.Pozovi(this, "Awake");
				if (!gameObject.activeInHierarchy) return;
			}
			if (enabled) Poruke.Pozovi(this, "OnEnable");
		}

		internal void Uspavaj()
		{
			if (!probudjenoBudjenje) return;
			foreach (Coroutine k in korutine) k.gotova = true;
			korutine.Clear();
			pozivi.Clear();
			if (enabled) Poruke.Pozovi(this, "OnDisable");
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Pokreni(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Poruke.Metod(GetType(), methodName, value != null ? 1 : 0) ?? Poruke.Metod(GetType(), methodName, -1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : new object[0];
			return Coroutine.Pokreni(this, (IEnumerator)m.Invoke(this, args), methodName);
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public void StopCoroutine(string methodName) { foreach (Coroutine k in korutine.Where(k => k.ime == methodName).ToList()) { k.gotova = true; korutine.Remove(k); } }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine k in korutine.Where(k => k.koren == routine).ToList()) { k.gotova = true; korutine.Remove(k); } }
		public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.gotova = true; korutine.Remove(routine); } }
		public void StopAllCoroutines() { foreach (Coroutine k in korutine) k.gotova = true; korutine.Clear(); }

		public void Invoke(string methodName, float time) { pozivi.Add(new Host.Poziv { ime = methodName, vreme = Time.time + time, period = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { pozivi.Add(new Host.Poziv { ime = methodName, vreme = Time.time + time, period = repeatRate }); }
		public void CancelInvoke() { pozivi.Clear(); }
		public void CancelInvoke(string methodName) { pozivi.RemoveAll(p => p.ime == methodName); }
		public bool IsInvoking(string methodName) { return pozivi.Any(p => p.ime == methodName); }
		public bool IsInvoking() { return pozivi.Count > 0; }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>
	/// CreateInstance here needs a public parameterless constructor and runs only Awake, while
	/// Unity's has no such constraint and also raises OnEnable.
	/// </summary>
	public class ScriptableObject : Object
	{
		/// <summary>A new instance; its Awake runs at once, as in Unity.</summary>
		public static T CreateInstance<T>() where T : ScriptableObject, new() { T t = new T(); Poruke.Metod(typeof(T), "Awake", 0)?.Invoke(t, null); return t; }
	}

	/// <summary>Calls the game's message methods (Awake, Update, SendMessage targets…) by name, as Unity does.</summary>
	internal static class Poruke
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> kes = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Metod(Type t, string ime, int brojArgumenata)
		{
			var kljuc = (t, ime, brojArgumenata);
			if (kes.TryGetValue(kljuc, out MethodInfo m)) return m;
			for (Type tip = t; tip != null && m == null; tip = tip.BaseType)
				m = tip.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == ime && !x.IsGenericMethod && (brojArgumenata < 0 ? x.GetParameters().Length <= 1 : x.GetParameters().Length == brojArgumenata));
			kes[kljuc] = m;
			return m;
		}

		internal static bool Pozovi(MonoBehaviour mb, string ime, object arg = null)
		{
			MethodInfo m = arg != null ? (Metod(mb.GetType(), ime, 1) ?? Metod(mb.GetType(), ime, 0)) : (Metod(mb.GetType(), ime, 0) ?? Metod(mb.GetType(), ime, 1));
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 1 ? new[] { arg ?? Podrazumevano(m.GetParameters()[0]) } : new object[0];
			object rez;
			try { rez = m.Invoke(mb, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (rez is IEnumerator en) Coroutine.Pokreni(mb, en, ime);
			return true;
		}

		static object Podrazumevano(ParameterInfo p)
		{
			if (p.HasDefaultValue) return p.DefaultValue;
			return p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null;
		}
	}
}
