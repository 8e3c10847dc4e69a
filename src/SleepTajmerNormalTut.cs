/*
 * Shows a sleep countdown and lets a diamond button skip it. While enabled it sets
 * Konstante.dialogActive, which the room scripts check to suppress the Escape skip. Every frame
 * vremePravo loses real elapsed time and is shown as hh:mm:ss, or mm:ss below an hour. A skip
 * swaps in a fake display that counts the remaining time down to zero over three seconds, then
 * restores the real display and calls the animation and energy controllers. Any other tap restarts
 * a 5 s flash effect on the button.
 */
using UnityEngine;
using System.Collections;

public class SleepTajmerNormalTut : MonoBehaviour {

    public Camera HudCamera;

    string rez2dKamera;

    public KontrolaProtokaKrozEkraneTut kontrolaProtoka;
    public KontrolaAnimacijaTut animacije;
    public KontrolaEnergijaTut energije;

    bool blokirajKlik;

    public GameObject dugmeEfektKruzni;
    public GameObject dugmeEfektBljesak;
    public GameObject ceoEkran;
    public GameObject skipEfekat;

    public GameObject pravoVremeDoKraja;
    public GameObject laznoVremeDoKraja;

    public TextMesh laznoVremeText;
    public TextMesh pravoVremeText;

    bool upaliTajmer;
    
    float vremePunjenjaSec;

    /// <summary>
    /// Seconds left on the real countdown. It decreases every frame, including during a skip.
    /// </summary>
    public float vremePravo = (3600f);

    /// <summary>
    /// Seconds removed from the fake display per second of game time. A skip sets it to one third
    /// of the remaining time.
    /// </summary>
    float korak = (300f);

    string pom = string.Empty;

    void Start()
    {


    }

    void OnEnable ()
    {
        ceoEkran.SetActive(true);
        skipEfekat.SetActive(false);
        pravoVremeDoKraja.SetActive(true);
        laznoVremeDoKraja.SetActive(false);
        dugmeEfektKruzni.SetActive(true);
        // Stays set until OnDisable clears it, so the Escape handlers in the room scripts do not
        // skip the tutorial while this screen is open.
        Konstante.dialogActive = true;


    }

    void OnDisable ()
    {
        StopCoroutine("EfekatBljesak");
        Konstante.dialogActive = false;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == rez2dKameraUp)
            {
                if (!blokirajKlik)
                {
                    KlikNa2DObjekat(rez2dKameraUp);
                }
            }
            
            AnimacijaDugmeta(rez2dKamera, 1);
        }
        // Only during the three seconds of a skip. This formats vremePunjenjaSec into the fake
        // display, using the same rules as the real timer.
        if (upaliTajmer)
        {
            vremePunjenjaSec -= korak * Time.deltaTime;
            float sati;
            float minuti;

            float sekunde;

            int sec = Mathf.CeilToInt(vremePunjenjaSec);

            sati = (sec / 3600);
            minuti = (sec / 60) % 60;
            sekunde = sec % 60;

            if (sati >= 1)
            {

                laznoVremeText.text = string.Format("{0:00}:{1:00}:{2:00}", sati, minuti, sekunde);
            }
            else
            {
                laznoVremeText.text = string.Format("{0:00}:{1:00}", minuti, sekunde);
            }

        }
        TajmerSpavacaSoba();
    }

    /// <summary>
    /// Called every frame whether or not a skip is running.
    /// </summary>
    void TajmerSpavacaSoba ()
    {
        vremePravo = vremePravo - Time.deltaTime;
        
        // Rounds up, so 3599.2 becomes 3600, which shows 01:00:00. At 3599.0, sati is 0, giving
        // 59:59.
        int PravoVreme = Mathf.CeilToInt(vremePravo);


        float sati;
        float minuti;

        float sekunde;

        // Integer division and remainders run before conversion to float, so each part is a whole
        // number.
        sati = (PravoVreme / 3600);
        minuti = (PravoVreme / 60) % 60;
        sekunde = PravoVreme % 60;
        if (sati >= 1)
        {
            pravoVremeText.text = string.Format("{0:00}:{1:00}:{2:00}", sati, minuti, sekunde);
        }
        else
        {
            pravoVremeText.text = string.Format("{0:00}:{1:00}", minuti, sekunde);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // Only DijamantDugme skips. Every other release, including one that hit nothing,
        // retriggers the flash.
        if (imeObjekta == "DijamantDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            // The coroutine runs up to its first yield before this call returns, so the displays
            // are already swapped before the sounds are stopped and loop 136 starts.
            StartCoroutine("SkipovaoSpavanje");

            KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
            KontrolaZvuka.kontrolaZvuka.PustiLoop(136);
            Debug.Log(" SkipovaoSpavanje ");
        }
        else
        {
            StopCoroutine("EfekatBljesak");
            StartCoroutine("EfekatBljesak");
        }
    }

    IEnumerator SkipovaoSpavanje()
    {
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        vremePunjenjaSec = vremePravo;

        // Spreads the countdown over the three-second wait. Example: 1800 s left gives a korak of
        // 600, and after 3 s of frames the fake value is near zero.
        korak = vremePunjenjaSec / 3;

        ceoEkran.SetActive(false);
      
        // Copies the current real text into the fake display so it does not show stale text before
        // the first timer frame.
        laznoVremeText.text = pravoVremeDoKraja.GetComponent<TextMesh>().text;
        pravoVremeDoKraja.SetActive(false);
        laznoVremeDoKraja.SetActive(true);
        skipEfekat.SetActive(true);
        upaliTajmer = true;
        yield return new WaitForSeconds(3);
        upaliTajmer = false;
        skipEfekat.SetActive(false);
        pravoVremeDoKraja.SetActive(true);
        laznoVremeDoKraja.SetActive(false);
        // After the wait, control returns to the animation and energy controllers, and the loop
        // started on the skip is stopped.
        animacije.StopirajKoritinuKodPrekidaSpavanja();
        energije.SpavaTut();
        ceoEkran.SetActive(true);
        KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(136);

    }

    IEnumerator EfekatBljesak()
    {
        // KlikNa2DObjekat stops any running copy before starting this one, so each tap restarts
        // the full 5 s display.
        dugmeEfektBljesak.SetActive(true);
        yield return new WaitForSeconds(5);
        dugmeEfektBljesak.SetActive(false);

    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray raytouch = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(raytouch, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
