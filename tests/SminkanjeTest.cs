/*
 * Builds a makeup salon scene from plain objects and checks that strokes land in the face and
 * glitter textures. It also checks that the makeup survives leaving the salon and a restart, and
 * that SkiniSminkuSkroz removes it. Postava supplies the shared builders: positioned objects,
 * cameras, clickable box buttons, solid textures, textured quads and the persistent Komunikacija
 * object holding the saved textures. Salon wires a TexturePainter to offscreen cameras aimed at
 * the quads that show those textures. Potez then simulates pressing a brush, dragging it to the
 * face and releasing it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Postava;

/// <summary>Scene pieces the screen tests build.</summary>
static class Postava
{
	public static GameObject Go(string ime, Vector3 poz = default, Transform roditelj = null, bool aktivan = true)
	{
		var go = new GameObject(ime);
		// SetParent with false keeps local values, and the position is set afterwards in world
		// space, so poz is a world position even under a parent.
		go.transform.SetParent(roditelj, false);
		go.transform.position = poz;
		// Components the caller adds to an inactive object get no Awake or OnEnable until the
		// object is activated.
		go.SetActive(aktivan);
		return go;
	}

	public static Camera Kamera(string ime, Vector3 poz, float orto = 0f, RenderTexture cilj = null, bool aktivan = true)
	{
		var k = Go(ime, poz, aktivan: aktivan).AddComponent<Camera>();
		// An orto of 0 gives a perspective camera; a positive value gives an orthographic camera
		// with that half-height. A target texture makes the camera render offscreen.
		k.orthographic = orto > 0f; k.orthographicSize = orto; k.targetTexture = cilj; k.backgroundColor = Color.white;
		return k;
	}

	public static GameObject Dugme(string ime, Vector3 poz, Transform roditelj = null, float vel = 1f)
	{
		var go = Go(ime, poz, roditelj);
		// The box collider is what clicks hit, and vel is its edge length in local units.
		go.AddComponent<BoxCollider>().size = Vector3.one * vel;
		return go;
	}

	/// <summary>
	/// The object is found by name, so names must be unique among active objects. Its position is
	/// projected through the HUD camera to a screen click.
	/// </summary>
	public static void Klik(Camera hud, string ime) { Host.Click(hud.WorldToScreenPoint(GameObject.Find(ime).transform.position)); }

	public static Texture2D Tekstura(int n, Color boja)
	{
		var t = new Texture2D(n, n);
		t.SetPixels(Enumerable.Repeat(boja, n * n).ToArray());
		return t;
	}

	// a quad with the texture: what a render camera draws behind the strokes
	public static void Podloga(Vector3 poz, Texture2D tekstura)
	{
		Go("Podloga", poz).AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null) { mainTexture = tekstura };
	}

	// Komunikacija, kept from the first scene, with the saved makeup and nail textures
	public static void Komunikacija(Texture2D lice, Texture2D glitter, Texture2D nokti, Texture2D maska)
	{
		Host.Scene(() =>
		{
			var go = new GameObject("Komunikacija");
			// DontDestroyOnLoad keeps the object alive through the salon scene loaded afterwards.
			Object.DontDestroyOnLoad(go);
			var t = go.AddComponent<SacuvajEksterneTeksture>();
			t.teksturaZaSminku = lice; t.teksturaZaSminkuGlitter = glitter; t.tekturaZaNokti = nokti; t.tekturaMaskaZaGlitter = maska;
		});
		// After this frame the saved makeup is expected to be in lice already, as the restart
		// check shows.
		Host.Frame();
	}
}

public class SminkanjeTest : Igra
{
	/// <summary>
	/// A blue that stands apart from the white and gray bases, so painted pixels are easy to spot.
	/// </summary>
	static readonly Color Senka = new Color32(40, 80, 200, 255);
	TexturePainter s;

	void Salon(Texture2D lice, Texture2D glitter)
	{
		Host.Scene(() =>
		{
			var kamera = Kamera("Kamera", new Vector3(100, 0, 0));
			kamera.tag = "MainCamera";
			Dugme("CloseDugme", new Vector3(4, -46, 0));
			Podloga(new Vector3(0, 0, 1), lice);
			Podloga(new Vector3(20, 0, 1), glitter);
			var lk = Go("PodesavanjeKolajdera", aktivan: false);
			// The face sits at x 100, in front of the scene camera. Its mesh collider lies under
			// the inactive PodesavanjeKolajdera, while the active head and eye boxes under
			// Kolajderi receive the taps.
			Go("Lice", new Vector3(100, 0, 5), lk.transform).AddComponent<MeshCollider>().sharedMesh = new Mesh { bounds = new Bounds(Vector3.zero, new Vector3(2, 2, 0.1f)) };
			var drugi = Go("Kolajderi");
			Dugme("GlavaCelaColl", new Vector3(100, 0, 6), drugi.transform, 2f);
			Dugme("LevoOkoColl", new Vector3(100.5f, 0.3f, 4.5f), drugi.transform, 0.3f);

			var go = Go("TexturePainter");
			s = go.AddComponent<TexturePainter>();
			s.sceneCamera = kamera; s.HudCamera = Kamera("HudKamera", new Vector3(0, -50, -5), 5f);
			// The canvas and glitter cameras start inactive and render to 64x64 textures. Each is
			// orthographic with half-height 0.5 and looks at the quad holding lice or glitter.
			s.canvasCam = s.virtuCamera = Kamera("Platno", new Vector3(0, 0, -5), 0.5f, s.canvasTexture = new RenderTexture(64, 64, 0), false);
			s.virtuCameraGlitter = Kamera("PlatnoGlitter", new Vector3(20, 0, -5), 0.5f, s.canvasTextureGlitter = new RenderTexture(64, 64, 0), false);
			s.tribaliKamera = Kamera("TribalKamera", new Vector3(0, 0, -10), 0.5f);
			s.novaTekstura = lice; s.novaTeksturaGlitter = glitter;
			s.brushContainer = Go("Cetke").transform; s.brushContainerGlitter = Go("CetkeGlitter", new Vector3(20, 0, 0)).transform;
			s.podesavanjeKolajdera = lk; s.drugiKolajderi = drugi;
			s.kopiranjeTeksture = false;
			// cetke na polici ispod lica; vrh svake je malo iznad drske
			s.vrhoviCetkeSenka = Enumerable.Repeat(Go("VrhCetke").transform, 14).ToArray();
			s.vrhoviCetkeSenka[1] = Cetka("CetkaSenka2", 99.5f);
			s.vrhoviCetkeSenka[13] = Cetka("CetkaSenka14", 99.8f);
			s.vrhBrisanje = Cetka("CetkaSkidanje", 100.1f);
			s.vrhPuder = Cetka("CetkaPuder", 100.4f);
			s.bojeCetkeSenka = Enumerable.Repeat(Senka, 14).ToArray();
			s.imaGlitterSenke = Enumerable.Range(0, 14).Select(i => i == 1 || i == 13).ToArray();
			s.zvuciSminka = Enumerable.Range(0, 8).Select(i => go.AddComponent<AudioSource>()).ToArray();
			s.zechicaAnimator = go.AddComponent<Animator>();
			s.parPuder = go.AddComponent<ParticleSystem>();
			s.brushCursor = s.slushanjeObjekat = s.celaMaska = s.pravoDesnoOko = s.pravoLevoOko = Go("Maska");
			s.laznoDesnoOko = s.laznoLevoOko = Go("LaznoOko").transform;
			s.ShareEkran = Go("ShareEkran", aktivan: false);
			s.maskeSminka = new[] { Go("Maska0"), Go("Maska1", aktivan: false), Go("Maska2", aktivan: false) };
			s.Loader = Go("Loader", aktivan: false);
			s.Loader.AddComponent<LoaderUlaz>();
		});
		Host.Frame();
		s.SetBrushSize(0.2f);
	}

	static Transform Cetka(string ime, float x)
	{
		// Returns the tip, which sits 0.1 above its 0.2-sized button; the press lands on the
		// button.
		return Go("Vrh", new Vector3(x, -0.8f, 2), Dugme(ime, new Vector3(x, -0.9f, 2), vel: 0.2f).transform).transform;
	}

	// the player puts a finger on a brush, drags it over the face (to mis, or the face centre) and lets go
	void Potez(string cetka, Vector3? mis = null)
	{
		var kamera = s.sceneCamera;
		Host.MouseDown(kamera.WorldToScreenPoint(GameObject.Find(cetka).transform.position));
		// Without mis, the drag ends at the face centre (100, 0, 5). Another 0.2 s runs after
		// release before any pixel is checked.
		Host.MouseMove(mis ?? kamera.WorldToScreenPoint(new Vector3(100, 0, 5)));
		Host.MouseUp(mis ?? kamera.WorldToScreenPoint(new Vector3(100, 0, 5)));
		Host.Run(0.2f);
	}

	[Fact]
	public void SminkaSeSlikaNaLicuCuvaPriIzlaskuIPosleRestartaATusSkida()
	{
		PlayerPrefs.SetString("OdgledaoIntroIGodine", "aaa");
		Texture2D lice = Tekstura(64, Color.white), glitter = Tekstura(64, Color.white);
		Komunikacija(lice, glitter, Tekstura(4, Color.red), Tekstura(4, Color.white));
		Salon(lice, glitter);

		// Tribal sablon prati prst, ostaje na glitter masci; gumica brise sve
		Potez("CetkaSenka14", s.tribaliKamera.WorldToScreenPoint(new Vector3(-0.25f, 0.25f, 0)));
		// The finger point (-0.25, 0.25) in the tribal camera's [-0.5, 0.5] view maps onto the
		// 64-pixel glitter texture as x = (−0.25+0.5)*64 = 16 and y = (0.25+0.5)*64 = 48. The far
		// pixel (60, 4) stays white.
		Assert.Equal(Color.black, glitter.GetPixel(16, 48));
		Assert.Equal(Color.white, glitter.GetPixel(60, 4));
		Potez("CetkaSkidanje");
		Assert.Equal(Color.white, glitter.GetPixel(16, 48));
		Assert.True(s.maskeSminka[0].activeSelf);

		Potez("CetkaSenka2");
		Assert.Equal(Senka, lice.GetPixel(32, 32));
		// Slot 1 is a glitter shade, so the centre pixel turns Senka on the face and black on the
		// glitter mask; the corner (4, 4) stays white.
		Assert.Equal(Color.black, glitter.GetPixel(32, 32));
		Assert.Equal(Color.white, lice.GetPixel(4, 4));

		// The powder brush at x 100.4 emits particles only while it is dragged. After release, the
		// head-part parameter is 8.
		Host.MouseDown(s.sceneCamera.WorldToScreenPoint(new Vector3(100.4f, -0.9f, 2)));
		Host.MouseMove(s.sceneCamera.WorldToScreenPoint(new Vector3(100, 0, 5)));
		Assert.True(s.parPuder.enableEmission);
		Host.MouseUp(default);
		Assert.False(s.parPuder.enableEmission);
		Assert.Equal(8, s.zechicaAnimator.GetInteger("brojkaDeoGlave"));

		// Tap na oko: zmirka, pa idle; tap ne slika
		Host.Run(2f);
		// Tapping the left eye sets 6 and then 4 a second later. The centre pixel is unchanged, so
		// a tap paints nothing.
		Host.ClickAt(new Vector3(100.5f, 0.3f, 4.5f));
		Host.Run(0.5f);
		Assert.Equal(6, s.zechicaAnimator.GetInteger("brojkaDeoGlave"));
		Host.Run(1f);
		Assert.Equal(4, s.zechicaAnimator.GetInteger("brojkaDeoGlave"));
		Assert.Equal(Senka, lice.GetPixel(32, 32));

		// Izlazak kroz loader: salon se gasi, slike ostaju
		Klik(s.HudCamera, "CloseDugme");
		Host.Run(0.3f);
		// Within 0.3 s of closing through the loader, the painter is gone and the face and glitter
		// have been written as tempPhoto.png and tempPhotoGlitter.png.
		Assert.Null(GameObject.Find("TexturePainter"));
		var slika = new Texture2D(2, 2);
		slika.LoadImage(File.ReadAllBytes(Application.persistentDataPath + "/EmmaPhotos/tempPhoto.png"));
		Assert.Equal(Senka, slika.GetPixel(32, 32));
		Assert.True(File.Exists(Application.persistentDataPath + "/EmmaPhotos/tempPhotoGlitter.png"));

		// Posle restarta sminka je tu; tus je skida
		Host.Quit();
		// The reset keeps the saved files. The gray textures then show Senka at (32, 32) because
		// the saved makeup is loaded into them.
		Host.Reset(folder);
		lice = Tekstura(64, Color.gray);
		Komunikacija(lice, Tekstura(64, Color.gray), Tekstura(4, Color.gray), Tekstura(4, Color.gray));
		Assert.Equal(Senka, lice.GetPixel(32, 32));
		GameObject.Find("Komunikacija").SendMessage("SkiniSminkuSkroz");
		Assert.Equal(Color.white, lice.GetPixel(32, 32));
		// The static flag is reset so it does not carry into later tests.
		Konstante.BioUManikir = false;
	}
}
