/*
 * Runs the pause menu, using the same press-and-release raycast click scheme as the end screen,
 * with state held in rez and pom. Enabling the menu plays mraz. Disabling it, which every resume
 * path does, sends "Odpauziraj" to HolderTapTheColor when the active scene is "8.TapTheColor". The
 * resume and exit buttons set Time.timeScale back to 1; resume also shows HUD and deactivates this
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour {

	public AudioSource KlikZvuk;
	string rez = "";
	public GameObject HUD;
	public GameObject sveMaster;
	public GameObject sveMasterTut;
	public GameObject loader;		
	public AudioSource mraz;
		
	string pom = string.Empty;
	
	// Use this for initialization
	void Start () {	
	}

	void OnEnable(){
		if(mraz != null)mraz.Play();
	}


	void OnDisable()
	{
		if(SceneManager.GetActiveScene().name == "8.TapTheColor"){
			// The scene must contain an object named HolderTapTheColor, because the result of Find
			// is used without a null check.
			GameObject.Find("HolderTapTheColor").SendMessage("Odpauziraj");
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		

        if( Input.GetKeyUp(KeyCode.Escape) ) {
			if(Konstante.Chartboost==false){							
				HUD.SetActive(true);	
				this.gameObject.SetActive(false);				
			}else if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty)AnimacijaDugmeta(rez, 0);			
		} else if (Input.GetMouseButtonUp (0)) {			
			if(rez != string.Empty){
				string ponovo = RaycastFunct(Input.mousePosition);
				if(rez == ponovo){
					if(ponovo == "RestartDugme") {
						KlikZvuk.Play();		
						Application.LoadLevel(Application.loadedLevel);						
					}else if(ponovo == "ExitDugme") {
						KlikZvuk.Play();
						// Restores normal time before the loader is shown.
						Time.timeScale=1;
						loader.SetActive(true);
					}else if(ponovo == "ResumeDugme") {
						KlikZvuk.Play();
						Time.timeScale=1;	
						HUD.SetActive(true);	
						this.gameObject.SetActive(false);	
					}else if(ponovo == "ResumeDugme1") {
						KlikZvuk.Play();	
						Time.timeScale=1;	
						HUD.SetActive(true);	
						this.gameObject.SetActive(false);	
					} else if(ponovo == "HowToDugme") {
						KlikZvuk.Play();
						// Shows the tutorial root in place of the menu root; either one may be
						// null in scenes that lack it.
						if(sveMasterTut!=null)sveMasterTut.SetActive(true);	
						if(sveMaster!=null)sveMaster.SetActive(false);	
						
					} else if(ponovo == "SoundOnOffDugme") {
						// Uses the static instance set in MiniGamesSoundButton.Start; if there is
						// none, the click sound still plays but the sound state does not change.
						if(MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null){
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
						}
						KlikZvuk.Play ();
					}
				}
			}
			AnimacijaDugmeta(rez, 1);		
		}				
	}

	void AnimacijaDugmeta(string arg, int on) {
		if(on == 0) {
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		} else {
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);				
		}
	}

	string RaycastFunct(Vector3 tach){
		RaycastHit hit;		
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71F);		
		if (Physics.Raycast(ray, out hit, 30.0f)) {				
			return hit.transform.name;
		}
		return string.Empty;
	}
}
