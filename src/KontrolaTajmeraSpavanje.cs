/*
 * Runs the sleep countdown and the diamond price to wake up, showing both in two TextMesh pairs
 * each. Remaining seconds are (100 − bedroom energy) × Konstante.konacnoVremePovecanjaSpavanja
 * minus energije's sleep counter. UkljuciTajmer(true) sets the timer and opens the dialog, after
 * which Update lowers vremePunjenjaSec by frame time each frame. UkljuciTajmer(false) stops it and
 * restores the room UI.
 */
using UnityEngine;

public class KontrolaTajmeraSpavanje : MonoBehaviour
{

    public KontrolaEnergija energije;

    public KontrolaProtokaKrozEkrane kontrolProtoka;

    public TextMesh tajmer;
    public TextMesh tajmer2;

    public TextMesh brojDijamanataText;
    public TextMesh brojDijamanataText2;

    private float hour;
    private float min;
    private float sec;

    /// <summary>
    /// Remaining sleep seconds; set in PodesiTajmerZaSpavacu and lowered each frame while
    /// ukljuciTajmer is true.
    /// </summary>
    private float vremePunjenjaSec;

    private bool ukljuciTajmer;

    public GameObject sleepDijalogImasDijamante;

    private bool pauza;

    // Use this for initialization
    void Start()
    {
        pauza = true;
    }

    public float VratiVremeSpavanje()
    {
        // Gives the remaining seconds as last updated, without recomputing.
        return vremePunjenjaSec;
    }

    public void PodesiTajmerZaSpavacu()
    {
        float trenutnaVrednostSpavanja = 100f - energije.VratiEnergijuSpavaca();

        // Each missing energy point costs konacnoVremePovecanjaSpavanja seconds.
        vremePunjenjaSec = trenutnaVrednostSpavanja * Konstante.konacnoVremePovecanjaSpavanja;
        

        //podesavam brojac
        vremePunjenjaSec = vremePunjenjaSec - energije.VratiVrednostBrojacaDokSpava();

        //podesavanje diamanata
        Konstante.brojDijamanataZaBudjenje = Mathf.CeilToInt(vremePunjenjaSec / 300f);
        // While sleeping the price is at least one diamond even when time is zero or below.
        // Otherwise CeilToInt can give 0.
        if (Konstante.spavaAvatar)
        {
            Konstante.brojDijamanataZaBudjenje = Mathf.Clamp(Konstante.brojDijamanataZaBudjenje, 1, 10000000);
        }
        brojDijamanataText.text = Konstante.brojDijamanataZaBudjenje.ToString();
        brojDijamanataText2.text = Konstante.brojDijamanataZaBudjenje.ToString();

        // The price above is computed before this clamp, so a negative time still yields 0
        // diamonds, or 1 while sleeping.
        if (vremePunjenjaSec < 0)
        {
            vremePunjenjaSec = 0;
            energije.PodesiBrojacSpavaca();
        }

        int intValSleepTimeSec = Mathf.CeilToInt(vremePunjenjaSec); // Celing jer ovako izgleda da ide brze
        // Integer division happens before the float assignment, so the parts are whole. For 3725
        // seconds: hour 1, min 2, sec 5.
        hour = intValSleepTimeSec / 3600; // 1h equal 3600s
        min = (intValSleepTimeSec / 60) % 60;
        sec = intValSleepTimeSec % 60;

        // Under an hour only minutes and seconds show: 1250 seconds shows as 20:50.
        if (hour >= 1f)
        {
            tajmer.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
            tajmer2.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
        }
        else
        {
            tajmer.text = string.Format("{0:00}:{1:00}", min, sec);
            tajmer2.text = string.Format("{0:00}:{1:00}", min, sec);
        }


    }
    private void PodesavajBrojDijamanta()
    {
        // Same price formula as PodesiTajmerZaSpavacu, but it only updates the price and leaves
        // vremePunjenjaSec unchanged.
        float trenutnaVrednostSpavanja = 100f - energije.VratiEnergijuSpavaca();

        float sekundiZaPunjenje = trenutnaVrednostSpavanja * Konstante.konacnoVremePovecanjaSpavanja;
        sekundiZaPunjenje = sekundiZaPunjenje - energije.VratiVrednostBrojacaDokSpava();

        //podesavanje diamanata
        Konstante.brojDijamanataZaBudjenje = Mathf.CeilToInt(sekundiZaPunjenje / 300f);
        if (Konstante.spavaAvatar)
        {
            Konstante.brojDijamanataZaBudjenje = Mathf.Clamp(Konstante.brojDijamanataZaBudjenje, 1, 10000000);
        }
        brojDijamanataText.text = Konstante.brojDijamanataZaBudjenje.ToString();
        brojDijamanataText2.text = Konstante.brojDijamanataZaBudjenje.ToString();
    }

    void TajmerSpavacaSoba()
    {

        // The price is recomputed from energije each frame, while the countdown below uses only
        // the local value.
        PodesavajBrojDijamanta();

        // Counting stops at zero; the display then shows 00:00.
        vremePunjenjaSec = vremePunjenjaSec - Time.deltaTime;

        if (vremePunjenjaSec < 0)
        {
            vremePunjenjaSec = 0;
        }

        int intValSleepTimeSec = Mathf.CeilToInt(vremePunjenjaSec); // Celing jer ovako izgleda da ide brze
        hour = intValSleepTimeSec / 3600; // 1h equal 3600s
        min = (intValSleepTimeSec / 60) % 60;
        sec = intValSleepTimeSec % 60;

        if (hour >= 1f)
        {
            tajmer.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
            tajmer2.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
        }
        else
        {
            tajmer.text = string.Format("{0:00}:{1:00}", min, sec);
            tajmer2.text = string.Format("{0:00}:{1:00}", min, sec);
        }
    }

    public void UkljuciTajmer(bool arg)
    {
        if (arg)
        {
            if(sleepDijalogImasDijamante.activeSelf == true)
            {
                // The counter is reset before PodesiTajmerZaSpavacu, so the new time is computed
                // without the old counter value.
                energije.ResetujBrojacZaSpavanje();
                
            }

            PodesiTajmerZaSpavacu();
            kontrolProtoka.UpaliSleepTajmerDijalogNormal();
        }
        else
        {
            kontrolProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            kontrolProtoka.UpaliZajednickoZaSobeZbogSpavanja();
        }

        // Set last, so Update starts or stops counting from the next frame.
        ukljuciTajmer = arg;
    }

    // Update is called once per frame
    void Update()
    {
        if (ukljuciTajmer)
        {
            TajmerSpavacaSoba();
        }
        
    }

}
