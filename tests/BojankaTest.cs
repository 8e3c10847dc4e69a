/*
 * Runs a coloring-book purchase from start to finish with a balance of 500 coins. A page priced
 * above the balance is refused. A cheaper locked page is bought and opened on the painting screen,
 * where one red stroke is painted and saved. Reopening that page from the library brings the
 * stroke back. The whole scene is built inside one Host.Scene callback, and each later step is a
 * click followed by checks on the active screens, the coin count, the saved keys and the canvas
 * material's texture.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BojankaTest : Igra
{
	[Fact]
	public void KupljenaStranaSeBojiISnima()
	{
		// The balance lies between the two locked prices set below (600 and 300), so one purchase
		// must fail and the other succeed with 200 left.
		PlayerPrefs.SetInt("brojKoina", 500);
		// ScreensControl's static fields keep their values between tests, so they are set before
		// the scene is built.
		ScreensControl.textureNum = 0; ScreensControl.nextImage = false;
		GameObject[] s = new GameObject[4];
		PodesiPaintBox[] kutije = new PodesiPaintBox[3];
		Material platno = new Material((Shader)null);
		Host.Scene(() =>
		{
			Camera cam = MiniScena.Kamera();
			for (int i = 0; i < 4; i++) s[i] = MiniScena.Ekran("Ekran" + i);
			ScreensControl ekrani = new GameObject("ScreensControl").AddComponent<ScreensControl>();
			ekrani.screens = s; ekrani.mainCam = ekrani.HudCamera = cam; ekrani.rtMat = new Material((Shader)null);
			ekrani.bigRT = new RenderTexture(8, 8, 0); ekrani.smallRT = new RenderTexture(4, 4, 0);
			ekrani.coinsNum = new TextMesh[0]; ekrani.coinsNumUI = new Text[0];
			for (int i = 0; i < 3; i++)
			{
				// Buttons are spaced by i * 3 - 3, giving x = -3, 0 and 3 on the first screen, so
				// each click position hits exactly one page.
				PodesiPaintBox k = kutije[i] = MiniScena.Dugme("Strana" + i, s[0], i * 3 - 3, 0).AddComponent<PodesiPaintBox>();
				k.pozadinaObjekat = new GameObject("Pozadina"); k.cenaObjekat = new GameObject("Cena"); k.levelObjekat = new GameObject("Level");
				k.cenaText = k.cenaObjekat.AddComponent<Text>(); k.levelText = k.levelObjekat.AddComponent<Text>(); k.glavnaSlika = k.gameObject.AddComponent<RawImage>();
			}
			// Page 0 costs 0, so its price label is expected to be hidden; pages 1 and 2 cost 600
			// and 300, and page 1's label must read "600".
			ekrani.kutije = kutije; ekrani.cene = new[] { 0, 600, 300 };
			ekrani.paintControl = MiniScena.Dugme("PaintPlane", s[1], 0, 0).AddComponent<PaintControlLogic>();
			ekrani.paintControl.paintMat = platno;
			PaintScreen ps = s[1].AddComponent<PaintScreen>();
			ps.HudCamera = cam; ps.screenControl = ekrani; ps.paintMat = platno;
			MiniScena.Dugme("DoneButton", s[1], 4, 7);
			MiniScena.Dugme("ColorButton1", s[1], -4, 7).AddComponent<MeshRenderer>().material.color = Color.red;
			CommunicationColoringPages c = new GameObject("CommunicationColoringPages").AddComponent<CommunicationColoringPages>();
			c.redosledSlika = new[] { 0, 1, 2 }; c.screensControl = ekrani;
		});
		Host.Frame();
		Assert.True(s[0].activeSelf);
		Assert.False(kutije[0].cenaObjekat.activeSelf);
		Assert.Equal("600", kutije[1].cenaText.text);

		// 600 is more than the 500 coins, so the library screen stays up and the balance is
		// untouched.
		Host.ClickAt(kutije[1].transform.position);
		Assert.True(s[0].activeSelf);
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));

		// 300 is affordable: the painting screen opens, 500 - 300 = 200 coins remain, the unlock
		// key for page 2 is stored, and the canvas texture is named after the page index.
		Host.ClickAt(kutije[2].transform.position);
		Assert.True(s[1].activeSelf);
		Assert.Equal(200, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(PlayerPrefs.HasKey("unlocked2"));
		Assert.False(kutije[2].cenaObjekat.activeSelf);
		Assert.Equal("2", platno.mainTexture.name);

		// Pick the red color button, tap inside the paint plane near its centre, then tap Done;
		// pixel (3, 1) is then checked in both saved copies of the page.
		Host.ClickAt(new Vector3(-4, 7, 0));
		Host.ClickAt(new Vector3(0.3f, -0.2f, 0));
		Host.ClickAt(new Vector3(4, 7, 0));
		foreach (string f in new[] { "ProgressSticker", "Finished" })
		{
			Texture2D t = new Texture2D(2, 2);
			t.LoadImage(File.ReadAllBytes(Path.Combine(folder, f, "Photo2.png")));
			Assert.Equal(Color.red, t.GetPixel(3, 1));
		}
		// Reopening from the library must load the saved image back into the same canvas material,
		// so the red pixel is read from its texture.
		ScreensControl ponovo = Object.FindObjectOfType<ScreensControl>();
		ponovo.OpenImageFromLibrary();
		Assert.Equal(Color.red, ((Texture2D)platno.mainTexture).GetPixel(3, 1));
	}
}
