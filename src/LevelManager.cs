/*
 * Connect's round (Juicy Splash): the score carried between levels, the coins this round won and
 * the mission texts, read from the mini-games' language file on Start.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public static LevelManager THIS;
	public static int GlobalScore;
	public int CoinsWon;
	public string[] targetDiscriptions = new string[8];

	void Awake(){
		THIS = this;
	}
	void Start(){
		xmlParserConnect.SetUpMissions();
	}
}
