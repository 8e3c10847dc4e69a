/*
 * Runs the exam-room scene, where the player examines a pregnant character with a fixed sequence
 * of tools: blood-pressure cuff, thermometer, stethoscope, tape measure, gel tube, gel spreading,
 * ultrasound probe and vitamins. Update reads mouse presses and raycasts through a HUD camera and
 * a 3D camera. A tool starts only when the hit collider's name matches and the shared step counter
 * korak is at that tool's step. Dragged tools follow the pointer each frame and are judged on
 * release by their distance to a target transform. A success blocks input, runs a timed coroutine
 * that plays character animations, shows a result dialog and advances korak; clicking that dialog
 * grants coins and points a tutorial hand at the next tool. The level and keys kept in PlayerPrefs
 * decide which tutorial stage runs, which tools show a lock and when a tutorial is marked
 * finished.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Klasa KontrolaPregled.cs
/// Desc.  Klasa sa merenias na ordinaciji
/// </summary>
public class KontrolaPregled : MonoBehaviour 
{
	#region Properties

    /// <summary>
    /// Steps a tutorial hand can point at; UpaliRuku maps them in declaration order to ruke indices
    /// 0 to 8, so reordering members changes which hand object lights up.
    /// </summary>
    public enum ExamRoomHandTutorialType
    {
        Pritisak,
        Vitamini,
        Stetoskop,
        Toplomer,
        Metar,
        GelTuba,
        Gel,
        Sonda,
        Kraj

    }
    
    public KontrolaAnimacijaPregled animacijePregled;
    public CoinsKontroler kontrolaNovcica;
    /// <summary>
    /// Gel-on-belly transforms for each belly blend-shape weight; PoceoTubaGel picks the 0 set for
    /// weight 60, 20 for 70, 40 for 80, 60 for 90, 80 for 100, and the 100 set for any other value,
    /// so the gel sits on the belly at its current size.
    /// </summary>
    private Vector3 pozicijaGela0 = new Vector3(0.0085f, 0.0735f, 0.0015f);
    private Vector3 rotacijaGela0 = new Vector3(1.216f, 180f, -5.928f);
    private Vector3 skalaGela0 = new Vector3(0.53f, 0.53f, 0.53f);

    private Vector3 pozicijaGela20 = new Vector3(0.0094f, 0.07582f, 0.0015f);
    private Vector3 rotacijaGela20 = new Vector3(1.216f, 180f, -5.928f);
    private Vector3 skalaGela20 = new Vector3(0.555f, 0.555f, 0.555f);

    private Vector3 pozicijaGela40 = new Vector3(0.0103f, 0.083f, 0.0015f);
    private Vector3 rotacijaGela40 = new Vector3(1.216f, 180f, -5.928f);
    private Vector3 skalaGela40 = new Vector3(0.58f, 0.58f, 0.58f);

    private Vector3 pozicijaGela60 = new Vector3(0.0143f, 0.0883f, 0.0015f);
    private Vector3 rotacijaGela60 = new Vector3(1.216f, 180f, -5.928f);
    private Vector3 skalaGela60 = new Vector3(0.605f, 0.605f, 0.605f);

    private Vector3 pozicijaGela80 = new Vector3(0.0145f, 0.092f, 0.0015f);
    private Vector3 rotacijaGela80 = new Vector3(1.49f, 180f, -12f);
    private Vector3 skalaGela80 = new Vector3(0.63f, 0.63f, 0.63f);

    private Vector3 pozicijaGela100 = new Vector3(0.0145f, 0.092f, 0.0015f);
    private Vector3 rotacijaGela100 = new Vector3(1.49f, 180f, -12f);
    private Vector3 skalaGela100 = new Vector3(0.63f, 0.63f, 0.63f);

    /// <summary>
    /// Coin rewards by DodajCoins index: 0 after pressure, 1 after thermometer, 2 after
    /// stethoscope, 3 after tape measure, 4 after ultrasound; DodajeNovcice pays only when the
    /// index is below the amount and the amount is positive.
    /// </summary>
    private int[] kolicineNovcica = { 50, 20, 100, 10, 200,0,0 };

    public KontrolaZvuka kojiZvuk;
    public Camera HudCamera;
    public Camera Main3DCamera;

    /// <summary>
    /// Collider names hit on the last press; Update compares them with the names hit on release, so
    /// a click counts only when both land on the same object.
    /// </summary>
    string rez2dKamera = string.Empty;
    string rez3dKamera = string.Empty;
    /// <summary>
    /// Name of the HUD object pressed last, kept by AnimacijaDugmeta so the release clears the
    /// pressed state on that same object.
    /// </summary>
    string pom = string.Empty;

    // bc objekti koji cuvaju vrednost blendshape-a
    public Transform PregledOutfit;
    public Transform PregledTeloSaBlendShapeom;

    /// <summary>
    /// Current exam step: 0 pressure, 1 thermometer, 2 stethoscope, 3 tape measure, 4 gel tube, 5
    /// gel spreading, 6 probe, 7 vitamins, 8 done. Each start check in Update requires its own
    /// value, so tools can only be used in this order.
    /// </summary>
    private int korak;
    /// <summary>
    /// True while a result coroutine runs; Update then ignores new presses and the idle hint, and
    /// each coroutine clears it at its end.
    /// </summary>
    private bool blokirajKlik;
    /// <summary>
    /// Tutorial hand objects indexed as ExamRoomHandTutorialType; null entries are skipped when
    /// hiding and checking.
    /// </summary>
    public GameObject[] ruke;

    /// <summary>
    /// Dialogs checked by JelAktivnaNekaRuka; while any is active the idle hint is suppressed.
    /// </summary>
    public GameObject tutDialog1;
    public GameObject DialogPoslePritiska;
    public GameObject DialogPosleToplomera;
    public GameObject tutDialog2;
    public GameObject DialogPosleStetoskopa;
    public GameObject DialogPosleMetra;
    public GameObject tutDialog3;
    public GameObject DialogPosleUltrazvuka;
    public GameObject DialogPreVitamina;
    public GameObject DialogPosleVitamina;
    public GameObject DialogKrajTutoriala;

    /// <summary>
    /// OnEnable sets at most one of these three flags. The flag chooses which tutorial stage shows
    /// hands after failed drops and which PlayerPrefs key is written when the vitamins dialog is
    /// closed.
    /// </summary>
    private bool tutorialDo6Nivoa;
    private bool tutorialOd6Do10Nivoa;
    private bool tutorialOd10Nivoa;

    public GameObject Loader;
    public GameObject shopCeo;
    #endregion // Properties

    #region Start and Destroy
    // Use this for initialization
    void Start () 
    {
        // Sends an event name to the object named Komunikacija, only when such an object exists in
        // the scene.
        if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "usao_u_exam_room");
        animacijePregled.PustiIdle();
        Debug.Log("Konstante.BellyBlendShapeWeight : " + Konstante.BellyBlendShapeWeight);
        // Applies the stored belly weight to blend shape 0 of both the outfit and the body, so the
        // two meshes keep the same shape.
        PregledOutfit.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Konstante.BellyBlendShapeWeight);
        PregledTeloSaBlendShapeom.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Konstante.BellyBlendShapeWeight);
    }

    /// <summary>
    /// Counter cycled by the Up-arrow key in Update to pick an animation to play.
    /// </summary>
    int testInt;

    /// <summary>
    /// Cycles the belly weight 60, 70, 80, 90, 100 and back to 60, leaves any other value
    /// unchanged, then reapplies the weight to both meshes.
    /// </summary>
    private void TestBS()
    {
        if (Konstante.BellyBlendShapeWeight == 60f)
        {
            Konstante.BellyBlendShapeWeight = 70f;
        }
        else if (Konstante.BellyBlendShapeWeight == 70f)
        {
            Konstante.BellyBlendShapeWeight = 80f;
        }
        else if (Konstante.BellyBlendShapeWeight == 80f)
        {
            Konstante.BellyBlendShapeWeight = 90f;
        }
        else if (Konstante.BellyBlendShapeWeight == 90f)
        {
            Konstante.BellyBlendShapeWeight = 100f;
        }
        else if (Konstante.BellyBlendShapeWeight == 100f)
        {
            Konstante.BellyBlendShapeWeight = 60f;
        }
        PregledOutfit.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Konstante.BellyBlendShapeWeight);
        PregledTeloSaBlendShapeom.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Konstante.BellyBlendShapeWeight);
    }


    /// <summary>
    /// Translates a tutorial step into a hand index; Kraj becomes index 8, so ruke needs at least
    /// nine entries.
    /// </summary>
    public void UpaliRuku(ExamRoomHandTutorialType kojaRuka)
    {
        if (kojaRuka == ExamRoomHandTutorialType.Pritisak)
            AktivirajRuku(0);
        else if (kojaRuka == ExamRoomHandTutorialType.Vitamini)
            AktivirajRuku(1);
        else if (kojaRuka == ExamRoomHandTutorialType.Stetoskop)
            AktivirajRuku(2);
        else if (kojaRuka == ExamRoomHandTutorialType.Toplomer)
            AktivirajRuku(3);
        else if (kojaRuka == ExamRoomHandTutorialType.Metar)
            AktivirajRuku(4);
        else if (kojaRuka == ExamRoomHandTutorialType.GelTuba)
            AktivirajRuku(5);
        else if (kojaRuka == ExamRoomHandTutorialType.Gel)
            AktivirajRuku(6);
        else if (kojaRuka == ExamRoomHandTutorialType.Sonda)
            AktivirajRuku(7);
        else if (kojaRuka == ExamRoomHandTutorialType.Kraj)
            AktivirajRuku(8);

    }

    /// <summary>
    /// Shows exactly one hand: all are hidden first, then ruke[index] is activated, so that entry
    /// must be assigned and within range.
    /// </summary>
    public void AktivirajRuku(int index)
    {
        DeaktivirajSveRuke();
        ruke[index].SetActive(true);
    }

    public void DeaktivirajSveRuke()
    {
        for(int i = 0; i < ruke.Length; i++)
        {
            if (ruke[i] != null)
                ruke[i].SetActive(false);
        }
    }

    /// <summary>
    /// Reports whether any hand or any of the eleven tutorial and result dialogs is showing. Every
    /// check runs, and the result is true if at least one is active.
    /// </summary>
    public bool JelAktivnaNekaRuka()
    {
        bool vrati = false;
        for (int i = 0; i < ruke.Length; i++)
        {
            if (ruke[i] != null && ruke[i].activeInHierarchy)
                vrati = true;
        }

        if (tutDialog1.activeInHierarchy)
            vrati = true;

        if (DialogPoslePritiska.activeInHierarchy)
            vrati = true;

        if (DialogPosleToplomera.activeInHierarchy)
            vrati = true;

        if (tutDialog2.activeInHierarchy)
            vrati = true;

        if (DialogPosleStetoskopa.activeInHierarchy)
            vrati = true;

        if (DialogPosleMetra.activeInHierarchy)
            vrati = true;

        if (tutDialog3.activeInHierarchy)
            vrati = true;

        if (DialogPosleUltrazvuka.activeInHierarchy)
            vrati = true;

        if (DialogPreVitamina.activeInHierarchy)
            vrati = true;

        if (DialogPosleVitamina.activeInHierarchy)
            vrati = true;

        if (DialogKrajTutoriala.activeInHierarchy)
            vrati = true;

        return vrati;
    }

    /// <summary>
    /// Runs each time the exam room is enabled: records a visit for the current level, sets the
    /// lock icons, picks a tutorial stage and may flag the outro.
    /// </summary>
    void OnEnable()
    {
        PlayerPrefs.SetString("TrudnicaBilaUPregleduNaLvl" + Konstante.level, "bila");

        // The stethoscope lock shows below level 6; at those levels ResetujToplomer moves korak
        // straight to 3, so the stethoscope step is skipped.
        if (Konstante.level < 6)
            katanacNaStetoskopOtkljucavaSeNaLvl6.SetActive(true);
        else
            katanacNaStetoskopOtkljucavaSeNaLvl6.SetActive(false);

        // The ultrasound lock shows below level 10, matching MerenjeStomaka, which jumps from the
        // tape measure to vitamins at those levels.
        if (Konstante.level < 10)
            katanacNaUltrazvukOtkljucavaSeNaLvl10.SetActive(true);
        else
            katanacNaUltrazvukOtkljucavaSeNaLvl10.SetActive(false);

        // The first stage runs whenever its key is missing, at any level, and it is the only stage
        // whose dialog opens at once. The second stage needs key 1 and level 6 or more; the third
        // needs key 2 and level 10 or more. Example: level 7 with key 1 set and key 2 missing sets
        // only tutorialOd6Do10Nivoa.
        if (!PlayerPrefs.HasKey("TutorialPregledTrudnica1"))
        {
            tutorialDo6Nivoa = true;
            kojiZvuk.PustiZvukInterface(15); // dimni
            tutDialog1.SetActive(true);
        }
        else if (!PlayerPrefs.HasKey("TutorialPregledTrudnica2") && PlayerPrefs.HasKey("TutorialPregledTrudnica1") && Konstante.level > 5)
        {
            tutorialOd6Do10Nivoa = true;
        }
        else if (!PlayerPrefs.HasKey("TutorialPregledTrudnica3") && PlayerPrefs.HasKey("TutorialPregledTrudnica2") && Konstante.level > 9)
        {
            tutorialOd10Nivoa = true;
        }

        // At or above the last level, with the outro not yet watched, stores a key that marks the
        // outro as due.
        if (Konstante.level >= Konstante.maksimalniLevel && !PlayerPrefs.HasKey("odgledaoOutro"))
        {
            PlayerPrefs.SetString("trebaDaGledaOutro", "treba");
        }
    }

	#endregion // Start and Destroy

	#region Update and Logic

    #region Pritisak

    /// <summary>
    /// [Header] groups the following fields in the Unity inspector. The cuff uses a shelf copy that
    /// is hidden while dragging, a dragged copy, a placement object with an Animator, and a copy
    /// left on the model after measuring.
    /// </summary>
    [Header("Aparat za pritisak")]
    public GameObject aparatZaPritisakPozicija;
    public GameObject aparatZaPritisakPolica;
    public GameObject aparatZaPritisakZaMrdanje;
    public GameObject aparatZaPritisakNaModelu;
    public Transform hudCamPozicijaAparatZaPritisak;
    private bool boolPoceoMerenjePritiska;
    private bool boolZavrsenoMerenjePritiska;
    private Vector3 pocPozAparatZaPritisak;
    private Quaternion pocRotAparatZaPritisak;
    /// <summary>
    /// Offset between the pointer and the grabbed tool in world space, with z zeroed; all dragged
    /// tools share it, which works because only one drag runs at a time.
    /// </summary>
    private Vector3 razlika;
    public GameObject animacijaAparatPritisak;

    /// <summary>
    /// Picks up the cuff. It stores the pointer offset so the tool does not jump to the pointer,
    /// hides the shelf copy, and keeps the dragged copy's local pose for restoring on release. It
    /// also shows the placement guide with child 1 turned to 127.5 degrees.
    /// </summary>
    void PoceoMerenjePritiska(Vector3 pozMis)
    {
        DeaktivirajSveRuke();

        Vector3 mp = HudCamera.ScreenToWorldPoint(pozMis);
        razlika = mp - aparatZaPritisakZaMrdanje.transform.position;
        razlika.z = 0;

        boolPoceoMerenjePritiska = true;
        aparatZaPritisakPolica.SetActive(false);
        pocPozAparatZaPritisak = aparatZaPritisakZaMrdanje.transform.localPosition;
        pocRotAparatZaPritisak = aparatZaPritisakZaMrdanje.transform.localRotation;

        aparatZaPritisakZaMrdanje.SetActive(true);

        aparatZaPritisakPozicija.SetActive(true);
        aparatZaPritisakPozicija.transform.GetChild(1).transform.localRotation = Quaternion.Euler(0, 127.5f, 0);
    }

    /// <summary>
    /// On release, success means an x-y distance under 1 world unit between the dragged cuff and
    /// hudCamPozicijaAparatZaPritisak; z is zeroed so camera depth does not count. Either way the
    /// dragged copy returns to its stored pose and the shelf copy reappears.
    /// </summary>
    void ResetujMerenjePritiska(Vector3 pozicijaMisa)
    {
        boolPoceoMerenjePritiska = false;
        Vector3 razlikaIzmedjuObaObjekta = aparatZaPritisakZaMrdanje.transform.position - hudCamPozicijaAparatZaPritisak.transform.position;
        razlikaIzmedjuObaObjekta.z = 0;
        if (Vector3.Magnitude(razlikaIzmedjuObaObjekta) < 1f)
        {
            blokirajKlik = true;
            animacijaAparatPritisak.SetActive(true);
            animacijePregled.MeriPritisak();
            aparatZaPritisakPozicija.GetComponent<Animator>().SetBool("param", false);
            aparatZaPritisakPozicija.transform.GetChild(1).transform.localRotation = Quaternion.Euler(0, 3.7f, 0);
            // Started by name, so it can pass one float argument; korak moves to 1 at once, making
            // the thermometer the next valid start.
            StartCoroutine("CekajPaOmoguciklikPritisak", 2.3f);
            korak = 1;
            boolZavrsenoMerenjePritiska = true;
        }
        else
        {
            // A miss hides the guide and, in the first tutorial, shows the pressure hand again.
            aparatZaPritisakPozicija.SetActive(false);
            if(tutorialDo6Nivoa)
                UpaliRuku(ExamRoomHandTutorialType.Pritisak);
        }
        
        aparatZaPritisakPolica.SetActive(true);

        aparatZaPritisakZaMrdanje.transform.localPosition = pocPozAparatZaPritisak;
        aparatZaPritisakZaMrdanje.transform.localRotation = pocRotAparatZaPritisak;
        aparatZaPritisakZaMrdanje.SetActive(false);
    }

    /// <summary>
    /// Keeps the grab offset: tool position is the pointer's world point minus razlika, with z
    /// forced to 0. Example: grabbed with the pointer at (2,1) and the tool at (1.5,1), razlika is
    /// (0.5,0); the pointer at (3,2) then places the tool at (2.5,2).
    /// </summary>
    void MrdajAparatZaMerenjePritiska()
    {
        Vector3 mp = HudCamera.ScreenToWorldPoint(Input.mousePosition);
        Vector3 mpMrdanje = mp - razlika;
        mpMrdanje.z = 0;
        aparatZaPritisakZaMrdanje.transform.position = mpMrdanje;
    }

    /// <summary>
    /// After vreme seconds hides the guide's child 1. After 7 more seconds it ends the animation,
    /// shows the result dialog, leaves the cuff on the model and releases input. With the 2.3 s
    /// argument, input stays blocked for 9.3 s.
    /// </summary>
    IEnumerator CekajPaOmoguciklikPritisak(float vreme)
    {
        yield return new WaitForSeconds(vreme);
        aparatZaPritisakPozicija.transform.GetChild(1).gameObject.SetActive(false);
        yield return new WaitForSeconds(7f);
        animacijaAparatPritisak.SetActive(false);
        kojiZvuk.PustiZvukInterface(15); // dimni
        DialogPoslePritiska.SetActive(true);
        aparatZaPritisakNaModelu.SetActive(true);
        aparatZaPritisakPozicija.SetActive(false);
        blokirajKlik = false;

        if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "examroom_izmerio_pritisak");
    }
    #endregion // Pritisak

    #region Toplomer

    [Header("Toplomer")]
    public GameObject ToplomerPozicija;
    public GameObject ToplomerPolica;
    public GameObject ToplomerZaMrdanje;
    public GameObject ToplomerNaModelu;
    public Transform hudCamPozicijaToplomer;
    private bool boolPoceoToplomer;
    private bool boolZavrsenoToplomer;
    private Vector3 pocPozToplomer;
    private Quaternion pocRotToplomer;
    public GameObject toplomerAnim;
    public GameObject katanacNaUltrazvukOtkljucavaSeNaLvl10;

    /// <summary>
    /// Same pickup as the cuff, applied to the thermometer and its own stored pose.
    /// </summary>
    void PoceoToplomer(Vector3 pozMis)
    {
        DeaktivirajSveRuke();

        Vector3 mp = HudCamera.ScreenToWorldPoint(pozMis);
        razlika = mp - ToplomerZaMrdanje.transform.position;
        razlika.z = 0;

        boolPoceoToplomer = true;
        ToplomerPolica.SetActive(false);
        pocPozToplomer = ToplomerZaMrdanje.transform.localPosition;
        pocRotToplomer = ToplomerZaMrdanje.transform.localRotation;

        ToplomerZaMrdanje.SetActive(true);

        ToplomerPozicija.SetActive(true);
    }

    /// <summary>
    /// Release check with the same 1-unit x-y radius around hudCamPozicijaToplomer; the dragged
    /// copy is always restored afterwards.
    /// </summary>
    void ResetujToplomer(Vector3 pozicijaMisa)
    {
        boolPoceoToplomer = false;
        Vector3 razlikaIzmedjuObaObjekta = ToplomerZaMrdanje.transform.position - hudCamPozicijaToplomer.transform.position;
        razlikaIzmedjuObaObjekta.z = 0;
        if (Vector3.Magnitude(razlikaIzmedjuObaObjekta) < 1f)
        {
            blokirajKlik = true;
            toplomerAnim.SetActive(true);
            kojiZvuk.PustiZvukInterface(13); // termometar
            animacijePregled.MeriTemperaturu();
            ToplomerPozicija.GetComponent<Animator>().SetBool("param", false);
            StartCoroutine("CekajPaOmoguciklikToplomer", 1.3f);

            // The next step is 3 (tape measure) in the first tutorial or below level 6, which
            // skips the stethoscope; otherwise it is 2.
            if (tutorialDo6Nivoa || Konstante.level < 6)
                korak = 3;
            else
                korak = 2;

            boolZavrsenoToplomer = true;
        }
        else
        {
            ToplomerPozicija.SetActive(false);
            if(tutorialDo6Nivoa)
                UpaliRuku(ExamRoomHandTutorialType.Toplomer);
        }

        ToplomerPolica.SetActive(true);
        ToplomerZaMrdanje.transform.localPosition = pocPozToplomer;
        ToplomerZaMrdanje.transform.localRotation = pocRotToplomer;
        ToplomerZaMrdanje.SetActive(false);
    }

    void MrdajToplomer()
    {
        Vector3 mp = HudCamera.ScreenToWorldPoint(Input.mousePosition);
        Vector3 mpMrdanje = mp - razlika;
        mpMrdanje.z = 0;
        ToplomerZaMrdanje.transform.position = mpMrdanje;
    }

    /// <summary>
    /// Waits vreme plus 5 seconds, 6.3 s with the 1.3 s argument, before showing the result dialog
    /// and leaving the thermometer on the model.
    /// </summary>
    IEnumerator CekajPaOmoguciklikToplomer(float vreme)
    {
        yield return new WaitForSeconds(vreme);
        yield return new WaitForSeconds(5f);
        toplomerAnim.SetActive(false);
        kojiZvuk.PustiZvukInterface(15); // dimni
        DialogPosleToplomera.SetActive(true);
        ToplomerNaModelu.SetActive(true);
        ToplomerPozicija.SetActive(false);
        blokirajKlik = false;

        if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "examroom_toplomer");
    }

    #endregion // Toplomer

    #region TubaGel

    [Header("Gel Tuba")]
    public GameObject GelNaTeluParent;
    public GameObject GelPozicija;
    public GameObject GelPolica;
    public GameObject GelZaMrdanje;
    public Transform hudCamPozicijaGel;
    private bool boolPoceoTubaGel;
    private bool boolZavrsenoTubaGel;
    private Vector3 pocPozGel;
    private Quaternion pocRotGel;

    /// <summary>
    /// Before the pickup, moves, rotates and scales the gel on the body to the preset matching the
    /// current belly weight. Weights are compared by exact float equality, so a value such as 75
    /// falls to the last preset.
    /// </summary>
    void PoceoTubaGel(Vector3 pozMis)
    {
        // prilagodjava se u odnosu na blendshape koji trenutno ima
        if (Konstante.BellyBlendShapeWeight == 60f)
        {
            GelNaTeluParent.transform.localPosition = pozicijaGela0;
            GelNaTeluParent.transform.localRotation = Quaternion.Euler(rotacijaGela0);
            GelNaTeluParent.transform.localScale = skalaGela0;
        }
        else if (Konstante.BellyBlendShapeWeight == 70f)
        {
            GelNaTeluParent.transform.localPosition = pozicijaGela20;
            GelNaTeluParent.transform.localRotation = Quaternion.Euler(rotacijaGela20);
            GelNaTeluParent.transform.localScale = skalaGela20;
        }
        else if (Konstante.BellyBlendShapeWeight == 80f)
        {
            GelNaTeluParent.transform.localPosition = pozicijaGela40;
            GelNaTeluParent.transform.localRotation = Quaternion.Euler(rotacijaGela40);
            GelNaTeluParent.transform.localScale = skalaGela40;
        }
        else if (Konstante.BellyBlendShapeWeight == 90f)
        {
            GelNaTeluParent.transform.localPosition = pozicijaGela60;
            GelNaTeluParent.transform.localRotation = Quaternion.Euler(rotacijaGela60);
            GelNaTeluParent.transform.localScale = skalaGela60;
        }
        else if (Konstante.BellyBlendShapeWeight == 100f)
        {
            GelNaTeluParent.transform.localPosition = pozicijaGela80;
            GelNaTeluParent.transform.localRotation = Quaternion.Euler(rotacijaGela80);
            GelNaTeluParent.transform.localScale = skalaGela80;
        }
        else
        {
            GelNaTeluParent.transform.localPosition = pozicijaGela100;
            GelNaTeluParent.transform.localRotation = Quaternion.Euler(rotacijaGela100);
            GelNaTeluParent.transform.localScale = skalaGela100;
        }



        DeaktivirajSveRuke();

        Vector3 mp = HudCamera.ScreenToWorldPoint(pozMis);
        razlika = mp - GelZaMrdanje.transform.position;
        razlika.z = 0;

        boolPoceoTubaGel = true;
        GelPolica.SetActive(false);
        pocPozGel = GelZaMrdanje.transform.localPosition;
        pocRotGel = GelZaMrdanje.transform.localRotation;

        GelZaMrdanje.SetActive(true);

        GelPozicija.SetActive(true);
    }

    /// <summary>
    /// A drop within 1 unit sets korak to 5, so the gel on the body becomes the next target; a miss
    /// shows the gel-tube hand only in the third tutorial.
    /// </summary>
    void ResetujTubaGel(Vector3 pozicijaMisa)
    {
        boolPoceoTubaGel = false;
        Vector3 razlikaIzmedjuObaObjekta = GelZaMrdanje.transform.position - hudCamPozicijaGel.transform.position;
        razlikaIzmedjuObaObjekta.z = 0;
        if (Vector3.Magnitude(razlikaIzmedjuObaObjekta) < 1f)
        {
            blokirajKlik = true;
            GelPozicija.GetComponent<Animator>().SetBool("param", false);
            StartCoroutine("CekajPaOmoguciklikTubaGel", 1.3f);
            korak = 5;
            boolZavrsenoTubaGel = true;
        }
        else
        {
            GelPozicija.SetActive(false);
            if(tutorialOd10Nivoa)
                UpaliRuku(ExamRoomHandTutorialType.GelTuba);
        }

        GelPolica.SetActive(true);
        GelZaMrdanje.transform.localPosition = pocPozGel;
        GelZaMrdanje.transform.localRotation = pocRotGel;
        GelZaMrdanje.SetActive(false);
    }

    void MrdajTubaGel()
    {
        Vector3 mp = HudCamera.ScreenToWorldPoint(Input.mousePosition);
        Vector3 mpMrdanje = mp - razlika;
        mpMrdanje.z = 0;
        GelZaMrdanje.transform.position = mpMrdanje;
    }

    /// <summary>
    /// The code before the first yield runs as soon as the coroutine starts, so the gel animation
    /// and the gel on the body appear at once. After vreme seconds the guide hides, input unlocks
    /// and the third tutorial points at the gel.
    /// </summary>
    IEnumerator CekajPaOmoguciklikTubaGel(float vreme)
    {
        animacijePregled.StaviGelPocetak();
        GelNaTeluParent.SetActive(true);
        yield return new WaitForSeconds(vreme);

        if (tutorialOd10Nivoa)
            UpaliRuku(ExamRoomHandTutorialType.Gel);

        GelPozicija.SetActive(false);
        blokirajKlik = false;
    }
    #endregion // TubaGel

    #region RazmazivanjeGela

    float max0 = 0f;
    float max1 = 0f;
    float max2 = 0f;
    float max3 = 0f;
    private Vector3 pocetnaPozicijaKlikaNaGel;
    private bool boolPoceoRazmazivanjeGela;
    private bool boolZavrsenoRazmazivanjeGela;

    /// <summary>
    /// Starts spreading. It disables the gel's Animator so the Animator does not overwrite the
    /// weight and scale this script sets on child 0. It then resets blend shape 0 to 0 and the
    /// scale to 1, and stores the press point as the first reference.
    /// </summary>
    void PoceoRazmazivanjeGela(Vector3 pozMis)
    {
        DeaktivirajSveRuke();
        GelNaTeluParent.GetComponent<Animator>().enabled = false;
        GelNaTeluParent.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, 0);
        GelNaTeluParent.transform.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
        pocetnaPozicijaKlikaNaGel = HudCamera.ScreenToWorldPoint(pozMis);
        boolPoceoRazmazivanjeGela = true;
    }

    /// <summary>
    /// Becomes true after the first RazmazujGel call and is never cleared, so later calls measure
    /// each move from the previous frame's point.
    /// </summary>
    bool setovaoPrethodnuPozicijuKlika = false;
    private Vector3 trenutnaPozicijaKlika = new Vector3();
    private float vrednostZaBShape0 = 0f;

    /// <summary>
    /// Adds 50 times the pointer's world movement since the last frame, capped at 0.03 per frame,
    /// to the gel blend weight, clamped to 100. Above 95, spreading ends. At the cap each frame
    /// adds 1.5, so at least 64 frames of fast movement are needed (64 × 1.5 = 96).
    /// </summary>
    void RazmazujGel(Vector3 pozMis)
    {
        if (!setovaoPrethodnuPozicijuKlika)
        {
            setovaoPrethodnuPozicijuKlika = true;
        }
        else
        {
            pocetnaPozicijaKlikaNaGel = trenutnaPozicijaKlika;
        }

        trenutnaPozicijaKlika = HudCamera.ScreenToWorldPoint(pozMis);
        Vector3 razlikaIzmedjuDvaPomeranja = trenutnaPozicijaKlika - pocetnaPozicijaKlikaNaGel;
        float moguciPomeraj = Vector3.Magnitude(razlikaIzmedjuDvaPomeranja);

        if (moguciPomeraj > 0.03f)
            moguciPomeraj = 0.03f;

        vrednostZaBShape0 += 50 * moguciPomeraj;

        if (vrednostZaBShape0 > 100f)
        {
            vrednostZaBShape0 = 100f;
        }

        GelNaTeluParent.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, vrednostZaBShape0);

        if (vrednostZaBShape0 > 95f)
        {
            GelNaTeluParent.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, 100f);
            ZavrsioRazmazivanjeGela(pozMis);
        }
    }

    /// <summary>
    /// Finishes the gel: plays the end animation, stops the spreading drag, sets korak to 6 for the
    /// probe and fixes the blend weight at 100.
    /// </summary>
    void ZavrsioRazmazivanjeGela(Vector3 pozMis)
    {
        animacijePregled.StaviGelKraj();
        boolPoceoRazmazivanjeGela = false;
        korak = 6;
        boolZavrsenoRazmazivanjeGela = true;
        GelNaTeluParent.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, 100f);
    }

    void ProveriRazmazivanjeGela()
    {
        StartCoroutine("ProveriRazmazivanjeGelaTut");
    }

    /// <summary>
    /// On release during spreading, waits 0.2 s, then in the third tutorial points at the probe if
    /// spreading finished, or at the gel again if it did not.
    /// </summary>
    IEnumerator ProveriRazmazivanjeGelaTut()
    {
        yield return new WaitForSeconds(0.2f);
        if (boolZavrsenoRazmazivanjeGela)
        {
            if (tutorialOd10Nivoa)
                UpaliRuku(ExamRoomHandTutorialType.Sonda);
        }
        else
        {
            if (tutorialOd10Nivoa)
                UpaliRuku(ExamRoomHandTutorialType.Gel);
        }
    }
    #endregion // RazmazivanjeGela

    #region Sonda

    [Header("Sonda")]
    public GameObject SondaPozicija;
    public GameObject SondaPolica;
    public GameObject SondaZaMrdanje;
    public Transform hudCamPozicijaSonda;
    private bool boolPoceoSonda;
    private bool boolZavrsenoSonda;
    private Vector3 pocPozSonda;
    private Quaternion pocRotSonda;
    public GameObject slikaMonitor;
    /// <summary>
    /// Probe timing: the time of entry into the inner zone (0 means outside), time banked from
    /// earlier visits, and the total used to decide success.
    /// </summary>
    private float _vremeUlaskaUZonuSonda = 0f,
                _vremeProvedenoUZoniSondaPom =0f,
                _vremeProvedenoUZoniSondaSaldo=0f;

    /// <summary>
    /// Picks up the probe the same way as the other tools.
    /// </summary>
    void PoceoSonda(Vector3 pozMis)
    {
        DeaktivirajSveRuke();

        Vector3 mp = HudCamera.ScreenToWorldPoint(pozMis);
        razlika = mp - SondaZaMrdanje.transform.position;
        razlika.z = 0;

        boolPoceoSonda = true;
        SondaPolica.SetActive(false);
        pocPozSonda = SondaZaMrdanje.transform.localPosition;
        pocRotSonda = SondaZaMrdanje.transform.localRotation;

        SondaZaMrdanje.SetActive(true);

        SondaPozicija.SetActive(true);
    }

    /// <summary>
    /// Releasing the probe always returns it to the shelf. If it was inside the zone, the time
    /// since entry is banked first, so time adds up across several drags.
    /// </summary>
    void ResetujSondu(Vector3 pozicijaMisa)
    {
        boolPoceoSonda = false;
        Vector3 razlikaIzmedjuObaObjekta = SondaZaMrdanje.transform.position - hudCamPozicijaSonda.transform.position;
        razlikaIzmedjuObaObjekta.z = 0;
        if (_vremeUlaskaUZonuSonda != 0)
            _vremeProvedenoUZoniSondaPom += Time.time - _vremeUlaskaUZonuSonda;
        _vremeUlaskaUZonuSonda = 0;
        SondaPozicija.SetActive(false);
        SondaPolica.SetActive(true);
        SondaZaMrdanje.transform.localPosition = pocPozSonda;
        SondaZaMrdanje.transform.localRotation = pocRotSonda;
        SondaZaMrdanje.SetActive(false);

        if (tutorialOd10Nivoa && !boolZavrsenoSonda)
            UpaliRuku(ExamRoomHandTutorialType.Sonda);
    }

    /// <summary>
    /// Moves the probe, turns it to face the target, and tracks time near the target. Entering
    /// within 0.9 units starts the timer and the probe sound. Staying within 1.8 units keeps a
    /// started timer running, so the 0.9 to 1.8 band only continues a visit. Leaving past 1.8 banks
    /// the time. The scan completes once the running plus banked total passes 4 s.
    /// </summary>
    void MrdajSondu()
    {
        Vector3 mp = HudCamera.ScreenToWorldPoint(Input.mousePosition);
        Vector3 mpMrdanje = mp - razlika;
        mpMrdanje.z = 0;

        SondaZaMrdanje.transform.position = mpMrdanje;
        SondaZaMrdanje.transform.LookAt(hudCamPozicijaSonda);

        Vector3 razlikaIzmedjuObaObjekta = SondaZaMrdanje.transform.position - hudCamPozicijaSonda.transform.position;
        razlikaIzmedjuObaObjekta.z = 0;

        if (Vector3.Magnitude(razlikaIzmedjuObaObjekta) < 0.9f && _vremeUlaskaUZonuSonda == 0)
        {
            kojiZvuk.PustiZvukInterface(14); // sonda za monitor
            SondaPozicija.SetActive(false);
            _vremeUlaskaUZonuSonda = Time.time;
        }
        else if (Vector3.Magnitude(razlikaIzmedjuObaObjekta) < 1.8f && _vremeUlaskaUZonuSonda != 0)
        {
            // Example: 2.5 s banked from an earlier visit plus 1.6 s in the current one gives 4.1
            // s, which passes the 4 s limit.
            _vremeProvedenoUZoniSondaSaldo = Time.time - _vremeUlaskaUZonuSonda + _vremeProvedenoUZoniSondaPom;
            if (_vremeProvedenoUZoniSondaSaldo > 4)
            {
                kojiZvuk.ZaustaviJedanZvuk(14);
                blokirajKlik = true;
                boolZavrsenoSonda = true;
                StartCoroutine("CekajPaOmoguciklikSonda", 3.3f);
                slikaMonitor.SetActive(true);
                // Called after boolZavrsenoSonda is set, so it returns the probe without showing
                // the probe hint. It also clears the drag flag, so MrdajSondu stops running.
                ResetujSondu(mp);
                animacijePregled.GledaUMonitor();
            }
        }
        else if (Vector3.Magnitude(razlikaIzmedjuObaObjekta) > 1.8f && _vremeUlaskaUZonuSonda != 0)
        {
            kojiZvuk.ZaustaviJedanZvuk(14);
            SondaPozicija.SetActive(true);
            _vremeProvedenoUZoniSondaPom += Time.time - _vremeUlaskaUZonuSonda;
            _vremeUlaskaUZonuSonda = 0;
        }
    }

    /// <summary>
    /// After vreme seconds shows the ultrasound result, sets korak 7 for vitamins, hides the gel on
    /// the body and clears all probe timers.
    /// </summary>
    IEnumerator CekajPaOmoguciklikSonda(float vreme)
    {
        yield return new WaitForSeconds(vreme);
        kojiZvuk.PustiZvukInterface(15); // dimni
        DialogPosleUltrazvuka.SetActive(true);
        korak = 7;
        GelNaTeluParent.gameObject.SetActive(false);
        _vremeUlaskaUZonuSonda = 0;
        _vremeProvedenoUZoniSondaPom = 0;
        _vremeProvedenoUZoniSondaSaldo = 0;
        SondaPozicija.SetActive(false);
        blokirajKlik = false;

        if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "examroom_ultrazvuk");
    }


    #endregion // Sonda

    #region Metar

    [Header("Metar")]
    public GameObject MetarPozicija;
    public GameObject MetarPolica;
    private bool boolPoceoMetar;
    private bool boolZavrsenoMetar;

    void PoceoMetar(Vector3 pozMis)
    {
    }


    /// <summary>
    /// The tape measure is not dragged: a click on Metar_Kol at korak 3 runs this. When kojiZvuk is
    /// assigned, it plays sound 8 twice, 0.1 s and 1.1 s later.
    /// </summary>
    void IzmeriStomak()
    {
        DeaktivirajSveRuke();

        boolPoceoMetar = true;
        MetarPolica.SetActive(false);
        MetarPozicija.SetActive(true);

        blokirajKlik = true;
        StartCoroutine("MerenjeStomaka");
        if (kojiZvuk != null)
        {
            kojiZvuk.PustiZvukSaKasnjenjemFunkcija(8, 0.1f);
            kojiZvuk.PustiZvukSaKasnjenjemFunkcija(8, 1.1f);
        }
    }

    /// <summary>
    /// After 2 s shows the result. The next step is vitamins (7) below level 10, otherwise the gel
    /// tube (4).
    /// </summary>
    IEnumerator MerenjeStomaka()
    {
        yield return new WaitForSeconds(2f);
        kojiZvuk.PustiZvukInterface(15); // dimni
        DialogPosleMetra.SetActive(true);
        if (Konstante.level < 10)
        {
            korak = 7;
        }
        else
            korak = 4;

        boolPoceoMetar = false;
        boolZavrsenoMetar = true;

        MetarPolica.SetActive(true);
        MetarPozicija.SetActive(false);

        blokirajKlik = false;

        if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "examroom_metar");
    }

    #endregion // Metar

    #region Stetoskop

    [Header("Stetoskop")]
    public GameObject katanacNaStetoskopOtkljucavaSeNaLvl6;
    public GameObject StetoskopPozicija;
    public GameObject StetoskopPolica;
    public GameObject StetoskopZaMrdanje;
    public Transform hudCamPozicijaStetoskop;
    private bool boolPoceoStetoskop;
    private bool boolZavrsenoStetoskop;
    private Vector3 pocPozStetoskop;
    private Quaternion pocRotStetoskop;
    public GameObject srceAnimacija;

    /// <summary>
    /// Picks up the stethoscope like the other tools and schedules sound 12 one second later.
    /// </summary>
    void PoceoStetoskop(Vector3 pozMis)
    {
        DeaktivirajSveRuke();

        Vector3 mp = HudCamera.ScreenToWorldPoint(pozMis);
        razlika = mp - StetoskopZaMrdanje.transform.position;
        razlika.z = 0;

        boolPoceoStetoskop = true;
        StetoskopPolica.SetActive(false);
        pocPozStetoskop = StetoskopZaMrdanje.transform.localPosition;
        pocRotStetoskop = StetoskopZaMrdanje.transform.localRotation;

        StetoskopZaMrdanje.SetActive(true);

        StetoskopPozicija.SetActive(true);

        if (kojiZvuk != null)
            kojiZvuk.PustiZvukSaKasnjenjemFunkcija(12, 1f);

    }

    /// <summary>
    /// Success sets korak 3 so the tape measure follows; srceAnimacija is optional and is only
    /// touched when assigned.
    /// </summary>
    void ResetujStetoskop(Vector3 pozicijaMisa)
    {
        boolPoceoStetoskop = false;
        Vector3 razlikaIzmedjuObaObjekta = StetoskopZaMrdanje.transform.position - hudCamPozicijaStetoskop.transform.position;
        razlikaIzmedjuObaObjekta.z = 0;
        if (Vector3.Magnitude(razlikaIzmedjuObaObjekta) < 1f)
        {
            blokirajKlik = true;
           
            if(srceAnimacija != null)
                srceAnimacija.SetActive(true);
            StetoskopPozicija.GetComponent<Animator>().SetBool("param", false);
            StartCoroutine("CekajPaOmoguciklikStetoskop", 3.8f);
            korak = 3;
            boolZavrsenoStetoskop = true;
        }
        else
        {
            if(tutorialOd6Do10Nivoa)
                UpaliRuku(ExamRoomHandTutorialType.Stetoskop);

            StetoskopPozicija.SetActive(false);
        }

        StetoskopPolica.SetActive(true);
        StetoskopZaMrdanje.transform.localPosition = pocPozStetoskop;
        StetoskopZaMrdanje.transform.localRotation = pocRotStetoskop;
        StetoskopZaMrdanje.SetActive(false);
    }

    void MrdajStetoskop()
    {
        Vector3 mp = HudCamera.ScreenToWorldPoint(Input.mousePosition);
        Vector3 mpMrdanje = mp - razlika;
        mpMrdanje.z = 0;
        StetoskopZaMrdanje.transform.position = mpMrdanje;
    }

    /// <summary>
    /// After vreme seconds, 3.8 s here, hides the heart animation, shows the result dialog and
    /// frees input.
    /// </summary>
    IEnumerator CekajPaOmoguciklikStetoskop(float vreme)
    {
        yield return new WaitForSeconds(vreme);
        if(srceAnimacija != null)
            srceAnimacija.SetActive(false);

        kojiZvuk.PustiZvukInterface(15); // dimni
        DialogPosleStetoskopa.SetActive(true);
        StetoskopPozicija.SetActive(false);
        blokirajKlik = false;

        if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "examroom_stetoskop");
    }
    #endregion // Stetoskop

    #region Vitamini

    [Header("Vitamini")]
    public GameObject VitaminiPozicija;
    public GameObject VitaminiPolica;
    public GameObject VitaminiZaMrdanje;
    public Transform hudCamPozicijaVitamini;
    public GameObject tabletaVitamin;
    public GameObject novcicEfekat;
    public Transform pozicijaUsta;
    private bool boolPoceoVitamini;
    private bool boolZavrsenoVitamini;
    private Vector3 pocPozVitamini;
    private Quaternion pocRotVitamini;

    /// <summary>
    /// Same pickup as the other tools, for the vitamin bottle.
    /// </summary>
    void PoceoVitamini(Vector3 pozMis)
    {
        DeaktivirajSveRuke();

        Vector3 mp = HudCamera.ScreenToWorldPoint(pozMis);
        razlika = mp - VitaminiZaMrdanje.transform.position;
        razlika.z = 0;

        boolPoceoVitamini = true;
        VitaminiPolica.SetActive(false);
        pocPozVitamini = VitaminiZaMrdanje.transform.localPosition;
        pocRotVitamini = VitaminiZaMrdanje.transform.localRotation;

        VitaminiZaMrdanje.SetActive(true);

        VitaminiPozicija.SetActive(true);
    }

    /// <summary>
    /// This release has no distance check: any release after a press on Vitamins_Kol at korak 7
    /// counts. It activates the placement guide and starts the drinking sequence.
    /// </summary>
    void ResetujVitamini(Vector3 pozicijaMisa)
    {
        DeaktivirajSveRuke();

        boolPoceoVitamini = false;

        blokirajKlik = true;
        VitaminiPozicija.SetActive(true);
        VitaminiPozicija.GetComponent<Animator>().SetBool("param", false);

        StartCoroutine("CekajPaOmoguciklikVitamini", 1f);
        boolZavrsenoVitamini = true;
    }

    /// <summary>
    /// Press and release positions in screen pixels; vremeKlika is the Time.time of the last
    /// accepted click and delays the idle hint by 2 s.
    /// </summary>
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    private float vremeKlika;
    /// <summary>
    /// True while the pointer is held after a press that hit nothing in either camera; it drives
    /// the character following the finger.
    /// </summary>
    private bool drziPristisnuto = false;

    void MrdajVitamine()
    {
        Vector3 mp = HudCamera.ScreenToWorldPoint(Input.mousePosition);
        Vector3 mpMrdanje = mp - razlika;
        mpMrdanje.z = 0;
        VitaminiZaMrdanje.transform.position = mpMrdanje;
    }

    /// <summary>
    /// Shows the pill and the drinking animation after vreme seconds and hides the pill after
    /// another vreme. It then sets korak 8, which has no hint, and stores a per-level key marking
    /// the exam as done.
    /// </summary>
    IEnumerator CekajPaOmoguciklikVitamini(float vreme)
    {
        yield return new WaitForSeconds(vreme);
        tabletaVitamin.SetActive(true);
        animacijePregled.PijeVitamine();

        yield return new WaitForSeconds(vreme);
        tabletaVitamin.SetActive(false);
        kojiZvuk.PustiZvukInterface(15); // dimni
        DialogPosleVitamina.SetActive(true);
        korak = 8;
        VitaminiPozicija.SetActive(false);
        blokirajKlik = false;
        PlayerPrefs.SetString("Ordinacija" + Konstante.level, "bila");
        if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "examroom_vitamini");
    }

    #endregion // Vitamini

    #region Input

    void Update()
    {
        // On a press, the HUD result is checked first: a HUD hit only presses that button.
        // Otherwise a 3D hit starts the matching tool if its step is current, and no hit at all
        // starts finger-following after a short hold.
        if (Input.GetMouseButtonDown(0) && !blokirajKlik)
        {
            animacijePregled.UgasiSlusanje(string.Empty);
            PozicijaMisPocetna = Input.mousePosition;
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == string.Empty)
                {
                    drziPristisnuto = true;
                    StartCoroutine("ProveriDrzanjePrsta");
                }
                else
                {
                    if (rez3dKamera == "Pritisak_Kol" && !boolZavrsenoMerenjePritiska && korak == 0)
                    {
                        kojiZvuk.PustiZvukInterface(0);
                        PoceoMerenjePritiska(Input.mousePosition);
                    }

                    if (rez3dKamera == "Toplomer_Kol" && !boolZavrsenoToplomer && korak == 1)
                    {
                        kojiZvuk.PustiZvukInterface(0);
                        PoceoToplomer(Input.mousePosition);
                    }

                    if (rez3dKamera == "Gel_Kol" && !boolZavrsenoTubaGel && korak == 4)
                    {
                        kojiZvuk.PustiZvukInterface(0);
                        PoceoTubaGel(Input.mousePosition);
                    }

                    if (rez3dKamera == "GelParent_Kol" && !boolPoceoRazmazivanjeGela && korak == 5)
                    {
                        kojiZvuk.PustiZvukInterface(0);
                        PoceoRazmazivanjeGela(Input.mousePosition);
                    }

                    if (rez3dKamera == "Sonda_Kol" && !boolZavrsenoSonda && korak == 6)
                    {
                        kojiZvuk.PustiZvukInterface(0);
                        PoceoSonda(Input.mousePosition);
                    }

                    if (rez3dKamera == "Stetoskop_Kol" && !boolZavrsenoStetoskop && korak == 2)
                    {
                        kojiZvuk.PustiZvukInterface(0);
                        PoceoStetoskop(Input.mousePosition);
                    }

                    if (rez3dKamera == "Vitamins_Kol" && !boolZavrsenoVitamini && korak == 7)
                    {
                        // Only the flag is set here; the drinking happens on release in
                        // ResetujVitamini, and the per-frame branch for vitamins does nothing.
                        boolPoceoVitamini = true;

                    }
                }
            }
            else
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }

        else if (Input.GetMouseButtonUp(0))
        {
            // On release, the first drag flag found set, in this order, handles the release and
            // returns, so the per-frame movement below is skipped for this frame.
            PozicijaMisKrajnja = Input.mousePosition;

            string rez2dKamera3 = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKamera3 = RaycastFunct3DCamera(Input.mousePosition);
            drziPristisnuto = false;
            StopCoroutine("ProveriDrzanjePrsta");
            if (boolPoceoMerenjePritiska)
            {
                ResetujMerenjePritiska( PozicijaMisKrajnja);
                return;
            }
            else if (boolPoceoToplomer)
            {
                ResetujToplomer( PozicijaMisKrajnja);
                return;
            }
            else if (boolPoceoTubaGel)
            {
                ResetujTubaGel( PozicijaMisKrajnja);
                return;
            }
            else if (boolPoceoRazmazivanjeGela)
            {
                // Spreading is not reset on release; only the delayed tutorial check runs.
                ProveriRazmazivanjeGela();
                return;
            }
            else if (boolPoceoSonda && !boolZavrsenoSonda)
            {
                ResetujSondu( PozicijaMisKrajnja);
                return;
            }
            else if (boolPoceoStetoskop)
            {
                ResetujStetoskop(PozicijaMisKrajnja);
                return;
            }
            else if (boolPoceoVitamini)
            {
                kojiZvuk.PustiZvukInterface(0);
                ResetujVitamini( PozicijaMisKrajnja);
                return;
            }
            else if (rez2dKamera == string.Empty && !blokirajKlik)
            {
                // Without a drag, a release counts as a 3D click only when it hits the same
                // non-empty name as the press; rez2dKamera here is still the press result.
                if (rez3dKamera3 == rez3dKamera && rez3dKamera3 != string.Empty)
                {
                    KlikNa3DObjekat(rez3dKamera3);
                }
                else
                {
                    animacijePregled.PustiIdle();
                }
            }
            else if (!blokirajKlik)
            {
                if (rez2dKamera3 == rez2dKamera)
                {
                    KlikNa2DObjekat(rez2dKamera3);
                }

                // The button's pressed state is cleared even when the release missed it.
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }

        // At most one branch runs per frame: move the active tool, spread gel, follow the finger,
        // or check for the idle hint.
        if (boolPoceoMerenjePritiska)
        {
            MrdajAparatZaMerenjePritiska();
        }
        else if (boolPoceoToplomer)
        {
            MrdajToplomer();
        }
        else if (boolPoceoTubaGel)
        {
            MrdajTubaGel();
        }
        else if (boolPoceoRazmazivanjeGela)
        {
            RazmazujGel(Input.mousePosition);
        }
        else if (boolPoceoSonda)
        {
            MrdajSondu();
        }
        else if (boolPoceoStetoskop)
        {
            MrdajStetoskop();
        }
        else if (boolPoceoVitamini)
        {
        }
        else if (drziPristisnuto)
        {
            // Finger-following passes the pointer's world offset from pozicijaUsta, divided by
            // 1.5, to the two follow animations; for example, an x offset of 3 gives 2.
            Vector2 PocMis = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);

            Vector3 mp = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 pozMis = new Vector2(mp.x, mp.y);

            float xDneca = pozMis.x - PocMis.x;
            float yDneca = pozMis.y - PocMis.y;
            animacijePregled.PratiPrstVod(xDneca/1.5f);
            animacijePregled.PratiPrstUsp(yDneca/1.5f);
        }
        else if (!blokirajKlik)
        {
            // Idle hint: with nothing held, more than 2 s since the last accepted click and no
            // hand or dialog showing, shows the hand for the current korak; korak 8 shows none.
            if (!drziPristisnuto && vremeKlika + 2f < Time.time && !JelAktivnaNekaRuka())
            {
                if (korak == 0)
                    UpaliRuku(ExamRoomHandTutorialType.Pritisak);
                else if (korak == 1)
                    UpaliRuku(ExamRoomHandTutorialType.Toplomer);
                else if (korak == 2)
                    UpaliRuku(ExamRoomHandTutorialType.Stetoskop);
                else if (korak == 3)
                    UpaliRuku(ExamRoomHandTutorialType.Metar);
                else if (korak == 4)
                    UpaliRuku(ExamRoomHandTutorialType.GelTuba);
                else if (korak == 5)
                    UpaliRuku(ExamRoomHandTutorialType.Gel);
                else if (korak == 6)
                    UpaliRuku(ExamRoomHandTutorialType.Sonda);
                else if (korak == 7)
                    UpaliRuku(ExamRoomHandTutorialType.Vitamini);
            }
        }

        // Each Up-arrow release advances testInt through 1 to 9 and then back to 0, and plays the
        // animation for that value; 0, 1 and 2 all play idle.
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            testInt++;
            if (testInt == 10)
                testInt = 0;

            switch (testInt)
            {
                case 0:
                   
                    animacijePregled.PustiIdle();
                    
                    break;
                case 1:
                    animacijePregled.PustiIdle();
                    
                    break;
                case 2:
                    animacijePregled.PustiIdle();
                    
                    break;
                case 3:
                    animacijePregled.PijeVitamine();
                    break;
                case 4:
                    animacijePregled.MeriTemperaturu();
                    break;
                case 5:
                    animacijePregled.GledaUMonitor();
                    break;
                case 6:
                    animacijePregled.MeriPritisak();
                    break;
                case 7:
                    animacijePregled.StaviGelPocetak();
                    break;
                case 8:
                    animacijePregled.StaviGelSredina();
                    break;
                case 9:
                    animacijePregled.StaviGelKraj();
                    break;
            }
        }

    }

    /// <summary>
    /// Treats the hold as finger-following only if the pointer is still down after 0.3 s; Update
    /// stops this coroutine by name on release.
    /// </summary>
    private IEnumerator ProveriDrzanjePrsta()
    {
        yield return new WaitForSeconds(0.3f);
        // zove se prelazak u drzanje sa praceniej
        if (drziPristisnuto)
        {
            Debug.Log("zove prelazak u dzveranje unaokolo");
            animacijePregled.PustiAnimPracenjePrsta();
        }
    }

    /// <summary>
    /// Ignored while the shop is open; otherwise records the click time, and only the tape measure
    /// at korak 3 acts.
    /// </summary>
    void KlikNa3DObjekat(string imeObjekta)
    {
        if (shopCeo.activeInHierarchy)
        {
            return;
        }

        vremeKlika = Time.time;

        if(imeObjekta == "Metar_Kol" && korak == 3)
        {
            IzmeriStomak();
        }
    }

    /// <summary>
    /// Handles HUD clicks and is ignored while the shop is open. Each dialog answers to its own
    /// name or that name with Kol; a click closes it, may grant coins, and points the hand at the
    /// next tool.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (shopCeo.activeInHierarchy)
        {
            return;
        }

        vremeKlika = Time.time;
        if (imeObjekta == "CloseDugme")
        {
            kojiZvuk.PustiZvukInterface(0);
            Loader.SetActive(true);
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kojiZvuk.PustiZvukInterface(0);
            shopCeo.SetActive(true);
        }
        else if(imeObjekta == "DialogTut1Kol" || imeObjekta == "DialogTut1")
        {
            tutDialog1.SetActive(false);
            UpaliRuku(ExamRoomHandTutorialType.Pritisak);
        }
        else if (imeObjekta == "DialogPoslePritiskaKol" || imeObjekta == "DialogPoslePritiska")
        {
            Debug.Log("Dodaj Novcice 1");
            DodajCoins(0);
            DialogPoslePritiska.SetActive(false);
            UpaliRuku(ExamRoomHandTutorialType.Toplomer);
        }
        else if (imeObjekta == "DialogPosleToplomeraKol" || imeObjekta == "DialogPosleToplomera")
        {
            Debug.Log("Dodaj Novcice 2");
            DodajCoins(1);
            DialogPosleToplomera.SetActive(false);
            // Below level 6 the hint skips the stethoscope and goes to the tape measure, matching
            // the korak of 3 set in ResetujToplomer at those levels.
            if(Konstante.level < 6)
                UpaliRuku(ExamRoomHandTutorialType.Metar);
            else
                UpaliRuku(ExamRoomHandTutorialType.Stetoskop);
        }
        else if (imeObjekta == "DialogTut2Kol" || imeObjekta == "DialogTut2")
        {
            tutDialog2.SetActive(false);
            UpaliRuku(ExamRoomHandTutorialType.Stetoskop);
        }
        else if (imeObjekta == "DialogPosleStetoskopaKol" || imeObjekta == "DialogPosleStetoskopa")
        {
            Debug.Log("Dodaj Novcice 3");
            DodajCoins(2);
            DialogPosleStetoskopa.SetActive(false);
            if (tutorialOd6Do10Nivoa)
                StartCoroutine("UpaliRukuMetarPosle", 1.5f);
        }
        else if (imeObjekta == "DialogPosleMetraKol" || imeObjekta == "DialogPosleMetra")
        {
            Debug.Log("Dodaj Novcice 4");
            DodajCoins(3);
            DialogPosleMetra.SetActive(false);
            // Below level 10 the hint goes to vitamins, otherwise to the gel tube, matching the
            // korak set in MerenjeStomaka.
            if (Konstante.level < 10)
                UpaliRuku(ExamRoomHandTutorialType.Vitamini);
            else
                UpaliRuku(ExamRoomHandTutorialType.GelTuba);
        }
        else if (imeObjekta == "DialogTut3Kol" || imeObjekta == "DialogTut3")
        {
            tutDialog3.SetActive(false);
            UpaliRuku(ExamRoomHandTutorialType.GelTuba);
        }
        else if (imeObjekta == "DialogPosleUltrazvukaKol" || imeObjekta == "DialogPosleUltrazvuka")
        {
            Debug.Log("Dodaj Novcice 5");
            DodajCoins(4);
            DialogPosleUltrazvuka.SetActive(false);
        }
        else if (imeObjekta == "DialogPreVitaminaKol" || imeObjekta == "DialogPreVitamina")
        {
            DialogPreVitamina.SetActive(false);
            UpaliRuku(ExamRoomHandTutorialType.Vitamini);
        }
        else if (imeObjekta == "DialogPosleVitaminaKol" || imeObjekta == "DialogPosleVitamina")
        {
            DialogPosleVitamina.SetActive(false);
            UpaliRuku(ExamRoomHandTutorialType.Kraj);
            // Writes the key of the tutorial stage that ran, so the next OnEnable selects the
            // following stage.
            if (tutorialDo6Nivoa)
                PlayerPrefs.SetString("TutorialPregledTrudnica1", "aaa");
            else if (tutorialOd6Do10Nivoa)
                PlayerPrefs.SetString("TutorialPregledTrudnica2", "aaa");
            else if (tutorialOd10Nivoa)
                PlayerPrefs.SetString("TutorialPregledTrudnica3", "aaa");
        }
        else if (imeObjekta == "DialogKrajTutorialaKol" || imeObjekta == "DialogKrajTutoriala")
        {
            Debug.Log("Dodaj Dijamant za kraj");
            DialogKrajTutoriala.SetActive(false);
            UpaliRuku(ExamRoomHandTutorialType.Kraj);
        }
    }

    /// <summary>
    /// Shows the thermometer hand after latency seconds.
    /// </summary>
    IEnumerator UpaliRukuToplomerPosle(float latency)
    {
        yield return new WaitForSeconds(latency);
        UpaliRuku(ExamRoomHandTutorialType.Toplomer);
    }

    /// <summary>
    /// Started by name with 1.5 s after the stethoscope dialog is closed in the second tutorial.
    /// </summary>
    IEnumerator UpaliRukuMetarPosle(float latency)
    {
        yield return new WaitForSeconds(latency);
        UpaliRuku(ExamRoomHandTutorialType.Metar);
    }

    /// <summary>
    /// After latency seconds plays sound 15 and opens the dialog shown before the vitamins.
    /// </summary>
    IEnumerator UpaliDialogPreVitamina(float latency)
    {
        yield return new WaitForSeconds(latency);
        kojiZvuk.PustiZvukInterface(15);
        DialogPreVitamina.SetActive(true);
    }

    /// <summary>
    /// After 2 s plays sound 15 and opens the end-of-tutorial dialog.
    /// </summary>
    IEnumerator UpaliKrajTutoriala()
    {
        yield return new WaitForSeconds(2f);
        kojiZvuk.PustiZvukInterface(15);
        DialogKrajTutoriala.SetActive(true);
    }

    private void AnimacijaDugmeta(string arg, int on)
    {
        // When on is 0, stores the name and sets dugmePritisnuto true. Any other value clears it
        // on the stored name rather than on arg, so the release un-presses whatever was pressed
        // last.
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
    /// Funkcija Raykastuje stisnutu tacku na 3d kameri.
    /// </summary>
    /// <param name="tach">Stisnta tacka</param>
    /// <returns>Vraca string</returns>
    /// 
    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Casts from Main3DCamera through the screen point up to 30 units. It returns the name of
        // the hit object's transform, or string.Empty on a miss, which Update treats as hitting
        // nothing.
        Ray ray = Main3DCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
            return string.Empty;
    }

    /// <summary>
    /// Funkcija RaycastFunct2DCamera_(Vector3 point)
    /// </summary>
    /// <param name="tach">Stisnta tacka</param>
    /// <returns>Vraca string</returns>
    /// 
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Same cast as the 3D one but through HudCamera, so HUD buttons and dialogs are found by
        // their names.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
            return string.Empty;
    }
    #endregion // Input

    private void DodajCoins(int index)
    {
        // Stopping by name first means a quick second reward cancels a pending one that has not
        // yet passed its 0.4 s wait.
        StopCoroutine("DodajeNovcice");
        StartCoroutine("DodajeNovcice", index);
    }

    IEnumerator DodajeNovcice(int index)
    {
        // ovde se dodaje sredstva kao nagrada za procedure
        yield return new WaitForSeconds(0.4f);
        // Example: index 4 gives 4 < 200, so 200 coins and the coin effect; indices 5 and 6 hold 0
        // and pay nothing.
        if (index < kolicineNovcica[index] && kolicineNovcica[index] > 0)
        {
            novcicEfekat.SetActive(true);
            novcicEfekat.transform.GetChild(0).gameObject.SetActive(true);
            kontrolaNovcica.PovecajBrojKoina(kolicineNovcica[index]);
        }
        else
        {
            Debug.Log("nije odogovarajuci index ili je 0 koina");
        }
        

    }
}
#endregion // Update and Logic
