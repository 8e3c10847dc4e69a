/*
 * Runs the end screen of a mini game. Each time it is enabled, it shows the coins won and the
 * score, adds the coins to the stored total, keeps the best score in PlayerPrefs and reports the
 * score to the "Komunikacija" object. Start adjusts the layout for native-ad and store settings
 * and logs an event named after the scene. Update turns mouse clicks into button actions: a
 * raycast from smashCamera names the object under the pointer on press, and the action runs only
 * if the release hits the same name. Calls to Komunikacija are made only when that object exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KrajIgriceConnect : MonoBehaviour
{
    public AudioSource KlikZvuk;
    public AudioSource pozadinskiZvuk;
    /// <summary>
    /// Name of the object hit on mouse press, kept until release for comparison; an empty string
    /// means nothing was hit.
    /// </summary>
    private string rez;
    public int KojaIgrica;
    public GameObject loader;
    public TextMesh brojKoina;
    public TextMesh score;
    public TextMesh highScore;
    public GameObject leaderBoardDugme, leaderBoardOkvir;
    public GameObject restartDugme, restartOkvir;

    /// <summary>
    /// Name of the button whose Animator was last set pressed, so the release resets that same
    /// button.
    /// </summary>
    private string pom = string.Empty;

    public GameObject dialogRegular, dialogNative;
    public Transform tekstovi, isprekidanaObjekat, wonObjekat, closeDugme;
    public GameObject leaderBoardOkvirNative, restartOkvirNative;
    public Camera smashCamera;

    /// <summary>
    /// When Konstante.imaNativeAd is set, switches to the native dialog and moves the texts, won
    /// label, close button, dashed object and both buttons to fixed local Y values, keeping their X
    /// and Z.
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

    void ProveriStore()
    {
        // Amazon and Windows builds hide the leaderboard button and frame, put the restart button
        // at x 0 and its frame at x 1.61.
        if (Konstante.tipStora == Konstante.TipStora.Amazon ||
            Konstante.tipStora == Konstante.TipStora.Windows)
        {
            leaderBoardDugme.SetActive(false);
            leaderBoardOkvir.SetActive(false);

            restartDugme.transform.localPosition = new Vector3(0f, restartDugme.transform.localPosition.y, restartDugme.transform.localPosition.z);
            restartOkvir.transform.localPosition = new Vector3(1.61f, restartOkvir.transform.localPosition.y, restartOkvir.transform.localPosition.z);
        }
    }

    void OnEnable()
    {
        brojKoina.text = LevelManager.THIS.CoinsWon.ToString();
        // CoinsWon is added to the stored "brojKoina" total every time this screen is enabled.
        PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + LevelManager.THIS.CoinsWon);

        score.text = LevelManager.GlobalScore.ToString();
        // The stored best only rises: a stored 120 with a score of 150 becomes 150, while a stored
        // 200 stays 200.
        if (PlayerPrefs.GetInt("ConnectHighScore", 0) < LevelManager.GlobalScore)
            PlayerPrefs.SetInt("ConnectHighScore", LevelManager.GlobalScore);

        highScore.text = PlayerPrefs.GetInt("ConnectHighScore", 0).ToString();

        // Komunikacija receives the raw GlobalScore through SendMessage.
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("ScoreZaConnect", LevelManager.GlobalScore);
    }
	
	void OnDisable()
	{
		// Clears the shared score when the screen is hidden, so the next round starts from zero.
		LevelManager.GlobalScore = 0;
	}

    /// <summary>Komunikacija sends this to "MenuFailed", this end screen, when the double-coins video was watched.</summary>
    void OdgledaoVideoConncet()
    {
        // Adds CoinsWon to the stored total once more, then doubles the shown amount: with 10
        // coins, the total gains another 10 and the label shows 20.
        PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + LevelManager.THIS.CoinsWon);
        LevelManager.THIS.CoinsWon *= 2;
        brojKoina.text = LevelManager.THIS.CoinsWon.ToString();
    }

    void Start()
    {
        ProveriNative();
        ProveriStore();

        if (pozadinskiZvuk != null)
            pozadinskiZvuk.Stop();

        Konstante.odigraoMiniIgricu = true;
        Konstante.brojacPartijaMiniGames++;

        // Maps build indexes 4 to 9 to event names; any other index leaves the name empty, and the
        // empty name is still sent.
        int idScene = SceneManager.GetActiveScene().buildIndex;
        string imeLevelaPrikaz = string.Empty;
        if (idScene == 4)
            imeLevelaPrikaz = "juicy_splash_endgame";
        else if (idScene == 5)
            imeLevelaPrikaz = "tictactoe_endgame";
        else if (idScene == 6)
            imeLevelaPrikaz = "clashofpets_endgame";
        else if (idScene == 7)
            imeLevelaPrikaz = "catchthecake_endgame";
        else if (idScene == 8)
            imeLevelaPrikaz = "colorswitch_endgame";
        else if (idScene == 9)
            imeLevelaPrikaz = "drawlines_endgame";

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", imeLevelaPrikaz);

        if (Konstante.pustenVideoIzMiniIgrica)
        {
            Konstante.pustenVideoIzMiniIgrica = false;
        }
    }

    IEnumerator PustiReklame()
    {
        // Asks Komunikacija to show ads with the key "KrajMiniIgrice" plus the loaded scene name;
        // the short wait after it ends the coroutine.
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("Reklame", "KrajMiniIgrice" + Application.loadedLevelName);

        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape activates the loader when Chartboost is off; otherwise it asks Komunikacija
            // to dismiss Chartboost.
            if (!Konstante.Chartboost)
            {
                loader.SetActive (true);
            }
            else if (GameObject.Find ("Komunikacija") != null)
                GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
                AnimacijaDugmeta(rez, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty) ///ukoliko je prethodni raycast bio na nekom objektu
            {
                string rez2 = RaycastFunct(Input.mousePosition);
                if (rez == rez2)
                { ////mora isti raycast da bude za raycast pri kliku nadole i ovaj pri kliku nagore
                    if (rez2 == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();

                        if (GameObject.Find("Komunikacija") != null)
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
                    }
                    else if (rez2 == "RestartDugme")
                    {
                        // Restart starts the ad coroutine, zeroes the score, and reloads the
                        // current level.
                        StartCoroutine("PustiReklame");
                        Debug.Log ("Klik na restart");

                        LevelManager.GlobalScore = 0;

                        KlikZvuk.Play();

                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rez2 == "QuitDugme")
                    {
                        StartCoroutine("PustiReklame");

                        KlikZvuk.Play();

                        loader.SetActive (true);
                    }
                    else if (rez2 == "DoubleCoinsDugme")
                    {
                        KlikZvuk.Play();

                        if (GameObject.Find("Komunikacija") != null)
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                    }
                    else if (rez2 == "NativeInstallDugme")
                    {
                        OtvoriNativeAd();
                    }
                    else if (rez2 == "AdSenceDugme")
                    {
                        Debug.Log("AdSenceDugme clicked");
                        KlikZvuk.Play();
                        Application.OpenURL(Konstante.adAdChoiceUrl);
                    }
                }
            }
            // The press animation is cleared on every release, even when the release lands on a
            // different object.
            AnimacijaDugmeta(rez, 1);
        }
    }

    public void OtvoriNativeAd()
    {
        Debug.Log("NativeInstallDugme clicked");
        KlikZvuk.Play();
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
    }

    void OnApplicationPause(bool paused)
    {

    }

    //Pomocne funkcije
    void AnimacijaDugmeta(string arg, int on)
    {
        // With on equal to 0, it stores arg in pom and sets "dugmePritisnuto" to true; with any
        // other value, it clears that bool on the object named pom.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) //klik up
        {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }

    }

    string RaycastFunct(Vector3 tach)
    {
        // The screen point is shifted 4.71 along z before the ray is built; hits farther than 30
        // units count as nothing, and the hit transform's name is returned.
        Vector3 pomTach = tach + Vector3.forward * 4.71f;
        Ray ray = smashCamera.ScreenPointToRay(pomTach);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        else 
        {
            return string.Empty;
        }
    }

}
