/*
 * Runs the written-feedback dialog. Enabling it raises Konstante.dialogActive and focuses the
 * input field. A click on Send reads the field's text and, when it is not empty, passes it with
 * the stored language and the device model to the FirebaseSve singleton before closing all
 * dialogs. Clicks count only when press and release raycast to the same object. X closes, and
 * Escape closes unless the Chartboost flag redirects it to the Komunikacija object.
 */
using UnityEngine;
using Firebase.Database;
using UnityEngine.UI;

public class Rate3Dijalog : MonoBehaviour {

	public Camera HudCamera;

	private string rez2dKamera;

	public KontrolaZvuka kojiZvuk;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public InputField inputField;

	string feedback = string.Empty;
	
	private string pom = string.Empty;

	private void Start () {
		
	}

	private void OnEnable(){
		Konstante.dialogActive = true;

		UpaliTastaturu();
	}

	private void OnDisable(){
		Konstante.dialogActive = false;		
	}

	private void UpaliTastaturu(){

		if(string.IsNullOrEmpty(feedback)){

			inputField.text = feedback.ToString();
			
		}
		
		// ActivateInputField gives the field focus, which on touch platforms raises the on-screen
		// keyboard without an extra tap.
		inputField.ActivateInputField();
	}

	private void Update(){
		
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UgasiSveDijaloge();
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
		
		kojiZvuk.PustiZvukInterface (0);
		
		if(imeObjekta == "xDugme"){ //X dugme

			kontrolaProtoka.UgasiSveDijaloge();
			
		}else if(imeObjekta == "Send_button"){ //Send dugme

			string noviFeedback = inputField.text.ToString();

			// A null or empty entry closes the dialog without sending anything, so no blank
			// feedback reaches PosaljiFeedback.
			if(string.IsNullOrEmpty(noviFeedback)){

				kontrolaProtoka.UgasiSveDijaloge();

			}else{

				// The language falls back to Engleski when jezik was never stored. The dialog
				// closes only after the send call returns.
				FirebaseSve.firebaseSve.PosaljiFeedback(noviFeedback, PlayerPrefs.GetString("jezik", "Engleski"), SystemInfo.deviceModel);

				kontrolaProtoka.UgasiSveDijaloge();

			}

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
