/*
 * Runs the living-room screen of a pet game. Each frame it reads the pointer, raycasts through the
 * HUD camera and the 3D camera, and turns presses and releases into room changes, shop calls or
 * animations on the linked controllers. A press records which objects were hit. The release
 * compares them with the objects hit at release to choose between a button click, a tap on a body
 * part, petting, or following the finger with the head. Petting is polled by ProveriMazenje
 * through InvokeRepeating, which shares flags in Konstante and a start time that the release
 * handler reads. OnEnable sets up the model and picks an entry animation from Konstante flags, and
 * OnDisable resets buttons and sounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;


public class DnevnaSoba : MonoBehaviour
{

    /// <summary>
    /// Name of the HUD object hit at press time, or empty when nothing was hit. It is kept until
    /// release, so a button fires only when the same name is hit again on release, and the pressed
    /// animation is undone on release.
    /// </summary>
    private string rez2dKamera = string.Empty;
    /// <summary>
    /// Name of the 3D object hit at press time, or empty when nothing was hit. Stomach and head
    /// hits start petting; other names are resolved on release only if the same name is hit again.
    /// </summary>
    private string rez3dKamera = string.Empty;

    public Camera HudCamera;
    public Camera MainCamera;

    public CoinsKontroler kontrolaNovcica;

    Vector3 PozicijaMisPocetna;         // Pocetna pozicija misa 
    Vector3 PozicijaMisKrajnja;         // Krajnja pozicija misa
    /// <summary>
    /// Starts at a huge value, so the first DaLiMazisCupavca call measures a distance far above its
    /// 0.5 threshold.
    /// </summary>
    private Vector3 lastPos = Vector3.one * float.MaxValue;         // last position of the finger
    private Vector3 trenutnaPozMisa = Vector3.zero;         // current position of the finger

    /// <summary>
    /// Filled once in Start from Screen.width and Screen.height. IspitivanjeSvajpaGlava compares
    /// swipe length against one fifth of these values.
    /// </summary>
    float Sirina;                       // promenjliva za tacno odredjivanje edge-ova Swipe Controll-a
    float Visina;                       // promenjliva za tacno odredjivanje edge-ova Swipe Controll-a

    // Jel drzi taster pritisnut ili je pustio?
    private bool drziPristisnuto = false;
    // Pocetak swipe-a
    private bool PoceoStomak = false;
    /// <summary>
    /// Each press sets at most one of PoceoStomak, PoceoGlava and PoceoSwipePrazno. pratiGlavom is
    /// set later by the ProveriSwipePrazno coroutine, when an empty-space press is still held after
    /// 0.3 s.
    /// </summary>
    private bool PoceoGlava = false;
    private bool pratiGlavom = false;
    private bool PoceoSwipePrazno = false;

    /// <summary>
    /// Local Y values for the mouth, one per model size. The stored size is 1-based, so size 1
    /// reads element 0.
    /// </summary>
    public float[] vrednostiPozicijeUsta;
    public Transform pozicijaUsta;
    public PodesavanjeModela podModela;
    public KontrolaEnergija energije;
    public KontrolaAnimacija animacije;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public ScreenShotKontroler screenShootKontroler;
    public KontrolaZvuka zvuci;
    public DecorDnevna logicDnevna;
    public DressCharacter logicDressUp;

    public GameObject kovceziShopDugme;

    public GameObject kutijaVideoReklame;

    public DugmeSoba stanjeDugmeta;

    private int tt=0;

    // Use this for initialization
    private void Start()
    {
        logicDnevna.GetActiveData();

        // Screen size is read only here, so a later resolution change does not move the swipe
        // thresholds.
        Sirina = Screen.width;
        Visina = Screen.height;

        PodesiPlatnoNaKanvasu();
       
    }

    private void ProveriKovcezi()
    {
        // Only the presence of all three keys is checked, not their values. If any key is missing,
        // the chest shop button keeps its current state.
        if(PlayerPrefs.HasKey("kovceg1kupljen") && PlayerPrefs.HasKey("kovceg2kupljen") && PlayerPrefs.HasKey("kovceg3kupljen"))
        {
            kovceziShopDugme.SetActive(false);
        }
    }

    private void OnEnable()
    {
        kutijaVideoReklame.SetActive(true);
        ProveriKovcezi();
        PodesiModel();
        stanjeDugmeta.PodesiStanjeDugmeta(true);
        logicDnevna.SetNewElementsBadgeMainInterface();
        logicDressUp.SetNewElementsBadgeMainInterface();
        // Only the first set flag is handled, in this order: outfit, then room decor, then
        // level-up. Any later flags stay set. Returning after a level-up clears its flag and plays
        // nothing, and with no flag set the idle animation is played with the "promenaSobe" tag.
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

    private void OnDisable()
    {
        // When KontrolaEnergija.ubioIgru is set, none of the cleanup below runs: the video box,
        // the button state and the sounds are left as they are.
        if(KontrolaEnergija.ubioIgru == true)
        {
            return;
        }
            if (kutijaVideoReklame != null)
            {
                kutijaVideoReklame.SetActive(false);
            }
        stanjeDugmeta.PodesiStanjeDugmeta(false);
        zvuci.ZaustaviSveZvuke();
        // All sounds are stopped first, then interface sound 0 is played, so leaving the room
        // always ends on that one sound.
        zvuci.PustiZvukInterface(0);
    }

    private void PodesiModel()
    {
        podModela.PodesiModel();
        RenderSettings.ambientLight = Color.white;
        PodesiPozicijuUsta();

    }

    private void PodesiPozicijuUsta()
    {

        // Falls back to size 1 when the key is missing. For example, a stored size of 2 reads
        // vrednostiPozicijeUsta[1]. Only Y is replaced; X and Z keep their current local values.
        int velicinaModela = PlayerPrefs.GetInt("velicinaModela", 1);

        pozicijaUsta.localPosition = new Vector3(pozicijaUsta.localPosition.x, vrednostiPozicijeUsta[velicinaModela-1], pozicijaUsta.localPosition.z);
    }

    private void Update()
    {
        // While a level-up is active, touches are ignored. Escape only sends SkloniChartboost to
        // the Komunikacija object, and only when Konstante.Chartboost is set.
        if (Konstante.levelUpAktivan)
        {

            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (Konstante.Chartboost)
                {
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                    }
                }
            }
        }
        else
        {
            if (Input.GetKeyUp(KeyCode.Escape))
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
                    // Escape opens the quit dialog only when the Chartboost flag is off and no
                    // dialog or drawer is open.
                    if (!Konstante.dialogActive && !Konstante.drawerActive)
                    {
                        Debug.Log("ugasi igricu iz DnevneSobe");
                        kontrolaProtoka.UpaliQuitDijalog();
                    }
                }
            }

            if (Input.GetMouseButtonDown(0))
            {
                animacije.UgasiSlushanje();
                PozicijaMisPocetna = Input.mousePosition;
                rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
                rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
                // A HUD hit wins over any 3D hit: the button only plays its pressed animation. The
                // stomach and head start a petting poll, first 0.3 s after the press and then
                // every second. Their klikNa flags mean "no poll has run yet". An empty scene
                // starts the head-follow check. Other 3D names set no flag.
                if (rez2dKamera == string.Empty)
                {
                    if (rez3dKamera == "StomakKol")
                    {
                        PoceoStomak = true;
                        klikNaStomak = true;
                        InvokeRepeating("ProveriMazenje", 0.3f, 1f);
                    }
                    else if (rez3dKamera == "GlavaKol")
                    {
                        PoceoGlava = true;
                        klikNaGlavu = true;
                        InvokeRepeating("ProveriMazenje", 0.3f, 1f);
                    }
                    else if (rez3dKamera == string.Empty)
                    {
                        PoceoSwipePrazno = true;
                        drziPristisnuto = true;
                        StartCoroutine("ProveriSwipePrazno");
                    }
                }
                else
                {
                    AnimacijaDugmeta(rez2dKamera, 0);
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {

                PozicijaMisKrajnja = Input.mousePosition;
                string rezUp2dKamera = RaycastFunct2DCamera(Input.mousePosition);
                string rezUp3dKamera = RaycastFunct3DCamera(Input.mousePosition);
                // The hold flag is cleared before any release handling, so the drziPristisnuto
                // checks in KlikNa3DObjekat pass for taps handled below.
                drziPristisnuto = false;
                // During the level-up animation, releasing on the scene only clears the stomach
                // and head state and stops the poll. No animation is chosen.
                if (rez2dKamera == string.Empty && Konstante.animacijaLevelUpUToku)
                {
                    PoceoStomak = false;
                    PoceoGlava = false;
                    klikNaStomak = false;
                    klikNaGlavu = false;
                    CancelInvoke("ProveriMazenje");
                }
                else if (rez2dKamera == string.Empty && Konstante.animacijaLevelUpUToku == false)
                {
                    Debug.Log("Pustio klik Dnevna ");

                    // mazisAvatara is read before it is reset. If no poll ran yet, the press
                    // counts as a possible tap. Petting that lasted at least 8 s ends normally;
                    // for example, a start time of 10.2 and a release at 18.5 give 8.3. Anything
                    // else, including a poll that never saw movement, counts as interrupted.
                    if (PoceoStomak)
                    {
                        PoceoStomak = false;
                        CancelInvoke("ProveriMazenje");
                        bool mazio = Konstante.mazisAvatara;
                        Konstante.mazisAvatara = false;
                        if (klikNaStomak)
                        {
                            klikNaStomak = false;
                            ProveriSwipeStomakaIliGlave(true);
                        }
                        else if (mazio && Time.time - vremePocetkaMazenja >= 8f)
                        {
                            animacije.ZavrshioMazenjePosle8sek();
                        }
                        else
                        {
                            animacije.PrekinuoMazenje();
                        }
                    }
                    else if (PoceoGlava)
                    {
                        PoceoGlava = false;
                        CancelInvoke("ProveriMazenje");
                        bool mazio = Konstante.mazisAvatara;
                        Konstante.mazisAvatara = false;
                        if (klikNaGlavu)
                        {
                            klikNaGlavu = false;
                            ProveriSwipeStomakaIliGlave(false);
                        }
                        else if (mazio && Time.time - vremePocetkaMazenja >= 8f)
                        {
                            animacije.ZavrshioMazenjePosle8sek();
                        }
                        else
                        {
                            animacije.PrekinuoMazenje();
                        }
                    }
                    else if (PoceoSwipePrazno)
                    {
                        PoceoSwipePrazno = false;
                        ZavrsiSwipePrazno();
                    }
                    else if (pratiGlavom)
                    {
                        pratiGlavom = false;
                        animacije.PustiIdle("PratioGlavom");
                    }
                    else if (rez3dKamera == rezUp3dKamera)
                    {
                        KlikNa3DObjekat(rezUp3dKamera);
                    }
                }
                else
                {
                    // This branch runs for releases that began on a HUD button. The button acts
                    // only if it is still under the pointer, but its pressed animation is reset
                    // either way.
                    if (rez2dKamera == rezUp2dKamera)
                    {
                        KlikNa2DObjekat(rezUp2dKamera);
                    }
                    AnimacijaDugmeta(rez2dKamera, 1);
                }
            }

            // drziPristisnuto is only set by an empty-space press. Each frame, the pointer's
            // HUD-camera world position minus the mouth's world X/Y, divided by 1.5, drives head
            // tracking. For example, a pointer at x=3 with the mouth at x=1.5 sends 1.0
            // horizontally.
            if (drziPristisnuto)
            {
                Vector2 drugaPozMisa = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
                Vector3 pozicijaMisaVektor3 = HudCamera.ScreenToWorldPoint(Input.mousePosition);
                Vector2 pozicijaMisa = new Vector2(pozicijaMisaVektor3.x, pozicijaMisaVektor3.y);
                float razlikaMisaX = pozicijaMisa.x - drugaPozMisa.x;
                float razlikaMisaY = pozicijaMisa.y - drugaPozMisa.y;

                animacije.PratiPrstVod(razlikaMisaX / 1.5f);
                animacije.PratiPrstUsp(razlikaMisaY / 1.5f);
            }

            if (PoceoStomak || PoceoGlava)
            {
                trenutnaPozMisa = Input.mousePosition;
            }


        }
    }

    private void KlikNa3DObjekat(string imeObjekta)
    {
        // Nothing reacts while Konstante.zabranaKlika is set. Every branch also requires that no
        // press is being held. The right-side colliders call the Leva animations and the left-side
        // colliders call the Desna ones.
        if (!Konstante.zabranaKlika)
        {
            if (imeObjekta == "GlavaKol")
            {
                if (drziPristisnuto == false)
                {
                    animacije.KlikNaGlavu();
                }
            }
            else if (imeObjekta == "StomakKol")
            {
                if (drziPristisnuto == false)
                {
                    animacije.KlikNaStomak();
                }
            }
            else if (imeObjekta == "DesnaRukaKol")
            {
                if (drziPristisnuto == false)
                {
                    animacije.LevaRuka();
                }
            }
            else if (imeObjekta == "LevaRukaKol")
            {
                if (drziPristisnuto == false)
                {
                    animacije.DesnaRuka();
                }
            }
            else if (imeObjekta == "DesnaNogaKol")
            {
                if (drziPristisnuto == false)
                {
                    animacije.LevaNoga();
                }

            }
            else if (imeObjekta == "LevaNogaKol")
            {
                if (drziPristisnuto == false)
                {
                    animacije.DesnaNoga();
                }

            }
            else if (imeObjekta == "EmmaRepKol")
            {
                if (drziPristisnuto == false)
                {
                    animacije.RepAnimacija();
                }

            }
            else if (imeObjekta == "Kanvasi")
            {
                if (drziPristisnuto == false)
                {
                    kontrolaProtoka.UpaliBojanke();
                }
            }
            else if (imeObjekta == "Konzole")
            {
                if (drziPristisnuto == false)
                {
                    zvuci.PustiZvukInterface(0);
                    kontrolaProtoka.UpaliMiniGames();
                }
            }
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {

        // Mission credit and the screenshot happen before the zabranaKlika check, so they run even
        // when other clicks are blocked. The click sound does not play in that case.
        if (imeObjekta == "ScreenshotDugme")
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission61_Take_a_picture_of_your_pet_in_every_room, 1, 0);
            }
            screenShootKontroler.Slikaj();
        }
        if (Konstante.zabranaKlika)
        {

        }
        else
        {


            //AUDIO
            zvuci.ZaustaviSveZvuke();
            // All sounds are stopped, then the screenshot plays interface sound 1 and every other
            // button plays sound 0.
            if (imeObjekta == "ScreenshotDugme")
            {
                zvuci.PustiZvukInterface(1);
            }
            else
            {
                zvuci.PustiZvukInterface(0);
            }

            if (imeObjekta == "KuhinjaSobaDugme")
            {
                kontrolaProtoka.UpaliSobuKuhinju();
            }
            else if (imeObjekta == "KupatiloSobaDugme")
            {
                kontrolaProtoka.UpaliSobuKupatilo();
            }
            else if (imeObjekta == "SpavacaSobaDugme")
            {
                kontrolaProtoka.UpaliSobuSpavacu();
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
            else if (imeObjekta == "MiniGamesDugme")
            {
                kontrolaProtoka.UpaliMiniGames();
            }
            else if (imeObjekta == "GalleryDugme")
            {
                screenShootKontroler.Galerija();
            }
            else if (imeObjekta == "CoinsHolderDugme")
            {
                kontrolaProtoka.UpaliShopZaCoins();
            }
            else if (imeObjekta == "DiamondsHolderDugme")
            {
                kontrolaProtoka.UpaliShopZaDijamante();
            }
            else if (imeObjekta == "FreeShopDugme")
            {
                // The free shop button opens the same diamond shop as the diamonds holder.
                kontrolaProtoka.UpaliShopZaDijamante();
            }
            else if (imeObjekta == "SettingsDugme")
            {
                kontrolaProtoka.UpaliSettings();
            }
            else if (imeObjekta == "DressUpDugme")
            {
                kontrolaProtoka.UpaliDressUpSobu();
            }
            else if (imeObjekta == "DecorDugme")
            {
                kontrolaProtoka.UpaliDecorSobuDnevnu();
            }
            else if(imeObjekta == "WatchVideosDugme")
            {
                animacije.UgasiSlushanje();
            }
            else if (imeObjekta == "SnimanjeDugme")
            {

            }
            else if (imeObjekta == "OptionsDugme")
            {
                // Both bubble sets are closed first. The options state is then read and its
                // negation is passed, which toggles the panel. The object is found by name on each
                // access.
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
            else if (imeObjekta == "DnevnaNagradaDugme")
            {
                kontrolaProtoka.UpaliDnevneNagradeEkran();
            }

            else if (imeObjekta == "FunnyPotionDugme")
            {

                // The potion costs 200 coins. The boolean result of the coin call decides the
                // outcome: true drinks the potion, false shows the not-enough-coins dialog.
                if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoinaIKupi(200))
                {
                    PopioPotionFunny();
                }
                else
                {
                    Debug.Log("prikazi not enought coins");
                    kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
                }
            }
            else if (imeObjekta == "PranjeZubaDugme")
            {
                Debug.Log("Otvara pranje zuba sobu");
                kontrolaProtoka.PranjeZubaSoba();
            }
            else if (imeObjekta == "KupanjeDugme")
            {
                // SendMessage runs synchronously, so the flags read next already reflect the
                // energy check. Needing to pee wins over being dirty, and if neither flag is set,
                // no room opens.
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
            else if (imeObjekta == "MiniGDugme")
            {
                kontrolaProtoka.UpaliMiniGames();
            }
            else if (imeObjekta == "MisijeDugme")
            {
                kontrolaProtoka.UpaliMisijeEkran();
            }
            else if(imeObjekta == "FacebookEkranDugme")
            {
                // Marks the friends screen as not opened from dress-up before it is shown.
                FacebookEkranPrikazPrijatelja.izDressUp = false;
                kontrolaProtoka.UgasiSveBubblove();
                kontrolaProtoka.UgasiSveBubbloveZaSpavacu();
                kontrolaProtoka.UpaliFacebookEkran();
            }
            else if(imeObjekta == "PremiumShopDugme")
            {
                kontrolaProtoka.UpaliShopZaPremium();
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
            else if (imeObjekta == "mashaDugme")
            {
                OtvoriExternuIgru("com.mashathedog.myvirtualpet", "prazno");
            }
            else if (imeObjekta == "ladyDogDugme")
            {
                OtvoriExternuIgru("com.kimmysuperstarcat.virtualpet", "prazno");
            }
            else if (imeObjekta == "FidgetDugme")
            {
                kontrolaProtoka.UpaliSobuFidget();
            }
            else if (imeObjekta == "MusicPlayerDugme")
            {
                kontrolaProtoka.UpaliMusicPlayerSobu();
            }
        }
    }

    /// <summary>
    /// If the Komunikacija object exists and reports the package as installed, that app is opened.
    /// Otherwise, whether the app is missing or Komunikacija is absent, the store details page for
    /// the package id is opened. linkIOS takes no part.
    /// </summary>
    private void OtvoriExternuIgru(string arg, string linkIOS)
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg))
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
                return;
            }
            else
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
                return;
            }
               
        }

        Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
    }



    /// <summary>
    /// Energy is updated before the drinking animation starts.
    /// </summary>
    private void PopioPotionFunny()
    {
        energije.PopioFunnyPotion();
        animacije.PopioFunnyPotion();
    }

    /// <summary>
    /// Clearing the klikNa flags on the first poll turns any later release into a petting end
    /// instead of a tap. Animations play only on a change of state: the start time is stored when
    /// movement is first detected, and stopping is reported once.
    /// </summary>
    private void ProveriMazenje()
    {
        klikNaStomak = false;
        klikNaGlavu = false;
        if (DaLiMazisCupavca())
        {
            Debug.Log("Mazic Avatara");
            if (Konstante.mazisAvatara == false)
            {
                vremePocetkaMazenja = Time.time;
                Konstante.mazisAvatara = true;
                animacije.PoceoMazenje();
            }
        }
        else
        {
            Debug.Log("Ne Mazic Avatara");
            if (Konstante.mazisAvatara == true)
            {
                Konstante.mazisAvatara = false;
                animacije.PrekinuoMazenje();
            }

        }
    }

    /// <summary>
    /// Stops the poll. The level-up interruption animation plays only if petting was active, but
    /// the flag is cleared in every case.
    /// </summary>
    public void PrekiniMazenjeZbogLevelUp()
    {
        CancelInvoke("ProveriMazenje");
        if (Konstante.mazisAvatara == true)
        {
            animacije.PrekinuoMazenjeLevelUp();
        }
        Konstante.mazisAvatara = false;

    }

    private void ProveriSwipeStomakaIliGlave(bool arg)
    {
        // Measures the straight-line screen distance from press to release. For example, (100,200)
        // to (110,212) is about 15.6 pixels, which is under 20, so it counts as a tap. Longer
        // moves do nothing here.
        PozicijaMisKrajnja = Input.mousePosition;
        Vector3 newPos = new Vector2(PozicijaMisKrajnja.x - PozicijaMisPocetna.x,
                                  PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
        Debug.Log("ProveriSwipeStomakaIliGlave: " + newPos.magnitude);

        if (newPos.magnitude < 20)
        {
            if (arg)
            {
                KlikNa3DObjekat("StomakKol");
            }
            else
            {
                KlikNa3DObjekat("GlavaKol");
            }
        }
        else {

        }
    }

    /// <summary>
    /// Started by name, which is why ZavrsiSwipePrazno can stop it by the same string. After 0.3 s,
    /// if the press is still held and was not ended, it switches to head-following. It passes 300
    /// when the pet is hungry or tired and 200 otherwise.
    /// </summary>
    IEnumerator ProveriSwipePrazno()
    {
        yield return new WaitForSeconds(0.3f);
        //Mora da se proveri dal je drzi pristisnuto
        PozicijaMisKrajnja = Input.mousePosition;
        if (drziPristisnuto)
        {
            if (PoceoSwipePrazno)
            {
                PoceoSwipePrazno = false;
                pratiGlavom = true;
                animacije.ZaustaviCekanje(0);
                if (Konstante.gladanJe == true)
                {
                    animacije.PustiAnimZaPracenjePrstom(300);
                }
                else if (Konstante.smorenJe == true)
                {
                    animacije.PustiAnimZaPracenjePrstom(300);
                }
                else
                {
                    animacije.PustiAnimZaPracenjePrstom(200);
                }
            }
        }


    }

    void ZavrsiSwipePrazno()
    {
        StopCoroutine("ProveriSwipePrazno");
        pratiGlavom = false;
    }

    /// <summary>
    /// LoadImage replaces the 512x512 RGB565 placeholder's size and format with those of the file.
    /// Without a stored path or the file, a texture from Resources is used instead. The result
    /// becomes the canvas material's main texture.
    /// </summary>
    void PodesiPlatnoNaKanvasu()
    {
        string retrievePath = PlayerPrefs.GetString("PutanjaSlikeZaKonzolu");
        Texture2D slika = new Texture2D(512, 512, TextureFormat.RGB565, false);
        if (!string.IsNullOrEmpty(retrievePath) && File.Exists(retrievePath))
        {
            var fileData = File.ReadAllBytes(retrievePath);

            slika.LoadImage(fileData);
        }
        else
        {
            slika = Resources.Load("ResourcesColoring/Default/0") as Texture2D;
        }
        matPlatna.mainTexture = slika;
    }

    bool DaLiMazisCupavca()
    {
        // lastPos is updated on every call, even when the result is false. Since polls run one
        // second apart, this asks whether the pointer moved at least 0.5 pixels since the previous
        // poll.
        Vector3 currentPos = Input.mousePosition;
        float distance = Vector3.Distance(lastPos, currentPos);
        lastPos = currentPos;

        if (distance >= 0.5f){
            RaycastHit hit;
            Ray ray = MainCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // Petting counts only when the 3D ray hits a collider whose name contains one of
                // these substrings.
                if (hit.collider.name.Contains("Kol") || hit.collider.name.Contains("Crveni") || hit.collider.name.Contains("Plavi") || hit.collider.name.Contains("Zeleni") || hit.collider.name.Contains("Zuti"))
                {

                    return true;

                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        
    }

    int IspitivanjeSvajpaGlava()
    {

        // Horizontal movement is tested first, so a diagonal swipe returns 1. For example, with a
        // width of 1080 the threshold is 216, so a 300-pixel move left or right returns 1. A
        // vertical move beyond one fifth of the height returns 2, and short moves also return 1.
        if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) > Sirina / 5)
        {
            return 1;
        }
        if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) < -Sirina / 5)
        {
            return 1;
        }
        if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) > Visina / 5)
        {
            return 2;
        }
        if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) < -Visina / 5)
        {
            return 2;
        }
        return 1;


    }



    private void AnimacijaDugmeta(string arg, int on)
    {
        // on je 0 - kada pritisneo dugme
        // on je 1 - kada pustio dugme

        if (on == 0)
        {
            // The pressed button's name is stored in pom. On release, pom is used and arg is
            // ignored, so the animation reset reaches the button that was pressed, even if the
            // pointer left it.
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
    string pom = string.Empty;

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Both helpers use a 3D physics raycast limited to 30 units, so HUD buttons need 3D
        // colliders. Each returns the name of the hit transform, or empty when nothing is hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }


    [HeaderAttribute("TEST")]
    [InspectorButton("OnButtonClicked")]
    public bool testClick;

    /// <summary>
    /// Linked by name from the testClick attribute; it only writes a log line.
    /// </summary>
    void OnButtonClicked()
    {
        Debug.Log("Clicked! Tester");
    }


    /// <summary>
    /// Time.time at which ProveriMazenje first detected petting. The release handler compares it
    /// with the current time against 8 seconds.
    /// </summary>
    float vremePocetkaMazenja = 0;
    /// <summary>
    /// True from a stomach or head press until the first petting poll clears it. While true, the
    /// release is treated as a possible tap.
    /// </summary>
    bool klikNaStomak = false;
    bool klikNaGlavu = false;

    /// <summary>
    /// Material whose main texture PodesiPlatnoNaKanvasu replaces once in Start.
    /// </summary>
    public Material matPlatna;
}
