/*
 * Handles taps on a HUD screen offering room decoration. Update raycasts from HudCamera on press
 * and release, animates the pressed button and calls ClickOn only when both hit the same object.
 * ClickOn matches names by substring and hands off to paintScreen, either to open room decor or to
 * go back to the share screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
public class ZaRoomDecorEkran : MonoBehaviour {
	public Camera HudCamera;
	private CommunicationColoringPages com;
	public PaintScreen paintScreen;
	private SoundControl soundCtrl;
	string rez2dKamera=string.Empty;//Za 2dUI
	private string pom=string.Empty;
	void OnEnable (){
		if (GameObject.Find("CommunicationColoringPages")!=null){
			com=GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
		if (GameObject.Find ("Sounds")!=null) {
				soundCtrl = GameObject.Find ("Sounds").GetComponent<SoundControl>();
		}

	}
	void OnDisable (){
	}
	void Start () {


	}

	void Update () {
		// Escape is handled only when Konstante.Chartboost is true, by sending SkloniChartboost to
		// Komunikacija.
		if (Input.GetKeyUp(KeyCode.Escape) && Konstante.Chartboost==true){
			//Chartboost
			if (GameObject.Find("Komunikacija")!=null){
				GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
			}
		}
		if (Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			ButtonAnim(rez2dKamera,0);
			
		}else if (Input.GetMouseButtonUp(0)){
			string rez2d=RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera==rez2d){
				ClickOn(rez2d);
			}
			ButtonAnim(rez2dKamera,1);
		}
		
	}
	void ClickOn (string boxName){
		if (boxName.Contains("Button")){
			soundCtrl.PustiZvuk(0);
		}
		// Names are matched with Contains, so any object whose name includes these words triggers
		// the action, and the sound plays for every name containing Button.
		if (boxName.Contains("CeloDugmeButton")){
			paintScreen.OpenRoomDecor();
		}else if (boxName.Contains("tapToContinue")){
			paintScreen.ReturnToShareScreen();
		}				
	}

	//Funkcije pomocne
	private void ButtonAnim(string arg,int on){
		if (on==0){
			pom=arg;
			if (GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{if (GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	private string RaycastFunct2DCamera(Vector3 tach){//Raycast za 2d kameru
		RaycastHit RaycastObjekat2d;
		// The screen point gets z 4.71 from the HUD camera and the ray reaches 30 units; returns
		// the hit name or an empty string.
		Ray Ray2dKamera = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if (Physics.Raycast (Ray2dKamera,out RaycastObjekat2d,30f)){
				return RaycastObjekat2d.transform.name;
		}
		return string.Empty;
	}

}
