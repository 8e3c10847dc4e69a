/*
 * Runs the legal and support dialog. While it is enabled, it blocks the input field and marks a
 * dialog as active. On Escape it closes all dialogs or dismisses the ad overlay. A tap fires a
 * button only when press and release raycast to the same HUD object name. Most buttons play
 * interface sound 0, then either ask the Komunikacija object for a named function or open the
 * about-developer dialog through kontrolaProtoka.
 */
using UnityEngine;

public class LegalAndSuppportDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kontrolaZvuka;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public GameObject buttonsHolder;
	public GameObject interestBasedButt;
	public GameObject faqButt;
	public Transform naslov;


	private string pom=string.Empty;

	void Start(){
        


    }

	void OnEnable(){

		kontrolaProtoka.ZabraniKlikNaInputField(true);

			// dialogActive is checked by room screens before they offer the quit dialog, so it
			// must be cleared again in OnDisable.
			Konstante.dialogActive=true;

	}
	void OnDisable(){
		
		kontrolaProtoka.ZabraniKlikNaInputField(false);

			Konstante.dialogActive=false;
		


	}

	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije ();
			}
		}


		if (Input.GetMouseButtonDown (0)) {

			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);

			AnimacijaDugmeta (rez2dKamera, 0);

		} else if (Input.GetMouseButtonUp (0)) {
			string rez2dKameraOut = RaycastFunct2DCamera (Input.mousePosition);

			// Both names are empty when nothing was hit. That still calls KlikNa2DObjekat, but no
			// branch matches.
			if (rez2dKamera == rez2dKameraOut) {
				KlikNa2DObjekat (rez2dKameraOut);
			} 

			AnimacijaDugmeta (rez2dKamera, 1);
		}

	}




	private void KlikNa2DObjekat(string imeObjekta){


		if (imeObjekta == "xDugmeLegal") {
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije ();
		}else if(imeObjekta=="PrivacyDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			// These messages are sent only when a Komunikacija object exists; otherwise the button
			// just plays its sound.
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije","PrivacyPolicy");
			}
		}else if(imeObjekta=="CreditsDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			// Both language branches send the same Credits request.
			if (PlayerPrefs.GetString ("jezik") == "Ruski") {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije","Credits");
				}
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije","Credits");
				}
			}
		}else if(imeObjekta=="FAQDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije","CallFAQ");
			}
		}else if(imeObjekta=="AboutDeveloperDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliAboutDeveloperDijalog ();
		}else if(imeObjekta=="DisableAdsDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "OtvoriGoogleAdsSettings");
			}
		}
	}

	/// <summary>
	/// The press stores the button name, and the release clears the bool on that stored button
	/// rather than on the released one.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on){
		if (on == 0) {
			pom = arg;

			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}

		} else {

			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}

		}	
	}

	private string RaycastFunct2DCamera(Vector3 tach){

		RaycastHit hit;

		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward * 4.71f);

		if(Physics.Raycast(ray, out hit, 30f))
		{

			return hit.transform.name;
		}

		return string.Empty;
	}


}
