/*
 * Checks the fortune cookie flow. Opening the cookie object captures its camera's 768x1024 render
 * texture, sets the wrapped message, and writes FortuneCookie/FortuneCookie.png under
 * persistentDataPath. The share screen then loads that image and passes its path to the native
 * gallery-refresh and Instagram-share calls. The cookie scene sits at x 200 with its own camera,
 * apart from the HUD camera at y -50 whose buttons are clicked.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Postava;

public class FortuneCookieTest : Igra
{
	[Fact]
	public void SlikaSaPorukomSeCuvaPaDeliIliCuvaUGaleriju()
	{
		fortuneCookieScreenShootControler kolacic = null;
		ShareScreenFortuneCookie share = null;
		Camera hud = null;
		Host.Scene(() =>
		{
			var k = new GameObject("Komunikacija").AddComponent<Komunikacija>();
			k.enabled = false;	// njen Start je prosao u prvoj sceni
			k.watermark = new Texture2D(4, 4);
			var xml = Go("XML");
			xml.AddComponent<WrapText>(); xml.AddComponent<xmlParserKojiVracaTekst>();
			var rt = new RenderTexture(768, 1024, 0);
			// The cookie camera renders into rt, the same texture given to the controller, so the
			// saved picture is what this camera sees.
			Kamera("KameraKolacic", new Vector3(200, 0, -5), 1f, rt);
			var slika = Go("Kolacic", new Vector3(200, 0, 0)).AddComponent<SpriteRenderer>();
			// The half-size sprite in a known colour sits at the camera's centre, so pixel (384,
			// 512), the centre of 768x1024, must come back in that colour from the saved PNG.
			slika.color = new Color32(150, 90, 30, 255); slika.transform.localScale = Vector3.one * 0.5f;
			kolacic = Go("FortuneCookie", aktivan: false).AddComponent<fortuneCookieScreenShootControler>();
			kolacic.rt = rt; kolacic.xmlParser = xml;
			// The text sits at z -1, between the camera at z -5 and the sprite at z 0.
			kolacic.tekst = Go("Tekst", new Vector3(200, 0, -1)).AddComponent<TextMesh>();

			hud = Kamera("HudKamera", new Vector3(0, -50, -5), 5f);
			var ekran = Go("ShareFortuneCookie", aktivan: false);
			share = ekran.AddComponent<ShareScreenFortuneCookie>();
			share.HudCamera = hud; share.matGlavni = new Material((Shader)null);
			share.kontrolaZvuka = ekran.AddComponent<KontrolaZvuka>();
			share.kontrolaZvuka.sviZvuci = new[] { new KontrolaZvuka.Zvuci() };
			Dugme("SaveDugme", new Vector3(-2, -50, 0), ekran.transform);
			Dugme("InstagramDugme", new Vector3(2, -50, 0), ekran.transform);
		});

		// Kolacic se otvori: poruka prelomljena u redove do 25 slova, slika u FortuneCookie/FortuneCookie.png
		kolacic.gameObject.SetActive(true);
		Host.Run(0.3f);
		Assert.Equal("Your fortune: something\nsweet is coming your way!", kolacic.tekst.text);
		// After 0.3 s the cookie object must be off again, with the PNG already on disk.
		Assert.False(kolacic.gameObject.activeSelf);
		string put = Application.persistentDataPath + "/FortuneCookie/FortuneCookie.png";
		var png = new Texture2D(2, 2);
		png.LoadImage(File.ReadAllBytes(put));
		Assert.Equal((Color)new Color32(150, 90, 30, 255), png.GetPixel(384, 512));

		share.gameObject.SetActive(true);
		// The share screen's material must show the saved image; a height of 1024 matches the
		// render texture.
		Assert.Equal(1024, share.matGlavni.mainTexture.height);
		Klik(hud, "SaveDugme");
		Assert.Contains("OsveziGaleriju(" + put + ")", AndroidJavaObject.Calls);
		// The share call is checked only after 0.6 s of run time, while the gallery refresh is
		// checked right after its tap.
		Klik(hud, "InstagramDugme");
		Host.Run(0.6f);
		Assert.Contains("ShareSlikeIN(" + put + ")", AndroidJavaObject.Calls);
	}
}
