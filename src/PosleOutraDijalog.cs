/*
 * Runs a dialog shown after the outro. Enabling it records in PlayerPrefs that it has been shown
 * and raises the shared Konstante.dialogActive flag. Disabling it clears the flag and sets
 * Time.timeScale back to 1. Each frame, Update turns a press and release of the primary button
 * into a click only when a HUD-camera raycast hits the same named object both times, and animates
 * that button in between. Both buttons close all dialogs through KontrolaProtokaKrozEkrane without
 * the closing animation, and so does Escape unless the Konstante.Chartboost flag sends it to the
 * Komunikacija object instead.
 */
using UnityEngine;

public class PosleOutraDijalog : MonoBehaviour {

	public KontrolaZvuka kontrolaZvuka;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public Camera HudCamera;

	private string rez2dKamera;

	private string pom = string.Empty;

	private void Start () {
	
	}

	private void OnEnable(){

		PlayerPrefs.SetString ("prikazanDijalogPosleOutroa", "aha");

		Konstante.dialogActive = true;

	}

	private void OnDisable(){

		// The time scale is reset on every disable, whatever closed the dialog, so play resumes at
		// normal speed.
		Time.timeScale = 1;

		Konstante.dialogActive = false;		

	}

	private void Update(){

		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			}

		}

		if(Input.GetMouseButtonDown (0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}else if(Input.GetMouseButtonUp (0)){
			string pomeraj = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == pomeraj){
				KlikNa2DObjekat(pomeraj);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){
		
		kontrolaZvuka.PustiZvukInterface (0);
		
		if(imeObjekta == "xDugmePosleOutra"){ //X dugme
			
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			
		}else if(imeObjekta == "OKDugme"){ //OK dugme
			
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			
		}
		
	}
	
	private void AnimacijaDugmeta(string arg, int on){
		
		if(on == 0){
			pom = arg;
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
		
	}
	
	private string RaycastFunct2DCamera(Vector3 tach){
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		RaycastHit hit;
		
		if(Physics.Raycast(ray,out hit, 30f)){
			
			return hit.transform.name;
			
		}else{
			
			return string.Empty;
			
		}
	}

}
