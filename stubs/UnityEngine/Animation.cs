// Stand-in for the Unity engine's Animator (keeps its parameters and the state last played; no animation controller runs),
// StateMachineBehaviour, legacy Animation, audio (AudioSource marks itself playing), colliders, rigidbodies and the
// editor attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public struct AnimatorStateInfo
	{
		internal string ime;
		internal float pocetak;
		public float length { get; internal set; }
		public float speed { get { return 1f; } }
		public bool loop { get { return false; } }
		public int fullPathHash { get { return Animator.StringToHash(ime ?? ""); } }
		public int shortNameHash { get { return fullPathHash; } }
		public int nameHash { get { return fullPathHash; } }
		public float normalizedTime { get { return length > 0f ? (Time.time - pocetak) / length : 1f; } }
		public bool IsName(string name) { return ime == name || (ime != null && ime.EndsWith("." + name)); }
		/// <summary>
		/// This stub gives false for every tag, while Unity matches the tag set on the state.
		/// </summary>
		public bool IsTag(string tag) { return false; }
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parametri = new Dictionary<string, object>();
		/// <summary>The state-machine behaviours of this animator's controller (the scene builder adds them).</summary>
		public readonly List<StateMachineBehaviour> Behaviours = new List<StateMachineBehaviour>();
		AnimatorStateInfo stanje;
		public float speed = 1f;
		public bool applyRootMotion;
		public AnimatorCullingMode cullingMode;
		public RuntimeAnimatorController runtimeAnimatorController;
		/// <summary>How long a played state lasts, for normalizedTime (the clips are not here).</summary>
		public float StateLength = 1f;

		/// <summary>
		/// This stub gives different numbers from Unity's hash, so hash values taken from the real
		/// engine will not match the state hashes here.
		/// </summary>
		public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; return h; } }
		public void SetBool(string name, bool value) { parametri[name] = value; }
		public bool GetBool(string n) { return parametri.TryGetValue(n, out object v) && v is bool b && b; }
		public void SetInteger(string n, int v) { parametri[n] = v; }
		public int GetInteger(string n) { return parametri.TryGetValue(n, out object v) && v is int i ? i : 0; }
		public void SetFloat(string n, float v) { parametri[n] = v; }
		public void SetFloat(string n, float v, float dampTime, float deltaTime) { parametri[n] = v; }
		public float GetFloat(string n) { return parametri.TryGetValue(n, out object v) && v is float f ? f : 0f; }
		/// <summary>A trigger stays set until the game resets it or the test reads it.</summary>
		public void SetTrigger(string n) { parametri[n] = "trigger"; }
		public void ResetTrigger(string n) { parametri.Remove(n); }
		public bool IsTriggerSet(string n) { return parametri.TryGetValue(n, out object v) && v as string == "trigger"; }
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		/// <summary>
		/// The layer is ignored. The switch and the OnStateExit/OnStateEnter calls happen inside
		/// Play itself, where Unity applies them during the next animator update. For example, with
		/// StateLength 1, a call at Time.time 2 with normalizedTime 0.5 stores pocetak 1.5.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
			var staro = stanje;
			stanje = new AnimatorStateInfo { ime = stateName, pocetak = Time.time - normalizedTime * StateLength, length = StateLength };
			foreach (StateMachineBehaviour b in Behaviours.ToList()) { if (staro.ime != null) b.OnStateExit(this, staro, 0); b.OnStateEnter(this, stanje, 0); }
		}
		/// <summary>
		/// This stub jumps straight to the state, with no blend, so IsInTransition stays false.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
		public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return stanje; }
		/// <summary>Each frame after Update, as Unity's animation update: OnStateUpdate of the behaviours for the state being played.</summary>
		internal void AzurirajStanje() { if (stanje.ime != null) foreach (StateMachineBehaviour b in Behaviours.ToList()) b.OnStateUpdate(this, stanje, 0); }
		public string CurrentState { get { return stanje.ime; } }
		public bool IsInTransition(int layerIndex) { return false; }
		public void Rebind() { }
		public void Update(float deltaTime) { }
		public int layerCount { get { return 1; } }
		public bool isInitialized { get { return true; } }
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class AnimationClip : Object { public float length = 1f; }
	public class AnimationState { public float speed = 1f, time, length = 1f, normalizedTime; public string name; public WrapMode wrapMode; }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public string LastPlayed { get; private set; }
		public bool isPlaying { get { return LastPlayed != null; } }
		/// <summary>
		/// isPlaying stays true until Stop, because a clip never ends by itself here. Without a
		/// clip, this stub still records "" and returns true, where Unity returns false.
		/// </summary>
		public bool Play() { LastPlayed = clip != null ? clip.name : ""; return true; }
		public bool Play(string animation) { LastPlayed = animation; return true; }
		public void Stop() { LastPlayed = null; }
		public void Stop(string name) { LastPlayed = null; }
		public bool IsPlaying(string name) { return LastPlayed == name; }
		public void CrossFade(string animation) { Play(animation); }
		/// <summary>
		/// Each access builds a new AnimationState, so speed or wrapMode set on it is not kept,
		/// unlike Unity's per-clip state.
		/// </summary>
		public AnimationState this[string name] { get { return new AnimationState { name = name }; } }
	}

	public enum AudioType { UNKNOWN = 0, MPEG = 13, OGGVORBIS = 14, WAV = 20 }

	public class AudioClip : Object
	{
		public float length = 1f;
		public int samples, channels = 1, frequency = 44100;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) { return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency }; }
	}

	public class AudioSource : Behaviour
	{
		bool svira, pauza;
		float pocetak;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, panStereo;
		public bool loop, mute, playOnAwake = true;
		public Audio.AudioMixerGroup outputAudioMixerGroup;
		/// <summary>Clips played once with PlayOneShot.</summary>
		public readonly List<AudioClip> OneShots = new List<AudioClip>();
		public bool isPlaying { get { return svira && !pauza && (loop || clip == null || Time.time - pocetak < clip.length); } }
		public float time { get { return svira ? Time.time - pocetak : 0f; } set { pocetak = Time.time - value; } }
		public void Play() { svira = true; pauza = false; pocetak = Time.time; }
		public void Play(ulong delay) { Play(); }
		/// <summary>
		/// In this stub the delay is ignored and playback starts now.
		/// </summary>
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { svira = false; pauza = false; }
		public void Pause() { pauza = true; }
		public void UnPause() { pauza = false; }
		public void PlayOneShot(AudioClip c) { OneShots.Add(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { OneShots.Add(c); }
		/// <summary>
		/// In this stub nothing is created and nothing plays, where Unity spawns a temporary audio
		/// object.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		internal virtual Bounds Lokalno { get { return new Bounds(Vector3.zero, Vector3.one); } }
		/// <summary>The world box around the collider: its local box through the transform's position and scale.</summary>
		public Bounds bounds
		{
			get
			{
				Bounds l = Lokalno; Vector3 s = transform.lossyScale;
				Vector3 v = Vector3.Scale(l.size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
				Quaternion r = transform.rotation;
				Vector3 ex = new Vector3(0, 0, 0);
				foreach (Vector3 osa in new[] { new Vector3(v.x, 0, 0), new Vector3(0, v.y, 0), new Vector3(0, 0, v.z) })
				{ Vector3 o = r * osa; ex += new Vector3(Math.Abs(o.x), Math.Abs(o.y), Math.Abs(o.z)); }
				return new Bounds(transform.TransformPoint(l.center), ex);
			}
		}
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
	}
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; internal override Bounds Lokalno { get { return new Bounds(center, size); } } }
	public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; internal override Bounds Lokalno { get { return new Bounds(center, Vector3.one * radius * 2f); } } }
	public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2f; internal override Bounds Lokalno { get { return new Bounds(center, new Vector3(radius * 2f, height, radius * 2f)); } } }
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		internal override Bounds Lokalno { get { return sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one); } }
	}
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 Velicina { get { return Vector2.one; } }
		public Bounds bounds
		{
			get { Vector3 s = transform.lossyScale; return new Bounds(transform.TransformPoint(offset), new Vector3(Math.Abs(Velicina.x * s.x), Math.Abs(Velicina.y * s.y), 0f)); }
		}
		/// <summary>
		/// This tests the axis-aligned box, so rotation and a circle's round edge are ignored, and
		/// a PolygonCollider2D counts as a 1×1 box.
		/// </summary>
		public bool OverlapPoint(Vector2 p) { Bounds b = bounds; return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; }
	}
	public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; internal override Vector2 Velicina { get { return size; } } }
	public class CircleCollider2D : Collider2D { public float radius = 0.5f; internal override Vector2 Velicina { get { return Vector2.one * radius * 2f; } } }
	public class PolygonCollider2D : Collider2D { }

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum ForceMode2D { Force = 0, Impulse = 1 }
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		/// <summary>
		/// ForceMode.Acceleration falls into the Force branch here and is divided by mass, whereas
		/// Unity's Acceleration ignores mass.
		/// </summary>
		public void AddForce(Vector3 f, ForceMode mode) { velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? f / (mode == ForceMode.Impulse ? mass : 1f) : f * Time.fixedDeltaTime / mass; }
		public void AddTorque(Vector3 t) { angularVelocity += t * Time.fixedDeltaTime / mass; }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void Sleep() { velocity = Vector3.zero; }
		// Each frame the host turns the body by its angular velocity (radians a second), slowed by angularDrag
		internal void Okreni(float dt)
		{
			if (isKinematic) return;
			angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
			float ugao = angularVelocity.magnitude * Mathf.Rad2Deg * dt;
			if (ugao > 0f) transform.rotation = Quaternion.AngleAxis(ugao, angularVelocity.normalized) * transform.rotation;
		}
	}
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f, mass = 1f, angularVelocity;
		public bool isKinematic;
		public void AddForce(Vector2 f) { velocity += f * Time.fixedDeltaTime / mass; }
		public void AddForce(Vector2 f, ForceMode2D mode) { velocity += mode == ForceMode2D.Impulse ? f / mass : f * Time.fixedDeltaTime / mass; }
	}
	public class Collision { public Collider collider; public GameObject gameObject { get { return collider.gameObject; } } public Transform transform { get { return collider.transform; } } }
	public class Collision2D { public Collider2D collider; public GameObject gameObject { get { return collider.gameObject; } } }

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute { public int order { get; set; } }
	public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
	public class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
	public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
	public class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
	public class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type t, Type t2) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } public int order { get; set; } }
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}

namespace UnityEngine.Audio
{
	/// <summary>
	/// In this stub nothing is stored, and it answers true even for a parameter Unity would reject.
	/// </summary>
	public class AudioMixer : Object { public bool SetFloat(string name, float value) { return true; } }
	public class AudioMixerGroup : Object { public AudioMixer audioMixer; }
}
