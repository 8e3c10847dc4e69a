/*
 * Builds a nail-painting scene: a hand with a nail mesh, a finger script with two varnishes and
 * one sticker, a main camera, and two render cameras each over a Podloga carrying the nail texture
 * or the glitter mask. Drags seen by the main camera paint the nails and carry the sticker onto
 * them. The painted textures survive a restart and go back to the original on reset, and a posing
 * controller turns the camera rig as the finger drags on the HUD camera.
 */
using UnityEngine;
using Xunit;
using static Postava;

public class ManikirTest : Igra
{
	/// <summary>
	/// Three colours that differ in every channel, so each pixel check tells varnish, sticker and
	/// the untouched texture apart.
	/// </summary>
	static readonly Color Lak = new Color32(200, 20, 60, 255), Stiker = new Color32(250, 200, 0, 255), Original = new Color32(240, 200, 190, 255);
	BojenjeNoktijuSve n;
	BojenjeNoktiju prst;
	/// <summary>
	/// Both materials are held so that Assert.Same can tell which one the nail renderer has while
	/// painting and after the varnish screen closes.
	/// </summary>
	Material dokBoji = new Material((Shader)null), normalan = new Material((Shader)null);

	void Manikir()
	{
		// Both textures are 512 pixels wide, so the first drag, centred on the nail mesh's origin,
		// is checked at pixel 256,256, their middle.
		Texture2D t = Tekstura(512, Original), maska = Tekstura(512, Color.white);
		Komunikacija(Tekstura(4, Color.white), Tekstura(4, Color.white), t, maska);
		Host.Scene(() =>
		{
			var ruka = Go("Manikir");
			n = ruka.AddComponent<BojenjeNoktijuSve>();
			var nokti = Go("Nokti", default, Go("Ruka", default, ruka.transform).transform);
			n.noktiSkin = nokti.AddComponent<SkinnedMeshRenderer>();
			nokti.AddComponent<MeshCollider>().sharedMesh = new Mesh { bounds = new Bounds(Vector3.zero, new Vector3(1, 1, 0.1f)) };
			prst = Go("BojenjeNoktiju", default, ruka.transform).AddComponent<BojenjeNoktiju>();
			prst.bojeLakova = new[] { Color.white, Lak };
			prst.velicinaDecala = 0.2f;
			var stiker = Dugme("Stiker", new Vector3(0.8f, -1.2f, -1), vel: 0.2f);
			stiker.AddComponent<SpriteRenderer>().color = Stiker;
			prst.stikeri = new[] { stiker.transform };
			Kamera("Kamera", new Vector3(0, 0, -5)).tag = "MainCamera";
			n.noktiDokBojiMat = dokBoji; n.noktiNormalanMat = normalan;
			n.tekturaZaNokti = t; n.tekturaMaskaZaGlitter = maska;
			// Each render camera sits far to the side, at x 50 or 60, with its own render texture,
			// over the Podloga at the same x; the decal holders are placed at those same x values.
			n.rtCamera = Kamera("RTKamera", new Vector3(50, 0, -5), 0.5f, n.rt = new RenderTexture(512, 512, 0));
			Kamera("RTKameraMaska", new Vector3(60, 0, -5), 0.5f, n.rtMask = new RenderTexture(512, 512, 0));
			Podloga(new Vector3(50, 0, 1), t);
			Podloga(new Vector3(60, 0, 1), maska);
			n.holderDecals = Go("Decals", new Vector3(50, 0, 0)).transform;
			n.holderMaskDecals = Go("MaskDecals", new Vector3(60, 0, 0)).transform;
		});
	}

	// the finger goes down at one point and is let go at another, both seen by the main camera
	static void Prevuci(Vector3 od, Vector3 @do)
	{
		Host.MouseDown(Camera.main.WorldToScreenPoint(od));
		Host.MouseMove(Camera.main.WorldToScreenPoint(@do));
		Host.MouseUp(Camera.main.WorldToScreenPoint(@do));
		Host.Run(0.2f);
	}

	[Fact]
	public void NoktiSeLakirajuCuvajuVracajuNaOriginalIPoziraju()
	{
		Manikir();
		Assert.Same(dokBoji, n.noktiSkin.sharedMaterial);
		prst.IzaberiLak(1);
		// Painting with varnish 1 colours the middle of the nail texture, blacks out the glitter
		// mask there and adds no decal.
		Prevuci(new Vector3(-0.02f, 0, 0), new Vector3(0.02f, 0, 0));
		Assert.Equal(Lak, n.tekturaZaNokti.GetPixel(256, 256));
		Assert.Equal(Color.black, n.tekturaMaskaZaGlitter.GetPixel(256, 256));
		Assert.Equal(0, n.holderDecals.childCount);

		n.UpalioStikere();
		// With stickers on, dragging the sticker to -0.25,-0.25 leaves the sticker button where it
		// was and stamps its colour at pixel 128,128, while the varnish in the middle stays; the
		// painting material stays until the varnish screen closes.
		Prevuci(new Vector3(0.8f, -1.2f, -1), new Vector3(-0.25f, -0.25f, 0));
		Assert.Equal(new Vector3(0.8f, -1.2f, -1), GameObject.Find("Stiker").transform.position);
		Assert.Equal(Stiker, n.tekturaZaNokti.GetPixel(128, 128));
		Assert.Equal(Lak, n.tekturaZaNokti.GetPixel(256, 256));
		Assert.Same(dokBoji, n.noktiSkin.sharedMaterial);
		n.UgasioLakiranjeEkran();
		Assert.Same(normalan, n.noktiSkin.sharedMaterial);

		// Restart: nokti su ofarbani kao pre; reset ih vraca na original
		Host.Quit();
		Host.Reset(folder);
		Manikir();
		Assert.Equal(Lak, n.tekturaZaNokti.GetPixel(256, 256));
		Assert.Equal(Color.black, n.tekturaMaskaZaGlitter.GetPixel(256, 256));
		n.ResetujCeluSliku();
		Assert.Equal(Original, n.tekturaZaNokti.GetPixel(256, 256));
		Assert.Equal(Color.white, n.tekturaMaskaZaGlitter.GetPixel(128, 128));

		// Poziranje: prevlacenje okrece kameru oko ruke
		KontrolaKamereManikir k = null;
		Camera hud = null;
		Host.Scene(() =>
		{
			k = Go("Kontrola").AddComponent<KontrolaKamereManikir>();
			k.HudCamera = hud = Kamera("HudKamera", new Vector3(0, -50, -5), 5f);
			k.MainCamera = Kamera("Kamera", default);
			k.aktivni = new[] { Go("Poza0"), Go("Poza1"), Go("Poza2") };
			k.neaktivni = new[] { Go("Poza0N"), Go("Poza1N"), Go("Poza2N") };
			k.cameraRotateTrans = Go("Rig").transform;
			k.cameraRotateTrans2 = Go("Rig2", default, k.cameraRotateTrans).transform;
			k.rukaAnim = k.gameObject.AddComponent<Animator>();
			k.rukaHolderAnim = k.cameraRotateTrans.gameObject.AddComponent<Animator>();
		});
		k.UpalioPoziranje();
		Assert.True(k.aktivni[0].activeSelf && !k.aktivni[1].activeSelf);
		// A 0.5-unit drag on the HUD camera turns the inner rig 15 degrees; closing posing turns
		// it back to 0 and sets StanjeRuka back to 0.
		Host.MouseDown(hud.WorldToScreenPoint(new Vector3(0, -50, 0)));
		Host.MouseMove(hud.WorldToScreenPoint(new Vector3(0.5f, -50, 0)));
		Assert.Equal(15f, k.cameraRotateTrans2.localEulerAngles.y, 2);
		Host.MouseUp(hud.WorldToScreenPoint(new Vector3(0.5f, -50, 0)));
		k.PostaviStanjePoziranje(2);
		Assert.Equal(2, k.rukaAnim.GetInteger("StanjeRuka"));
		k.UgasioPoziranje();
		Assert.Equal(0f, k.cameraRotateTrans2.localEulerAngles.y, 2);
		Assert.Equal(0, k.rukaAnim.GetInteger("StanjeRuka"));
	}
}
