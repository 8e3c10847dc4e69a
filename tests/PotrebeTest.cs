using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PotrebeTest : Igra, IDisposable
{
	// Trake na dugmicima soba: 0 dnevna, 1 kuhinja, 2 kupatilo, 3 spavaca
	readonly Image[] trake = new Image[4];

	KontrolaEnergija Energija()
	{
		KontrolaEnergija e = null;
		Host.Scene(() =>
		{
			DugmeSoba[] dugmici = new DugmeSoba[4];
			for (int i = 0; i < 4; i++)
			{
				trake[i] = new GameObject("progressGame" + i).AddComponent<Image>();
				dugmici[i] = new GameObject("DugmeSoba" + i).AddComponent<DugmeSoba>();
				dugmici[i].progressGame = trake[i].transform;
				dugmici[i].gradColor = new Gradient();
			}
			e = new GameObject("KontrolaEnergija").AddComponent<KontrolaEnergija>();
			e.dugmiciSoba = dugmici;
		});
		Host.Frame();
		return e;
	}

	int[] Procenti()
	{
		return Array.ConvertAll(trake, t => Mathf.RoundToInt(t.fillAmount * 100));
	}

	static void IzasaoPre(double sekundi)
	{
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddSeconds(-sekundi).ToBinary().ToString());
	}

	[Fact]
	public void PotrebePadajuDokSeIgraIDokJeIgracOdsutan()
	{
		KontrolaEnergija energija = Energija();
		Host.Run(600, 1f);
		Assert.Equal(new[] { 97, 96, 95, 99 }, Procenti());
		Assert.False(Konstante.pishkiMuSe);

		// Yes na dijalogu za izlaz: energije i vreme izlaza su u fajlu, igra je ugasena
		energija.IzlaziIzIgreSigurno();
		Assert.True(Application.Quitted);
		Host.Reset(folder);
		Assert.Equal(95, PlayerPrefs.GetInt("EnergijaSobaKupatilo"));
		DateTime izlaz = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz")));
		Assert.InRange((DateTime.Now - izlaz).TotalSeconds, 0, 60);

		// Vraca se posle tri sata: sve je palo, mora u wc
		IzasaoPre(3 * 3600);
		Energija();
		Assert.Equal(new[] { 37, 24, 5, 69 }, Procenti());
		Assert.True(Konstante.pishkiMuSe);
		Assert.False(Konstante.prljavJe);
	}

	[Fact]
	public void OstavljenDaSpavaSeNaspavaDokNijeUIgriIDokSpava()
	{
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		PlayerPrefs.SetInt("EnergijaSobaSpavaca", 50);
		IzasaoPre(30 * Konstante.konacnoVremePovecanjaSpavanja + 1);
		KontrolaEnergija energija = Energija();
		Assert.Equal(80f, energija.VratiEnergijuSpavaca());

		Konstante.spavaAvatar = true;
		Host.Run(10 * Konstante.konacnoVremePovecanjaSpavanja, 1f);
		Assert.Equal(90, Procenti()[3]);
	}

	void IDisposable.Dispose()
	{
		Konstante.spavaAvatar = Konstante.pishkiMuSe = Konstante.prljavJe = Konstante.prljaviZubi = false;
		Konstante.smorenJe = Konstante.gladanJe = Konstante.umoranJe = KontrolaEnergija.ubioIgru = false;
		Dispose();
	}
}
