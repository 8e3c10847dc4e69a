using UnityEngine;

// Vodoravni slajder kategorija u dress up-u; DressCharacter ga pomera da se vide kategorije sa novim elementima
public class Slajder_i_Kliker : MonoBehaviour
{
	public void Zadnja_pozicija(float pozicija)
	{
		transform.localPosition = new Vector3(pozicija, transform.localPosition.y, transform.localPosition.z);
	}
}
