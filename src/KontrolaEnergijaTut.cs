using UnityEngine;
using System.Collections;

public class KontrolaEnergijaTut : MonoBehaviour {

	public KontrolaProtokaKrozEkraneTut kontrolaProtoka;
	public SpavacaSobaTut spavacaSoba;

	// U tutorijalu je svaka potreba na pocetku niska i ispuni se jednom radnjom
	private float energijaDnevna = 20;
	private int energijaKuhinja = 20;
	private int energijaKupatilo = 10;
	private int energijaSpavaca = 10;

	public float VratiEnergijuDnevna()
	{
		return energijaDnevna;
	}

	// Mazenje puni dnevnu energiju, kad se napuni pali se dugme za kuhinju
	public void Mazenje()
	{
		StopCoroutine("PuniDnevnu");
		StartCoroutine("PuniDnevnu");
	}

	IEnumerator PuniDnevnu()
	{
		while (energijaDnevna < 100)
		{
			energijaDnevna += 40 * Time.deltaTime;
			yield return null;
		}
		energijaDnevna = 100;
		kontrolaProtoka.UpaliDugmeKuhinja();
	}

	// Posle hrane (i animacije jela) pali se dugme za kupatilo
	public void PojeoHranuTut()
	{
		energijaKuhinja = 100;
		StartCoroutine("PosleJela");
	}

	IEnumerator PosleJela()
	{
		yield return new WaitForSeconds(2f);
		kontrolaProtoka.UpaliDugmeKupatilo();
	}

	public void Pishkio()
	{
		energijaKupatilo = 100;
	}

	public void SpavaTut()
	{
		energijaSpavaca = 100;
		spavacaSoba.ProbudiAvataraKadaSeNaspava();
	}
}
