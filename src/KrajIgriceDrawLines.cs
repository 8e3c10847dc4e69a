/*
 * Runs the end-of-round screen for the Draw lines mini game. On Start it lays out the dialog for
 * the current ad and store setup, saves the round's score and coins to PlayerPrefs, and reports
 * them through the Komunikacija object. After that, each frame turns a press and release on the
 * same HUD collider into a button action. Restart and Quit clear the static round state in
 * SelectLevelManualy and NoviTajmer, because static fields keep their values across a scene
 * reload.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KrajIgriceDrawLines : MonoBehaviour {

    public Camera hudCamera;
    public AudioSource KlikZvuk,pozadinskiZvuk;
    String rez;
    public int KojaIgrica;
    public GameObject loader;
    public TextMesh novcicTxt,scoreTxt;
    public TextMesh highscoreTxt;

    public GameObject pauseDugme;
    public GameObject leaderBoardDugme, leaderBoardOkvir;
    public GameObject restartDugme, restartOkvir;
    public GameObject dialogRegular, dialogNative;
    public Transform tekstovi, isprekidanaObjekat, wonObjekat, closeDugme;
    public GameObject leaderBoardOkvirNative, restartOkvirNative;
    String pom = string.Empty;

    /// <summary>
    /// Swaps the regular dialog for the native variant and moves the texts, markers and both bottom
    /// buttons to fixed local Y values. When Konstante.imaNativeAd is false, the authored layout is
    /// kept.
    /// </summary>
    void ProveriNative()
    {
        if (!Konstante.imaNativeAd)
            return;

        dialogRegular.SetActive(false);
        dialogNative.SetActive(true);

        tekstovi.localPosition = new Vector3(tekstovi.localPosition.x, 1.06f, tekstovi.localPosition.z);
        wonObjekat.localPosition = new Vector3(wonObjekat.localPosition.x, 1.36f, wonObjekat.localPosition.z);
        closeDugme.localPosition = new Vector3(closeDugme.localPosition.x, 3.16f, closeDugme.localPosition.z);
        isprekidanaObjekat.localPosition = new Vector3(isprekidanaObjekat.localPosition.x, 0.2f, isprekidanaObjekat.localPosition.z);

        leaderBoardDugme.transform.localPosition = new Vector3(leaderBoardDugme.transform.localPosition.x, -4.068f, leaderBoardDugme.transform.localPosition.z);
        restartDugme.transform.localPosition = new Vector3(restartDugme.transform.localPosition.x, -4.068f, restartDugme.transform.localPosition.z);
    }

    /// <summary>
    /// For the two store types checked here, the leaderboard button and its frame are hidden. The
    /// restart button moves to X 0 and its frame to a fixed X, so the row has no empty slot.
    /// </summary>
    void ProveriStore()
    {
        if (Konstante.tipStora == Konstante.TipStora.Amazon || Konstante.tipStora == Konstante.TipStora.Windows)
        {
            leaderBoardDugme.SetActive(false);
            leaderBoardOkvir.SetActive(false);
            restartDugme.transform.localPosition = new Vector3(0f, restartDugme.transform.localPosition.y, restartDugme.transform.localPosition.z);
            restartOkvir.transform.localPosition = new Vector3(1.61f, restartOkvir.transform.localPosition.y, restartOkvir.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Turns off the pause button's Button component while this screen is up. It then counts one
    /// play toward each of the three Draw lines missions, all with the same arguments. The missions
    /// are skipped when no mission controller instance exists.
    /// </summary>
    void OnEnable()
    {
        pauseDugme.GetComponent<Button>().enabled = false;

        if (MisijeGlavnaKontrola.kontrolaMisija != null) {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission28_Play_the_game_Draw_lines_5_times, 1, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission38_Play_the_game_Draw_lines_10_times, 1, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission52_Earn_coins_and_get_your_pet_something_nice_Play_the_game_Draw_lines_15_times, 1, 0);
        }
    }

    void OnDisable()
    {
    }

    void Start()
    {
        ProveriNative();
        ProveriStore();

        if (pozadinskiZvuk != null) {
            pozadinskiZvuk.Stop();
        }

        // The watched-video flag doubles the coins and is cleared at once, so the bonus applies to
        // one round only. For example, 7 coins become 14.
        if (SelectLevelManualy.odgledaoVideoDrawLines) {
            SelectLevelManualy.brojOsvojenihNovcica *= 2;
            SelectLevelManualy.odgledaoVideoDrawLines = false;
        }

        novcicTxt.text = SelectLevelManualy.brojOsvojenihNovcica.ToString();
        scoreTxt.text = SelectLevelManualy.brojOsvojenihPoena.ToString();

        // The stored best score is only ever raised. With 40 stored and a round of 35 it stays 40,
        // and the text below shows the stored value either way.
        if (PlayerPrefs.GetInt("scoreDrawLines", 0) < SelectLevelManualy.brojOsvojenihPoena) {
            PlayerPrefs.SetInt("scoreDrawLines", SelectLevelManualy.brojOsvojenihPoena);
        }

        highscoreTxt.text = PlayerPrefs.GetInt("scoreDrawLines", 0).ToString();

        if (GameObject.Find("Komunikacija") != null) {		
	        GameObject.Find("Komunikacija").SendMessage("ScoreZaDrawLines", SelectLevelManualy.brojOsvojenihPoena);
        }
	
	
        // The round's coins, already doubled if a video was watched, are added to the saved total;
        // a missing key reads as 0. The round counter incremented below is the one RevievEkranPrvi
        // tests for evenness.
        int brojKoinaPom = PlayerPrefs.GetInt("brojKoina");
        int nakonDodavanja = brojKoinaPom + SelectLevelManualy.brojOsvojenihNovcica;
        PlayerPrefs.SetInt("brojKoina", nakonDodavanja);
        Konstante.odigraoMiniIgricu = true;
        Konstante.brojacPartijaMiniGames++;

	
    	// The active scene's build index selects one fixed event name. Any index other than the
    	// six listed leaves the name empty, and it is still sent below.
    	int levelIndex = SceneManager.GetActiveScene().buildIndex;
        string flurryEvent = string.Empty;
	    if (levelIndex == 4)
	    {
		    flurryEvent = "juicy_splash_endgame";
	    }
	    else if (levelIndex == 5)
	    {
		    flurryEvent = "tictactoe_endgame";
	    }
	    else if (levelIndex == 6)
	    {
		    flurryEvent = "clashofpets_endgame";
	    }
	    else if (levelIndex == 7)
	    {
		    flurryEvent = "catchthecake_endgame";
	    }
	    else if (levelIndex == 8)
	    {
		    flurryEvent = "colorswitch_endgame";
	    }
	    else if (levelIndex == 9)
	    {
		    flurryEvent = "drawlines_endgame";
	    }
	
        if (GameObject.Find("Komunikacija") != null) {		
	        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", flurryEvent);
        }

        if (Konstante.pustenVideoIzMiniIgrica)
        {
            Konstante.pustenVideoIzMiniIgrica = false;
            return;
        }
    }

    /// <summary>
    /// Sends Komunikacija a Reklame message made of "KrajMiniIgrice" plus the loaded scene name,
    /// then waits a tenth of a second before finishing.
    /// </summary>
    IEnumerator PustiReklame()
    {
        if (GameObject.Find("Komunikacija") != null) {		
	        GameObject.Find("Komunikacija").SendMessage("Reklame", "KrajMiniIgrice" + Application.loadedLevelName);
        }
        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        // Escape shows the loader unless the Konstante flag checked here is set. In that case it
        // only sends a message to Komunikacija and leaves the loader hidden.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Konstante.Chartboost == false)
            {
                loader.SetActive(true);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        // The collider name under the press is kept in rez. A click counts only when the release
        // lands on a collider with the same name, so sliding off a button cancels it. An empty rez
        // means the press hit nothing.
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
                AnimacijaDugmeta(rez, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string rezMisPuce = RaycastFunct(Input.mousePosition);
                if (rez == rezMisPuce)
                {
                    if (rezMisPuce == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
                        }

                    }
                    else if (rezMisPuce == "RestartDugme")
                    {
                        // Before the reload, the timer, round count, score and coins are reset and
                        // the timer is stopped. NoviTajmer.Start then adds its two seconds to the
                        // 13 set here. The HUD redraws its coin and score text from the zeroed
                        // values.
                        StartCoroutine("PustiReklame");
                        KlikZvuk.Play();
                        NoviTajmer.sekundeDoKraja = 13f;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;
                        NoviTajmer.tajmerUpaljen = false;

                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiNovcice();
                        }
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiPoene();
                        }

                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rezMisPuce == "QuitDugme")
                    {
                        // Clears the same static round state as Restart, but shows the loader
                        // instead of reloading the scene.
                        StartCoroutine("PustiReklame");
                        KlikZvuk.Play();
                        NoviTajmer.sekundeDoKraja = 13f;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;
                        NoviTajmer.tajmerUpaljen = false;
                        loader.SetActive(true);
                    }
                    else if (rezMisPuce == "DoubleCoinsDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                        }
                    }
                    else if (rezMisPuce == "NativeInstallDugme")
                    {
                        OtvoriNativeAd();
                    }
                    else if (rezMisPuce == "AdSenceDugme")
                    {
                        Debug.Log("AdSenceDugme clicked");
                        KlikZvuk.Play();
                        Application.OpenURL(Konstante.adAdChoiceUrl);
                    }
                }
            }
            // Runs on every release. On release, AnimacijaDugmeta ignores its argument and clears
            // the pressed flag on the name stored at press time.
            AnimacijaDugmeta(rez, 1);
        }
    }

    /// <summary>
    /// Plays the click sound and forwards to Komunikacija.OtvoriNativeAd when that object exists.
    /// The NativeInstallDugme click also comes through here.
    /// </summary>
    public void OtvoriNativeAd()
    {
        Debug.Log("NativeInstallDugme clicked");
        KlikZvuk.Play();
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
        }
    }

    void OnApplicationPause(bool paused)
    {
    }



    /// <summary>
    /// When on is 0, the name is stored in pom and its Animator gets dugmePritisnuto set to true.
    /// Any other value sets the flag to false on the object stored in pom. Objects that are not
    /// found or have no Animator are skipped.
    /// </summary>
    void AnimacijaDugmeta(String arg, int on)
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
    /// Casts a ray from the HUD camera through the screen point with a range of 30 units. It
    /// returns the name of the first collider hit, or an empty string on a miss.
    /// </summary>
    String RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray myRay = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(myRay, out hit, 30))
        {
            return hit.transform.name;
        }
        return String.Empty;
    }
}
