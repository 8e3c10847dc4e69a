using System.IO;
using UnityEngine;
using Xunit;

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
		string slike = Application.persistentDataPath + "/MyPregnantEmma/";

		kontroler.Slikaj();
		Host.Frame();
		Assert.False(dugme.activeSelf);
		Host.Run(1f);
		Assert.True(File.Exists(slike + "Photo01.png"));
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.True(dugme.activeSelf);
		Assert.True(share.activeSelf);
		Assert.Equal(Screen.width, mat.mainTexture.width);
		Assert.Equal(6f * Screen.width / Screen.height, slika.transform.localScale.x, 3);

		// Iz pranja zuba (ono je sakrilo svoje stvari); izgubljen broj ne prepisuje postojecu sliku
		share.SetActive(false);
		dugme.SetActive(false);
		PlayerPrefs.DeleteKey("brojka");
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
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));

		File.Delete(slike + "Photo01.png");
		share.SetActive(false);
		kontroler.Galerija();
		Assert.False(share.activeSelf);
		ScreenShotKontroler.odnosShareSlika = 0;
	}
}
