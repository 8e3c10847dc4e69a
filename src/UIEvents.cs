/*
 * Draw Lines' pause button (a UI Button) and the way back from the pause screen, which itself
 * restores the time scale and the HUD.
 */
using UnityEngine;

public class UIEvents : MonoBehaviour {

	public GameObject HUD, pauza;

	public void PauseGameButtonEvent(){
		Time.timeScale = 0f;
		GameManager.isRunning = false;
		HUD.SetActive(false);
		pauza.SetActive(true);
	}
	public void ResumeGameButtonEvent(){
		GameManager.isRunning = true;
	}
}
