using UnityEngine;

// Sjaj (glitter) na elementu; pali ga i gasi animacija preko JaviZasijavanje
public class ZasijavanjeElemenata : MonoBehaviour
{
	public GameObject[] sjaj;

	public void Zasijaj()
	{
		for (int i = 0; i < sjaj.Length; i++)
		{
			sjaj[i].SetActive(true);
		}
	}

	public void ZavrsiZasijavanje()
	{
		for (int i = 0; i < sjaj.Length; i++)
		{
			sjaj[i].SetActive(false);
		}
	}
}
