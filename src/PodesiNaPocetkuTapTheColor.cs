/*
 * Tap the Color's scene set-up, on "HolderTapTheColor" and on "kobeGlavni". The tutorial shows on
 * the first game of a session only (the main scene clears prikazaoTut). Pauziraj (from the HUD's
 * pause button) stops time and shows the pause screen; Odpauziraj (the pause screen closing, also
 * by Escape) lets time run again. A watched double-coins video skips the offer to the end screen.
 */
using UnityEngine;

public class PodesiNaPocetkuTapTheColor : MonoBehaviour {

	public static bool prikazaoTut;
	public GameObject tutorijal, HUD, pauza, krajEkran;
	public GameObject[] reviveEkrani;

	void Start(){
		if(tutorijal != null && !prikazaoTut){
			prikazaoTut = true;
			tutorijal.SetActive(true);
		}
	}
	void Pauziraj(){
		Time.timeScale = 0f;
		HUD.SetActive(false);
		pauza.SetActive(true);
	}
	void Odpauziraj(){
		Time.timeScale = 1f;
	}
	void OdgledaoTapTheColorVideo(){
		foreach(GameObject e in reviveEkrani){
			e.SetActive(false);
		}
		krajEkran.SetActive(true);
	}
}
