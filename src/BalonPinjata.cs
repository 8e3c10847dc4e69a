using UnityEngine;
using System.Collections;

// Balon pinjata u dnevnoj sobi; KontrolaAnimacija ga buse iz animacije (Pinjata).
public class BalonPinjata : MonoBehaviour
{
	public GameObject balon;
	public GameObject efekatPucanja;

	public void Pukni()
	{
		balon.SetActive(false);
		efekatPucanja.SetActive(true);
		StopCoroutine("VratiBalon");
		StartCoroutine("VratiBalon");
	}

	IEnumerator VratiBalon()
	{
		yield return new WaitForSeconds(2f);
		efekatPucanja.SetActive(false);
		balon.SetActive(true);
	}
}
