/*
 * Runs a room screen where an avatar can be put to sleep and woken. On enable it restores whether
 * the avatar was left sleeping: the PlayerPrefs key "OstavljenDaSpava" holds "da" or "ne" and is
 * mirrored in Konstante.spavaAvatar. It then sets the lighting, timer, stars and animation to
 * match. Each frame, Update reads Escape and mouse press/release, raycasts through the HUD and
 * main cameras, and routes a click to the 2D handler (rooms, shops, external apps) or the 3D
 * handler (lamp, app buttons). The lamp toggles ambient light and either starts Zaspi or wakes the
 * avatar. Disabling undoes the screen state unless KontrolaEnergija.ubioIgru is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class SpavacaSoba : MonoBehaviour
{

    //Camere
    public Camera HudCamera;
    public Camera MainCamera;

    /// <summary>
    /// These hold the object names hit on mouse-down. On mouse-up they are compared with fresh
    /// hits, so a click counts only when press and release land on the same object.
    /// </summary>
    private string rez2dKamera;
    private string rez3dKamera;

    private float Sirina;

    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;

    //Scripte
    public PodesavanjeModela podModel;
    public KontrolaAnimacija animacije;
    public DecorSpavaca logicSpavaca;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaTajmeraSpavanje kontrolaTajmeraSpavanje;
    public ScreenShotKontroler screenShootKontroler;
    public CoinsKontroler kontrolaNovcica;
    public KontrolaEnergija energije;
    public KontrolaZvuka zvuci;
    public DugmeSoba stanjeDugmeta;

    /// <summary>
    /// True while the lamp is off and the ambient light is gray. KlikNaLampu branches on it to
    /// decide whether a click turns the light off or on.
    /// </summary>
    private bool UgasenoSvetlo;
    private string pom = string.Empty;
    private bool drziPristisnuto;
    /// <summary>
    /// While true, 2D clicks are limited to DijamantDugme and the four external-app buttons. It is
    /// set while the avatar sleeps and cleared whenever it wakes.
    /// </summary>
    private bool OnemoguciKlik;

    public GameObject zvezdiceSpavanje;
    public GameObject kutijaVideoReklame;
    public GameObject rukaZaLampu;

    private void PodesiModel()
    {
        podModel.PodesiModelSpavaca();
    }

    void OnEnable()
    {
        // The flags are reset before ProveriSpavanje, which may set them again. The tutorial hand
        // is checked last, so it sees the Konstante.spavaAvatar value that ProveriSpavanje just
        // decided.
        kutijaVideoReklame.SetActive(true);

        stanjeDugmeta.PodesiStanjeDugmeta(true);

        logicSpavaca.SetNewElementsBadgeMainInterface();

        PodesiModel();
        OnemoguciKlik = false;
        UgasenoSvetlo = false;

        ProveriSpavanje();
        PaliGasiTutorijal(true);

    }

    void OnDisable()
    {
        // When KontrolaEnergija.ubioIgru is set, the whole teardown is skipped. The saved sleep
        // state, the ambient light and any running coroutines are left as they are.
        if (KontrolaEnergija.ubioIgru)
        {
            return;
        }

        UgasiBubble();

        kutijaVideoReklame.SetActive(false);
        stanjeDugmeta.PodesiStanjeDugmeta(false);

        // Ambient light goes back to white so other screens do not keep the gray used while the
        // lamp is off.
        RenderSettings.ambientLight = Color.white;

        // The saved state is cleared only when the avatar is awake. A sleeping avatar stays marked
        // "da", so the next OnEnable resumes its sleep.
        if (!Konstante.spavaAvatar)
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        }

        if (zvezdiceSpavanje != null)
        {
            zvezdiceSpavanje.SetActive(false);
        }

        animacije.StopirajKoritinuKodPrekidaSpavanja();
        // StopCoroutine with a name only stops coroutines started by that name on this component;
        // KlikNaLampu starts Zaspi that way.
        StopCoroutine("Zaspi");
        StopCoroutine("ZaspiSam");
    }


    void Start()
    {
        // Unity runs OnEnable before Start, so GetActiveData is first called after the first
        // ProveriSpavanje has already run.
        Sirina = Screen.width;

        logicSpavaca.GetActiveData();

    }



    /// <summary>
    /// Metoda koja proverava dal je ostavljen Avatar da spava ili se neki drugi razlog desio da se prebaci u ovu sobu
    /// </summary>
    void ProveriSpavanje()
    {
        // The saved string decides the state and overwrites Konstante.spavaAvatar on every enable.
        // Any value other than "da", including a missing key (GetString then returns an empty
        // string), counts as awake.
        if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
        {
            Konstante.spavaAvatar = true;
        }
        else
        {
            Konstante.spavaAvatar = false;
        }

        UgasiBubble();
        OnemoguciKlik = false;


        if (Konstante.spavaAvatar)
        {
            Debug.Log("Usao Ovde1");


            // A sleeping avatar with energy of 100 or more is woken with NaspavaoSe. The light
            // stays gray and UgasenoSvetlo stays true, so the next lamp click turns the light back
            // on. Because spavaAvatar becomes false here, OnDisable later writes "ne".
            if (energije.VratiEnergijuSpavaca() >= 100)
            {
                Debug.Log("Usao Ovde1 1");
                kontrolaTajmeraSpavanje.UkljuciTajmer(false);
                if (zvezdiceSpavanje != null)
                {
                    zvezdiceSpavanje.SetActive(false);
                }
                RenderSettings.ambientLight = Color.gray;
                Konstante.spavaAvatar = false;
                UgasenoSvetlo = true;
                animacije.NaspavaoSe();
            }
            else
            {
                // Below 100 energy, sleep resumes. Clicks are restricted, the timer runs, the
                // looped sleep animation plays, and the bubble and stars are shown.
                Debug.Log("Usao Ovde1 2");
                OnemoguciKlik = true;
                RenderSettings.ambientLight = Color.gray;
                Konstante.spavaAvatar = true;
                UgasenoSvetlo = true;
                kontrolaTajmeraSpavanje.UkljuciTajmer(true);
                animacije.SpavaLoop();

                UpaliBubble();

                if (zvezdiceSpavanje != null)
                {
                    zvezdiceSpavanje.SetActive(true);
                }

            }

        }
        else
        {
            // For an awake avatar below exactly 100 energy, one reaction is chosen in priority
            // order: outfit changed, decor changed, after a level-up (no animation), or plain
            // idle. The flag that is used is cleared, so each reaction plays only once.
            if (energije.VratiEnergijuSpavaca() == 100)
            {
                // NIJE UMORAN
                Debug.Log("Usao Ovde2");
                kontrolaTajmeraSpavanje.UkljuciTajmer(false);
                RenderSettings.ambientLight = Color.white;
                if (zvezdiceSpavanje != null)
                {
                    zvezdiceSpavanje.SetActive(false);
                }

                animacije.PustiIdle("promenaSobe");
            }
            else
            {
                Debug.Log("Usao Ovde3");
                if (zvezdiceSpavanje != null)
                {
                    zvezdiceSpavanje.SetActive(false);
                }

                kontrolaTajmeraSpavanje.UkljuciTajmer(false);

                if (Konstante.promenioOutFit)
                {
                    Konstante.promenioOutFit = false;
                    animacije.PromenioOutFit();
                }
                else if (Konstante.promenioDecorSobe)
                {
                    Konstante.promenioDecorSobe = false;
                    animacije.PromenioDekorSobe();
                }
                else if (Konstante.posleLevelUp)
                {
                    Konstante.posleLevelUp = false;
                }
                else
                {
                    animacije.PustiIdle("promenaSobe");
                }

            }
        }

        Debug.Log("Provera Spavaanje " + Konstante.spavaAvatar);

    }


    void Update()
    {

        // While a level-up is active, Escape only forwards a message to the Komunikacija object,
        // and only when the Konstante flag checked here is set. The early return also skips all
        // click handling for this frame.
        if (Konstante.levelUpAktivan)
		{
			if (Input.GetKeyUp (KeyCode.Escape))
			{
				if (Konstante.Chartboost)
				{
					if (GameObject.Find ("Komunikacija") != null)
					{
						GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
					}
				}
			}
			return;
		}


        // Outside a level-up, Escape forwards the same message when that flag is set. Otherwise it
        // opens the quit dialog, but only when neither a dialog nor a drawer is marked active.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            //Back funcition on HW button
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (!Konstante.dialogActive && !Konstante.drawerActive)
            {
                Debug.Log("ugasi igricu iz Kuhinje");
                kontrolaProtoka.UpaliQuitDijalog();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Any press hides the tutorial hand and stops the listening animation, even when
            // nothing is hit.
            PaliGasiTutorijal(false);
            animacije.UgasiSlushanje();

            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            // An empty HUD hit means the press landed on the 3D scene. rez3dKamera is kept for the
            // release check.
            if (rez2dKamera == string.Empty)
            {
                return;
            }

            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            PozicijaMisKrajnja = Input.mousePosition;

            string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKamera1 = RaycastFunct3DCamera(Input.mousePosition);

            // The choice uses the press-time HUD hit. A scene press goes to the 3D handler only if
            // the same 3D object is hit on release and clicks are not forbidden. For example,
            // pressing and releasing on LampaCol toggles the lamp, while releasing elsewhere does
            // nothing.
            if (rez2dKamera == string.Empty)
            {
                if ((rez3dKamera == rez3dKamera1) && !Konstante.zabranaKlika)
                {
                    KlikNa3DObjekat(rez3dKamera1);
                }
                //nije kliknuo na 2d objekat
                return;
            }

            if (rez2dKamera == rez2dKamera1)
            {
                KlikNa2DObjekat(rez2dKamera1);
            }

            // The button animation is released using the name stored in pom at press time, not the
            // name hit on release.
            AnimacijaDugmeta(rez2dKamera, 1);

        }

    }

    private void KlikNaLampu()
    {
        // Turning the light off: with energy under 100 and Konstante.pishkiMuSe unset, the avatar
        // goes to sleep through Zaspi; otherwise only the room darkens. Ads are requested in both
        // cases.
        if (!UgasenoSvetlo)
        {
            zvuci.PustiZvukInterface(11);
            if (energije.VratiEnergijuSpavaca() < 100 && !Konstante.pishkiMuSe)
            {
                StartCoroutine("Zaspi");
            }
            else
            {
                RenderSettings.ambientLight = Color.gray;
                UgasenoSvetlo = true;
            }

            PozoviReklame();
        }
        else
        {
            // Turning the light on: the room brightens and the stars hide. A sleeping avatar is
            // woken with NijeSeNaspavao below 10 energy, or with NaspavaoSe otherwise, and its
            // saved state becomes "ne".
            zvuci.PustiZvukInterface(12);
            RenderSettings.ambientLight = Color.white;
            UgasenoSvetlo = false;
            if (zvezdiceSpavanje != null)
            {
                zvezdiceSpavanje.SetActive(false);
            }

            if (Konstante.spavaAvatar)
            {
                StopCoroutine("Zaspi");
                kontrolaTajmeraSpavanje.UkljuciTajmer(false);
                OnemoguciKlik = false;

                Konstante.spavaAvatar = false;
                if (energije.VratiEnergijuSpavaca() < 10)
                {
                    animacije.NijeSeNaspavao();
                }
                else
                {
                    animacije.NaspavaoSe();
                }
                PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            }


        }
    }

    /// <summary>
    /// Avatar lagano korutina rastvara spavati i crni i zaspi i ostaje da spava.
    /// </summary>
    /// <returns></returns>
    IEnumerator Zaspi()
    {
        // The sleep state is saved and applied at once: "da" is stored, clicks are blocked and the
        // timer starts. A screen change during the wait below therefore still restores sleep.
        Debug.Log("Pozvao Zaspi Korutinu");
        RenderSettings.ambientLight = Color.gray;
        PlayerPrefs.SetString("OstavljenDaSpava", "da");
        UgasenoSvetlo = true;

        Konstante.spavaAvatar = true;
        OnemoguciKlik = true;

        kontrolaTajmeraSpavanje.UkljuciTajmer(true);

        animacije.PripremaSpavanja();

        // Stars and the bubble appear only after this three-second wait. If the coroutine is
        // stopped during the wait, neither appears.
        yield return new WaitForSeconds(3f);

        if (zvezdiceSpavanje != null)
        {
            zvezdiceSpavanje.SetActive(true);
        }

        UpaliBubble();

    }

    private void UgasiBubble()
    {
        kontrolaProtoka.UgasiSveBubbloveZaSpavacu();
    }

    private void UpaliBubble()
    {
        // With a native ad available and no BlokirajReklame key, bubble 4 is shown. Otherwise the
        // bubble index (0 to 3) follows the first app reported as not installed, and "nema" shows
        // no bubble.
        if (Konstante.imaNativeAd && !PlayerPrefs.HasKey("BlokirajReklame"))
        {
            kontrolaProtoka.UpaliBubbleZaSpavacu(4);
        }
        else
        {
            string igraKojaBubble = ProveriBubbleZaEksterneIgre();
            if (igraKojaBubble == "emma")
            {
                kontrolaProtoka.UpaliBubbleZaSpavacu(0);
            }
            else if (igraKojaBubble == "dog1")
            {
                kontrolaProtoka.UpaliBubbleZaSpavacu(1);
            }
            else if (igraKojaBubble == "dog2")
            {
                kontrolaProtoka.UpaliBubbleZaSpavacu(2);
            }
            else if (igraKojaBubble == "ladydog")
            {
                kontrolaProtoka.UpaliBubbleZaSpavacu(3);
            }
        }
    }

    string ProveriBubbleZaEksterneIgre()
    {
        // The apps are checked in a fixed order, and the key of the first one not installed is
        // returned. Without a Komunikacija object the result is "emma"; when all four are
        // installed it is "nema".
        if (GameObject.Find("Komunikacija") != null)
        {
            if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.mycatemma.virtualpet"))
            {
                return "emma";
            }
            else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.mashathedog.myvirtualpet"))
            {
                return "dog1";
            }
            else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.myvirtualpetgames.mytalkingdog2"))
            {
                return "dog2";
            }
            else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.kimmysuperstarcat.virtualpet"))
            {
                return "ladydog";
            }
            else
            {
                return "nema";
            }
        }
        else
        {
            return "emma";
        }
    }

    private void KlikNa3DObjekat(string imeObjekta)
    {
        // Only LampaCol, MVPDugme and EmmaDugme are handled; any other name is ignored.
        if (!Konstante.zabranaKlika)
        {
            if (imeObjekta == "LampaCol")
            {
                if (!Konstante.zabranaKlika)
                {
                    Debug.Log("Kliknuo na lampu");
                    KlikNaLampu();
                }
            }
            else if (imeObjekta == "MVPDugme")
            {
                if (!Konstante.zabranaKlika)
                {
                    OtvoriExternuIgru("com.myvirtualpetgame.talkingpet", "prazno");
                }
            }
            else if (imeObjekta == "EmmaDugme")
            {
                if (!Konstante.zabranaKlika)
                {
                    OtvoriExternuIgru("com.mycatemma.virtualpet", "prazno");
                }
            }


        }
    }

    private void OtvoriExternuIgru(string arg)
    {
        // The app opens when Komunikacija reports it installed. Otherwise, or when there is no
        // Komunikacija object, the Google Play listing for that package id opens.
        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg))
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
            }
            else
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
            }
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        // While clicks are blocked, only DijamantDugme and the four app buttons get through.
        // DijamantDugme matches no branch below, so that click only stops sounds and plays sound
        // 0.
        if (OnemoguciKlik)
        {
            if (imeObjekta != "DijamantDugme" && imeObjekta != "emmaDugme" && imeObjekta != "dog2Dugme" && imeObjekta != "dog1Dugme" && imeObjekta != "ladyDogDugme")
            {
                return;
            }

        }


        // Every button except the four app buttons stops all sounds first. A click sound then
        // plays: 1 for the screenshot button, 0 for any other.
        if ((imeObjekta != "emmaDugme") && (imeObjekta != "dog2Dugme") && (imeObjekta != "dog1Dugme") && (imeObjekta != "ladyDogDugme"))
        {
            zvuci.ZaustaviSveZvuke();
        }

        if (imeObjekta == "ScreenshotDugme")
        {
            zvuci.PustiZvukInterface(1);
        }
        else
        {
            zvuci.PustiZvukInterface(0);
        }

        if (imeObjekta == "DnevnaSobaDugme")
        {
            ProbudiAvataraKadMenjasSobu();
            kontrolaProtoka.UpaliSobuDnevnu();
        }
        else if (imeObjekta == "KupatiloSobaDugme")
        {
            ProbudiAvataraKadMenjasSobu();
            kontrolaProtoka.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "KuhinjaSobaDugme")
        {
            ProbudiAvataraKadMenjasSobu();
            kontrolaProtoka.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "PregledSobaDugme")
        {
            kontrolaProtoka.UpaliPregled();
        }
        else if (imeObjekta == "StikeriSobaDugme")
        {
            kontrolaProtoka.UpaliSobuStikeri();
        }
        else if (imeObjekta == "LevelDugme")
        {
            kontrolaProtoka.UpaliLevelInfo();
        }
        //********************************************************
        //*********************WIDGETITS**************************
        //********************************************************
        else if (imeObjekta == "ScreenshotDugme")
        {
            // Mission progress is reported only when the static mission controller exists. The
            // screenshot is taken either way.
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission61_Take_a_picture_of_your_pet_in_every_room, 1, 3);
            }

            screenShootKontroler.Slikaj();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kontrolaProtoka.UpaliShopZaCoins();
        }
        else if (imeObjekta == "DiamondsHolderDugme")
        {
            kontrolaProtoka.UpaliShopZaDijamante();
        }
        else if (imeObjekta == "SettingsDugme")
        {
            kontrolaProtoka.UpaliSettings();
        }
        else if (imeObjekta == "DressUpDugme")
        {
            ProbudiAvataraKadMenjasSobu();
            kontrolaProtoka.UpaliDressUpSobu();
        }
        else if (imeObjekta == "DecorDugme")
        {
            kontrolaProtoka.UpaliDecorSobuSpavacu();
        }
        else if (imeObjekta == "OptionsDugme")
        {
            // Both kinds of bubble are closed, then the options panel is flipped to the opposite
            // of its current open state.
            kontrolaProtoka.UgasiSveBubblove();
            kontrolaProtoka.UgasiSveBubbloveZaSpavacu();

            if (GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState())
            {
                GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
            }
            else
            {
                GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
            }

        }
        else if (imeObjekta == "PranjeZubaDugme")
        {
            Debug.Log("Otvara pranje zuba sobu");
            kontrolaProtoka.PranjeZubaSoba();
        }
        else if (imeObjekta == "KupanjeDugme")
        {
            // The energy check is sent before the two Konstante flags are read. If neither flag is
            // set, nothing opens.
            GameObject.Find("KontrolaEnergija").SendMessage("ProveriEnergijuKupatilo");

            if (Konstante.pishkiMuSe)
            {
                kontrolaProtoka.UpaliSobuGdePisa();
            }
            else if (Konstante.prljavJe)
            {
                kontrolaProtoka.UpaliKupanjeSobu();
            }

        }
        else if (imeObjekta == "BojankaDugme")
        {
            kontrolaProtoka.UpaliBojanke();
        }
        else if (imeObjekta == "MiniGamesDugme")
        {
            kontrolaProtoka.UpaliMiniGames();
        }
        else if (imeObjekta == "MisijeDugme")
        {
            kontrolaProtoka.UpaliMisijeEkran();
        }
        else if (imeObjekta == "FacebookEkranDugme")
        {
            kontrolaProtoka.UpaliFacebookEkran();
        }
        else if (imeObjekta == "FreeShopDugme")
        {
            kontrolaProtoka.UpaliShopZaDijamante();
        }
        else if (imeObjekta == "MisijeNotifikacija")
        {
            kontrolaProtoka.UpaliMisijeEkran();
        }
        else if (imeObjekta == "emmaDugme")
        {
            OtvoriExternuIgru("com.mycatemma.virtualpet", "prazno");
        }
        else if (imeObjekta == "dog2Dugme")
        {
            OtvoriExternuIgru("com.myvirtualpetgames.mytalkingdog2", "prazno");
        }
        else if (imeObjekta == "dog1Dugme" || imeObjekta == "mashaDugme")
        {
            OtvoriExternuIgru("com.mashathedog.myvirtualpet", "prazno");
        }
        else if (imeObjekta == "ladyDogDugme")
        {
            OtvoriExternuIgru("com.kimmysuperstarcat.virtualpet", "prazno");
        }



    }

    // Dodatne metode koje su specificne za aktivaciju dugmeta koja podrazumevaju promenu scena ili otvranje google i otvranje appa. !
    private void OtvoriExternuIgru(string arg, string linkIOS)
    {
        // The app opens when Komunikacija reports it installed. Otherwise, or when there is no
        // Komunikacija object, the store listing built from arg opens.
        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg))
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
            }
            else
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
            }
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
        }
    }


    /// <summary>
    /// Metoda koja budi avatara kada je energija puna
    /// </summary>
    public void ProbudiAvataraKadJeEnergijaPuna()
    {
        // Waking for full energy reuses the same routine as waking after a potion.
        ProbudiAvataraKadPopijePotion();
    }

    private void ProbudiAvataraKadPopijePotion()
    {
        // The avatar is woken whatever its current state: the timer stops, Zaspi stops, the light
        // turns on and the saved state becomes "ne". The waking animation plays only if it was
        // asleep and no level-up is active.
        kontrolaTajmeraSpavanje.UkljuciTajmer(false);
        StopCoroutine("Zaspi");
        RenderSettings.ambientLight = Color.white;
        UgasenoSvetlo = false;
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");

        if (Konstante.spavaAvatar && !Konstante.levelUpAktivan)
        {
            animacije.NaspavaoSe();
        }

        Konstante.spavaAvatar = false;
        OnemoguciKlik = false;

        if (zvezdiceSpavanje != null)
        {
            zvezdiceSpavanje.SetActive(false);
        }
    }


    private void ProbudiAvataraKadMenjasSobu()
    {

    }

    private void PozoviReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "Sleep");
        }
    }



    private void AnimacijaDugmeta(string arg, int on)
    {
        // On 0 the pressed name is stored in pom and that object's Animator bool is set. On 1 the
        // object named in pom is released, so the same button un-presses even if the pointer moved
        // away. Objects without an Animator are skipped.
        if (on == 0)
        {

            pom = arg;

            if (GameObject.Find(pom) != null)
            {
                if ((GameObject.Find(pom).GetComponent<Animator>()) != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }

        }
        else if (on == 1)
        {
            if (GameObject.Find(pom) != null)
            {
                if ((GameObject.Find(pom).GetComponent<Animator>()) != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Metoda koja vraca sa raycast-u (pogada) gde je nesto kliknuto 
    /// </summary>
    /// <param name="tach"></param>
    /// <returns></returns>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitObj;
        // The first collider hit within 30 units along the HUD camera ray gives its transform
        // name. A miss returns an empty string, which Update treats as "no HUD object".
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hitObj, 30.0f))
        {
            return hitObj.transform.name;
        }
        return string.Empty;
    }

    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hitObj;
        // This is the same lookup as the HUD raycast, but the ray comes from the main camera, so
        // it finds objects in the 3D scene.
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hitObj, 30.0f))
        {
            return hitObj.transform.name;
        }

        return string.Empty;
    }


    private void PaliGasiTutorijal(bool arg)
    {
        if (arg)
        {
            // The hand is shown only when Konstante.umoranJe is set and neither spavaAvatar nor
            // pishkiMuSe is; hiding it is unconditional.
            if (Konstante.umoranJe && !Konstante.spavaAvatar && !Konstante.pishkiMuSe)
            {
                rukaZaLampu.SetActive(arg);
            }
        }
        else
        {
            rukaZaLampu.SetActive(arg);
        }
    }


}
