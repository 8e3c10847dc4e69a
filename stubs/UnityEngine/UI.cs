// Stand-in for the Unity engine's UI (UnityEngine.UI: Graphic, Text, Image, RawImage, Button, InputField, ScrollRect,
// mesh effects), Canvas, UnityEngine.Events, UnityEngine.EventSystems and UnityEngine.SocialPlatforms. The elements keep
// their values; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
	public class Canvas : Behaviour
	{
		public Camera worldCamera;
		public RenderMode renderMode;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public float planeDistance = 100f, scaleFactor = 1f;
		public bool overrideSorting;
	}
	public class CanvasGroup : Behaviour { public float alpha = 1f; public bool interactable = true, blocksRaycasts = true; }

	public struct UIVertex
	{
		public Vector3 position, normal;
		public Color32 color;
		public Vector2 uv0, uv1;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public class UnityEvent
	{
		readonly List<UnityAction> slusaoci = new List<UnityAction>();
		public void AddListener(UnityAction call) { slusaoci.Add(call); }
		public void RemoveListener(UnityAction call) { slusaoci.Remove(call); }
		public void RemoveAllListeners() { slusaoci.Clear(); }
		public void Invoke() { foreach (UnityAction a in slusaoci.ToArray()) a(); }
	}
	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> slusaoci = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { slusaoci.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { slusaoci.Remove(call); }
		public void RemoveAllListeners() { slusaoci.Clear(); }
		public void Invoke(T0 arg) { foreach (UnityAction<T0> a in slusaoci.ToArray()) a(arg); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { public Vector2 position, delta; public GameObject pointerPress; }
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current;
		public GameObject currentSelectedGameObject;
		/// <summary>
		/// This always answers false, unlike Unity, which answers true while the pointer is over a
		/// UI object.
		/// </summary>
		public bool IsPointerOverGameObject() { return false; }
		public void SetSelectedGameObject(GameObject go) { currentSelectedGameObject = go; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { string id { get; } string userName { get; } bool authenticated { get; } }
	public interface IScore { string leaderboardID { get; } long value { get; } }
	public interface IAchievement { string id { get; } double percentCompleted { get; } }
	public interface ILeaderboard { string id { get; } }
}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		Material mat;
		public virtual Material material { get { return mat ?? (mat = new Material(Shader.Find("UI/Default"))); } set { mat = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
		public virtual Texture mainTexture { get { return null; } }
		/// <summary>
		/// The alpha is set at once on color, and duration is ignored. Unity instead tweens the
		/// CanvasRenderer's colour over the duration and leaves Graphic.color unchanged.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
		public void CrossFadeColor(Color c, float duration, bool ignoreTimeScale, bool useAlpha) { color = c; }
		/// <summary>
		/// These mark nothing and start no rebuild, so no BaseMeshEffect.ModifyMesh ever runs here.
		/// In Unity, marking a graphic dirty rebuilds its mesh through its mesh modifiers.
		/// </summary>
		public virtual void SetAllDirty() { }
		public virtual void SetVerticesDirty() { }
		public virtual void SetNativeSize() { }
	}
	public class MaskableGraphic : Graphic { public bool maskable = true; }

	public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
	public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14, resizeTextMaxSize = 40, resizeTextMinSize = 10;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public float lineSpacing = 1f;
		public bool supportRichText = true, resizeTextForBestFit, alignByGeometry;
		public HorizontalWrapMode horizontalOverflow;
		public VerticalWrapMode verticalOverflow;
		/// <summary>No font metrics here: a character is taken as half the font size wide.</summary>
		public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
		/// <summary>
		/// This counts fontSize × lineSpacing per line. Two lines at size 14 and spacing 1 give 28,
		/// while Unity measures the text with the font.
		/// </summary>
		public float preferredHeight { get { return fontSize * lineSpacing * (1 + text.Split('\n').Length - 1); } }
		public override Texture mainTexture { get { return font != null ? font.material.mainTexture : null; } }
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
		public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
		public Sprite sprite;
		Sprite zamena;
		public Type type;
		public FillMethod fillMethod;
		public float fillAmount = 1f;
		public bool preserveAspect, fillClockwise = true;
		public int fillOrigin;
		public Sprite overrideSprite { get { return zamena ?? sprite; } set { zamena = value; } }
		public override Texture mainTexture { get { return sprite != null ? sprite.texture : null; } }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
		public Rect uvRect = new Rect(0, 0, 1, 1);
		public override Texture mainTexture { get { return texture; } }
	}

	public class Selectable : EventSystems.UIBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
		public virtual void Select() { if (EventSystems.EventSystem.current != null) EventSystems.EventSystem.current.SetSelectedGameObject(gameObject); }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool ukljucen;
		public bool isOn { get { return ukljucen; } set { if (ukljucen != value) { ukljucen = value; onValueChanged.Invoke(value); } } }
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue, maxValue = 1f;
		float vrednost;
		public float value { get { return vrednost; } set { float v = Mathf.Clamp(value, minValue, maxValue); if (v != vrednost) { vrednost = v; onValueChanged.Invoke(v); } } }
	}

	public class InputField : Selectable
	{
		public class SubmitEvent : UnityEvent<string> { }
		public class OnChangeEvent : UnityEvent<string> { }
		public SubmitEvent onEndEdit = new SubmitEvent();
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public Text textComponent;
		public Graphic placeholder;
		public int characterLimit;
		public bool isFocused { get; private set; }
		string tekst = "";
		public string text { get { return tekst; } set { tekst = value ?? ""; if (textComponent != null) textComponent.text = tekst; onValueChanged.Invoke(tekst); } }
		public void ActivateInputField() { isFocused = true; }
		public void DeactivateInputField() { isFocused = false; }
	}

	public class ScrollRect : EventSystems.UIBehaviour
	{
		public RectTransform content, viewport;
		public bool horizontal = true, vertical = true, inertia = true;
		public Vector2 velocity;
		public float horizontalNormalizedPosition, verticalNormalizedPosition = 1f;
		/// <summary>
		/// Setting the position moves nothing here, unlike Unity, where changing the normalized
		/// position scrolls the content.
		/// </summary>
		public Vector2 normalizedPosition { get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); } set { horizontalNormalizedPosition = value.x; verticalNormalizedPosition = value.y; } }
		public void StopMovement() { velocity = Vector2.zero; }
	}

	public class Mask : EventSystems.UIBehaviour { public bool showMaskGraphic = true; }
	public class LayoutElement : EventSystems.UIBehaviour { public float preferredWidth, preferredHeight, minWidth, minHeight; }
	public class CanvasScaler : EventSystems.UIBehaviour { public Vector2 referenceResolution = new Vector2(800, 600); public float matchWidthOrHeight; }

	public class VertexHelper
	{
		readonly List<UIVertex> temena = new List<UIVertex>();
		readonly List<int> indeksi = new List<int>();
		public int currentVertCount { get { return temena.Count; } }
		public int currentIndexCount { get { return indeksi.Count; } }
		public void Clear() { temena.Clear(); indeksi.Clear(); }
		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = temena[i]; }
		public void SetUIVertex(UIVertex vertex, int i) { temena[i] = vertex; }
		public void AddVert(UIVertex v) { temena.Add(v); }
		public void AddTriangle(int a, int b, int c) { indeksi.Add(a); indeksi.Add(b); indeksi.Add(c); }
		public void AddUIVertexStream(List<UIVertex> verts, List<int> indices) { temena.AddRange(verts); indeksi.AddRange(indices); }
	}

	public abstract class BaseMeshEffect : EventSystems.UIBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
	}
}

namespace UnityEngine
{
	/// <summary>Immediate-mode GUI: nothing is drawn and no button is ever pressed.</summary>
	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
	}
	public sealed class GUILayoutOption { }
	/// <summary>Legacy screen text.</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public Material material;
	}
}
