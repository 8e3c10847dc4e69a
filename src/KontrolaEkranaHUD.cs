using UnityEngine;

// HUD (dugmici) svake sobe, istim indeksima kao KontrolaEkrana3D
public class KontrolaEkranaHUD : MonoBehaviour
{
	public GameObject[] hudSobe;

	public void PromeniSobu(int soba)
	{
		UgasiSve();
		hudSobe[soba].SetActive(true);
	}

	public void UgasiSve()
	{
		for (int i = 0; i < hudSobe.Length; i++)
		{
			hudSobe[i].SetActive(false);
		}
	}
}
