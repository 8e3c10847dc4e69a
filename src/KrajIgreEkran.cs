/*
 * End-of-game screen for a mini game. When it is enabled it marks the round as over, saves a new
 * best score and adds the round's coins to the stored total, then sends the best score to the
 * "Komunikacija" object. Start moves the layout for the native-ad and store variants and logs an
 * event chosen by scene index. Update counts a click only when the press and the release hit the
 * same HUD collider, and KlikNaObjekat acts on that collider's name. Restart clicks are ignored
 * for 0.3 s after enabling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class KrajIgreEkran : MonoBehaviour
{
    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit on press; the release hit is compared with it, so dragging off a
    /// button cancels the click.
    /// </summary>
    string rez2dKamera;
    /// <summary>
    /// Passed to OtvoriLeaderBoard to pick which board opens.
    /// </summary>
    public int KojaIgrica;
    public string reklameParametar;
    /// <summary>
    /// Set in OnEnable and cleared by OdblokirajKlik after 0.3 s; only the restart branch checks
    /// it.
    /// </summary>
    bool blokirajKLik;
    public TextMesh lastScoreTXT;
    public TextMesh highScoreTXT;
    public TextMesh CoinsScoreTXT;
    public kontrolaZvukaMajmuni pustiZvuk;
    public GameObject loader;
    /// <summary>
    /// Name of the button whose press animation was started, so the release clears that same button
    /// even if the pointer moved.
    /// </summary>
    string pom = string.Empty;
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
    /// Runs only when Konstante.imaNativeAd is set: it swaps the regular dialog for the native one
    /// and moves each element to a fixed local Y, keeping its x and z.
    /// </summary>
    void ProveriNative()
	{
		if (!Konstante.imaNativeAd)
			return;

		dialogRegular.SetActive (false);
		dialogNative.SetActive (true);

		// okvir texta
		tekstovi.localPosition = new Vector3 (tekstovi.localPosition.x, 1.06f, tekstovi.localPosition.z);
		wonObjekat.localPosition = new Vector3 (wonObjekat.localPosition.x, 1.36f, wonObjekat.localPosition.z);
		closeDugme.localPosition = new Vector3 (closeDugme.localPosition.x, 3.16f, closeDugme.localPosition.z);

		// isprekidana linija
		isprekidanaObjekat.localPosition = new Vector3 (isprekidanaObjekat.localPosition.x, 0.2f, isprekidanaObjekat.localPosition.z);

		// dugmad
		leaderBoardDugme.transform.localPosition = new Vector3 (leaderBoardDugme.transform.localPosition.x, -4.068f, leaderBoardDugme.transform.localPosition.z);
		restartDugme.transform.localPosition = new Vector3 (restartDugme.transform.localPosition.x, -4.068f, restartDugme.transform.localPosition.z);
    }
    /// <summary>
    /// For the Amazon and Windows store types it hides the leaderboard button and its frame, then
    /// centres the restart button at x 0 and moves its frame to x 1.61.
    /// </summary>
    void ProveriStore()
    {
        if (Konstante.tipStora == Konstante.TipStora.Amazon || Konstante.tipStora == Konstante.TipStora.Windows)
        {
            leaderBoardDugme.SetActive(false);
            leaderBoardOkvir.SetActive(false);

            restartDugme.transform.localPosition = new Vector3(0.0f, restartDugme.transform.localPosition.y, restartDugme.transform.localPosition.z);
            restartOkvir.transform.localPosition = new Vector3(1.61f, restartOkvir.transform.localPosition.y, restartOkvir.transform.localPosition.z);
        }
    }
    void Start()
    {
		ProveriNative ();
        ProveriStore();


        // The build index picks the event name; for example index 6 gives "clashofpets_endgame".
        // Any index outside 4–9 leaves the name empty, and the message is still sent with that
        // empty string.
        int indeks = SceneManager.GetActiveScene().buildIndex;
        string Analitika = string.Empty;

        if (indeks == 4)
        {
            Analitika = "juicy_splash_endgame";
        }
        else if (indeks == 5)
        {
            Analitika = "tictactoe_endgame";
        }
        else if (indeks == 6)
        {
            Analitika = "clashofpets_endgame";
        }
        else if (indeks == 7)
        {
            Analitika = "catchthecake_endgame";
        }
        else if (indeks == 8)
        {
            Analitika = "colorswitch_endgame";
        }
        else if (indeks == 9)
        {
            Analitika = "drawlines_endgame";
        }
        

        // Skipped when the scene has no "Komunikacija" object, so the screen also works without
        // it.
        if (GameObject.Find("Komunikacija")!=null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj",Analitika);
        }
    }
    IEnumerator OdblokirajKlik()
    {
        yield return new WaitForSeconds(0.3f);
        blokirajKLik = false;
    }
    /// <summary>
    /// Waits 0.5 s, then resets the pitch and volume of the first entry in Zvuci to 1, checking
    /// pustiZvuk each time.
    /// </summary>
    IEnumerator UpaliPozadinsku()
    {
        yield return new WaitForSeconds(0.5f);
        if (pustiZvuk != null)
            pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch=1;
        if (pustiZvuk != null)
            pustiZvuk.Zvuci[0].GetComponent<AudioSource>().volume = 1;
        
    }
    void OnEnable()
    {
        // Runs every time the screen is shown, so enabling it twice counts two rounds.
        Konstante.odigraoMiniIgricu = true;
        Konstante.brojacPartijaMiniGames++;

        kontrolaMajmuni.krajIgre = true;
        blokirajKLik = true;
        StartCoroutine(OdblokirajKlik());
        // The best score is read from "ScoreMajmuni" (0 when missing) and overwritten only when
        // the round is strictly higher. With 120 stored and a round of 150, 150 is saved and both
        // labels show "150 PT".
        int bstScore = PlayerPrefs.GetInt("ScoreMajmuni", 0);
        int scr = kontrolaMajmuni.scoreBroj;
        if (scr > bstScore)
        {
            bstScore = scr;
            PlayerPrefs.SetInt("ScoreMajmuni", bstScore);
        }
        lastScoreTXT.text = scr.ToString()+" PT";
        highScoreTXT.text = bstScore.ToString() + " PT";
        CoinsScoreTXT.text = kontrolaMajmuni.coinsBroj.ToString();
        // The round's coins are added to the stored "brojKoina" on each enable. With 40 stored and
        // 7 earned, 47 is saved.
        int coins = PlayerPrefs.GetInt("brojKoina");
        int ukupno = coins + kontrolaMajmuni.coinsBroj;
        PlayerPrefs.SetInt("brojKoina", ukupno);

        // The best score is sent, not this round's score.
        int score = bstScore;
        if (GameObject.Find("Komunikacija")!=null)
        {
            GameObject.Find("Komunikacija").SendMessage("ScoreZaMajmune",score);
        }
        
        
    }
    void OnDisable()
    {
        // Clears the end-of-game flag that OnEnable set.
        kontrolaMajmuni.krajIgre = false;
    }
    void Update()
    {
        // A press starts the button animation. A release raycasts again, clicks only if both hits
        // have the same name, and then releases the animation.
        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez4 = RaycastFunct(Input.mousePosition);
            if (rez2dKamera == rez4)
            {
                KlikNaObjekat(rez4);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }

        // With Konstante.Chartboost set, Escape asks Komunikacija to dismiss it. Otherwise it
        // shows the loader, but only while krajIgre is true.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                if (kontrolaMajmuni.krajIgre)
                {
                    loader.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Acts on the collider name. Unknown names, and the empty string from a miss, do nothing.
    /// </summary>
    void KlikNaObjekat(string imeObjekta)
    {
        if (imeObjekta == "RestartDugme")
        {
            if (!blokirajKLik)
            {
                // StartCoroutine runs PustiReklame up to its first yield right away, so its
                // message is sent before the scene reloads.
                StartCoroutine("PustiReklame");
                if (pustiZvuk != null)
                {
                    pustiZvuk.PustiZvuk(1);
                }
                kontrolaMajmuni.restart = true;
                Application.LoadLevel(Application.loadedLevel);
                
            }
        }
        else if (imeObjekta == "QuitDugme")
        {
            // Quit is not blocked by blokirajKLik; it plays the click sound and shows the loader.
            StartCoroutine("PustiReklame");
            if (pustiZvuk != null)
            {
                    pustiZvuk.PustiZvuk(1);
            }
            loader.SetActive(true);
        }
        else if (imeObjekta == "LeaderboardDugme")
        {
            if (pustiZvuk != null)
            {
                    pustiZvuk.PustiZvuk(1);
            }


            if (GameObject.Find("Komunikacija")!=null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
            }
        }
        else if (imeObjekta == "DoubleCoinsDugme")
        {
            if (pustiZvuk != null)
            {
                pustiZvuk.PustiZvuk(1);
            }


            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("InAppKupovina","DoubleCoins");
            }
        }
        else if (imeObjekta == "NativeInstallDugme")
        {
            OtvoriNativeAd();
        }
        else if (imeObjekta == "AdSenceDugme")
        {
            Debug.Log("AdSenceDugme clicked");
            if (pustiZvuk != null)
                pustiZvuk.PustiZvuk(1);
            // Opens Konstante.adAdChoiceUrl in the system browser.
            Application.OpenURL(Konstante.adAdChoiceUrl);
        }
        
    }
	/// <summary>
	/// Public so it can be called from outside; it is also the handler for NativeInstallDugme
	/// clicks.
	/// </summary>
	public void OtvoriNativeAd()
    {
        Debug.Log("NativeInstallDugme clicked");
        if (pustiZvuk != null)
            pustiZvuk.PustiZvuk(1);


        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
        }
    }
    void Reklame()
    {
        // A video just played from the mini games consumes the flag, and this call is not counted.
        if (Konstante.pustenVideoIzMiniIgrica)
        {
            Konstante.pustenVideoIzMiniIgrica = false;
            return;
        }
        Konstante.brojacPartijaMiniGames++;
        if (Konstante.brojacPartijaMiniGames % 2 == 0)
        {
        }
    }
    /// <summary>
    /// Sends "KrajMiniIgrice" followed by the loaded scene name, so a scene named "Igra" sends
    /// "KrajMiniIgriceIgra".
    /// </summary>
    IEnumerator PustiReklame()
    {

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame","KrajMiniIgrice"+Application.loadedLevelName.ToString());
        }
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// With on == 0 it stores the name and sets the Animator bool "dugmePritisnuto"; any other
    /// value clears it on the stored name. Objects that are not found or have no Animator are
    /// skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }

        }
    }


    /// <summary>
    /// Casts a ray from HudCamera through the screen point, shifted forward by 4.71, against 3D
    /// colliders up to 30 units away. It returns the name of the hit object, or an empty string on
    /// a miss.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit; Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name.ToString();
        }
        else
            return string.Empty;
    }
}
