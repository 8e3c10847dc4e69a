using UnityEngine;

// 3D sobe glavne scene; KontrolaProtokaKrozEkrane pali jednu po indeksu:
// 0 dnevna, 1 kuhinja, 2 kupatilo, 3 spavaca, 4-7 dekor sobe, 8 wc, 9 kupanje, 10 dress up, 11 level up, 12 muzika
public class KontrolaEkrana3D : MonoBehaviour
{
	public GameObject[] sobe;

	public void PromeniSobu(int soba)
	{
		UgasiSve();
		sobe[soba].SetActive(true);
	}

	public void UgasiSve()
	{
		for (int i = 0; i < sobe.Length; i++)
		{
			sobe[i].SetActive(false);
		}
	}
}
