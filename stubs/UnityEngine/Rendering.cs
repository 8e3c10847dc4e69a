// Stand-in for the Unity engine's rendering side: renderers, Material, Shader, Texture2D (real pixels, PNG through
// StbImageSharp/StbImageWriteSharp), RenderTexture, Sprite, Mesh, Font, TextMesh, TextAsset, ParticleSystem. Only a camera with a
// target texture draws, plainly (Camera.Render).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, ETC_RGB4 = 34, ETC2_RGBA8 = 47 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum SpriteMeshType { FullRect, Tight }

	public class Renderer : Component
	{
		Material[] materijali = { new Material(Shader.Find("Standard")) };
		bool deljeni = true;
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		/// <summary>Reading material gives this renderer its own copy, as in Unity.</summary>
		public Material material
		{
			get { if (deljeni && materijali.Length > 0) { materijali[0] = new Material(materijali[0]); deljeni = false; } return materijali.Length > 0 ? materijali[0] : null; }
			set { materijali = new[] { value }; deljeni = false; }
		}
		public Material sharedMaterial { get { return materijali.Length > 0 ? materijali[0] : null; } set { materijali = new[] { value }; deljeni = true; } }
		public Material[] materials { get { return materijali; } set { materijali = value; } }
		public Material[] sharedMaterials { get { return materijali; } set { materijali = value; } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class MeshFilter : Component { public Mesh mesh = new Mesh(), sharedMesh; }
	/// <summary>
	/// SetPosition ignores both arguments here, whereas Unity stores the point in the line.
	/// </summary>
	public class LineRenderer : Renderer { public int positionCount; public void SetPosition(int i, Vector3 p) { } }

	public class SkinnedMeshRenderer : Renderer
	{
		float[] tezine = new float[64];
		public Mesh sharedMesh = new Mesh();
		public void SetBlendShapeWeight(int index, float value) { if (index >= tezine.Length) Array.Resize(ref tezine, index + 16); tezine[index] = value; }
		public float GetBlendShapeWeight(int index) { return index < tezine.Length ? tezine[index] : 0f; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static int PropertyToID(string name) { return name.GetHashCode(); }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> svojstva = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue = 2000;
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { shader = source.shader; name = source.name; renderQueue = source.renderQueue; svojstva = new Dictionary<string, object>(source.svojstva); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		T Uzmi<T>(string k, T pod) { return svojstva.TryGetValue(k, out object v) && v is T t ? t : pod; }
		public void SetTexture(string n, Texture t) { svojstva[n] = t; }
		public Texture GetTexture(string n) { return Uzmi<Texture>(n, null); }
		public void SetColor(string n, Color c) { svojstva[n] = c; }
		public Color GetColor(string n) { return Uzmi(n, Color.white); }
		public void SetFloat(string n, float f) { svojstva[n] = f; }
		public float GetFloat(string n) { return Uzmi(n, 0f); }
		public void SetInt(string n, int i) { svojstva[n] = (float)i; }
		public void SetVector(string n, Vector4 v) { svojstva[n] = v; }
		public Vector4 GetVector(string n) { return Uzmi(n, Vector4.zero); }
		public void SetTextureScale(string n, Vector2 s) { svojstva[n + "_ST_s"] = s; }
		public Vector2 GetTextureScale(string n) { return Uzmi(n + "_ST_s", Vector2.one); }
		public void SetTextureOffset(string n, Vector2 o) { svojstva[n + "_ST_o"] = o; }
		public Vector2 GetTextureOffset(string n) { return Uzmi(n + "_ST_o", Vector2.zero); }
		/// <summary>
		/// Every name counts as a property here; Unity answers by whether the shader declares it.
		/// </summary>
		public bool HasProperty(string n) { return true; }
		/// <summary>
		/// Keywords are not recorded in this stub.
		/// </summary>
		public void EnableKeyword(string k) { } public void DisableKeyword(string k) { }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
		public int anisoLevel = 1;
	}

	public class Texture2D : Texture
	{
		Color32[] pikseli;
		int w, h;
		public TextureFormat format { get; private set; }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			w = Math.Max(width, 1); h = Math.Max(height, 1); this.format = format;
			pikseli = new Color32[w * h];
			for (int i = 0; i < pikseli.Length; i++) pikseli[i] = new Color32(205, 205, 205, 255);
		}
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }
		public override int width { get { return w; } set { } }
		public override int height { get { return h; } set { } }
		public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); t.SetPixels(Enumerable.Repeat(Color.white, 16).ToArray()); return t; } }
		int Indeks(int x, int y) { x = Math.Clamp(x, 0, w - 1); y = Math.Clamp(y, 0, h - 1); return y * w + x; }
		public Color GetPixel(int x, int y) { return pikseli[Indeks(x, y)]; }
		/// <summary>
		/// This takes the nearest pixel without blending, unlike Unity, which interpolates between
		/// the four neighbours.
		/// </summary>
		public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * w), (int)(v * h)); }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < w && y < h) pikseli[y * w + x] = c; }
		public Color[] GetPixels() { return pikseli.Select(p => (Color)p).ToArray(); }
		public Color[] GetPixels(int x, int y, int bw, int bh)
		{
			var r = new Color[bw * bh];
			for (int j = 0; j < bh; j++) for (int i = 0; i < bw; i++) r[j * bw + i] = GetPixel(x + i, y + j);
			return r;
		}
		public Color32[] GetPixels32() { return (Color32[])pikseli.Clone(); }
		public void SetPixels(Color[] c) { for (int i = 0; i < pikseli.Length && i < c.Length; i++) pikseli[i] = c[i]; }
		public void SetPixels(int x, int y, int bw, int bh, Color[] c) { for (int j = 0; j < bh; j++) for (int i = 0; i < bw; i++) SetPixel(x + i, y + j, c[j * bw + i]); }
		public void SetPixels32(Color32[] c) { Array.Copy(c, pikseli, Math.Min(c.Length, pikseli.Length)); }
		public void Apply() { } public void Apply(bool updateMipmaps) { } public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int width, int height) { w = width; h = height; pikseli = new Color32[w * h]; return true; }
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(width, height); }
		/// <summary>Reads the pixels of the active RenderTexture as an active camera drawing into it (Camera.Render) leaves them,
		/// as Unity's cameras draw into their target every frame; with no camera drawn it holds its clear colour.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture rt = RenderTexture.active;
			Camera kamera = rt == null ? null : Camera.allCameras.FirstOrDefault(k => k.targetTexture == rt);
			if (kamera != null) kamera.Render();
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, rt == null ? Color.black : rt.Piksel((int)source.x + x, (int)source.y + y));
		}
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { ReadPixels(source, destX, destY); }

		/// <summary>PNG rows run top to bottom; Unity's pixel rows run bottom to top.</summary>
		public byte[] EncodeToPNG()
		{
			var bajtovi = new byte[w * h * 4];
			for (int y = 0; y < h; y++) for (int x = 0; x < w; x++)
				{
					Color32 p = pikseli[(h - 1 - y) * w + x]; int i = (y * w + x) * 4;
					bajtovi[i] = p.r; bajtovi[i + 1] = p.g; bajtovi[i + 2] = p.b; bajtovi[i + 3] = p.a;
				}
			using (var ms = new MemoryStream())
			{
				new StbImageWriteSharp.ImageWriter().WritePng(bajtovi, w, h, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
				return ms.ToArray();
			}
		}
		/// <summary>
		/// Both overloads return PNG bytes here, not JPEG as Unity does, and the quality argument
		/// is ignored.
		/// </summary>
		public byte[] EncodeToJPG() { return EncodeToPNG(); }
		public byte[] EncodeToJPG(int quality) { return EncodeToPNG(); }
		public bool LoadImage(byte[] data)
		{
			StbImageSharp.ImageResult slika;
			try { slika = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
			catch (Exception) { w = 8; h = 8; pikseli = Enumerable.Repeat(new Color32(255, 0, 255, 255), 64).ToArray(); return false; }
			w = slika.Width; h = slika.Height; pikseli = new Color32[w * h];
			for (int y = 0; y < h; y++) for (int x = 0; x < w; x++)
				{
					int i = ((h - 1 - y) * w + x) * 4;
					pikseli[y * w + x] = new Color32(slika.Data[i], slika.Data[i + 1], slika.Data[i + 2], slika.Data[i + 3]);
				}
			return true;
		}
		public bool LoadImage(byte[] data, bool markNonReadable) { return LoadImage(data); }
	}

	public class RenderTexture : Texture
	{
		internal Color boja = Color.black;
		internal Color[] pikseli;	// what a camera drew last
		internal Color Piksel(int x, int y) { return pikseli == null ? boja : pikseli[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)]; }
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
		public bool Create() { return true; }
		public void Release() { }
		public static RenderTexture GetTemporary(int width, int height, int depth = 0) { return new RenderTexture(width, height, depth); }
		public static void ReleaseTemporary(RenderTexture t) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Rect textureRect { get { return rect; } }
		public Vector2[] vertices { get { Bounds b = bounds; return new[] { (Vector2)b.min, new Vector2(b.min.x, b.max.y), (Vector2)b.max, new Vector2(b.max.x, b.min.y) }; } }
		public Vector2[] uv { get { return new[] { Vector2.zero, Vector2.up, Vector2.one, Vector2.right }; } }
		public ushort[] triangles { get { return new ushort[] { 0, 1, 2, 2, 3, 0 }; } }
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0.2f)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
		}
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) { return Create(texture, rect, pivot, pixelsPerUnit); }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int blendShapeCount;
		/// <summary>
		/// The name is made up from the index, while Unity returns the name stored in the mesh.
		/// </summary>
		public string GetBlendShapeName(int index) { return "blendShape" + index; }
		public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
		public int vertexCount { get { return vertices.Length; } }
		/// <summary>
		/// These do nothing here; Unity's RecalculateBounds and RecalculateNormals recompute from
		/// the vertices, and its Clear empties the mesh.
		/// </summary>
		public void RecalculateBounds() { } public void RecalculateNormals() { } public void Clear() { }
	}

	public class Font : Object
	{
		public Material material = new Material(Shader.Find("Font"));
		public Font() { } public Font(string name) { this.name = name; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public float characterSize = 1f, lineSpacing = 1f, offsetZ, tabSize = 4f;
		public FontStyle fontStyle;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Color color = Color.white;
		public bool richText = true;
	}

	public class TextAsset : Object
	{
		readonly byte[] sadrzaj;
		public TextAsset() : this("") { }
		public TextAsset(string text) { sadrzaj = System.Text.Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] bytes) { sadrzaj = bytes; }
		public string text { get { string s = System.Text.Encoding.UTF8.GetString(sadrzaj); return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s; } }
		public byte[] bytes { get { return sadrzaj; } }
		public override string ToString() { return text; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static bool fog;
	}

	public class Gradient
	{
		/// <summary>
		/// This always gives white, whatever the time and the keys, unlike Unity.
		/// </summary>
		public Color Evaluate(float time) { return Color.white; }
	}

	public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f; }

	public class ParticleSystem : Component
	{
		bool igra;
		public struct MainModule
		{
			internal ParticleSystem ps;
			public Color startColor { get { return ps.boja; } set { ps.boja = value; } }
			public float duration { get { return ps.trajanje; } set { ps.trajanje = value; } }
			public bool loop { get { return ps.petlja; } set { ps.petlja = value; } }
		}
		public struct EmissionModule { public bool enabled { get; set; } }
		internal Color boja = Color.white;
		internal float trajanje = 5f;
		internal bool petlja = true;
		public MainModule main { get { return new MainModule { ps = this }; } }
		/// <summary>
		/// Each read gives a fresh, unlinked module, so setting enabled on it changes nothing,
		/// whereas Unity's module writes through to the system.
		/// </summary>
		public EmissionModule emission { get { return new EmissionModule(); } }
		public bool playOnAwake = true, enableEmission = true;
		public Color startColor { get { return boja; } set { boja = value; } }
		public bool isPlaying { get { return igra; } }
		public bool isStopped { get { return !igra; } }
		/// <summary>
		/// This is 1 while playing and 0 otherwise, not Unity's live count.
		/// </summary>
		public int particleCount { get { return igra ? 1 : 0; } }
		public void Play() { igra = true; } public void Play(bool withChildren) { igra = true; }
		public void Stop() { igra = false; } public void Stop(bool withChildren) { igra = false; }
		/// <summary>
		/// Pause counts as stopped here, so isStopped turns true; in Unity a paused system is
		/// paused, not stopped.
		/// </summary>
		public void Pause() { igra = false; }
		public void Clear() { } public void Clear(bool withChildren) { }
		public void Emit(int count) { igra = true; }
		/// <summary>
		/// No time is simulated in this stub.
		/// </summary>
		public void Simulate(float t) { }
		public bool IsAlive() { return igra; } public bool IsAlive(bool withChildren) { return igra; }
	}
}
