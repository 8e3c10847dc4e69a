/*
 * Drives a pet avatar's Animator from an inspector-filled table of animation entries. It picks
 * what to play from interaction calls and from a rotating idle cycle. Most requests go through
 * PustiAnimacijuBre, which starts the PustiAnimaciju coroutine; that coroutine stores the index in
 * trenutnaAnimacija, and PustiPravuAnimaciju writes the entry's Animator integer, click-block flag
 * and delayed special effects. When a caller reports a clip length through VratiUIdlePoPotrebi,
 * the Cekaj coroutine waits that long and calls PustiIdle. PustiIdle chooses the next idle from
 * global flags in Konstante and per-state counters, and may show a bubble, queue sounds on
 * KontrolaZvuka or enable the listening object. Coroutines are started and stopped by string name,
 * so renaming a coroutine method means changing every matching string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KontrolaAnimacija : MonoBehaviour
{

    /// <summary>
    /// Every SetInteger call in this class writes this Animator parameter, so the name must match
    /// the integer parameter defined in the Animator controller.
    /// </summary>
    private string imePromenljiveAnimatora = "BrojAnimacije";

    //animacije
    [System.Serializable]  //obavezno zbog inspektorovog prikaza
    public class Animacija
    {
        public string ime_animacije;
        /// <summary>
        /// Value written to the Animator integer when this entry plays. Callers select entries by
        /// their array index in niz_animacija, not by this number.
        /// </summary>
        public int brojka_animacije;
        public bool zaustaviSveZvuke;
        public bool ima_zvuk;
        public int broj_zvuka;// ovo sluzi za kod trljanja sapunim, da stavim setovan broj sa flepera zvuka
        public float kashnjenje_zvuka; //ovo u sekundama koliko da kasni zvuk

        /// <summary>
        /// When true and the same index is requested while it is already current, PustiAnimaciju
        /// first writes a rest value and waits briefly, so the parameter changes twice instead of
        /// being set to the value it already holds.
        /// </summary>
        public bool istaAnimacijaVisePuta = true;
        /// <summary>
        /// Copied into the static Konstante.zabranaKlika when this entry starts; Cekaj clears it
        /// after the reported clip length.
        /// </summary>
        public bool blokirajKlik = true;
        /// <summary>
        /// Read by VratiUIdlePoPotrebi for the current entry; when false no Cekaj timer starts, and
        /// the entry stays until another call replaces it.
        /// </summary>
        public bool vraca_se_u_idle = true;

        public bool upaliDelove; // ovo sluzi za kontrolu svetaca i pahulja i sl, te palimo iz override fja u odredjenom trenutku.

        public GameObject[] specEfekti;   // OVAJ UPISUJES PO DESETINKU SEKUNDE i ranije je bio za fart, devojka koja baca stvari...
        /// <summary>
        /// Seconds passed to PustiSpecEfekatZaAnim before specEfekti are switched on; 0 still
        /// defers the switch to a later frame because the coroutine yields first.
        /// </summary>
        public float vremeKasnjenjaEfekta; //ovo ima veze sa gornjim
    }
    /// <summary>
    /// Animation table indexed by the integers given to PustiAnimacijuBre and
    /// OtkaziSpecEfekteZaAnim; every index used in this class must exist here, or the array access
    /// throws IndexOutOfRangeException.
    /// </summary>
    public Animacija[] niz_animacija;

    /// <summary>
    /// Switched on or off together by PaliGasiDelove.
    /// </summary>
    public GameObject[] deloviZaFortune;
    public GameObject[] vatreSvecice;
    public Animator avatarAnimator;
    /// <summary>
    /// Receives UpaliBubble calls; the integer selects which bubble PustiIdle shows for a state.
    /// </summary>
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// Sound controller used for immediate sounds, delayed sounds, loops and stopping sounds; the
    /// integers are sound indices in that controller.
    /// </summary>
    public KontrolaZvuka pustiZvuk;


    //animacija clip duzine
    private float duzina_animacije;
    /// <summary>
    /// Per-state idle counters. Each PustiIdle branch reads its counter to pick a variant, then
    /// advances or resets it. ResetujIdleBrojace zeroes them so an interaction restarts each cycle
    /// from its first step.
    /// </summary>
    private int brojIdleStandardan;
    private int brojIdlePiski;
    private int brojIdleGladan;
    private int brojIdleUmoran;
    private int brojIdlePrljav;
    private int brojIdlePrljaviZubi;
    /// <summary>
    /// Not touched by ResetujIdleBrojace; ResetujZubiBrojac sets it to 1, and the tooth-brushing
    /// branch of PustiIdle cycles it through 0 to 3.
    /// </summary>
    private int brojIdlePranjeZuba;
    private int brojIdleSmoren;
    private int brojIdleSlusanje;

    /// <summary>
    /// Index in niz_animacija of the entry last started by PustiAnimaciju. It starts at 0 and is
    /// read by the effect helpers and by VratiUIdlePoPotrebi.
    /// </summary>
    private int trenutnaAnimacija;

    /// <summary>
    /// Advanced each time the ad-or-app bubble choice is made in PustiIdle; a value of 1 modulo 4
    /// (1, 5, 9, ...) skips the ad bubble on that turn.
    /// </summary>
    private int brojacZaNativeAd;


    /// <summary>
    /// While true, UpaliSlusanje does not show the listening object. ZaustaviCekanje and
    /// BlokirajSlusanjeZbogZvuka set it; OdblokirajSlusanje and the end of PustiIdle clear it.
    /// </summary>
    [SerializeField]
    private bool blokirajSlusanje;
    //ovo omogucava multiple shit, ovo stavljas true na pocetku svake animacije , a na kraju izbacujes na false
    private bool vracaSeUIdle;
    /// <summary>
    /// Seconds waited by PustiZvukSaKashnjenjem, which sets it back to 0 after each wait.
    /// </summary>
    private float kashnjenje;
    /// <summary>
    /// Listening object: shown by UpaliSlusanje when all its gates pass, and hidden at the start of
    /// PustiIdle, by UgasiSlushanje and by the head-click handlers.
    /// </summary>
    public GameObject objekatZaSlushanje;
    /// <summary>
    /// Its activeInHierarchy gates both the listening object and the sound played by
    /// PustiZvukSaKashnjenjem.
    /// </summary>
    public GameObject trideSve;
    /// <summary>
    /// Room roots. Their activeInHierarchy decides which idle variants and bubbles PustiIdle may
    /// use; an active spavacaSoba also blocks the startup idle.
    /// </summary>
    public GameObject kupatiloSoba;
    public GameObject kupanjeSoba;
    public GameObject kuhinjaSoba;
    public GameObject spavacaSoba;


    // brojac za likovanje
    private bool oblizivanje;
    /// <summary>
    /// Head taps counted by KlikNaGlavu. Taps one to three play the fall; the fourth makes it
    /// exceed 3, which resets it and barks. VratiBrojUdarca zeroes it 15 s after the last tap.
    /// </summary>
    private int brojUdaracaGlava;
    private int glava;
    /// <summary>
    /// Time.time when PoceoMazenje began; the petting end handlers subtract it from the current
    /// time to credit the 5 s and 10 s missions.
    /// </summary>
    private float vremeMazenje;
    





    private int trenutniZvukSpavanje;
    /// <summary>
    /// The next three objects are toggled in sequence by the SlepiMis coroutine.
    /// </summary>
    public GameObject slepiMis;
    public GameObject efekatMis;
    public GameObject modelOskar;

    /// <summary>
    /// Popped by Pinjata.
    /// </summary>
    public BalonPinjata pinjata;

    //pri pokretanju igrice , desava se 2 puta kontrola zvuka i animacija ,ali bre radi od kontrole animacija , kad je ovo true nece me slusati
    // tako da cu mu ovo staviti false na igranje u zivo
    private bool prviPutNemojDaSlusas = true;

    void Awake()
    {
    }

    /// <summary>
    /// Konstante.zabranaKlika is static, so it keeps whatever value it had before this component
    /// started; Start clears it so clicks are accepted, then schedules the first idle.
    /// </summary>
    void Start()
    {
        Debug.Log("***** Kontrola Animacije Start ******* ");
        Konstante.zabranaKlika = false;
        StartCoroutine("PustiIdleSaMalimZakasnjenjem");
    }

    /// <summary>
    /// Waits for the end of two frames so the room checks below run after the first frames have
    /// been processed. It then plays the first idle unless the bedroom or the dress-up room is
    /// active.
    /// </summary>
    private IEnumerator PustiIdleSaMalimZakasnjenjem()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        if (!spavacaSoba.activeInHierarchy )
        {
            if (!Konstante.dressUpSobaAktivna)
            {
                // PustiIdle only compares this argument with specific origin strings; this one
                // matches none, so it takes the default path.
                PustiIdle("bem li ga");
            }
        }
    }



    /// <summary>
    /// Called with the length of the clip that just started. The old Cekaj timer is always
    /// cancelled, and a new one starts only if the current entry returns to idle. Example: a report
    /// of 2.5 s returns to idle 2.5 s later, and a second report after 1 s replaces the first
    /// timer.
    /// </summary>
    public void VratiUIdlePoPotrebi(float animDuration)
    {
        duzina_animacije = animDuration;
        // StopCoroutine with a string stops only coroutines that were started with the same string
        // form, which is why every StartCoroutine call here uses names.
        StopCoroutine("Cekaj");
        vracaSeUIdle = niz_animacija[trenutnaAnimacija].vraca_se_u_idle;
        if (vracaSeUIdle)
        {
            StartCoroutine("Cekaj", animDuration);
            vracaSeUIdle = false;
        }
    }
    /// <summary>
    /// In the dress-up room the reported length schedules PustiIdleDressUp, and any earlier one is
    /// cancelled first. Elsewhere the length is only stored, for JedeKrace to use later.
    /// </summary>
    public void VratiSamoDuzinuAnimacije(float animDuration)
    {
        if (Konstante.dressUpSobaAktivna)
        {
            StopCoroutine("PustiIdleDressUp");
            StartCoroutine("PustiIdleDressUp", animDuration);
        }
        else
        {
            duzina_animacije = animDuration;
        }
    }

    /// <summary>
    /// Plays table entry 48 after the given delay; started only from VratiSamoDuzinuAnimacije.
    /// </summary>
    IEnumerator PustiIdleDressUp(float time)
    {
        yield return new WaitForSeconds(time);
        PustiAnimacijuBre(48);
    }


    /// <summary>
    /// Common entry point: runs PustiAnimaciju as a named coroutine, because a repeated request has
    /// to yield between two Animator writes.
    /// </summary>
    public void PustiAnimacijuBre(int anim)
    {
        StartCoroutine("PustiAnimaciju", anim);
    }



    /// <summary>
    /// Order matters. The pending delayed sound and the sound controller's coroutine stop first,
    /// then the previous entry's effects are hidden. For a repeated request, the Animator gets a
    /// rest value before the new index is stored and played.
    /// </summary>
    private IEnumerator PustiAnimaciju(int anim)
    {
        StopCoroutine("PustiZvukSaKashnjenjem");

        pustiZvuk.StopirajKorutinu();
        // vraca idle ponovo
        if (trenutnaAnimacija != 18 && trenutnaAnimacija != 58)
        {
            // Entries 18 and 58 are excluded, so their effects stay visible when the next
            // animation starts; Piski3Korutina hides entry 18's effects itself.
            OtkaziSpecEfekteZaAnim(trenutnaAnimacija);
        }
        // Example: entry 10 is playing, allows repeats, and 10 is requested again. The parameter
        // is first set to 1000 (or 1001 to 1003 by flag), then to entry 10's number, so the
        // Animator sees a change.
        if (anim == trenutnaAnimacija && niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta)
        {

            // Priority of the rest values: pishkiMuSe first, then umoranJe, then smorenJe,
            // otherwise 1000.
            if (Konstante.pishkiMuSe)
            {
                avatarAnimator.SetInteger(imePromenljiveAnimatora, 1002);
            }
            else if (Konstante.umoranJe)
            {
                avatarAnimator.SetInteger(imePromenljiveAnimatora, 1001);
            }
            else if (Konstante.smorenJe)
            {
                avatarAnimator.SetInteger(imePromenljiveAnimatora, 1003);
            }
            else
            {
                avatarAnimator.SetInteger(imePromenljiveAnimatora, 1000);
            }
            // A WaitForSeconds this short still resumes no earlier than a later frame, which lets
            // the Animator see the rest value before it is overwritten.
            yield return new WaitForSeconds(0.001f);
        }
        // Assigned only after the wait, so during the wait the old index is still current for any
        // code that reads it.
        trenutnaAnimacija = anim;
        PustiPravuAnimaciju(anim);
    }

    private void PustiPravuAnimaciju(int anim)
    {


        // The click block follows the new entry: true blocks clicks until Cekaj, Start or another
        // entry clears it.
        Konstante.zabranaKlika = niz_animacija[anim].blokirajKlik;
        avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);
        // Effects are scheduled only when the array is non-empty and its first slot is set; a null
        // first slot with later slots filled schedules nothing.
        if (niz_animacija[anim].specEfekti.Length > 0 && niz_animacija[anim].specEfekti[0] != null)//"aktiviraj/deaktiviraj spec efekat
        {
            // Only one show timer runs. It reads trenutnaAnimacija when it fires, so it shows the
            // effects of whatever entry is current at that moment.
            StopCoroutine("PustiSpecEfekatZaAnim");
            StartCoroutine("PustiSpecEfekatZaAnim",niz_animacija[anim].vremeKasnjenjaEfekta);
        }
        StopCoroutine("PustiZvukSaKashnjenjem");
        
    }

    /// <summary>
    /// Cancels a pending show and hides the current entry's effects; a null first slot skips the
    /// hiding.
    /// </summary>
    public void OtkaziSpecEfekte()
    {
        StopCoroutine("PustiSpecEfekatZaAnim");
        if (niz_animacija[trenutnaAnimacija].specEfekti.Length > 0 && niz_animacija[trenutnaAnimacija].specEfekti[0] != null)
        {
            for (int i = 0; i < niz_animacija[trenutnaAnimacija].specEfekti.Length; i++)
            {
                if (niz_animacija[trenutnaAnimacija].specEfekti[i] != null)
                {
                    niz_animacija[trenutnaAnimacija].specEfekti[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Hides the effects of the given entry. The pending show timer is cancelled first, so it is
    /// stopped even when an early return below is taken.
    /// </summary>
    public void OtkaziSpecEfekteZaAnim(int animacijaBre)
    {
        StopCoroutine("PustiSpecEfekatZaAnim");
        // Index 0 and negative indices return here, so entry 0's effects are never hidden by this
        // method.
        if (animacijaBre < 1)
        {
            return;
        }
        if (niz_animacija[animacijaBre].specEfekti.Length == 0)
        {
            return;
        }
        if (niz_animacija[animacijaBre].specEfekti[0] != null)
        {
            for (int i = 0; i < niz_animacija[animacijaBre].specEfekti.Length; i++)
            {
                if (niz_animacija[animacijaBre].specEfekti[i] != null)
                {
                    niz_animacija[animacijaBre].specEfekti[i].SetActive(false);
                }
            }
        }
    }



    /// <summary>
    /// No length check here; the coroutine is started only after PustiPravuAnimaciju has checked
    /// the array of the entry that was current then.
    /// </summary>
    private IEnumerator PustiSpecEfekatZaAnim(float time)
    {
        yield return new WaitForSeconds(time);
        if (niz_animacija[trenutnaAnimacija].specEfekti[0] != null)
        {
            for (int i = 0; i < niz_animacija[trenutnaAnimacija].specEfekti.Length; i++)
            {
                if (niz_animacija[trenutnaAnimacija].specEfekti[i] != null)//"aktiviraj/deaktiviraj spec efekat
                {
                    niz_animacija[trenutnaAnimacija].specEfekti[i].SetActive(true);
                }
            }
        }
    }



    /// <summary>
    /// Idle-return timer started by VratiUIdlePoPotrebi. It clears the click block before
    /// PustiIdle, and the chosen idle entry can set the block again through its blokirajKlik.
    /// </summary>
    private IEnumerator Cekaj(float duzina)
    {

        yield return new WaitForSeconds(duzina);
        Konstante.zabranaKlika = false;
        PustiIdle("cekaj");
    }

    /// <summary>
    /// Zeroes eight idle counters. brojIdlePranjeZuba, brojacZaNativeAd and brojUdaracaGlava keep
    /// their values.
    /// </summary>
    public void ResetujIdleBrojace()
    {
        brojIdleSlusanje = 0;
        brojIdleGladan = 0;
        brojIdlePiski = 0;
        brojIdlePrljav = 0;
        brojIdlePrljaviZubi = 0;
        brojIdleStandardan = 0;
        brojIdleUmoran = 0;
        brojIdleSmoren = 0;
    }

    /// <summary>
    /// Shows the listening object on every second call (counter even), or on every call when
    /// svakiPutSlusa is true. Each gate below must also pass. Example: the counter goes from 0 to 1
    /// (odd) and nothing shows with svakiPutSlusa false; the next call makes it 2 and may show.
    /// </summary>
    private void UpaliSlusanje(string odakle, bool svakiPutSlusa)
    {
        // Calls from this origin always use the every-second-call rule, whatever the caller
        // passed.
        if(odakle=="Zavrsio Sapun")
        {
            svakiPutSlusa = false;
        }
        brojIdleSlusanje++;
        if (brojIdleSlusanje % 2 == 0 || svakiPutSlusa)
        {
            if (!Konstante.spavaAvatar)
            {
                if (trideSve.activeInHierarchy)
                {
                    if (!blokirajSlusanje)
                    {
                        if (!Konstante.uSobuZaMuzikuJe)
                        {
                            if (!Konstante.levelUpAktivan)
                            {
                                if (odakle != "izslushanje")
                                {
                                    if (odakle != "everyPlayRecord")
                                    {
                                        if (!Konstante.blokirajPaljenjeKamereZbogSnimanja)
                                        {
                                            objekatZaSlushanje.SetActive(true);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

    }
    /// <summary>
    /// Also stops the named animation coroutines, so hiding the listener ends any of those
    /// sequences that are running.
    /// </summary>
    public void UgasiSlushanje()
    {
        StopirajKorutineZaAnimacije();
        objekatZaSlushanje.SetActive(false);
    }

    /// <summary>
    /// Hides the listener, stops the named coroutines and resets idle counters. Listening stays
    /// blocked until PustiIdle or OdblokirajSlusanje clears the flag.
    /// </summary>
    public void BlokirajSlusanjeZbogZvuka()
    {
        UgasiSlushanje();
        blokirajSlusanje = true;
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Cancels the idle timer and pending delayed sound, and blocks listening for 0.2 s. A non-zero
    /// arg also stops animation sounds 0.05 s later and cancels Cekaj a second time, which catches
    /// a timer started during that gap.
    /// </summary>
    public void ZaustaviCekanje(int arg)
    {
        blokirajSlusanje = true;
        StopCoroutine("Cekaj");
        StopCoroutine("PustiZvukSaKashnjenjem");
        if (arg != 0)
        {
            StartCoroutine("ZaustaviAnimacijeCekanja");

        }
        StartCoroutine("OdblokirajSlusanje");
        pustiZvuk.StopirajKorutinu();
    }

    private IEnumerator ZaustaviAnimacijeCekanja()
    {
        
        yield return new WaitForSeconds(0.05f);
        ZaustaviZvukeZaAnimacije();
        StopCoroutine("Cekaj");

    }


    /// <summary>
    /// Lifts the listening block 0.2 s after ZaustaviCekanje; PustiIdle may lift it sooner.
    /// </summary>
    private IEnumerator OdblokirajSlusanje()
    {
        yield return new WaitForSeconds(.2f);
        blokirajSlusanje = false;
    }

    private void ZaustaviZvukeZaAnimacije()
    {
        pustiZvuk.ZaustaviZvukeZaAnimacije();
    }

    /// <summary>
    /// Waits kashnjenje seconds and resets it to 0, so the next use has no delay unless it is set
    /// again. The sound plays only if the 3D root is still active.
    /// </summary>
    private IEnumerator PustiZvukSaKashnjenjem(int zvuk)
    {
        yield return new WaitForSeconds(kashnjenje);
        kashnjenje = 0;
		if(trideSve.activeInHierarchy)
		{
			pustiZvuk.PustiZvuk(zvuk);
		}
    }


    /// <summary>
    /// StopCoroutine with a string does nothing for a name that has no coroutine running on this
    /// component, so this is harmless to call at any time.
    /// </summary>
    private void StopirajKorutineZaAnimacije()
    {
        StopCoroutine("RekacijeNakonJela");
        StopCoroutine("PlezUksteneOci");
        StopCoroutine("pustiZvezdice");
        StopCoroutine("Jedenje");
        StopCoroutine("PisanjeLoop");
        StopCoroutine("KadZavrsiWC");
    }



    /// <summary>
    /// Sets every object in deloviZaFortune to the same active state.
    /// </summary>
    void PaliGasiDelove(bool arg)
    {
        for (int i = 0; i < deloviZaFortune.Length; i++)
        {
            deloviZaFortune[i].SetActive(arg);

        }
    }
    public void PaliGasiDeloveLevelUp(bool arg)
    {
    }

    /// <summary>
    /// Setting 1 makes the next tooth-brushing idle take its first variant (entry 70 or 73 with a
    /// sound) instead of the plain entry 69.
    /// </summary>
    public void ResetujZubiBrojac()
    {
        brojIdlePranjeZuba = 1;
    }



    /// <summary>
    /// Picks the next idle. It hides the listener and sets the tilt parameter, then returns early
    /// during level-up. Otherwise exactly one state branch runs, in priority order: uPranjeZubaJe,
    /// pishkiMuSe, gladanJe, prljaviZubi, umoranJe, smorenJe, then the standard idle. Each branch
    /// uses its counter to rotate variants, and all of them fall through to unblock listening.
    /// </summary>
    public void PustiIdle(string odakle)
    {

        if (objekatZaSlushanje != null)//za level up kad nema objekta za slusanje
        {
            objekatZaSlushanje.SetActive(false);
        }
        // ovo je da bi promenio idle na uzane u kuhinji i sobi
        if (SceneManager.GetActiveScene().buildIndex == 2 || SceneManager.GetActiveScene().buildIndex == 13)
        {



            // In build indices 2 and 13, "Iskosena" is 1 while the kitchen or bedroom is active
            // and 0 otherwise; in other scenes the parameter keeps its value.
            if (kuhinjaSoba.activeInHierarchy || spavacaSoba.activeInHierarchy)
            {
                avatarAnimator.SetFloat("Iskosena", 1);
            }
            else
            {
                avatarAnimator.SetFloat("Iskosena", 0);
            }

        }
        // During level-up, entry 0 plays and listening is unblocked. No counters change and no
        // bubble or sound is queued.
        if (Konstante.levelUpAktivan)
        {
            PustiAnimacijuBre(0);//idle hodnik ovaj odnosi se samo na level up
            blokirajSlusanje = false;
            return;
        }
        // Both named origins stop the named coroutines; only "pratiTanjire" also resets the idle
        // counters before the branch choice.
        if (odakle == "promenaSobe")
        {
            StopirajKorutineZaAnimacije();
        }
        if (odakle == "pratiTanjire")
        {
            StopirajKorutineZaAnimacije();
            ResetujIdleBrojace();
        }
        // Tooth-brushing cycle by counter: 1 plays 70 (dirty) or 73 and moves to 2; 3 plays 70 or
        // 74 and returns to 0; 0 and 2 play 69 and increment. From ResetujZubiBrojac (1) the order
        // is 73, 69, 74, 69, 73 when the teeth are clean.
        if (Konstante.uPranjeZubaJe)
        {
            Debug.Log("brojIdlePranjeZuba " + brojIdlePranjeZuba);
            if (brojIdlePranjeZuba == 1)
            {
                StopCoroutine("Cekaj");
                if (KontrolaPranjaZuba.prljaviSuMuZubi)
                {
                    Debug.Log("prljaviZubi1");
                    PustiAnimacijuBre(70);
                    // Uses the static KontrolaZvuka.kontrolaZvuka instance rather than the
                    // pustiZvuk field.
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(2, 0.2f);
                }
                else
                {
                    Debug.Log("nisu prljaviZubi1");
                    PustiAnimacijuBre(73);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(5, 0.4f);
                }
                brojIdlePranjeZuba++;
            }
            else if (brojIdlePranjeZuba == 3)
            {
                if (KontrolaPranjaZuba.prljaviSuMuZubi)
                {
                    Debug.Log("prljaviZubi3");
                    PustiAnimacijuBre(70);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(2, 0.2f);
                }
                else
                {
                    Debug.Log("nisu prljaviZubi3");
                    PustiAnimacijuBre(74);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(5, 0.4f);
                }
                brojIdlePranjeZuba = 0;
                StopCoroutine("Cekaj");
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(69);
                brojIdlePranjeZuba++;
                // In this branch the first-call flag only controls the log; no listening is
                // started here.
                if (prviPutNemojDaSlusas)
                {
                    prviPutNemojDaSlusas = false;
                }
                else
                {
                    Debug.LogWarning("Slusha u pranje zuba");
                }
            }

        }
        else if (Konstante.pishkiMuSe)
        {

            // Pee cycle from 0: entry 10 with a sound; then bubble 6 (unless in the bathroom) and
            // entry 10; then 11; then 10 with a sound at 3 and at 4, where the counter returns to
            // 0. When the bath room is active, counter 1 falls through to the last branch instead.
            objekatZaSlushanje.SetActive(false);
            // Any special state zeroes the standard counter, so the standard cycle starts from its
            // beginning once the state clears.
            brojIdleStandardan = 0;

            if (brojIdlePiski == 1 && !kupanjeSoba.activeInHierarchy)
            {
                StopCoroutine("Cekaj");
                if(!kupatiloSoba.activeInHierarchy)
                {
                    kontrolaProtoka.UpaliBubble(6);
                    pustiZvuk.PustiZvukInterface(6);
                }
                PustiAnimacijuBre(10);
                brojIdlePiski++;
            }
            else if (brojIdlePiski == 2)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(11);
                brojIdlePiski++;
            }
            else if (brojIdlePiski == 4)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(10);
                // Random.Range with integers excludes the upper bound, giving 0 to 99; values 0 to
                // 32 (33 in 100) play sound 90, the rest sound 91.
                int vrati = UnityEngine.Random.Range(0, 100);
                if (vrati < 33)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(90, 0.1f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(91, 0.1f);
                }
                brojIdlePiski = 0;

            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(10);
                int vrati = UnityEngine.Random.Range(0, 100);
                if (vrati < 33)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(90, 0.1f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(91, 0.1f);
                }
                brojIdlePiski++;
            }

        }
        else if (Konstante.gladanJe)
        {

            // Hunger cycle outside the kitchen, from 0: entry 3 with possible listening, then
            // bubble 4 and entry 3, then entry 4 with two sounds and a reset. In the kitchen,
            // counter 1 or 3 plays entry 7 and resets instead, so no bubble shows there.
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;

            if (brojIdleGladan == 1 && !kuhinjaSoba.activeInHierarchy && !kupanjeSoba.activeInHierarchy)
            {
                StopCoroutine("Cekaj");
                kontrolaProtoka.UpaliBubble(4);
                pustiZvuk.PustiZvukInterface(6);
                PustiAnimacijuBre(3);
                int vrati = UnityEngine.Random.Range(0, 100);
                if(vrati <50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(76, 0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(77, 0.2f);
                }
                brojIdleGladan++;
            }
            else if ((brojIdleGladan == 1 || brojIdleGladan == 3)&& kuhinjaSoba.activeInHierarchy)
            {
                brojIdleGladan = 0;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(7);
                int vrati = UnityEngine.Random.Range(0, 100);
                if (vrati < 33)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(68, 1.7f);
                    
                }
                else if (vrati < 66)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(69, 1.7f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(70, 1.7f);
                }
                
            }

            else if (brojIdleGladan == 2)
            {
                brojIdleGladan = 0;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(4);
                // Two delayed sounds are queued: sound 37 after 0.2 s and one of 65 to 67 after
                // 1.7 s, each variant chosen with about a one-in-three chance.
                int vrati = UnityEngine.Random.Range(0, 100);
                if (vrati < 33)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(65, 1.7f);
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(37,0.2f);

                }
                else if (vrati < 66)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(66, 1.7f);
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(37,0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(67, 1.7f);
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(37,0.2f);
                }
            }
            else if (brojIdleGladan == 3)
            {
                // Counter 3 reaches this branch only outside the kitchen, and it repeats the
                // counter 2 variant.
                brojIdleGladan = 0;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(4);
                int vrati = UnityEngine.Random.Range(0, 100);
                if (vrati < 33)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(65, 1.7f);
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(37,0.2f);

                }
                else if (vrati < 66)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(66, 1.7f);
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(37,0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(67, 1.7f);
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(37,0.2f);
                }
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(3);
                int vrati = UnityEngine.Random.Range(0, 100);
                if (vrati < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(76, 0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(77, 0.2f);
                }
                brojIdleGladan++;
                // Passes true, so the listener may show on each call through this branch, subject
                // to the other gates.
                UpaliSlusanje(odakle, true);
            }

        }
        else if (Konstante.prljaviZubi)
        {
            // Dirty-teeth cycle from 0: entry 0 with possible listening, then bubble 2 and entry 0
            // (outside the bath), then 12 with a sound, then 13 with a sound and a reset.
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;
            if (brojIdlePrljaviZubi == 1 && !kupanjeSoba.activeInHierarchy)
            {
                StopCoroutine("Cekaj");
                kontrolaProtoka.UpaliBubble(2);
                pustiZvuk.PustiZvukInterface(6);
                PustiAnimacijuBre(0);
                brojIdlePrljaviZubi++;
            }
            else if (brojIdlePrljaviZubi == 2)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(12);
                int vrati = UnityEngine.Random.Range(0, 100);
                if (vrati < 33)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(105, 0.3f);
                }
                else if (vrati < 66)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(106, 0.3f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(107, 0.3f);
                }
                brojIdlePrljaviZubi++;
            }
            else if (brojIdlePrljaviZubi == 3)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(13);
                int vrati = UnityEngine.Random.Range(0, 100);
                if (vrati < 33)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(105, 0.3f);
                }
                else if (vrati < 66)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(106, 0.3f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(107, 0.3f);
                }
                brojIdlePrljaviZubi = 0;

            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);
                brojIdlePrljaviZubi++;
                UpaliSlusanje(odakle, false);
            }
        }
        else if (Konstante.umoranJe)
        {
            // Tired cycle from 0: entry 8, then bubble 5 and entry 8 (outside bedroom and bath),
            // then entry 9 with two sounds and a reset to 0.
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;
            if (brojIdleUmoran == 1 && !spavacaSoba.activeInHierarchy && !kupanjeSoba.activeInHierarchy)
            {
                StopCoroutine("Cekaj");
                Debug.Log("PALI BUBBLE SPAVANJE");
                kontrolaProtoka.UpaliBubble(5);
                pustiZvuk.PustiZvukInterface(6);
                PustiAnimacijuBre(8);
                brojIdleUmoran++;
            }
            else if (brojIdleUmoran == 2)
            {
                Debug.Log("NE PALI BUBBLE SPAVANJA");
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(9);

                // Values 0 to 24 play sound 71 and the rest 72; in both cases sound 38 follows 2.5
                // s after the call.
                int vrati = UnityEngine.Random.Range(0, 100);
                if (vrati < 25)
                {
                   pustiZvuk.PustiZvukSaKasnjenjemFunkcija(71, 0.1f);
                   pustiZvuk.PustiZvukSaKasnjenjemFunkcija(38, 2.5f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(72, 0.1f);
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(38, 2.5f);
                }

                brojIdleUmoran = 0;

            }
            else




            {
                Debug.Log("NE PALI BUBBLE SPAVANJA");
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(8);
                brojIdleUmoran++;
                UpaliSlusanje(odakle, false);
            }

        }
        else if (Konstante.smorenJe)
        {
            // Bored cycle. Counter 0 plays 6, sets 1 and may listen; counter 1 outside the bath
            // shows a bubble, plays 6 and returns to 0. Any other case plays 0 and leaves the
            // counter unchanged, so in the bath it stays at 1 until a reset.
            objekatZaSlushanje.SetActive(false);//NE MORA if (arg) jer se pali samo kad treba zato
            brojIdleStandardan = 0;
            StopCoroutine("Cekaj");
            if (brojIdleSmoren == 1 && !kupanjeSoba.activeInHierarchy)
            {
                // Values 0 to 29 show plain bubble 0 without the interface sound. Otherwise an ad
                // or app bubble shows, and only that path advances brojacZaNativeAd.
                int vrati = UnityEngine.Random.Range(0, 100);
                if (vrati < 30)
                {
                    kontrolaProtoka.UpaliBubble(0);
                }
                else
                {
                    // The ad bubble needs ads enabled, no BlokirajReklame key in PlayerPrefs, and
                    // a counter that is not 1 modulo 4. Example: counters 0, 2, 3 and 4 show it; 1
                    // and 5 fall to the app check.
                    if (Konstante.imaNativeAd && brojacZaNativeAd % 4 != 1 && !PlayerPrefs.HasKey("BlokirajReklame"))
                    {
                        kontrolaProtoka.UpaliBubble(11);
                    }
                    else
                    {
                        // Bubbles 7 to 10 match the tag returned for the first app reported as not
                        // installed; "nema" falls back to bubble 0.
                        string virtPett = ProveriBubbleZaEksterneIgre();
                        if(virtPett== "emma")
                        {
                            kontrolaProtoka.UpaliBubble(7);
                            pustiZvuk.PustiZvukInterface(6);
                        }
                        else if (virtPett == "dog1")
                        {
                            kontrolaProtoka.UpaliBubble(8);
                            pustiZvuk.PustiZvukInterface(6);
                        }
                        else if (virtPett == "dog2")
                        {
                            kontrolaProtoka.UpaliBubble(9);
                            pustiZvuk.PustiZvukInterface(6);
                        }
                        else if (virtPett == "ladydog")
                        {
                            kontrolaProtoka.UpaliBubble(10);
                            pustiZvuk.PustiZvukInterface(6);
                        }
                        else
                        {
                            kontrolaProtoka.UpaliBubble(0);
                            pustiZvuk.PustiZvukInterface(6);
                        }

                    }
                    brojacZaNativeAd++;
                }
                PustiAnimacijuBre(6);
                brojIdleSmoren = 0;

            }
            else if (brojIdleSmoren == 0)
            {
                brojIdleSmoren = 1;
                PustiAnimacijuBre(6);
                UpaliSlusanje(odakle, false);
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);
            }

        }
        else//standardan idle
        {

            // Standard cycle outside bath, kitchen and bedroom, from 0: entry 0, entry 0, a lick
            // variant, entry 0, then one bubble on entry 0 with a reset. oblizivanje flips each
            // time, so the lick variants alternate between 77 and 1.
            objekatZaSlushanje.SetActive(false);
            if (brojIdleStandardan == 2 && !kupanjeSoba.activeInHierarchy && !kuhinjaSoba.activeInHierarchy && !spavacaSoba.activeInHierarchy)
            {
                StopCoroutine("Cekaj");
                if (oblizivanje)
                {
                    oblizivanje = false;
                    PustiAnimacijuBre(1);
                    int vrati = UnityEngine.Random.Range(0, 100);
                    if (vrati < 33)
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(73, 0.1f);
                    }
                    else if (vrati < 66)
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(74, 0.1f);
                    }
                    else
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(75, 0.1f);
                    }
                }
                else
                {

                    oblizivanje = true;
                    PustiAnimacijuBre(77);
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(86, 0.1f);
                }
                brojIdleStandardan++;
            }
            else if (brojIdleStandardan == 4 && !kupanjeSoba.activeInHierarchy)
            {
                StopCoroutine("Cekaj");
                if (!Konstante.prljavJe)
                {
                    // A clean avatar gets bubble 0 on values 0 to 19 and the ad or app choice
                    // otherwise; a dirty avatar gets bubble 3.
                    int bla = UnityEngine.Random.Range(0, 100);
                    if (bla < 20)
                    {
                        PustiAnimacijuBre(0);
                        kontrolaProtoka.UpaliBubble(0);
                        pustiZvuk.PustiZvukInterface(6);
                    }
                    else
                    {
                        PustiAnimacijuBre(0);
                        if (Konstante.imaNativeAd && brojacZaNativeAd % 4 != 1 && !PlayerPrefs.HasKey("BlokirajReklame"))
                        {
                            kontrolaProtoka.UpaliBubble(11);
                        }
                        else
                        {
                            string virtPett = ProveriBubbleZaEksterneIgre();
                            if (virtPett == "emma")
                            {
                                kontrolaProtoka.UpaliBubble(7);
                                pustiZvuk.PustiZvukInterface(6);
                            }
                            else if (virtPett == "dog1")
                            {
                                kontrolaProtoka.UpaliBubble(8);
                                pustiZvuk.PustiZvukInterface(6);
                            }
                            else if (virtPett == "dog2")
                            {
                                kontrolaProtoka.UpaliBubble(9);
                                pustiZvuk.PustiZvukInterface(6);
                            }
                            else if (virtPett == "ladydog")
                            {
                                kontrolaProtoka.UpaliBubble(10);
                                pustiZvuk.PustiZvukInterface(6);
                            }
                            else
                            {
                                kontrolaProtoka.UpaliBubble(0);
                                pustiZvuk.PustiZvukInterface(6);
                            }

                        }
                        brojacZaNativeAd++;
                    }
                }
                else
                {
                    if (!kupanjeSoba.activeInHierarchy)
                    {
                        PustiAnimacijuBre(0);
                        kontrolaProtoka.UpaliBubble(3);
                        pustiZvuk.PustiZvukInterface(6);
                    }
                }
                brojIdleStandardan = 0;
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);
                brojIdleStandardan++;
                // The first standard idle after loading skips listening; later ones pass true.
                if (prviPutNemojDaSlusas)
                {
                    prviPutNemojDaSlusas = false;
                }
                else
                {
                    UpaliSlusanje(odakle, true);
                }
            }

        }
        // Reached on every path except level-up. UpaliSlusanje calls above ran before this line,
        // so a block still set at that time suppressed them.
        blokirajSlusanje = false;
    }


    /// <summary>
    /// Returns a tag for the first of four app identifiers that Komunikacija reports as not
    /// installed, checked in fixed order. It returns "nema" when all four are installed, and "emma"
    /// when no Komunikacija object is found. GameObject.Find is repeated for each check, so one
    /// call can search the scene up to five times.
    /// </summary>
    string ProveriBubbleZaEksterneIgre()
    {
        if (GameObject.Find("Komunikacija")!=null)
        {
            if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.evnera.virtualpet"))
            {
                return "emma";
            }
            else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.zenrovan.myvirtualpet"))
            {
                return "dog1";
            }
            else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.galnelin.mytalkingdog2"))
            {
                return "dog2";
            }
            else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.landabex.virtualpet"))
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

    /// <summary>
    /// Writes arg straight to the Animator integer, skipping the table, so there is no click block,
    /// no effects and no change to trenutnaAnimacija.
    /// </summary>
    public void PustiAnimZaPracenjePrstom(int arg)
    {
        avatarAnimator.SetInteger(imePromenljiveAnimatora, arg);
    }
    /// <summary>
    /// Head-tracking blend values; these and PratiPrstUsp only set Animator floats and do not touch
    /// the animation table.
    /// </summary>
    public void PratiPrstVod(float arg)
    {
        avatarAnimator.SetFloat("PozicijaGlaveVodoravno", arg);

    }
    public void PratiPrstUsp(float arg)
    {
        avatarAnimator.SetFloat("PozicijaGlaveUspravno", arg);
    }

    public void PodigaoHranu()
    {
    }

    /// <summary>
    /// Plays 66 with sound 33 and one of 63 or 64. Piski3Korutina then switches to 67 after 6.3 s
    /// and hides entry 18's effects 2.1 s later, 8.4 s in total.
    /// </summary>
    public void Piski3()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(66);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(33, 0.1f);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(63, 0.3f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(64, 0.3f);

        }
        StartCoroutine("Piski3Korutina");
    }
    private IEnumerator Piski3Korutina()
    {
        
        yield return new WaitForSeconds(6.3f);
        PustiAnimacijuBre(67);
        yield return new WaitForSeconds(2.1f);
        OtkaziSpecEfekteZaAnim(18);
    }

    /// <summary>
    /// Plays 19 with one of four sounds (25 each out of 100), and sound 34 follows after 0.4 s in
    /// every case.
    /// </summary>
    public void KadSeIspiski()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(19);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 25)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(125, 0.1f);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(34, 0.4f);
        }
        else if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(126, 0.1f);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(34, 0.4f);
        }
        else if (vrati < 75)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(127, 0.1f);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(34, 0.4f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(128, 0.1f);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(34, 0.4f);

        }
    }

    /// <summary>
    /// Ignored while clicks are blocked; otherwise it stops the named coroutines, plays 33 with
    /// sound 47 at once and one of two voice sounds.
    /// </summary>
    public void KlikNaStomak()
    {
        if (!Konstante.zabranaKlika)
        {
            StopirajKorutineZaAnimacije();
            ResetujIdleBrojace();
            StopCoroutine("Cekaj");
            PustiAnimacijuBre(33);
            pustiZvuk.PustiZvuk(47);
            int vrati = UnityEngine.Random.Range(0, 100);
            if (vrati < 50)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(118, 0.1f);
            }
            else
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(119, 0.1f);

            }
        }
    }

    /// <summary>
    /// The coroutines, listener and counters are cleared even when clicks are blocked; only the
    /// animation and sounds depend on the block. brojUdaracaGlava is not changed.
    /// </summary>
    public void SamoUdaracUGlavu()
    {
        StopirajKorutineZaAnimacije();
        objekatZaSlushanje.SetActive(false);
        ResetujIdleBrojace();
        if (!Konstante.zabranaKlika)
        {
            PustiAnimacijuBre(30);
            pustiZvuk.PustiZvuk(47);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(45, 0.8f);
            int vrati = UnityEngine.Random.Range(0, 100);
            if (vrati < 33)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(109, 0.1f);
            }
            else if (vrati < 66)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(110, 0.1f);
            }
            else
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(111, 0.1f);
            }
        }
    }
    /// <summary>
    /// Example: four taps less than 15 s apart play the fall three times and then Lajanje on the
    /// fourth, which resets the count to 0.
    /// </summary>
    public void KlikNaGlavu()
    {
        objekatZaSlushanje.SetActive(false);
        ResetujIdleBrojace();
        StopirajKorutineZaAnimacije();
        if (!Konstante.zabranaKlika)
        {
            StopCoroutine("Cekaj");

            brojUdaracaGlava++;
            if (brojUdaracaGlava>3)
            {
                brojUdaracaGlava = 0;
                Lajanje();
                return;
            }
            // Cancelling first keeps at most one pending fall, so several taps within 0.01 s play
            // it once.
            CancelInvoke("PustiPadanje");
            Invoke("PustiPadanje", 0.01f);
            CancelInvoke("VratiBrojUdarca");
            // Each tap pushes the reset 15 s further, so the count survives as long as the taps
            // are less than 15 s apart.
            Invoke("VratiBrojUdarca", 15f);


        }

    }
    /// <summary>
    /// Same animation and sounds as SamoUdaracUGlavu: entry 30, sound 47 at once, 45 after 0.8 s
    /// and one of 109 to 111.
    /// </summary>
    private void PustiPadanje()
    {
        PustiAnimacijuBre(30);
        pustiZvuk.PustiZvuk(47);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(45, 0.8f);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(109, 0.1f);
        }
        else if (vrati < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(110, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(111, 0.1f);
        }

    }
    private void VratiBrojUdarca()
    {
        brojUdaracaGlava = 0;
    }

    /// <summary>
    /// Barking response after repeated head taps: entry 45 with one of two sounds.
    /// </summary>
    private void Lajanje()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(45);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(84, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(85, 0.1f);

        }
    }

    /// <summary>
    /// Tail touch: entry 34 with sound 47 and one of two voice sounds.
    /// </summary>
    public void RepAnimacija()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(34);
        pustiZvuk.PustiZvuk(47);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(120, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(121, 0.1f);

        }
    }

    /// <summary>
    /// Both legs share voice sounds 112 to 114 after 0.1 s, and only the table entry differs (35 or
    /// 36).
    /// </summary>
    public void LevaNoga()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(35);
        pustiZvuk.PustiZvuk(47);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(112, 0.1f);
        }
        else if (vrati < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(113, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(114, 0.1f);

        }
    }

    public void DesnaNoga()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(36);
        pustiZvuk.PustiZvuk(47);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(112, 0.1f);
        }
        else if (vrati < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(113, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(114, 0.1f);

        }
    }

    /// <summary>
    /// Both arms share voice sounds 115 to 117 after 0.4 s, and only the table entry differs (37 or
    /// 38).
    /// </summary>
    public void LevaRuka()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(37);
        pustiZvuk.PustiZvuk(47);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(115, 0.4f);
        }
        else if (vrati < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(116, 0.4f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(117, 0.4f);

        }
    }

    public void DesnaRuka()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(38);
        pustiZvuk.PustiZvuk(47);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(115, 0.4f);
        }
        else if (vrati < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(116, 0.4f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(117, 0.4f);

        }
    }

    //ovo je za level up , pretht da vidim kak izgleda
    public void PrekinuoMazenjeLevelUp()
    {
        // Breaks the petting loop by stopping both the pending Invoke and MazenjeExtended1. Unlike
        // PrekinuoMazenje, it plays no idle and credits no missions.
        StopCoroutine("Cekaj");
        UgasiSlushanje();
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Stops the petting loop, plays an idle, stops looping sound 79, then credits missions.
    /// Example: after 12 s both the 10 s and 5 s missions get one credit; after 7 s only the 5 s
    /// one; the two count missions are credited on every call.
    /// </summary>
    public void PrekinuoMazenje()
    {
        StopCoroutine("Cekaj");
        UgasiSlushanje();
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");
        ResetujIdleBrojace();
        PustiIdle("PrekinuoMazenje");
        pustiZvuk.ZaustaviJedanZvuk(79);

        if (Time.time - vremeMazenje > 10 && MisijeGlavnaKontrola.kontrolaMisija!=null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission6_Cuddle_with_your_pet_for_10_seconds, 1, 0);
        }
        if (Time.time - vremeMazenje > 5 && MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission23_Cuddle_your_pet_for_5_seconds, 1, 0);
        }
        if(MisijeGlavnaKontrola.kontrolaMisija!=null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission57_Pet_your_little_monster_5_times_today, 1, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission68_Cuddle_your_pet_10_times_today, 1, 0);
        }
    }





    /// <summary>
    /// Petting loop: entry 41 with sound 79. After 3.1 s PustiMazenjeEx1 plays 42, and 2.67 s later
    /// MazenjeExtended1 returns to 41 and schedules it again, so one cycle lasts about 5.77 s until
    /// an end handler cancels both.
    /// </summary>
    public void PoceoMazenje()
    {
        vremeMazenje = Time.time;
        StopirajKorutineZaAnimacije();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(41);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(79, 0.2f);
        Invoke("PustiMazenjeEx1",3.1f);

    }

    private void PustiMazenjeEx1()
    {
        // Cancelling here leaves no duplicate pending invoke, so only one chain of the loop runs.
        CancelInvoke("PustiMazenjeEx1");
        PustiAnimacijuBre(42);
        pustiZvuk.ZaustaviJedanZvuk(79);
        int vrati = UnityEngine.Random.Range(0, 100);
        if(vrati<25)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(80, 0.2f);
        }
        else if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(81, 0.2f);
        }
        else if (vrati < 75)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(82, 0.2f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(83, 0.2f);

        }
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(45, 1f);
        StartCoroutine("MazenjeExtended1");
    }

    private IEnumerator MazenjeExtended1()
    {
        yield return new WaitForSeconds(2.67f);
        PustiAnimacijuBre(41);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(79, 0.2f);
        Invoke("PustiMazenjeEx1", 3.1f);
    }

    /// <summary>
    /// Same loop cancellation and mission credits as PrekinuoMazenje, but it plays entry 43 with
    /// one of two sounds instead of an idle.
    /// </summary>
    public void ZavrshioMazenjePosle8sek()
    {
        StopCoroutine("Cekaj");
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");
        ResetujIdleBrojace();
        PustiAnimacijuBre(43);
        pustiZvuk.ZaustaviJedanZvuk(79);
        int vrati = UnityEngine.Random.Range(0, 100);
        if(vrati<50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(93, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(94, 0.1f);

        }
        if (Time.time - vremeMazenje > 10 && MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission6_Cuddle_with_your_pet_for_10_seconds, 1, 0);
        }
        if (Time.time - vremeMazenje > 5 && MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission23_Cuddle_your_pet_for_5_seconds, 1, 0);
        }
        if (MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission57_Pet_your_little_monster_5_times_today, 1, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission68_Cuddle_your_pet_10_times_today, 1, 0);
        }
    }

    //---------------

    public void PrekinuoHranu()
    {
        // Ignored while a level-up animation is running, so level-up is not interrupted.
        if (Konstante.animacijaLevelUpUToku) return;
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiIdle("PrekinuoHranu");
    }

    /// <summary>
    /// duzina_animacije holds the most recent length stored by VratiUIdlePoPotrebi or
    /// VratiSamoDuzinuAnimacije, and RekacijeNakonJela waits that long before the idle.
    /// </summary>
    public void JedeKrace()
    {
        if (Konstante.animacijaLevelUpUToku) return;
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(14);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(78, 0.2f);
        StartCoroutine("RekacijeNakonJela", duzina_animacije);
    }

    /// <summary>
    /// Stopped by StopirajKorutineZaAnimacije, which the head, stomach and petting handlers call.
    /// </summary>
    IEnumerator RekacijeNakonJela(float arg)
    {
        yield return new WaitForSeconds(arg);
        PustiIdle("PrekinuoHranu");
    }

    /// <summary>
    /// Soap and shower (TusiraSe below) hide the listener and reset counters; neither queues a
    /// sound.
    /// </summary>
    public void TrljaSapunom()
    {
        UgasiSlushanje();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(20);
        ResetujIdleBrojace();

    }

    public void TusiraSe()
    {
        UgasiSlushanje();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(21);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Plays 22 with one of two sounds after 0.25 s, and sound 31 follows after 0.3 s in either
    /// case.
    /// </summary>
    public void KadSeOkupa()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(22);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(95, 0.25f);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(31, 0.3f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(96, 0.25f);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(31, 0.3f);
        }
        ResetujIdleBrojace();

    }
    public void PrekinuoTusiranjeIliSapunjanje()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(0);
        ResetujIdleBrojace();
    }

    //ovo je kad prelazi sa tusa u ostale sobe sve odjednom
    public void PromenaSobeSvePuno()
    {
    }

    /// <summary>
    /// Plays 24, then after 2.8666 s maziMedveda starts the sleep loop.
    /// StopirajKoritinuKodPrekidaSpavanja can cancel that step.
    /// </summary>
    public void PripremaSpavanja()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(24);
        StartCoroutine("maziMedveda", 2.8666f);
        ResetujIdleBrojace();
    }

    IEnumerator maziMedveda(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("Cekaj");
        SpavaLoop();
    }

    /// <summary>
    /// Starts the sleep animation and looping sounds 108 and 135; reached from maziMedveda,
    /// NastaviDaSpavas or direct calls.
    /// </summary>
    public void SpavaLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(26);
        ResetujIdleBrojace();
        pustiZvuk.PustiLoop(108);
        pustiZvuk.PustiLoop(135);
    }

    /// <summary>
    /// Plays 27 and restarts the loops at once; NastaviDaSpavas returns to SpavaLoop after 2.66 s.
    /// </summary>
    public void PrekidSpavanja()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(27);
        StartCoroutine("NastaviDaSpavas", 2.66f);
        pustiZvuk.PustiLoop(108);
        pustiZvuk.PustiLoop(135);

    }

    private IEnumerator NastaviDaSpavas(float arg)
    {

        yield return new WaitForSeconds(arg);
        SpavaLoop();
    }

    /// <summary>
    /// Stops all sounds, plays 28 with wake sounds, then cancels NastaviDaSpavas so a pending
    /// resume cannot put the avatar back to sleep.
    /// </summary>
    public void NaspavaoSe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(28);
        ResetujIdleBrojace();
        pustiZvuk.ZaustaviSveZvuke();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(28, 0.1f);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(61, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(62, 0.1f);

        }
        StopCoroutine("NastaviDaSpavas");
    }

    /// <summary>
    /// Same sounds as NaspavaoSe with entry 29 instead of 28.
    /// </summary>
    public void NijeSeNaspavao()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(29);
        ResetujIdleBrojace();
        pustiZvuk.ZaustaviSveZvuke();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(28, 0.1f);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(61, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(62, 0.1f);

        }
    }

    /// <summary>
    /// Cancels both delayed steps of the sleep sequence, so neither maziMedveda nor NastaviDaSpavas
    /// reaches SpavaLoop.
    /// </summary>
    public void StopirajKoritinuKodPrekidaSpavanja()
    {
        if (gameObject != null)
        {
            StopCoroutine("NastaviDaSpavas");
            StopCoroutine("maziMedveda");
        }
    }

    /// <summary>
    /// Refusal reaction: entry 44 with one of two sounds.
    /// </summary>
    public void KadNeZeliNestoDaRadi()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(44);
        ResetujIdleBrojace();
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(87, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(88, 0.1f);

        }
    }

    /// <summary>
    /// Sets the Animator bool "stajling" to true before entry 46 plays; one of two sounds follows
    /// after 1 s.
    /// </summary>
    public void MenjaStajling()
    {
        StopCoroutine("Cekaj");
        avatarAnimator.SetBool("stajling", true);
        PustiAnimacijuBre(46);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(129, 1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(130, 1f);

        }
        ResetujIdleBrojace();
    }
    /// <summary>
    /// Direct form of the dress-up idle; it plays the same entry 48 as PustiIdleDressUp without a
    /// delay.
    /// </summary>
    public void PustiIdleDressUp()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(48);
        ResetujIdleBrojace();
    }

    //ovaj zvuk se gasi u switchu kad se promeni ret levelUp
    public void LevelUpAnimacija()
    {
        // Blocking listening also stops the named coroutines and resets counters. Sound 140
        // follows after 1.6 s on top of the random voice sound.
        BlokirajSlusanjeZbogZvuka();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(55);
        ResetujIdleBrojace();
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(122, 0.1f);
        }
        else if (vrati < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(123, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(124, 0.1f);
        }
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(140, 1.6f);

    }

    /// <summary>
    /// Plays 49 with one of sounds 97 to 99, each with about a one-in-three chance.
    /// </summary>
    public void PosleLevelUpAnim()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(49);
        ResetujIdleBrojace();
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(97, 0.1f);
        }
        else if (vrati < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(98, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(99, 0.1f);
        }
    }

    /// <summary>
    /// Plays 51 with one of two sounds after 0.4 s.
    /// </summary>
    public void PromenioOutFit()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(51);
        ResetujIdleBrojace();
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(100, 0.4f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(101, 0.4f);
        }
    }

    /// <summary>
    /// Same sounds as PosleLevelUpAnim with a 0.3 s delay and entry 50.
    /// </summary>
    public void PromenioDekorSobe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(50);
        ResetujIdleBrojace();
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(97, 0.3f);
        }
        else if (vrati < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(98, 0.3f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(99, 0.3f);
        }
    }

    /// <summary>
    /// Plays 61 with sound 34 after 0.2 s and 89 after 3.6 s; FunnyPotion then only waits 0.1 s.
    /// </summary>
    public void PopioFunnyPotion()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(61);
        ResetujIdleBrojace();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(34, 0.2f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(89, 3.6f);
        StartCoroutine("FunnyPotion");
    }

    /// <summary>
    /// Same animation and sounds as SisanjeLoop, but it first blocks listening and stops the named
    /// coroutines.
    /// </summary>
    public void RasteStomak()
    {
        Debug.Log("!!!!!!! ANIMACIJA RASTE STOMAK !!!!!!");
        BlokirajSlusanjeZbogZvuka();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(62);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(42, 0.4f);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(102, 0.2f);
        }
        else if (vrati < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(103, 0.2f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(104, 0.2f);
        }

        ResetujIdleBrojace();
    }

    IEnumerator FunnyPotion()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Timeline: model hidden and effect shown; bat on at 0.6 s, effect off at 1.4 s, bat off and
    /// effect on at 4.2 s, model back with entry 64 at 4.7 s, effect off at 5.6 s. The click block
    /// set at the start stays until something clears it.
    /// </summary>
    IEnumerator SlepiMis()
    {
        Konstante.zabranaKlika = true;
        modelOskar.SetActive(false);
        efekatMis.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        slepiMis.SetActive(true);// mis blici
        yield return new WaitForSeconds(0.8f);

        efekatMis.SetActive(false);
        yield return new WaitForSeconds(2.8f);
        slepiMis.SetActive(false);
        efekatMis.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        modelOskar.SetActive(true);
        PustiAnimacijuBre(64);
        yield return new WaitForSeconds(0.9f);
        efekatMis.SetActive(false);
    }
    /// <summary>
    /// Forwards to the balloon's Pukni.
    /// </summary>
    void Pinjata()
    {
        pinjata.Pukni();
    }

    /// <summary>
    /// Plays 56, the same entry ExtendedPranjeZuba uses, and resets counters.
    /// </summary>
    public void PustiAnimSlusanje()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(56);
        ResetujIdleBrojace();
    }
    /// <summary>
    /// Each call gives one credit to both repeat-what-you-say missions before entry 57 plays.
    /// </summary>
    public void PustiAnimPricanje()
    {
        if (MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission9_Make_your_pet_repeat_what_you_say_10_times, 1, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission21_Make_your_pet_repeat_what_you_say_5_times, 1, 0);
        }
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(57);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Resets the dirty-teeth counter, not brojIdlePranjeZuba, so the next dirty-teeth idle starts
    /// at entry 0.
    /// </summary>
    public void PodesiIdlePranjeZuba()
    {
        brojIdlePrljaviZubi = 0;
    }

    /// <summary>
    /// Plays 56 without resetting the idle counters.
    /// </summary>
    public void ExtendedPranjeZuba()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(56);
    }



    //ovaj se tamo ne portuje jer se tamo svira od 1 do 4 random zvuk- to nek se zove pojedinacno iz maina sa funk
    public void FarbanjeLoop()
    {
        // Same animation and sounds as PopioFunnyPotion without the FunnyPotion coroutine.
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(61);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(34, 0.2f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(89, 3.6f);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Same animation and sounds as RasteStomak, without the listening block.
    /// </summary>
    public void SisanjeLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(62);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(42, 0.4f);
        int vrati = UnityEngine.Random.Range(0, 100);
        if (vrati < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(102, 0.2f);
        }
        else if (vrati < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(103, 0.2f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(104, 0.2f);
        }
        ResetujIdleBrojace();
    }
    /// <summary>
    /// Headphones sequence: StaviSlusalice plays 63 with sound 39, FetuseSlusajZiku plays 64, and
    /// SkiniSlusalice plays 65.
    /// </summary>
    public void StaviSlusalice()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(63);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(39, 0.1f);
        ResetujIdleBrojace();
    }
    public void FetuseSlusajZiku()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(64);
        ResetujIdleBrojace();
    }
    /// <summary>
    /// Stops all sounds first, so the music ends before sound 39 plays 0.7 s later.
    /// </summary>
    public void SkiniSlusalice()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(65);
        pustiZvuk.ZaustaviSveZvuke();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(39, 0.7f);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Hides the listener before brushing starts, so the listening object does not cover it.
    /// </summary>
    public void PoceoPranjeZuba()
    {
        UgasiSlushanje();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(72);
        ResetujIdleBrojace();
    }
    public void OpraoZube()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(73);
        ResetujIdleBrojace();
    }
    /// <summary>
    /// Both eye handlers (75 right, 76 left) queue sound 5 after 0.2 s.
    /// </summary>
    public void BrknuoUDesnoOko()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(75);
        ResetujIdleBrojace();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(5, 0.2f);
    }
    public void BrknuoULevoOko()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(76);
        ResetujIdleBrojace();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(5, 0.2f);
    }

    //ovaj ispusta pljug, i onda mozda namigne na oko ili sta vec
    public void PipanjeUsta()
    {
        // Uses the static KontrolaZvuka.kontrolaZvuka instance rather than the pustiZvuk field.
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(71);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija (13, 0.2f);
        ResetujIdleBrojace();
    }


    /// <summary>
    /// Shifts the input by 0.5 before writing "PozicijaCetkice": -0.5 gives 0, 0 gives 0.5 and 0.5
    /// gives 1.
    /// </summary>
    public void PodesiPomeranjeUstaVodoravno(float pomeraj)
    {
        avatarAnimator.SetFloat("PozicijaCetkice", pomeraj + 0.5f);
    }
    public void PodesiPomeranjeUstaUspravno(float pomeraj)
    {
    }

    public void Namigne()
    {

        // Plays 74, the same entry the tooth-brushing idle uses for clean teeth at counter 3.
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(74);
        ResetujIdleBrojace();
        
    }

}
