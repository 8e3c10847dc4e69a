using UnityEngine;

// 3D sobe tutorijala: 0 dnevna, 1 kuhinja, 2 kupatilo, 3 spavaca, 4 wc
public class KontrolaEkrana3DTut : MonoBehaviour
{
	public GameObject[] sobe;

	public void PromeniSobu(int soba)
	{
		for (int i = 0; i < sobe.Length; i++)
		{
			sobe[i].SetActive(false);
		}
		sobe[soba].SetActive(true);
	}
}
