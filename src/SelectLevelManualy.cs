/*
 * Draw Lines' tally of the rounds played in a row, kept across the level reloads, and the
 * double-coins video's answer (object "SelectLevelManualy"): the end screen then doubles the coins.
 */
using UnityEngine;

public class SelectLevelManualy : MonoBehaviour {

	public static int partijaPoRedu, brojOsvojenihPoena, brojOsvojenihNovcica;
	public static bool odgledaoVideoDrawLines;
	/// <summary>The offer screens shown when time ran out, and the end screen.</summary>
	public GameObject[] reviveEkrani;
	public GameObject krajEkran;

	void OdgledaoVideoDrawLines(){
		odgledaoVideoDrawLines = true;
		foreach(GameObject e in reviveEkrani){
			e.SetActive(false);
		}
		krajEkran.SetActive(true);
	}
}
