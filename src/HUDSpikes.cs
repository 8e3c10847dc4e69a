/*
 * When Escape is released, hides the HUD and shows the pause screen. If Konstante.Chartboost is
 * set, it instead sends SkloniChartboost to the Komunikacija object, if that object exists.
 */
using UnityEngine;

public class HUDSpikes : MonoBehaviour {

	public GameObject HUD;
	public GameObject pauzaGame;

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)){
			if(!Konstante.Chartboost){
				HUD.SetActive(false);
				pauzaGame.SetActive(true);
			}
			else {
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			}
			
		}
		
	}
}
