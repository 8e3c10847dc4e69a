using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dnevne nagrade: na novi dan kojiDanUsao ide za jedan (1-30, pa ispocetka) i pali se ekran dnevnih nagrada.
/// Svaki dan daje novcice; dani 3, 8, 13... i hranu; svaki peti dan i dijamante i item (30. dan igracku),
/// koji se otkljucava kao Konstante.DayType.Day5 ... Day30.
/// </summary>
public class KontrolaDnevnihNagrada : MonoBehaviour
{
	public CoinsKontroler kontrolaNovcica;

	// item za dane 5, 10, 15, 20, 25
	public Sprite[] ikoniceItema;
	// hrana za dane 3, 8, 13, 18, 23, 28 (slatkisi istim redom)
	public Sprite[] ikoniceHrane;

	// koliko je od 30 dana pokupljeno
	public Slider slajder;

	private const int brojDana = 30;

	public void PodesiDnevneNagrade()
	{
		long staroVreme = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString()));

		if(DateTime.Now.Date > DateTime.FromBinary(staroVreme).Date)
		{
			PlayerPrefs.SetInt("kojiDanUsao", PlayerPrefs.GetInt("kojiDanUsao", 0) % brojDana + 1);
			PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString());
			PlayerPrefs.DeleteKey("ZavrsioSaNagradama");
			Konstante.upaliDnevnenagradeEkran = true;
		}

		int pokupljeno = PlayerPrefs.GetInt("kojiDanUsao", 1);
		if(!PlayerPrefs.HasKey("ZavrsioSaNagradama"))
		{
			pokupljeno--;
		}
		slajder.value = pokupljeno / (float)brojDana;
	}

	public int MaxBrojKarata(int dan)
	{
		if(dan % 5 == 0)
		{
			return 3;
		}
		if(dan % 5 == 3)
		{
			return 2;
		}
		return 1;
	}

	public ElementiDnevihZadataka VratiElementeDnevnihZadataka(int dan, int karta)
	{
		ElementiDnevihZadataka elementi = new ElementiDnevihZadataka();

		if(karta == 0)
		{
			elementi.tipKarte = 0;
			elementi.dobitak = 50 + 10 * dan;
		}
		else if(dan % 5 == 3)
		{
			elementi.tipKarte = 3;
			elementi.dobitak = 1;
			elementi.ikonicaHrana = ikoniceHrane[dan / 5];
		}
		else if(karta == 1)
		{
			elementi.tipKarte = 1;
			elementi.dobitak = dan / 5;
		}
		else if(dan == brojDana)
		{
			elementi.tipKarte = 4;
		}
		else
		{
			elementi.tipKarte = 2;
			elementi.ikonicaItema = ikoniceItema[dan / 5 - 1];
		}

		return elementi;
	}

	// Pripisuje sve karte danasnjeg dana, jednom po danu
	public void PokupiNagradu()
	{
		int dan = PlayerPrefs.GetInt("kojiDanUsao", -1);
		if(dan < 0 || PlayerPrefs.GetInt("PokupioDnevnuNagraduDan", 0) == dan)
		{
			return;
		}
		PlayerPrefs.SetInt("PokupioDnevnuNagraduDan", dan);

		for(int i = 0; i < MaxBrojKarata(dan); i++)
		{
			ElementiDnevihZadataka elementi = VratiElementeDnevnihZadataka(dan, i);

			if(elementi.tipKarte == 0)
			{
				kontrolaNovcica.PovecajBrojKoina(elementi.dobitak);
			}
			else if(elementi.tipKarte == 1)
			{
				kontrolaNovcica.PovecajBrojDijamanata(elementi.dobitak);
			}
			else if(elementi.tipKarte == 3)
			{
				int[] slatkisi = PlayerPrefsX.GetIntArray("kolicinaNamirnicaSweets", 0, 8);
				slatkisi[dan / 5] += elementi.dobitak;
				PlayerPrefsX.SetIntArray("kolicinaNamirnicaSweets", slatkisi);
			}
			else if(GameObject.Find("ItemsContoller") != null)
			{
				// Day5 ... Day30
				GameObject.Find("ItemsContoller").GetComponent<ItemsControllScript>().UnlockBoughtItems((Konstante.DayType)(dan / 5));
			}
		}
	}

	public void PodesiSlajderKadZavrsisSaKartama()
	{
		PlayerPrefs.SetString("ZavrsioSaNagradama", "sss");
		slajder.value = PlayerPrefs.GetInt("kojiDanUsao", 0) / (float)brojDana;
	}
}
