/*
 * Runs a mini-game's end-of-round screen. Start adjusts the layout for a native-ad dialog and for
 * the store type, stops background audio, and updates shared Konstante counters and flags. It also
 * sends an event name, chosen by scene build index, to the "Komunikacija" object. Update turns a
 * press and a later release over the same collider into a button click: the press stores the hit
 * name in rez and pom and starts the pressed animation, and the release raycasts again and
 * dispatches by that name. Buttons are told apart only by GameObject name, so renaming one in a
 * scene stops its handler.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class KrajIgrice : MonoBehaviour {

	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	/// <summary>
	/// Name of the object hit at press time; empty means the press hit nothing, so the release
	/// triggers no button.
	/// </summary>
	string rez = "";
	public int KojaIgrica;
	public GameObject loader;
	public GameObject leaderBoardDugme;
	public GameObject leaderBoardOkvir;
	public GameObject restartDugme;
	public GameObject restartOkvir;
	public GameObject dialogRegular;
	public GameObject dialogNative;
	public Transform tekstovi;
	public Transform isprekidanaObjekat;
	public Transform wonObjekat;
	public Transform closeDugme;
	public GameObject leaderBoardOkvirNative;
	public GameObject restartOkvirNative;

	/// <summary>
	/// Name of the object last set to pressed; the release clears this one even if the pointer has
	/// since moved off it.
	/// </summary>
	string pom = string.Empty;

	/// <summary>
	/// Acts only when Konstante.imaNativeAd is set: it swaps to the native dialog and moves its
	/// parts to fixed local y values, keeping each x and z.
	/// </summary>
	void ProveriNative(){
		if(Konstante.imaNativeAd == false){
			return;
		}

		dialogRegular.SetActive(false);
		dialogNative.SetActive(true);
		tekstovi.localPosition = new Vector3(tekstovi.localPosition.x, 1.06f, tekstovi.localPosition.z);
		wonObjekat.localPosition = new Vector3(wonObjekat.localPosition.x, 1.36f, wonObjekat.localPosition.z);
		closeDugme.localPosition = new Vector3(closeDugme.localPosition.x, 3.16f, closeDugme.localPosition.z);
		isprekidanaObjekat.localPosition = new Vector3(isprekidanaObjekat.localPosition.x, 0.2f, isprekidanaObjekat.localPosition.z);
		leaderBoardDugme.transform.localPosition= new Vector3(leaderBoardDugme.transform.localPosition.x, -4.068f, leaderBoardDugme.transform.localPosition.z);
		restartDugme.transform.localPosition= new Vector3(restartDugme.transform.localPosition.x, -4.068f, restartDugme.transform.localPosition.z);
	}


	/// <summary>
	/// Runs after ProveriNative and changes only x, so restartDugme keeps the y that ProveriNative
	/// set. For Konstante.TipStora.Amazon and .Windows it hides the leaderboard button and both
	/// frames, and moves restart to x 0.205 in build index 6, else to 0.
	/// </summary>
	void ProveriStore(){
		if(Konstante.tipStora == Konstante.TipStora.Amazon || Konstante.tipStora == Konstante.TipStora.Windows) {
			leaderBoardDugme.SetActive(false);
			leaderBoardOkvir.SetActive(false);
			leaderBoardOkvirNative.SetActive(false);
			if(Application.loadedLevel == 6){
				restartDugme.transform.localPosition = new Vector3(0.205f, restartDugme.transform.localPosition.y, restartDugme.transform.localPosition.z);
			}else{
				restartDugme.transform.localPosition = new Vector3(0.0f, restartDugme.transform.localPosition.y, restartDugme.transform.localPosition.z);
			}

			restartOkvir.transform.localPosition = new Vector3(1.61f, restartOkvir.transform.localPosition.y, restartOkvir.transform.localPosition.z);
			restartOkvirNative.transform.localPosition = new Vector3(1.61f, restartOkvirNative.transform.localPosition.y, restartOkvirNative.transform.localPosition.z);
		}
	}

	void OnEnable(){

    }



	void OnDisable(){
		
	}


	// Use this for initialization
	void Start () {
		ProveriNative ();
		ProveriStore ();

		if(pozadinskiZvuk != null)pozadinskiZvuk.Stop();
		Konstante.odigraoMiniIgricu = true;
		Konstante.brojacPartijaMiniGames ++;
		// Build indexes 4 to 9 each map to one event name; any other index sends an empty string.
		int scene = SceneManager.GetActiveScene().buildIndex;
		string flurryCall = string.Empty;

		if(scene == 4)flurryCall = "juicy_splash_endgame";	
		else if(scene == 5)flurryCall = "tictactoe_endgame";
		else if(scene == 6)flurryCall = "clashofpets_endgame";
		else if(scene == 7)flurryCall = "catchthecake_endgame";
		else if(scene == 8)flurryCall = "colorswitch_endgame";
		else if(scene == 9)flurryCall = "drawlines_endgame";
		if(GameObject.Find("Komunikacija") != null)GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", flurryCall);

		// The video flag is one-shot: finding it true clears it for the next round.
		if (Konstante.pustenVideoIzMiniIgrica == true) {
			Konstante.pustenVideoIzMiniIgrica = false;
		} else {
			if (Konstante.brojacPartijaMiniGames % 2 == 0) {
			}
		}
	}
	
	/// <summary>
	/// StartCoroutine runs this body up to the yield at once, so "Reklame" is sent before the
	/// caller's next line reloads or leaves the scene.
	/// </summary>
	IEnumerator PustiReklame () {
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("Reklame", "KrajMiniIgrice" + Application.loadedLevelName);
		}
		yield return new WaitForSeconds(0.100f);
	}

	
	// Update is called once per frame
	void Update () {

		if( Input.GetKeyUp(KeyCode.Escape) ) {
			if(Konstante.Chartboost == false) {
				loader.SetActive(true);
			} else if(GameObject.Find("Komunikacija") != null) {
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty)AnimacijaDugmeta(rez, 0);			
		} else if (Input.GetMouseButtonUp (0)) {			
			if(rez != string.Empty){
				string ponovo = RaycastFunct(Input.mousePosition);
				// Acting only when press and release hit the same name lets a drag off a button
				// cancel the click.
				if(rez == ponovo){
					if(ponovo == "LeaderboardDugme") {	
						KlikZvuk.Play();
						if(GameObject.Find("Komunikacija")!=null)GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);						
					}else if(ponovo == "RestartDugme") {
						StartCoroutine("PustiReklame");
						KlikZvuk.Play();	
						Application.LoadLevel(Application.loadedLevel);							
					}else if(ponovo == "QuitDugme") {
						StartCoroutine("PustiReklame");
						KlikZvuk.Play();
						loader.SetActive(true);
					}else if(ponovo == "DoubleCoinsDugme") {
						KlikZvuk.Play();
						if(GameObject.Find("Komunikacija")!=null) {
							GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
						}
					}else if(ponovo == "NativeInstallDugme") {
						OtvoriNativeAd();
					}else if(ponovo == "AdSenceDugme") {
						Debug.Log("AdSenceDugme clicked");
						KlikZvuk.Play();
						Application.OpenURL(Konstante.adAdChoiceUrl);

					}					
				}
			}
			// Uses pom rather than rez, so it clears whatever the last press marked, even if this
			// press missed.
			AnimacijaDugmeta(rez, 1);		
		}				
	}

	public void OtvoriNativeAd(){
		Debug.Log ("NativeInstallDugme clicked");
		KlikZvuk.Play();
		if(GameObject.Find("Komunikacija") != null) {
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
		}
	}


	void OnApplicationPause(bool paused){
		
	}
	
	void AnimacijaDugmeta(string arg, int on) {
		if(on == 0) {
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		} else {
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);				
		}
	}
	
	/// <summary>
	/// Casts up to 30 units from the main camera and returns the hit transform's name, or empty on
	/// a miss.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;		
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71F);		
		if (Physics.Raycast(ray, out hit, 30.0f)) {				
			return hit.transform.name;
		}
		return string.Empty;
	}
}
