using UnityEngine;

// Ekrani preko cele scene (4 mini igre, 6 shop, 7 share, 9 frizider, 10 dnevne nagrade, 11 share fortune cookie,
// 13 tocak srece, 14 misije, 16 facebook, 18 special offer, 19 subscribe); uvek je upaljen najvise jedan
public class KontrolaFullScreenEkrana : MonoBehaviour
{
	public GameObject[] ekrani;

	public void UkljuciEkran(int ekran)
	{
		UgasiSveEkrane();
		ekrani[ekran].SetActive(true);
	}

	public void UgasiSveEkrane()
	{
		for (int i = 0; i < ekrani.Length; i++)
		{
			ekrani[i].SetActive(false);
		}
	}
}
