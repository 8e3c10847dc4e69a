// Stands in for the match-3 kit behind Connect (scene 4), which the project doesn't hold: the kit's LevelManager plays
// the round on its board (src keeps the kit's SquareTypes, SquareBlocks and ItemsTypes) and brings up the project's own
// end screen (KrajIgriceConnect). This plain stand-in keeps only what the project's scripts read: the score carried
// between levels, the coins the round won, and the mission texts that xmlParserConnect fills on Start. There is no
// board: a test sets the score and coins as the kit would.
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
