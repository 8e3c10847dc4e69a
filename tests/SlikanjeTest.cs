/*
 * Tests taking screenshots and the galleries that show saved photos. The first test drives
 * ScreenShotKontroler: Slikaj hides the buttons, and a second later a PNG named from the
 * PlayerPrefs counter "brojka" is on disk and shown on the share screen. Galerija falls back to an
 * older file when the newest one is gone. The second test uses the second-scene controller and
 * both gallery screens, built with Ekran and M, and clicks their buttons through the HUD camera.
 * It checks the arrow triggers, deletion, wrap-around and the Android share call.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Postava;

public class SlikanjeTest : Igra
{
	[Fact]
	public void SlikaSeCuvaPodSledecimBrojemIGalerijaPokazujeNajnoviju()
	{
		GameObject dugme = new GameObject("ScreenshotDugme");
		GameObject share = new GameObject("ShareEkran");
		share.SetActive(false);
		GameObject slika = new GameObject("slika");
		Material mat = new Material((Shader)null);
		ScreenShotKontroler kontroler = Objekat<ScreenShotKontroler>("ScreenShotKontroler", s =>
		{
			s.dugmiciZaGasenje = new[] { dugme }; s.ShareScreenZaSlike = share; s.slika = slika; s.SlikanaSlika1 = mat;
		});
		// Photos are saved here as Photo01, Photo02 and so on, numbered by the brojka counter.
		string slike = Application.persistentDataPath + "/MyPregnantEmma/";

		kontroler.Slikaj();
		Host.Frame();
		// The buttons are already hidden one frame after Slikaj, well before the file appears a
		// second later.
		Assert.False(dugme.activeSelf);
		Host.Run(1f);
		Assert.True(File.Exists(slike + "Photo01.png"));
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.True(dugme.activeSelf);
		Assert.True(share.activeSelf);
		Assert.Equal(Screen.width, mat.mainTexture.width);
		// The picture holder is scaled to the screen aspect: on an 800x600 screen the x scale is
		// 6*800/600 = 8. The comparison uses three decimal places.
		Assert.Equal(6f * Screen.width / Screen.height, slika.transform.localScale.x, 3);

		// Iz pranja zuba (ono je sakrilo svoje stvari); izgubljen broj ne prepisuje postojecu sliku
		share.SetActive(false);
		dugme.SetActive(false);
		// With the counter deleted, the next save is still expected as Photo02 with brojka 2, so
		// the existing Photo01 is not overwritten.
		PlayerPrefs.DeleteKey("brojka");
		// izPranjaZuba is static. It is expected to be false again after this one save, and on
		// this path the hidden button is shown again.
		ScreenShotKontroler.izPranjaZuba = true;
		kontroler.Slikaj();
		Host.Run(1f);
		Assert.True(File.Exists(slike + "Photo02.png"));
		Assert.Equal(2, PlayerPrefs.GetInt("brojka"));
		Assert.True(dugme.activeSelf);
		Assert.False(ScreenShotKontroler.izPranjaZuba);

		// Najnovija obrisana: galerija pocinje od prethodne
		File.Delete(slike + "Photo02.png");
		share.SetActive(false);
		mat.mainTexture = null;
		kontroler.Galerija();
		Assert.True(share.activeSelf);
		Assert.NotNull(mat.mainTexture);
		// Galerija steps brojka down to the newest file that still exists: Photo02 is gone, so the
		// counter becomes 1 and Photo01 is loaded.
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));

		File.Delete(slike + "Photo01.png");
		share.SetActive(false);
		kontroler.Galerija();
		// With no photo left on disk, the share screen stays closed.
		Assert.False(share.activeSelf);
		// The static ratio is reset so it does not carry into other tests.
		ScreenShotKontroler.odnosShareSlika = 0;
	}

	static Material M() { return new Material((Shader)null); }

	/// <summary>
	/// Writes a PNG sirina wide and 2 high. Each photo gets a different width, so tests can tell
	/// which file a material shows from mainTexture.width. The name has the two-digit form only for
	/// i from 1 to 9.
	/// </summary>
	static string Foto(int i, int sirina)
	{
		string put = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + i + ".png";
		File.WriteAllBytes(put, new Texture2D(sirina, 2).EncodeToPNG());
		return put;
	}

	/// <summary>A gallery screen (inactive): its buttons, sounds and two picture holders.</summary>
	static GameObject Ekran(string ime, out GameObject slika1, out GameObject slika2)
	{
		var e = Go(ime, aktivan: false);
		e.AddComponent<KontrolaZvuka>().sviZvuci = Enumerable.Range(0, 4).Select(i => new KontrolaZvuka.Zvuci()).ToArray();
		// The buttons sit around y -50, in view of the HUD camera used by Klik. Later code finds
		// them by name and by child index: StrelicaLevoDugme is child 0 and StrelicaDesnoDugme is
		// child 1.
		foreach (var (d, x, y) in new[] { ("StrelicaLevoDugme", -4, -50), ("StrelicaDesnoDugme", 4, -50), ("DeleteDugme", 0, -46), ("DefaultDugme", 0, -54) })
			Dugme(d, new Vector3(x, y, 0), e.transform);
		slika1 = Go("Slika", default, e.transform);
		slika2 = Go("Slika2", default, e.transform);
		return e;
	}

	[Fact]
	public void GalerijaListaBriseIPredajeSlikuAndroiduZaDeljenje()
	{
		Host.Scene(() => { var k = new GameObject("Komunikacija").AddComponent<Komunikacija>(); k.enabled = false; k.watermark = new Texture2D(4, 4); });	// Start joj je prosao u prvoj sceni
		Camera hud = Kamera("HudKamera", new Vector3(0, -50, -5), 5f);
		Directory.CreateDirectory(Application.persistentDataPath + "/MyPregnantEmma");
		string prva = Foto(1, 10), druga = prva.Replace("Photo01", "Photo02");
		// With counter 1 and Photo01 on disk, the next capture becomes Photo02, whose path is
		// already held in druga.
		PlayerPrefs.SetInt("brojka", 1);
		ScreenShotKontrolerDrugeScene foto = null;
		ShareSlikeEkranDrugeScene g = null;
		Host.Scene(() =>
		{
			var e = Ekran("ShareEkran", out var s1, out var s2);
			g = e.AddComponent<ShareSlikeEkranDrugeScene>();
			g.HudCamera = hud; g.kojiZvuk = e.GetComponent<KontrolaZvuka>();
			g.slika = s1; g.slika2 = s2; g.matGlavni = M(); g.matGlavni2 = M(); g.anim1Slika = s1.AddComponent<Animator>(); g.anim2Slika = s2.AddComponent<Animator>();
			g.StrelicaLevo = e.transform.GetChild(0).gameObject; g.StrelicaDesno = e.transform.GetChild(1).gameObject;
			g.screenShotKontorola = foto = Go("Slikanje").AddComponent<ScreenShotKontrolerDrugeScene>();
			foto.ShareScreenZaSlike = e; foto.slika = s1; foto.SlikanaSlika1 = g.matGlavni;
			foto.Kamera = Go("Kamera"); foto.DugmiciDrugaScenaZaGasenja = new[] { Go("ScreenshotDugme") };
		});

		// Slika u drugoj sceni (sminkanje, manikir): share ekran pokazuje novu, prethodna ceka levo
		foto.Slikaj();
		Host.Run(1f);
		Assert.True(File.Exists(druga) && g.gameObject.activeSelf && foto.DugmiciDrugaScenaZaGasenja[0].activeSelf);
		Assert.Equal(Screen.width, g.matGlavni.mainTexture.width);
		// The new screen-wide capture is in the main material, and the previous Photo01, width 10,
		// waits in the second.
		Assert.Equal(10, g.matGlavni2.mainTexture.width);
		Klik(hud, "StrelicaLevoDugme");
		Assert.True(g.anim1Slika.IsTriggerSet("idiLevo"));
		Klik(hud, "DeleteDugme");
		// After Photo01 is deleted only one photo remains, so the left arrow is hidden and the new
		// capture stays shown.
		Assert.False(File.Exists(prva) || g.StrelicaLevo.activeSelf);
		Assert.Equal(Screen.width, g.matGlavni.mainTexture.width);
		Klik(hud, "DefaultDugme");
		// The share call, recorded in AndroidJavaObject.Calls with the file path, is expected only
		// after this 0.6 s wait.
		Host.Run(0.6f);
		Assert.Contains("DefaultShareSlike(" + druga + ")", AndroidJavaObject.Calls);
		Klik(hud, "DeleteDugme");
		Assert.False(File.Exists(druga) || g.gameObject.activeSelf);

		// Galerija glavne scene: strelice idu u krug, brisanje (da u dijalogu) prelazi na sledecu
		Foto(1, 11); Foto(2, 12); Foto(3, 13);
		PlayerPrefs.SetInt("brojka", 3);
		ShareScreenController s = null;
		Host.Scene(() =>
		{
			var e = Ekran("Galerija", out var s1, out var s2);
			s = e.AddComponent<ShareScreenController>();
			s.HudCamera = hud; s.kontrolaZvuka = e.GetComponent<KontrolaZvuka>();
			s.slika1 = s1; s.slika2 = s2; s.matGlavni1 = M(); s.matGlavni2 = M(); s.anim1Slika = s1.AddComponent<Animator>(); s.anim2Slika = s2.AddComponent<Animator>();
			s.StrelicaLevo = e.transform.GetChild(0).gameObject; s.StrelicaDesno = e.transform.GetChild(1).gameObject;
		});
		s.gameObject.SetActive(true);
		// With brojka at 3, enabling the gallery puts Photo02 (width 12) in the second holder;
		// pressing right turns it into Photo01 (width 11).
		Assert.Equal(12, s.matGlavni2.mainTexture.width);
		Klik(hud, "StrelicaDesnoDugme");
		Assert.Equal(11, s.matGlavni2.mainTexture.width);
		s.ObrisiSliku();
		// Deleting the shown Photo01 moves on to Photo03 (width 13), so the list wraps around.
		Assert.Equal(13, s.matGlavni1.mainTexture.width);
		Assert.False(File.Exists(prva));
	}
}
