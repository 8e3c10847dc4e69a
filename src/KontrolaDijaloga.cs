using UnityEngine;

// Dijalozi glavne scene po indeksu (npr. 2 SharePonude, 5 SleepTajmerDijalogNormal, 7 SoftwareCheck, 9 ToTired, 11 Volume, 12 Quit,
// 27 dozvola za notifikacije); dijalog sam javlja Konstante.dialogActive u OnEnable/OnDisable
public class KontrolaDijaloga : MonoBehaviour
{
	public GameObject[] dijalozi;

	public void PrikaziDijalog(int dijalog)
	{
		UgasiDijalogeIzKrpelja();
		dijalozi[dijalog].SetActive(true);
	}

	// Dijalog preko vec otvorenog (dozvola za notifikacije)
	public void PrikaziDijalogBezGasenjaOstalih(int dijalog)
	{
		dijalozi[dijalog].SetActive(true);
	}

	public void UgasiDijaloge()
	{
		UgasiDijalogeIzKrpelja();
	}

	// Gasi odmah, bez animacije zatvaranja (level up, SoftwareCheck posle svog klizanja); ovde ni UgasiDijaloge nema animaciju
	public void UgasiDijalogeIzKrpelja()
	{
		for (int i = 0; i < dijalozi.Length; i++)
		{
			dijalozi[i].SetActive(false);
		}
	}
}
