/*
 * On enable, shows the social share buttons at slots 1 to 3 only when their PlayerPrefs keys
 * exist, collects the active buttons in order and spaces them evenly across a horizontal band of
 * the HUD camera's view.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour {

	int brojDugmica = 0;
	public Transform[] DugmiciDole;
	private Transform[] nizDugmica;
	public Camera HudCamera;

	void PodesiDugmice()
	{
		float ndnLeft;
		float ndnRight;
		// In landscape the band is a centered square as wide as the screen height; in portrait it
		// spans the full width.
		if (Screen.width > Screen.height)
		{
			ndnLeft = HudCamera.ScreenToWorldPoint(new Vector3(
				(Screen.width / 2 - Screen.height / 2), 0, 0)).x;
			ndnRight = HudCamera.ScreenToWorldPoint(new Vector3(
				(Screen.width / 2 + Screen.height / 2), 0, 0)).x;
		}
		else
		{
			ndnLeft = HudCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
			ndnRight = HudCamera.ScreenToWorldPoint(new Vector3(
				Screen.width, 0, 0)).x;
		}

		// Each button gets an equal cell and sits at its center; with 5 buttons over width W,
		// button i lands at left + W/10 + i*W/5.
		float sizeD = (ndnRight - ndnLeft) / nizDugmica.Length;
		for (int i = 0; i < nizDugmica.Length; i++)
		{
			nizDugmica[i].transform.position = new Vector3(ndnLeft + sizeD / 2 + i * sizeD, nizDugmica[i].transform.position.y, nizDugmica[i].transform.position.z);
		}
	}

	void DodajDugmiceUNiz()
	{
		nizDugmica = new Transform[brojDugmica];
		int brojac = 0;
		for (int i = 0; i < DugmiciDole.Length; i++)
		{
			if (DugmiciDole[i].gameObject.activeInHierarchy)
			{
				nizDugmica[brojac] = DugmiciDole[i];
				brojac++;
			}
		}
		PodesiDugmice();
	}

	// Use this for initialization
	void OnEnable () {
		brojDugmica = 0;
		if (PlayerPrefs.HasKey("ImaInstagram"))
		{
			brojDugmica++;
			DugmiciDole[1].gameObject.SetActive(true);
		}
		else
		{
			DugmiciDole[1].gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("ImaTwitter"))
		{
			brojDugmica++;
			DugmiciDole[2].gameObject.SetActive(true);
		}
		else
		{
			DugmiciDole[2].gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("ImaFacebook"))
		{
			brojDugmica++;
			DugmiciDole[3].gameObject.SetActive(true);
		}
		else
		{
			DugmiciDole[3].gameObject.SetActive(false);
		}
		// Counts the two buttons that are never hidden here.
		brojDugmica = brojDugmica + 2;////dodaje tumblr i default!!
		DodajDugmiceUNiz();
	}
	
}
