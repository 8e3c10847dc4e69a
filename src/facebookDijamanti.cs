/*
 * On each enable, hides the diamonds object once "logovaoSeNekadNaFacebook" exists and shows it
 * otherwise.
 */
using UnityEngine;

public class facebookDijamanti : MonoBehaviour {
	public GameObject dijamanti;

	void OnEnable(){
		if(PlayerPrefs.HasKey("logovaoSeNekadNaFacebook")){
			dijamanti.SetActive(false);
		}
		else{
			dijamanti.SetActive(true);
		}
	}
}
