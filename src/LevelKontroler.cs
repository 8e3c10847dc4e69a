/*
 * Tracks points and level, saves both in PlayerPrefs, and runs the level-up sequence. Points added
 * by PovecajPoene feed Update, which smooths the ratio of points to the current level's threshold
 * into a progress bar. Once the smoothed ratio passes 1, Update calls ProveriPoene, which either
 * sends the player to the room check, shows the outro, or starts the PovecaLevelZa coroutine. That
 * coroutine puts colliders on the cameras, plays the belly and level-up animations, calls
 * PovecajLevel to advance and save the level, and then removes the colliders. Update also animates
 * the belly blend-shape weight and scale, and runs a special-offer countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelKontroler : MonoBehaviour {

	public Text levelNumberText;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaAnimacija animacije;
	public ChargeControll chargeFill;
	private int Poeni;
	private float pomlevel;
	private float OdnosTemp;
	private bool test;
    private bool zaTestiranje;
	/// <summary>
	/// Points needed to finish each level, indexed by level - 1: level 1 needs 50 and level 30
	/// needs 850. It has 30 entries and is read only when Konstante.level is at most
	/// Konstante.maksimalniLevel.
	/// </summary>
	private float[] MaxPoeniLevel = { 50,100,150,200,250,300,400,400,400,400,450,450,500,500,600,600,600,650,650,700,700,700,750,750,750,800,800,800,850,850};
	
	private GameObject pregledSobaDugme;
	/// <summary>
	/// Gate for ProveriPoene. It is cleared when a level-up or the outro starts, so that Update,
	/// which keeps calling ProveriPoene while the bar is above 1, does not start that step again.
	/// Only Start and OmoguciPovecanjeLevela set it back.
	/// </summary>
	private bool dozvoljenoPovecanjeLevela = true;
    public GameObject Outro;
    public Transform scaleModel;
    private Vector3 pocetnaSkala;
    private Vector3 finalnaSkala;
    private Vector3 medjuSkala;
    private bool RasteSad;
    public DnevnaSoba dnevnaScript;
    private float vremetrajanja;
    private bool rasteScale;
    private bool smanjujeSeScale;
    /// <summary>
    /// Stays true until Update handles the first belly change. OnEnable sets it again, so the first
    /// change after enabling jumps straight to the target weight instead of animating.
    /// </summary>
    private bool startBool = true;
    public TextMesh vreme;
    public TextMesh vreme2;
    private float hour = 0;
    private float min = 0;
    private float sec = 0;
    private float brojac = 0;
    private bool pokreniBrojac;
    private bool mozeAnimacija = true;

    private float trajanjeRasta = 1f;

    //SPECIAL OFFER
    private bool testSpecialOffer;
    
	public GameObject specialOfferDugme;
	bool pauza = false;

    //CAKE NUMBERS
    public GameObject[] cakeNumbers;

    //BLEND SHAPE STOMAK
    public Transform DressUpMain;
    public Transform PodesavanjeModela;

	/// <summary>
	/// Loads the saved points and level, both defaulting to 1, and sets the belly weight for that
	/// level in load mode. Because startBool is still true, Update snaps the belly to that weight
	/// on the first frame.
	/// </summary>
	public void UcitajNaAwakeIzEnergijaKontrolera(){
        Poeni = PlayerPrefs.GetInt("TrenutniPoeni", 1);
        Konstante.level = PlayerPrefs.GetInt("TrenutniLevel", 1);
        SetujBlendShapeOveNaModelu(true);
	}

	void OnDisable () {
		
	}

	void Start () {
		pauza = true;
        // The bar starts empty, and Update then eases it toward the saved ratio.
        chargeFill.SetProgress(0);
        dozvoljenoPovecanjeLevela = true;
        levelNumberText.text = Konstante.level.ToString("");
    }

    //POVECAVA POENE TOKOM IGRE
	public void PovecajPoene(int broj){
		Poeni += broj;
        // Saving on every gain keeps progress within the level across restarts.
        PlayerPrefs.SetInt("TrenutniPoeni", Poeni);
		chargeFill.PointsAdded(broj);
    }

	public void AktivirajRukuSobaZaPregled(){
		// The button is found by name once and then cached; if no object has that name, nothing
		// happens.
		if(pregledSobaDugme != null){
			pregledSobaDugme.GetComponent<UkljuciRukuPregled>().AktivirajRukuSobeZaPregled();
		}else{
			pregledSobaDugme = GameObject.Find ("PregledSobaDugme");
			if(pregledSobaDugme != null){
				pregledSobaDugme.GetComponent<UkljuciRukuPregled>().AktivirajRukuSobeZaPregled();
			}
		}
	}

	private void UpaliOutro(){
	    if(!Outro.activeInHierarchy){
            Outro.SetActive(true);
        }
    }

	


	private void ProveriPoene(){
	    // Checks run in priority order. Levels 5 and 9 get the first-time check tutorial, then the
	    // outro is shown at or past maksimalniLevel, then any level above 1 whose room check is
	    // not yet recorded gets the check. Only when none of these apply does the level-up start.
	    // The gate is not cleared on the tutorial branches, so those branches repeat while the bar
	    // stays above 1.
	    if(dozvoljenoPovecanjeLevela && !Konstante.spavaAvatar ) {
	        if (Konstante.level == 5 && !PlayerPrefs.HasKey("TutorialPregledTrudnica1")) {
                AktivirajRukuSobaZaPregled();
            } else if (Konstante.level == 9 && !PlayerPrefs.HasKey("TutorialPregledTrudnica2")) {
	            AktivirajRukuSobaZaPregled();
	        } else if (!PlayerPrefs.HasKey("odgledaoOutro") && PlayerPrefs.HasKey("trebaDaGledaOutro") &&
	                   Konstante.level >= Konstante.maksimalniLevel) {
	            // The gate stays closed after the outro, so points start no further level-ups.
	            dozvoljenoPovecanjeLevela = false;
	            UpaliOutro();
	            return;
            }
	        else if (Konstante.level > 1 && !PlayerPrefs.HasKey("TrudnicaBilaUPregleduNaLvl" + Konstante.level)) {
                AktivirajRukuSobaZaPregled();
            } else {
	            dozvoljenoPovecanjeLevela = false;
	            float Tt = 0;
	            if (Konstante.level <= Konstante.maksimalniLevel) {
	                // For example, level 3 compares the points against MaxPoeniLevel[2] = 150;
	                // past maksimalniLevel a fixed 850 is used.
	                if (Poeni >= MaxPoeniLevel[Konstante.level - 1]) {
	                    // The coroutine is started by name so that StopCoroutine with the same
	                    // name, in PovecavaLevelPosleTutoriala and Update, can cancel it.
	                    StartCoroutine("PovecaLevelZa", Tt);
	                }
	            } else {
	                if (Poeni >= 850) {
	                    StartCoroutine("PovecaLevelZa", Tt);
	                }
	            }
	            chargeFill.SetProgress(0);
	        }
	    }
	}

    public void OsveziTekstove()
    {
        levelNumberText.text = Konstante.level.ToString("");
    }

    
    #region RastKombinezona
    private bool DaLiRaste()
    {
        int velicinaModela = PlayerPrefs.GetInt("velicinaModela", 1);
        int daliRastePrvoPutKombinezon = PlayerPrefs.GetInt("prethodnoSmanjenaNaLevel", -1);
        Debug.Log("Dali Raste Konstante.level: " + Konstante.level);
        Debug.Log("Dali Raste prethodnoSmanjenaNaLevel: " + daliRastePrvoPutKombinezon);
        if (((Konstante.level + 1 - daliRastePrvoPutKombinezon) % 4 == 1) && (Konstante.level + 1 - daliRastePrvoPutKombinezon > 1) && velicinaModela < 6)
        {
            Debug.Log("*********** RASTE SAD *************: " + daliRastePrvoPutKombinezon);
            return true;
        }
        return false;
    }

    private IEnumerator RastAnimacija()
    {
        int velicinaModela = PlayerPrefs.GetInt("velicinaModela", 1);
        if (velicinaModela == 1)
        {
            pocetnaSkala = Konstante.velModela1;
            finalnaSkala = Konstante.velModela2;
        }
        else if (velicinaModela == 2)
        {
            pocetnaSkala = Konstante.velModela2;
            finalnaSkala = Konstante.velModela3;
        }
        else if (velicinaModela == 3)
        {
            pocetnaSkala = Konstante.velModela3;
            finalnaSkala = Konstante.velModela4;
        }
        else if (velicinaModela == 4)
        {
            pocetnaSkala = Konstante.velModela4;
            finalnaSkala = Konstante.velModela5;
        }
        else if (velicinaModela == 5)
        {
            pocetnaSkala = Konstante.velModela5;
            finalnaSkala = Konstante.velModela6;
        }
        else
        {
            pocetnaSkala = Konstante.velModela1;
            finalnaSkala = Konstante.velModela2;
        }

        medjuSkala = new Vector3(finalnaSkala.x + 0.2f, finalnaSkala.y + 0.2f, finalnaSkala.z + 0.2f);
        yield return new WaitForSeconds(14.8f);
        rasteScale = true;
        yield return new WaitForSeconds(0.7f);
        rasteScale = false;
        smanjujeSeScale = true;
        yield return new WaitForSeconds(0.7f);
        smanjujeSeScale = false;
        velicinaModela++;
        PlayerPrefs.SetInt("velicinaModela", velicinaModela);
    }
    #endregion

    /// <summary>
    /// Cancels any running level-up by name before starting a new one, so two sequences never
    /// overlap.
    /// </summary>
    public void PovecavaLevelPosleTutoriala() {
        StopCoroutine("PovecaLevelZa");
        StartCoroutine("PovecaLevelZa", 0.1f);
    }

    /// <summary>
    /// A full run takes about 4.5 s, or 8.5 s at levels 4, 9, 14, 19 and 24. PovecajLevel runs 0.5
    /// s after the level-up animation starts, and the camera colliders stay in place until the end.
    /// </summary>
    IEnumerator PovecaLevelZa(float timme)
    {
        if ( dnevnaScript != null ) {
            dnevnaScript.PrekiniMazenjeZbogLevelUp();
        }

        kontrolaProtoka.UpaliPrethodnuSobu();
        DodajKolajdereNaKamere();
        Konstante.animacijaLevelUpUToku = true;
        Konstante.posleLevelUp = true;
	    Konstante.levelUpAktivan = true;
        Debug.Log("ANIMACIJA LEVEL UP");

        yield return new WaitForSeconds(0.1f);
	    //RAST STOMAKA
        if (Konstante.level == 4 || Konstante.level == 9 || Konstante.level == 14 || Konstante.level == 19 || Konstante.level == 24) {
            // The level has not been incremented yet, so level 4 maps to weight 70 here where
            // level 3 mapped to 60; that rise sets rasteStomak for Update to animate.
            SetujBlendShapeOveNaModelu(false);
            animacije.RasteStomak();
	        yield return new WaitForSeconds(4.0f);
	    }

	    animacije.LevelUpAnimacija();
        yield return new WaitForSeconds(0.5f);
        // Cleared together with the point reset in PovecajLevel, so the bar restarts from zero.
        pomlevel = 0;
        PovecajLevel();
        yield return new WaitForSeconds(3.9f);
        animacije.PustiIdle("nerastestomak");
        Konstante.animacijaLevelUpUToku = false;
        SkloniKolajdereSaKamera();
    }

    //DODAJE KOLAJDERE NA KAMERE KOJE POSTOJE NA TRENUTNOJ SCENI KAKO BI SE
    //ONEMOGUCILO MAZENJE DOK SE RADI ANIMACIJA LEVEL UPA
    List<BoxCollider> kolajderi = new List<BoxCollider>();
    private void DodajKolajdereNaKamere()
    {
        //NADJI SVE KAMERE NA SCENI
        for (int i = 0; i < Camera.allCamerasCount; i++)
        {
            //UKOLIKO JE NEAR CLIP PLANE BLIZI OD UOBICAJENOG PRIMAKNI KOLAJDER

            float z = 1f;
            // Cameras with a near clip plane under 0.3 get the box at z 0.1 instead of 1. Each box
            // is 20 by 20 and thin, standing in front of its camera. Every box is kept in
            // kolajderi so that SkloniKolajdereSaKamera removes exactly the ones added.
            if (Camera.allCameras[i].nearClipPlane < 0.3f)
                z = 0.1f;
            BoxCollider bc = Camera.allCameras[i].gameObject.AddComponent<BoxCollider>();
            kolajderi.Add(bc);
            bc.center = new Vector3(0, 0, z);
            bc.size = new Vector3(20, 20, 0.02f);
            bc.enabled = true;
        }
    }

    private void SkloniKolajdereSaKamera()
    {
        // The loop walks backwards so RemoveAt never shifts entries still to be visited. Each
        // collider is disabled first because Destroy only takes effect at the end of the frame.
        for (int i = kolajderi.Count - 1; i > -1; i--)
        {
            kolajderi[i].enabled = false;
            Destroy(kolajderi[i]);
            kolajderi.RemoveAt(i);
        }
    }

	public void OnemoguciPovecanjeLevela(){
		dozvoljenoPovecanjeLevela = false;
	}

	public void OmoguciPovecanjeLevela(){
		dozvoljenoPovecanjeLevela = true;
	}

	/// <summary>
	/// Adds one level, clears the points in memory and in PlayerPrefs, and empties the bar. The
	/// level-up screen shown depends on whether the new level is still within maksimalniLevel.
	/// </summary>
	public void PovecajLevel(){
        Poeni = 0;
        Konstante.level = Konstante.level + 1;
		levelNumberText.text = Konstante.level.ToString("");

	    // FacebookSve.facebooksve is used without a null check, so that instance must exist
	    // whenever a level is gained.
	    if (FacebookSve.facebooksve.mojBrojLevelaFBText != null) {
	        FacebookSve.facebooksve.mojBrojLevelaFBText.text = Konstante.level.ToString("");
	    }

	    // Logs an event such as reach_level_6, and only when an object named Komunikacija is in
	    // the scene.
	    if (GameObject.Find("Komunikacija") != null) {
	        GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("reach_level_" + Konstante.level);
	    }
		
		PlayerPrefs.SetInt ("TrenutniLevel", Konstante.level);
        PlayerPrefs.SetInt("TrenutniPoeni", 0);
        OdnosTemp = 0;
        chargeFill.SetProgress(OdnosTemp);
		if(Konstante.level <= Konstante.maksimalniLevel){
            kontrolaProtoka.UpaliLevelUp();
        }else{
            kontrolaProtoka.UpaliLevelUpMaxNivoi();
        }

        // Ukoliko sam ulogovan na fejsbuk prosledi podatke mom fb userID-u
        // I update-uj firebase bazu za levele

	    if (FacebookSve.facebooksve.DaLiSamLogovanNaFacebook()) {
	        FirebaseSve.firebaseSve.PosaljiLevelNaFirebase(FacebookSve.mojFBuserID.ToString());
	          // Update-uj i lokalni level
	          for (int i = 0; i < Konstante.listaSkorova.Count; i++)
	          {
	              // Every cached score entry with the player's id gets the new level, so the list
	              // agrees with what was sent.
	              if(Konstante.listaSkorova[i].id ==  FacebookSve.mojFBuserID)
	              {
	                  Konstante.listaSkorova[i].level = Konstante.level.ToString("");
	              }
	          }
        }



        //SPECIAL OFFER
        
        if (!testSpecialOffer) {
            if (!PlayerPrefs.HasKey("IkadBioSpecialOffer"))
            {
                if (Konstante.level == 5 && !PlayerPrefs.HasKey("KupioIgru") && !PlayerPrefs.HasKey("KupioIgruSpecial")) {
                    PlayerPrefs.SetString("UpaliSpecialOffer", "sss");
                    ProveriSpecialOffer();
                }
            }

            
        }
        else {
            if (!PlayerPrefs.HasKey("KupioIgru") && !PlayerPrefs.HasKey("KupioIgruSpecial"))
            {
                PlayerPrefs.SetString("UpaliSpecialOffer", "sss");
                ProveriSpecialOffer();
            }
        }

        //UPALI RUKU ZA PREGLED SOBE AKO JE TO MOGUCE
        if (GameObject.Find("PregledSobaDugme") != null) {
            GameObject.Find("PregledSobaDugme").transform.SendMessage("SetujBojuDugmetaZaPregled");
        }

    }

    #region Posebna ponuda

    #endregion

    // Update is called once per frame
    void Update () {
    #region RastStomak
        // After the first change, the weight eases from the previous value to the target over one
        // second as tt grows by deltaTime, e.g. 60 to 70 is 65 at half a second; the model is
        // refreshed only in the scene with build index 2. While startBool is still set, the change
        // instead jumps to the target and refreshes the model in any scene.
        if (rasteStomak && !startBool)
        {
            Konstante.BellyBlendShapeWeight = Mathf.Lerp(prethodnaVelicinaStomaka, krajnjaVelicinaStomaka, tt);
            tt += 1 * Time.deltaTime;
            if (tt > 1)
            {
                Konstante.BellyBlendShapeWeight = krajnjaVelicinaStomaka;
                rasteStomak = false;
            }
            if (SceneManager.GetActiveScene().buildIndex == 2)
            {
                PodesavanjeModela.GetComponent<PodesavanjeModela>().PodesiNivoTrudnoce();
            }
        }else if (rasteStomak && startBool)
        {
            Debug.Log("!!!!!!!!! raste stomak start !!!!!!!!!");
            startBool = false;
            rasteStomak = false;
            Konstante.BellyBlendShapeWeight = krajnjaVelicinaStomaka;
            PodesavanjeModela.GetComponent<PodesavanjeModela>().PodesiNivoTrudnoce();
        }
        #endregion

        // Each frame closes a tenth of the remaining gap, so the speed depends on frame rate.
        // RastAnimacija switches the two flags so the model first overshoots toward medjuSkala and
        // then settles on finalnaSkala.
        if ( rasteScale ) {
            scaleModel.localScale = Vector3.Lerp(scaleModel.localScale, medjuSkala, 0.1f);
        }

        if (smanjujeSeScale) {
            scaleModel.localScale = Vector3.Lerp(scaleModel.localScale, finalnaSkala, 0.1f);
        }


        // Releasing Y starts a level-up regardless of points or the gate.
        if (Input.GetKeyUp(KeyCode.Y))
        {
            StopCoroutine("PovecaLevelZa");
            StartCoroutine("PovecaLevelZa", 0.1f);
            
        }


        #region SpecialOffer

        // The countdown is in seconds and rounded up for display, e.g. 3725.4 left gives 3726,
        // shown as 1 h 2 min 6 s. Reaching zero hides the offer.
        if (pokreniBrojac) {
            brojac = brojac - Time.deltaTime;
            int BrojacZaokruzen = Mathf.CeilToInt(brojac);

            hour = (int)(BrojacZaokruzen / 3600);
            min = ((int)(BrojacZaokruzen / 60)) % 60;
            sec = BrojacZaokruzen % 60;

            if (brojac <= 0) {
                pokreniBrojac = false;
                UgasiSpecialOffer();
            }

        }

        #endregion
	    // Integer points divided by a float threshold give a fractional ratio, e.g. 75 points at
	    // level 2 give 75 / 100 = 0.75. Past maksimalniLevel the divisor is 1500.
	    if (Konstante.level <= Konstante.maksimalniLevel) {
	        pomlevel = Poeni / MaxPoeniLevel[Konstante.level- 1];
	    }
	    else {
	        pomlevel = Poeni / 1500f;
	    }

		// The cap is 1.03 rather than 1 because OdnosTemp only moves 5% of the remaining gap each
		// frame. With a cap of exactly 1 it would approach 1 without ever passing it, and
		// ProveriPoene would never be called.
		pomlevel = Mathf.Clamp (pomlevel, 0, 1.03f);
		OdnosTemp = Mathf.Lerp (OdnosTemp, pomlevel, 0.05f);
		if(OdnosTemp >1){
			ProveriPoene();
		}

		// The bar is pushed only while the smoothed value still trails the target by more than
		// 0.001, so a drop in points is not shown here; PovecajLevel resets the bar directly.
		if (pomlevel-OdnosTemp > 0.001f){
			float temp = OdnosTemp;
			chargeFill.SetProgress (temp);
		}
	}

    /// <summary>
    /// The offer flag is on only Friday to Sunday, by local clock. startBool is reset so that the
    /// next belly change after enabling snaps instead of animating.
    /// </summary>
    private void OnEnable() {
        //SUBOTA, NEDELJA, PET
        DateTime danas = DateTime.Now;
        if (danas.DayOfWeek == DayOfWeek.Friday || danas.DayOfWeek == DayOfWeek.Saturday || danas.DayOfWeek == DayOfWeek.Sunday) {
            Konstante.prikaziSpecial = true;
        }
        else {
            Konstante.prikaziSpecial = false;
        }
        startBool = true;
    }

    /// <summary>
    /// When the offer is armed, a future deadline continues it, with the countdown already set by
    /// ProveriVreme. An expired or missing deadline starts the offer if IkadBioSpecialOffer is
    /// absent, and hides it otherwise. When the offer is not armed, it is hidden.
    /// </summary>
    void ProveriSpecialOffer() {
        if (PlayerPrefs.HasKey("UpaliSpecialOffer")) { 
            if (ProveriVreme()) {
                NastaviSpecialOffer();
            }
            else {
                if (!PlayerPrefs.HasKey("IkadBioSpecialOffer")) {
                    UpaliSpecialOffer();
                }
                else {
                    UgasiSpecialOffer();
                }
            }
        } else {
            UgasiSpecialOffer();
        }
        
    }

    /// <summary>
    /// Reads a deadline saved as DateTime.ToBinary text. With no saved deadline the default is now,
    /// so the difference is about zero and the result is false. A positive remainder, truncated to
    /// whole seconds, is loaded into the countdown.
    /// </summary>
    bool ProveriVreme() {
        DateTime sada = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera", DateTime.Now.ToBinary().ToString()));
        DateTime pocetnoVreme = DateTime.FromBinary(temp);
        TimeSpan razlika = pocetnoVreme.Subtract(sada);
        int brojacSpecialOffera = (int)(razlika.TotalSeconds);
        Debug.Log(" Special Offer ################ " + brojacSpecialOffera);
        if (brojacSpecialOffera <= 0) {
            return false;
        }
        else {
            PodesiSpecialOfferBrojac(brojacSpecialOffera);
            return true;
        }
    }

    void UpaliSpecialOffer() {
    }

    void NastaviSpecialOffer() {
    }

    /// <summary>
    /// Deleting UpaliSpecialOffer disarms the offer, so ProveriSpecialOffer keeps it hidden until
    /// it is armed again.
    /// </summary>
    public void UgasiSpecialOffer() {
        Konstante.prikaziSpecial = false;
        pokreniBrojac = false;
        if (specialOfferDugme != null) {
            specialOfferDugme.SetActive(false);
        }
        PlayerPrefs.DeleteKey("UpaliSpecialOffer");
    }

    /// <summary>
    /// Splits the seconds into hours, minutes and seconds, e.g. 7265 gives 2 h 1 min 5 s.
    /// </summary>
    private void PodesiSpecialOfferBrojac(int trenutnibrojac) {
        brojac = trenutnibrojac;
        int BrojacZaokruzen = Mathf.CeilToInt(trenutnibrojac);

        hour = BrojacZaokruzen / 3600;
        min = ((int)(brojac / 60)) % 60;
        sec = BrojacZaokruzen % 60;
    }


    /// <summary>
    /// Same weekend rule as OnEnable, but startBool is left unchanged.
    /// </summary>
    private void PodesiPoslePause() {
        DateTime danas = DateTime.Now;
        if (danas.DayOfWeek == DayOfWeek.Friday || danas.DayOfWeek == DayOfWeek.Saturday || danas.DayOfWeek == DayOfWeek.Sunday) {
            Konstante.prikaziSpecial = true;
        }
        else {
            Konstante.prikaziSpecial = false;
        }
    }


    void OnApplicationPause(bool arg) {
        if (pauza) {
            if (arg) { 
            }

            if (!arg) {
            }
        }

    }

    /// <summary>
    /// Splits the level into decimal digits, with units in slot 0, tens in slot 1 and hundreds in
    /// slot 2. Each digit is passed as its digit minus 1, so a 0 digit becomes -1 and shows no
    /// shape. Example: 56 sets slot 0 to shape 5 and slot 1 to shape 4. Levels of 1000 or more hide
    /// all three slots.
    /// </summary>
    public void SetCakeLevel(int level) {
        if(level < 10) {
            SetNumber(0, level - 1); //ide level - 1 -> -1 je disableovan broj
            SetNumber(1, -1); //ide -1 -> prvi broj -1 - disable
            SetNumber(2, -1);
            SetNumberPositions(0); // 1 broj
        }
        else if (level < 100) {
            SetNumber(0, level%10 - 1); //ide poslednja cifra broja
            SetNumber(1, level/10 - 1); //ide prva cifra broja
            SetNumber(2, -1); // ide -1 -> trece mesto u broju je disableovano u nizu, dakle broj 1. 56   disable(-1) 5. 6
            SetNumberPositions(1);
        }
        else if (level < 1000) {
            SetNumber(0, (level%10) - 1); //ide poslednja cifra broja
            SetNumber(1, (level/10%10) - 1); //ide srednja cifra broja
            SetNumber(2, (level/100) - 1); //ide prva cifra 
            SetNumberPositions(2); // broj - 3 cifre prazno mesto u Localpositions - 0 + 1 + 2; 
        }
        else {
            SetNumberPositions(3); //disableuj sve
        }
    }

    //TEST BROJEVA
    IEnumerator Pomocna() {
        for (int i = 0; i < 200; i++) {
            yield return new WaitForSeconds(0.3f);
            SetCakeLevel(i + 1);
        }
    }

    /// <summary>
    /// stanje is the digit count minus one. Active digits are spread 0.013 or 0.025 to either side
    /// of centre, with slot 0 taking the negative x offset; any other value hides all three.
    /// </summary>
    void SetNumberPositions(int stanje) {
        if(stanje == 0) {
            //setuj levu
            cakeNumbers[0].transform.localPosition = new Vector3(0.0f, -0.067f, 0.022f);
            cakeNumbers[0].SetActive(true);
            cakeNumbers[1].SetActive(false);
            cakeNumbers[2].SetActive(false);
        }
        else if (stanje == 1) {
            //setuj srednju i
            cakeNumbers[0].transform.localPosition = new Vector3(-0.013f, -0.067f, 0.022f);
            cakeNumbers[1].transform.localPosition = new Vector3(0.013f, -0.067f, 0.022f);
            cakeNumbers[0].SetActive(true);
            cakeNumbers[1].SetActive(true);
            cakeNumbers[2].SetActive(false);
        }
        else if (stanje == 2) {
            //setuj desnu
            cakeNumbers[0].transform.localPosition = new Vector3(-0.025f, -0.067f, 0.022f);
            cakeNumbers[1].transform.localPosition = new Vector3(0.0f, -0.067f, 0.022f);
            cakeNumbers[2].transform.localPosition = new Vector3(0.025f, -0.067f, 0.022f);
            cakeNumbers[0].SetActive(true);
            cakeNumbers[1].SetActive(true);
            cakeNumbers[2].SetActive(true);
        }
        else {
            cakeNumbers[0].SetActive(false);
            cakeNumbers[1].SetActive(false);
            cakeNumbers[2].SetActive(false);
        }
    }

    /// <summary>
    /// Sets blend shapes 0 to 8 so that only the shape equal to number is at 100. Any number
    /// outside 0 to 8, such as -1, leaves all of them at 0, and shapes above index 8 are not
    /// touched.
    /// </summary>
    void SetNumber(int idNum, int number) { // set number - redni broj, blendshape
        for (int i = 0; i < 9; i++) {
            if(i == number) {
                cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 100);
            }
            else {
                cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 0);
            }
        }
    }

    #region BLENDSHAPESTOMAK

    /// <summary>
    /// Start and end of the Lerp in Update; tt is its progress from 0 to 1.
    /// </summary>
    private float prethodnaVelicinaStomaka;
    private float krajnjaVelicinaStomaka;
    private bool rasteStomak = false;
    private float tt = 0;
    
    /// <summary>
    /// Maps the level to a belly weight from 60 to 100 in steps of 10. During a level-up, called
    /// before the increment, each band ends one level lower than at load, so level 4 gives 70 here
    /// and 60 at load, while the new level 5 also gives 70 at the next load. A rise sets
    /// rasteStomak for Update to animate; otherwise the model is refreshed directly in the scene
    /// with build index 2.
    /// </summary>
    private void SetujBlendShapeOveNaModelu(bool start) {
        
        //extra provera
        prethodnaVelicinaStomaka = Konstante.BellyBlendShapeWeight;

        //AKO JE START SETUJEMO BODI SHAPE NA ODREDJENI BROJ NA OPCIJE U IZBORNIKU, U IGRI TO PADA NA PREKO NOCI
        if (start == true) {
            if (Konstante.level < 5) {
                Konstante.BellyBlendShapeWeight = 60;
            }else if (Konstante.level < 10) {
                Konstante.BellyBlendShapeWeight = 70;
            }else if (Konstante.level < 15) {
                Konstante.BellyBlendShapeWeight = 80;
            }else if (Konstante.level < 20) {
                Konstante.BellyBlendShapeWeight = 90;
            }else if (Konstante.level < 25) {
                Konstante.BellyBlendShapeWeight = 100;
            }
            else { //level >= 25
                Konstante.BellyBlendShapeWeight = 100;
            }
        } else { //AKO SE PRESEDAJU LEVELI
            if (Konstante.level < 4) {
                Konstante.BellyBlendShapeWeight = 60;
            }
            else if (Konstante.level < 9) {
                Konstante.BellyBlendShapeWeight = 70;
            }
            else if (Konstante.level < 14) {
                Konstante.BellyBlendShapeWeight = 80;
            }
            else if (Konstante.level < 19) {
                Konstante.BellyBlendShapeWeight = 90;
            }
            else if (Konstante.level < 24) {
                Konstante.BellyBlendShapeWeight = 100;
            }
            else { //level >= 24
                Konstante.BellyBlendShapeWeight = 100;
            }
        }
        
        krajnjaVelicinaStomaka = Konstante.BellyBlendShapeWeight;

        if (prethodnaVelicinaStomaka < Konstante.BellyBlendShapeWeight) {
            //AKO STOMAK RASTE
            tt = 0;
            rasteStomak = true;

        }else if(prethodnaVelicinaStomaka >= krajnjaVelicinaStomaka) {
            //AKO STOMAK NECE DA RASTE A VALJDA SMO U IGRI
            if (SceneManager.GetActiveScene().buildIndex == 2) {
                  //POZIVA NAS SCRIPT
                PodesavanjeModela.GetComponent<PodesavanjeModela>().PodesiNivoTrudnoce();
            }
        }

    }
    #endregion

}
