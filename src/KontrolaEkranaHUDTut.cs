using UnityEngine;

// HUD soba tutorijala, istim indeksima kao KontrolaEkrana3DTut
public class KontrolaEkranaHUDTut : MonoBehaviour
{
	public GameObject[] hudSobe;

	public void PromeniSobu(int soba)
	{
		for (int i = 0; i < hudSobe.Length; i++)
		{
			hudSobe[i].SetActive(false);
		}
		hudSobe[soba].SetActive(true);
	}
}
