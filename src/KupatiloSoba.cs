/*
 * Drives the bathroom room screen: it sets up the pet model, HUD state and tutorial hand hints on
 * enable, and turns taps into actions each frame. Update raycasts every press and release through
 * the HUD camera and the main camera. HUD hits go to KlikNa2DObjekat, which mostly asks
 * kontrolaProtoka to open another screen. Hits on the model or room props go to KlikNa3DObjekat,
 * which plays an animation or opens the toilet, bath or tooth-brushing screen. Pressing on empty
 * space and holding starts a coroutine that switches the pet into following the finger, fed each
 * frame by the touch offset from pozicijaUsta.
 */
using UnityEngine;
using System.Collections;

public class KupatiloSoba : MonoBehaviour {

	public PodesavanjeModela podModela;
    /// <summary>
    /// Vertical local positions for pozicijaUsta, one per model size and indexed by the saved size
    /// minus one.
    /// </summary>
    public float[] vrednostiPozicijeUsta;
    public Transform pozicijaUsta;

    public KontrolaAnimacija animacije;
    public Animator avatarAnim;
	public Camera HudCamera;
	public Camera MainCamera;
	private string rez2dKamera;
	private string rez3dKamera;
	/// <summary>
	/// True while the finger is held down on empty space. It is cleared on release before the click
	/// handlers run, so their !drziPristisnuto checks pass for ordinary taps.
	/// </summary>
	private bool drziPristisnuto;
	public DecorKupatilo logicKupatilo;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public ScreenShotKontroler screenShootKontroler;
		
	public KontrolaEnergija energije;
	public KontrolaZvuka kontrolaZvuka;

	public DugmeSoba stanjeDugmeta;

	public GameObject Muve;

	/// <summary>
	/// Press-time flags that remember the belly or head collider was hit, so the release fires that
	/// click even if the finger slid off.
	/// </summary>
	private bool PoceoStomak;
	private bool PoceoGlava;
	/// <summary>
	/// Set by ProveriSwipePrazno once a hold on empty space lasts long enough; the next release
	/// ends finger following instead of clicking.
	/// </summary>
	private bool pratiGlavom;
    
	public GameObject kutijaVideoReklame;


	public GameObject rukaNaWC;
	public GameObject rukaNaLavabo;
	public GameObject rukaNaKadu;

	public Animator animacijaWCZnak;

	/// <summary>
	/// Reset on enable and disable; while true, releases on matching objects fire no click
	/// handlers.
	/// </summary>
	private bool pisaTrenutno;

	/// <summary>
	/// Name of the button pressed most recently, kept so its release animation targets the same
	/// object.
	/// </summary>
	private string pom=string.Empty;

	private bool uvekNekaPisa;

	private void PodesiModel(){
		
		podModela.PodesiModelKupatilo ();

        PodesiPozicijuUsta();
    }

    private void PodesiPozicijuUsta()
    {
        // The size defaults to 1, which reads element 0; size 3 reads element 2. The array needs
        // at least as many entries as the largest saved size.
        int vrz = PlayerPrefs.GetInt("velicinaModela", 1);
        pozicijaUsta.localPosition = new Vector3(pozicijaUsta.localPosition.x, vrednostiPozicijeUsta[vrz - 1], pozicijaUsta.localPosition.z);

    }

	void OnEnable(){
		
		GameObject.Find ("KontrolaEnergija").SendMessage ("ProveriEnergijuKupatilo");
		

		kutijaVideoReklame.SetActive (true);

		stanjeDugmeta.PodesiStanjeDugmeta (true);

		PodesiModel ();

		logicKupatilo.SetNewElementsBadgeMainInterface ();
			
		RenderSettings.ambientLight = Color.white;

		pisaTrenutno = false;

		// Only one reaction plays per entry, chosen in this order: outfit change, then decor
		// change, then coming back after a level up (which plays nothing), else the idle for a
		// room change. The chosen flag is cleared so it fires once.
		if (Konstante.promenioOutFit) {
			Konstante.promenioOutFit = false;
			animacije.PromenioOutFit ();
		} else {
			if (Konstante.promenioDecorSobe) {
				Konstante.promenioDecorSobe = false;
				animacije.PromenioDekorSobe ();
			} else {
				if (Konstante.posleLevelUp) {
					Konstante.posleLevelUp = false;
				} else {
					animacije.PustiIdle ("promenaSobe");
				}
			}
		}

		// Hides all hands before the hint logic turns on only the one it needs.
		UgasiRuke ();

		PodesiTutorijalWC ();

		// Re-runs the hint logic one and two seconds after entry, so flag changes made in that
		// window are still shown.
		Invoke ("ProveriPonovoRuke", 1f);
		Invoke ("ProveriPonovoRuke", 2f);
	
    }

	private void ProveriPonovoRuke(){
		PodesiTutorijalWC ();
	}

	void OnDisable(){

		// When this flag is set, none of the teardown below runs.
		if (KontrolaEnergija.ubioIgru) {
			return;
		}
		if(kutijaVideoReklame!=null){
			kutijaVideoReklame.SetActive (false);
		}
		UgasiRuke ();
		stanjeDugmeta.PodesiStanjeDugmeta (false);

		pisaTrenutno = false;

		// Stops every room sound, then plays interface sound 0.
		kontrolaZvuka.ZaustaviSveZvuke();
		kontrolaZvuka.PustiZvukInterface(0);
    }

	void Start(){
		logicKupatilo.GetActiveData ();

	}


	private void UgasiRuke(){
		rukaNaWC.SetActive (false);
		rukaNaLavabo.SetActive (false);
		rukaNaKadu.SetActive (false);
	}

	private void PodesiTutorijalWC(){

		// Hint priority is toilet, then dirty teeth (sink), then dirty pet (tub). When the toilet
		// flag is set, the sign blinks and the sink and tub hands are left as they are. Otherwise
		// each later hint shows only if every earlier flag is false.
		if (Konstante.pishkiMuSe) {
			animacijaWCZnak.SetBool ("TrepkajZnak", true);
			rukaNaWC.SetActive (true);
		} else {
			animacijaWCZnak.SetBool ("TrepkajZnak", false);
			rukaNaWC.SetActive (false);

			if(Konstante.prljaviZubi){
				rukaNaLavabo.SetActive (true);
			}else{
				rukaNaLavabo.SetActive (false);

				if(Konstante.prljavJe){
					rukaNaKadu.SetActive (true);
				}else{
					rukaNaKadu.SetActive (false);
				}
			}


		}

	}
	
	private void ProveriWC(){
		Debug.Log ("Proveri WC: " + Konstante.pishkiMuSe);
		// Either flag opens the toilet screen and hides the flies object first.
		if (Konstante.pishkiMuSe ||uvekNekaPisa) {
			if(Muve!=null){
				Muve.SetActive (false);
			}
			kontrolaProtoka.UpaliSobuGdePisa();
		}
	}

	void Update () {

		// While the level-up view is active, Escape only dismisses the ad overlay, and taps are
		// ignored for this frame.
		if (Konstante.levelUpAktivan) {
			
			if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
			}
			return;
		}

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}else{
				// Escape asks to quit only when no dialog or drawer is open. Dialogs such as the
				// legal one set dialogActive while shown.
				if (!Konstante.dialogActive && !Konstante.drawerActive) {
					Debug.Log("ugasi igricu iz Kuhinje");
					kontrolaProtoka.UpaliQuitDijalog ();
				} 
			}
		}

		if (Input.GetMouseButtonDown (0)) {

			animacije.UgasiSlushanje ();

			// Both rays are cast on every press. A HUD hit takes priority, so 3D objects behind
			// buttons never get the press.
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			if (rez2dKamera == string.Empty) {

				if (rez3dKamera == "StomakKol") {

					PoceoStomak = true;
				} else if (rez3dKamera == "GlavaKol") { 
			   
					PoceoGlava = true;
				} else if (rez3dKamera == string.Empty) {

					drziPristisnuto = true;
					// A hold on nothing starts a 0.3 s timer. If the finger is still down then,
					// following mode begins.
					StartCoroutine ("ProveriSwipePrazno");
				}
			} else {
				AnimacijaDugmeta (rez2dKamera, 0);
			}



		} else if (Input.GetMouseButtonUp (0)) {
			string rez2dKameraOut = RaycastFunct2DCamera (Input.mousePosition);
			string rez3dKameraOut = RaycastFunct3DCamera (Input.mousePosition);
			drziPristisnuto = false;
           
			// A release counts as a 3D action only if the press hit no HUD object and no level-up
			// animation is running.
			if (rez2dKamera == string.Empty && !Konstante.animacijaLevelUpUToku) {

				if (PoceoStomak) {
					PoceoStomak = false;
					KlikNa3DObjekat ("StomakKol");
				} else if (PoceoGlava) {
					PoceoGlava = false;
					KlikNa3DObjekat ("GlavaKol");
				} else if (pratiGlavom) {
					
                    pratiGlavom = false;
					StopCoroutine ("ProveriSwipePrazno");
					animacije.PustiIdle ("PratioGlavom");

				} else if (rez3dKamera == rez3dKameraOut) {
					
					if (!pisaTrenutno) {
						KlikNa3DObjekat (rez3dKameraOut);
					}

				}

			} else {
				
				// The same same-object rule applies to HUD buttons. The pressed-button animation
				// is then released whether or not the click fired.
				if (rez2dKamera == rez2dKameraOut) {
					
					if (!pisaTrenutno) {
						KlikNa2DObjekat (rez2dKameraOut);
					}

				}
				
				AnimacijaDugmeta (rez2dKamera, 1);
			}
			
		}

		
		if (drziPristisnuto) {
			//pretvriti dodir u mesto na ekranu true je prst na trenutnom tackom ekranu
			Vector2 worldPositionUsta = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);

			// The touch is mapped through the HUD camera, while the mouth position is in world
			// space. Dividing by 1.5 scales the offset: a touch 3 units right of the mouth sends 2
			// to the horizontal follow.
			Vector3 worldPos = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 worldTouch = new Vector2 (worldPos.x, worldPos.y);
				
			
			float razlikaX = worldTouch.x-worldPositionUsta.x;
			float razlikaY = worldTouch.y-worldPositionUsta.y;
				
		

		animacije.PratiPrstVod (razlikaX/1.5f);
		animacije.PratiPrstUsp (razlikaY/1.5f);
		}
	

	}





     

	IEnumerator ProveriSwipePrazno(){

		yield return new WaitForSeconds (0.3f);

		if (drziPristisnuto) {
			pratiGlavom = true;
			animacije.ZaustaviCekanje (0);
			animacije.PustiAnimZaPracenjePrstom (200);
		}

	}

	/// <summary>
	/// Every branch is skipped while Konstante.zabranaKlika is set or the finger is still held.
	/// </summary>
	private void KlikNa3DObjekat(string imeObjekta){

		if (!Konstante.zabranaKlika) {

			if (imeObjekta == "GlavaKol") {

				if (!drziPristisnuto) {
					animacije.SamoUdaracUGlavu ();
				}
			} else if (imeObjekta == "StomakKol") {
				if (!drziPristisnuto) {
					animacije.KlikNaStomak ();	
				}
			} else if (imeObjekta == "DesnaRukaKol") {
				if (!drziPristisnuto) {
					animacije.LevaRuka ();
				}
			} else if (imeObjekta == "LevaRukaKol") {
				if (!drziPristisnuto) {
					animacije.DesnaRuka ();
				}
			} else if (imeObjekta == "DesnaNogaKol") {
				if (!drziPristisnuto) {
					animacije.LevaNoga ();
				}
			} else if (imeObjekta == "LevaNogaKol") {
				if (!drziPristisnuto) {
					animacije.DesnaNoga ();
				}
			} else if (imeObjekta == "EmmaRepKol") {
				if (!drziPristisnuto) {
					animacije.RepAnimacija ();
				}
            
			} else if (imeObjekta == "WC_Znak") {
				if (!drziPristisnuto) {
                    ProveriWC ();
				}
			} else if (imeObjekta == "Kade") {

				if (!drziPristisnuto) {
					kontrolaProtoka.UpaliKupanjeSobu ();
				}
            
			} else if (imeObjekta == "lavaboiKupatiloSoba") {
            
				if (!drziPristisnuto) {
                    kontrolaProtoka.PranjeZubaSoba ();
				}
			}
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){

		// Every HUD click first stops all sounds. The screenshot button plays interface sound 1
		// and all others play sound 0.
		kontrolaZvuka.ZaustaviSveZvuke();
		if(imeObjekta == "ScreenshotDugme"){
			kontrolaZvuka.PustiZvukInterface(1);
		}else{
			kontrolaZvuka.PustiZvukInterface(0);
		}

		if (imeObjekta == "PranjeZubaDugme") {



			kontrolaProtoka.PranjeZubaSoba ();

		} else if (imeObjekta == "DnevnaSobaDugme") {
			kontrolaProtoka.UpaliSobuDnevnu ();

		} else if (imeObjekta == "KuhinjaSobaDugme") {
			kontrolaProtoka.UpaliSobuKuhinju ();

		} else if (imeObjekta == "SpavacaSobaDugme") {
			kontrolaProtoka.UpaliSobuSpavacu ();

		} else if (imeObjekta == "PregledSobaDugme") {
			kontrolaProtoka.UpaliPregled ();

		} else if (imeObjekta == "StikeriSobaDugme") {
			kontrolaProtoka.UpaliSobuStikeri ();

		} else if (imeObjekta == "LevelDugme") {
			kontrolaProtoka.UpaliLevelInfo ();

		} else if (imeObjekta == "ScreenshotDugme") {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                // Counts progress toward the take-a-picture mission before the screenshot is
                // taken, but only when the mission controller exists.
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak((MisijeGlavnaKontrola.imeZadatka.Mission61_Take_a_picture_of_your_pet_in_every_room), 1, 2);
            }
			screenShootKontroler.Slikaj ();


        } else if (imeObjekta == "SlikanjeKameromDugme") {

			if (!Konstante.blokirajPaljenjeKamereZbogSnimanja) {
				kontrolaProtoka.UpaliSlikanjeKameromSobu ();
			} else {
				Debug.Log ("Zabranjenon pokretanje kamere");

			}

		} else if (imeObjekta == "SnimanjeDugme") {
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PozoviSnimanje ();
			}

		} else if (imeObjekta == "CoinsHolderDugme") {

			kontrolaProtoka.UpaliShopZaCoins ();

		} else if (imeObjekta == "DiamondsHolderDugme") {

			kontrolaProtoka.UpaliShopZaDijamante ();


		}
		else if(imeObjekta=="DijamantHolderDugme"){
			kontrolaProtoka.UpaliShopZaDijamante ();
		}else if(imeObjekta=="SettingsDugme"){
			kontrolaProtoka.UpaliSettings ();
		}else if(imeObjekta=="DressUpDugme"){
			kontrolaProtoka.UpaliDressUpSobu ();
		}else if(imeObjekta=="DecorDugme"){
			kontrolaProtoka.UpaliDecorSobuKupatilo ();
		}else if(imeObjekta=="ShopCoinsDugme"){
			kontrolaProtoka.UpaliShopZaCoins();
		}else if(imeObjekta=="OptionsDugme"){
			kontrolaProtoka.UgasiSveBubblove ();
			kontrolaProtoka.UgasiSveBubbloveZaSpavacu ();

			// Toggles the options menu by reading its current open state and passing the opposite.
			if(GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState()){
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
			}else{
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
			}

		}else if(imeObjekta=="PranjeZubaDugme"){
            Debug.Log("Otvara pranje zuba sobu");
			kontrolaProtoka.PranjeZubaSoba();
		}else if(imeObjekta=="KupanjeDugme"){

			// Energy state is checked again before choosing. The toilet wins over the bath, and
			// with neither flag set nothing opens.
			GameObject.Find("KontrolaEnergija").SendMessage("ProveriEnergijuKupatilo");
			if(Konstante.pishkiMuSe){
				kontrolaProtoka.UpaliSobuGdePisa();
			}else if(Konstante.prljavJe){
				kontrolaProtoka.UpaliKupanjeSobu();
			}

		}else if(imeObjekta=="BojankaDugme"){
			kontrolaProtoka.UpaliBojanke();
		}else if(imeObjekta=="MiniGamesDugme"){
			kontrolaProtoka.UpaliMiniGames();

		}else if(imeObjekta=="MisijeDugme"){
			kontrolaProtoka.UpaliMisijeEkran();
		}else if(imeObjekta=="FacebookEkranDugme"){
			kontrolaProtoka.UpaliFacebookEkran();
		}
		else if(imeObjekta=="FreeShopDugme"){
			kontrolaProtoka.UpaliShopZaDijamante();
		}
		else if(imeObjekta=="MisijeNotifikacija"){
			kontrolaProtoka.UpaliMisijeEkran();
		}else if(imeObjekta=="emmaDugme"){
			OtvoriExternuIgru("com.mycatemma.virtualpet","prazno");
		}
		else if(imeObjekta=="dog2Dugme"){
			OtvoriExternuIgru("com.galnelin.mytalkingdog2","prazno");
		}else if(imeObjekta=="mashaDugme"){
			OtvoriExternuIgru("com.mashathedog.myvirtualpet","prazno");
		}else if(imeObjekta=="ladyDogDugme"){
			OtvoriExternuIgru("com.kimmysuperstarcat.virtualpet","prazno");
		}
	}

	/// <summary>
	/// Opens the installed app by package id through Komunikacija. Otherwise, or when Komunikacija
	/// is absent, it opens that id's store page. linkIOS is not read.
	/// </summary>
	private void OtvoriExternuIgru(string arg,string linkIOS){
		if(GameObject.Find("Komunikacija")!=null){
			if(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg)){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
			}else{
			
				Application.OpenURL("https://play.google.com/store/apps/details?id="+arg);
			}
		}else{
			Application.OpenURL("https://play.google.com/store/apps/details?id="+arg);
		}


	}

	/// <summary>
	/// on == 0 records arg and sets the pressed bool. Any other value releases the button recorded
	/// in pom and ignores arg, so press and release always pair on the same object.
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
	/// <summary>
	/// Casts up to 30 units from the HUD camera and returns the first hit's name. An empty string
	/// means nothing was hit, and callers test for that.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){
		
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward * 4.71f);
		
		if(Physics.Raycast(ray, out hit, 30f))
		{
			
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	

	private string RaycastFunct3DCamera(Vector3 tach){
		
		RaycastHit hit;
		
		Ray ray = MainCamera.ScreenPointToRay(tach+Vector3.forward * 4.71f);

		if(Physics.Raycast(ray, out hit, 30f))
		{

			return hit.transform.name;
		}
		
		return string.Empty;
	}


}
