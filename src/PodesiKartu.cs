/*
 * Fills in a daily reward card. On Start it sets the card's Animator bool "show", and each Podesi
 * method turns on one named child of the card and puts the amount or icon into it. Children are
 * only turned on, never off, so successive calls add parts to the card.
 */
using UnityEngine;

/// <summary>
/// Karta dnevne nagrade (prefab Karte/CardsWrap): pali ikonicu i tekst dobitka na kartici.
/// </summary>
public class PodesiKartu : MonoBehaviour
{
	void Start()
	{
		Kartica().GetComponent<Animator>().SetBool("show", true);
	}

	private Transform Kartica()
	{
		return transform.Find("Karta/Okretanje/Kartica");
	}

	private GameObject Upali(string ime)
	{
		GameObject deo = Kartica().Find(ime).gameObject;
		deo.SetActive(true);
		return deo;
	}

	public void PodesiNovcicIliDijamant(bool novcic)
	{
		Upali(novcic ? "Novcic" : "Dijamant");
	}

	public void PodesiDobitak(int dobitak)
	{
		Upali("Dobitak").GetComponent<TextMesh>().text = "+" + dobitak.ToString();
	}

	public void PodesiIkonicuItem(Sprite ikonica)
	{
		Upali("Item").GetComponent<SpriteRenderer>().sprite = ikonica;
	}

	public void PodesiIkonicuHrane(Sprite ikonica)
	{
		Upali("Hrana").GetComponent<SpriteRenderer>().sprite = ikonica;
	}

	public void PodesiIgracku()
	{
		Upali("Igracka");
	}
}
