/*
 * Shows a save-confirmation popup. Enabling it plays sound 68 through KontrolaZvuka, and both its
 * X and OK buttons close all dialogs through KontrolaProtokaKrozEkrane. It neither sets
 * Konstante.dialogActive nor handles Escape, and its click sound goes through PustiZvuk rather
 * than PustiZvukInterface.
 */
using UnityEngine;

public class SuccsefulSave : MonoBehaviour {

	public Camera HudCamera;

	private string rez2dKamera;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaZvuka kojiZvuk;

	private string pom = string.Empty;

	private void Start () {

	}

	private void OnEnable(){

		kojiZvuk.PustiZvuk (68);

	}

	private void Update(){

		// A click needs the press and the release to hit the same named object. The release always
		// resets the button that was stored at press time.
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

	/// <summary>
	/// The sound plays for any click, even on an object that matches neither button.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta){

		kojiZvuk.PustiZvuk (0);

		if(imeObjekta == "xDugme"){ //X dugme

			kontrolaProtoka.UgasiSveDijaloge();
			
		}else if(imeObjekta == "OKDugme"){ //OK dugme
			
			kontrolaProtoka.UgasiSveDijaloge();
			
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
