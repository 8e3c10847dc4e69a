using UnityEngine;
using System.Collections.Generic;

// Tanjiri u kuhinji: na njima je hrana kupljena u frizideru (PlayerPrefsX "kolicinaNamirnica*"),
// po jedna vrsta na tanjiru. Strelice pomeraju niz hrane po tanjirima, pojedena hrana se skida sa stanja.
public class KontrolaHraneNova : MonoBehaviour
{
	// Tanjiri s leva na desno; na svakom tanjiru su objekti hrane ("HranaDrinks0", ... "HranaPotions2"),
	// svaki sa senkom (dete "Senka")
	public Transform[] tanjiri;

	string[] imenaHrane = { "HranaDrinks", "HranaFast", "HranaFruits", "HranaMeals", "HranaSweet", "HranaVeggies", "HranaPotions" };
	string[] kolicinaNamirnica = { "kolicinaNamirnicaDrinks", "kolicinaNamirnicaFastFood", "kolicinaNamirnicaFruits", "kolicinaNamirnicaMeals", "kolicinaNamirnicaSweets", "kolicinaNamirnicaVeggies", "kolicinaNamirnicaPotions" };
	int[] brojVrstaHrane = { 8, 8, 8, 8, 8, 8, 3 };

	List<string> hrana = new List<string>();	// imena hrane na stanju, redom po vrstama
	int prvaNaTanjiru;

	void OnEnable()
	{
		UcitajHranu();
		PostaviHranuNaTanjire();
	}

	void UcitajHranu()
	{
		hrana.Clear();
		for (int tip = 0; tip < kolicinaNamirnica.Length; tip++)
		{
			int[] kolicine = PlayerPrefsX.GetIntArray(kolicinaNamirnica[tip], 0, brojVrstaHrane[tip]);
			for (int i = 0; i < kolicine.Length; i++)
			{
				if (kolicine[i] > 0)
				{
					hrana.Add(imenaHrane[tip] + i);
				}
			}
		}
		if (prvaNaTanjiru >= hrana.Count)
		{
			prvaNaTanjiru = 0;
		}
	}

	void PostaviHranuNaTanjire()
	{
		for (int t = 0; t < tanjiri.Length; t++)
		{
			string ime = string.Empty;
			if (t < hrana.Count)
			{
				ime = hrana[(prvaNaTanjiru + t) % hrana.Count];
			}
			for (int i = 0; i < tanjiri[t].childCount; i++)
			{
				GameObject jedna = tanjiri[t].GetChild(i).gameObject;
				if (jedna.name.StartsWith("Hrana"))
				{
					jedna.SetActive(jedna.name == ime);
					if (jedna.name == ime)
					{
						AktivirajSenku(jedna, true);
					}
				}
			}
		}
	}

	// Senka hrane se gasi dok je hrana podignuta sa tanjira
	public void AktivirajSenku(GameObject hranaNaTanjiru, bool aktivna)
	{
		hranaNaTanjiru.transform.Find("Senka").gameObject.SetActive(aktivna);
	}

	public void PojeoHranu(string ime)
	{
		for (int tip = 0; tip < kolicinaNamirnica.Length; tip++)
		{
			int[] kolicine = PlayerPrefsX.GetIntArray(kolicinaNamirnica[tip], 0, brojVrstaHrane[tip]);
			for (int i = 0; i < kolicine.Length; i++)
			{
				if (imenaHrane[tip] + i == ime && kolicine[i] > 0)
				{
					kolicine[i]--;
					PlayerPrefsX.SetIntArray(kolicinaNamirnica[tip], kolicine);
				}
			}
		}
		UcitajHranu();
		PostaviHranuNaTanjire();
	}

	public void StrelicaLevo()
	{
		if (hrana.Count == 0)
		{
			return;
		}
		prvaNaTanjiru = (prvaNaTanjiru + hrana.Count - 1) % hrana.Count;
		PostaviHranuNaTanjire();
	}

	public void StrelicaDesno()
	{
		if (hrana.Count == 0)
		{
			return;
		}
		prvaNaTanjiru = (prvaNaTanjiru + 1) % hrana.Count;
		PostaviHranuNaTanjire();
	}

	// Koliko vrsta hrane ima na stanju (frizider je mozda u medjuvremenu dodao)
	public int VratiBrojHrana()
	{
		UcitajHranu();
		return hrana.Count;
	}
}
