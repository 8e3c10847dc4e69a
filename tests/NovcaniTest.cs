/*
 * Checks the wallet controller: loading coins and diamonds from prefs into Konstante and the UI
 * text, buying only when the balance covers the price, capping and saving increases, and keeping
 * the starting money across a pause. GlavnaSveTest checks screen switching.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NovcaniTest : Igra
{
	CoinsKontroler Novcanik(Text koini)
	{
		return Objekat<CoinsKontroler>("CoinsKontroler", c =>
		{
			c.coinsTexts = new TextMesh[0]; c.diamantsTexts = new TextMesh[0];
			c.coinsUITexts = new[] { koini }; c.diamantsUITexts = new Text[0];
		});
	}

	[Fact]
	public void NovcanikUcitavaKupujeIOdbijaKadNemaDovoljno()
	{
		PlayerPrefs.SetInt("brojKoina", 300);
		PlayerPrefs.SetInt("brojDijamanata", 7);
		Text koini = new GameObject("koini").AddComponent<Text>();
		CoinsKontroler novcanik = Novcanik(koini);
		Host.Frame();
		Assert.Equal(300, Konstante.brojKoina);
		Assert.Equal(7, Konstante.brojDijamanata);
		Assert.Equal("300", koini.text);

		// 301 is refused and the balance stays at 300; 200 is taken, leaving 100 both in Konstante
		// and in prefs.
		Assert.False(novcanik.ProveriDaLiImaDovoljnoKoinaIKupi(301));
		Assert.Equal(300, Konstante.brojKoina);
		Assert.True(novcanik.ProveriDaLiImaDovoljnoKoinaIKupi(200));
		Assert.Equal(100, Konstante.brojKoina);
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Assert.False(novcanik.ProveriDaLiImaDovoljnoDijamanataIKupi(8));
		Assert.True(novcanik.ProveriDaLiImaDovoljnoDijamanataIKupi(7));
		Assert.Equal(0, PlayerPrefs.GetInt("brojDijamanata"));
	}

	[Fact]
	public void PovecanjeJeOgranicenoISacuvanoUFajl()
	{
		CoinsKontroler novcanik = Novcanik(new GameObject("koini").AddComponent<Text>());
		Assert.Equal(10000, Konstante.brojKoina);
		// With no prefs the wallet starts at 10000. Adding 99999990 would give 100009990, which is
		// capped at 99999999.
		novcanik.PovecajBrojKoina(99999990);
		Assert.Equal(99999999, Konstante.brojKoina);
		// Prefs are wiped in memory and reloaded from the folder, so the capped value must have
		// been written to the file.
		PlayerPrefs.DeleteAll();
		Host.Reset(folder);
		Assert.Equal(99999999, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void PovratakIzPauzePrvogPokretanjaCuvaPocetniNovac()
	{
		Novcanik(new GameObject("koini").AddComponent<Text>());
		Host.Frame();
		// A pause and resume on the first run must keep the starting 10000 coins and 100 diamonds.
		Host.Pause(true);
		Host.Pause(false);
		Assert.Equal(10000, Konstante.brojKoina);
		Assert.Equal(100, Konstante.brojDijamanata);
	}
}

public class GlavnaSveTest : Igra
{
	[Fact]
	public void UkljuciEkranPrikazujeSamoTajEkran()
	{
		GameObject[] ekrani = { new GameObject("e0"), new GameObject("e1"), new GameObject("e2") };
		foreach (GameObject e in ekrani) e.SetActive(false);
		// Screen 1 is on after the first frame. UkljuciEkran takes the index as a string and
		// leaves only that screen on.
		GlavnaSve glavna = Objekat<GlavnaSve>("Glavna", g => g.Ekrani = ekrani);
		Host.Frame();
		Assert.True(ekrani[1].activeSelf);
		glavna.UkljuciEkran("2");
		Assert.False(ekrani[0].activeSelf);
		Assert.False(ekrani[1].activeSelf);
		Assert.True(ekrani[2].activeSelf);
	}
}
