/*
 * Runs the too-tired dialog, keeping Konstante.dialogActive true while enabled and caching the
 * Komunikacija component at Start when that object exists. A press and release that raycast to the
 * same object count as a click. The X button plays the interface sound and closes all dialogs, and
 * the potion button opens the sleeping room through KontrolaProtokaKrozEkrane. Escape closes all
 * dialogs unless the Chartboost flag sends it to the Komunikacija object.
 */
using UnityEngine;

public class ToTiredDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kontrolaZvuka;
	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	private Komunikacija kom;
	
	private string pom = string.Empty;
	
	private void Start () {
		
		// Find runs only once here. If Komunikacija is absent at Start, kom stays null for the
		// life of this component.
		if(GameObject.Find("Komunikacija") != null){
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		
	}

	private void OnEnable(){

		Konstante.dialogActive = true;

	}

	private void OnDisable(){

		Konstante.dialogActive = false;		
		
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
		
		// The sound plays only for X. The potion button switches screens silently, and other names
		// do nothing.
		if(imeObjekta == "xDugmeToTired"){ //X dugme

			kontrolaZvuka.PustiZvukInterface (0);

			kontrolaProtoka.UgasiSveDijaloge();
			
		}else if(imeObjekta == "PotionDugme"){ //Potion dugme

			kontrolaProtoka.UpaliSobuSpavacu();
			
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
