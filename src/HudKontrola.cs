/*
 * Draw Lines' HUD (object "HUD"): the coins and points won in this run of rounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudKontrola : MonoBehaviour {

	public static HudKontrola hudKontrola;
	public Text novciciTxt, poeniTxt;

	void Awake(){
		hudKontrola = this;
		PodesiNovcice();
		PodesiPoene();
	}
	public void PodesiNovcice(){
		novciciTxt.text = SelectLevelManualy.brojOsvojenihNovcica.ToString();
	}
	public void PodesiPoene(){
		poeniTxt.text = SelectLevelManualy.brojOsvojenihPoena.ToString();
	}
}
