/*
 * Keeps the player's coin and diamond totals in the static Konstante fields, stores them in
 * PlayerPrefs, and shows them on any number of TextMesh and UI Text labels. Awake loads the
 * totals, and then Start copies them into the displayed counters and writes every label. The
 * public methods add, subtract or spend from a total and write the new value to PlayerPrefs.
 * Update then moves each displayed counter toward its total in steps, so the labels count up or
 * down instead of jumping. When the app resumes after Start has run, the totals are reloaded from
 * PlayerPrefs and the labels snap straight to them.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsKontroler : MonoBehaviour
{
    /// <summary>
    /// Displayed values, which can lag behind Konstante.brojKoina and Konstante.brojDijamanata;
    /// only Update, Start and OnApplicationPause change them.
    /// </summary>
    private int trenutnoPrikazanBrojKoina;
    private int trenutnoPrikazanBrojDijamanta;
    public TextMesh[] coinsTexts;
    public TextMesh[] diamantsTexts;
    public Text[] coinsUITexts;
    public Text[] diamantsUITexts;

    /// <summary>
    /// Becomes true only at the end of Start, so OnApplicationPause does nothing until the labels
    /// have been set up once.
    /// </summary>
    private bool pauza;

    /// <summary>
    /// Time.time of the last display step for each currency; a new step needs more than 0.01 s
    /// since then and still happens at most once per frame.
    /// </summary>
    private float korakKoini;
    private float korakDijamanti;

	void Awake () 
	{
        // Loaded in Awake, before Start copies the totals into the display; 10000 coins and 100
        // diamonds are used when no value is stored.
        Konstante.brojKoina = PlayerPrefs.GetInt("brojKoina", 10000);
        Konstante.brojDijamanata = PlayerPrefs.GetInt("brojDijamanata", 100);
    }
	
	// Use this for initialization
	void Start () 
	{
        // The display starts equal to the totals, so nothing counts up at launch.
        trenutnoPrikazanBrojKoina = Konstante.brojKoina;
        trenutnoPrikazanBrojDijamanta = Konstante.brojDijamanata;
        // Null entries in the label arrays are skipped with a log message, so one unassigned slot
        // doesn't stop the other labels from updating.
        for (int i = 0; i < coinsTexts.Length; i++)
        {
            if (coinsTexts[i] != null)
            {
                coinsTexts[i].text = trenutnoPrikazanBrojKoina.ToString();
            }
            else
            {
                Debug.Log("Nije prevucen neki tekst koini");
            }
        }

        for (int i = 0; i < diamantsTexts.Length; i++)
        {
            if (diamantsTexts[i] != null)
            {
                diamantsTexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
            }
            else
            {
                Debug.Log("Nije prevucen neki tekst dijamnti");
            }
        }

        for (int i = 0; i < coinsUITexts.Length; i++)
        {
            if (coinsUITexts[i] != null)
            {
                coinsUITexts[i].text = trenutnoPrikazanBrojKoina.ToString();
            }
            else
            {
                Debug.Log("Nije prevucen neki tekst koini");
            }
        }

        for (int i = 0; i < diamantsUITexts.Length; i++)
        {
            if (diamantsUITexts[i] != null)
            {
                diamantsUITexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
            }
            else
            {
                Debug.Log("Nije prevucen neki tekst dijamnti");
            }
        }

        pauza = true;
    }

    void OnDisable()
    {
       // Writes the current totals back when the component is disabled, which covers the subtract
       // paths that set values without calling Save.
       PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
       PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
    }

    /// <summary>
    /// Adds the amount and then clamps the total at 99999999 before saving; for example 99999950
    /// plus 100 becomes 99999999.
    /// </summary>
    public void PovecajBrojKoina(int noCoins)
    {
        Konstante.brojKoina += noCoins;
        if (Konstante.brojKoina > 99999999)
        {
            Konstante.brojKoina = 99999999;
        }
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
        PlayerPrefs.Save();
    }

    public void PovecajBrojDijamanata(int noDiamants)
    {
        Konstante.brojDijamanata += noDiamants;
        if (Konstante.brojDijamanata > 99999999)
        {
            Konstante.brojDijamanata = 99999999;
        }
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Subtracts with no lower bound, so the total can go below zero;
    /// ProveriDaLiImaDovoljnoKoinaIKupi is the checked alternative.
    /// </summary>
    public void SmanjiBrojKoina(int broj)
    {
       Konstante.brojKoina -= broj;
       PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
    }

    public void SmanjiBrojDijamanata(int broj)
    {
        Konstante.brojDijamanata -= broj;
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
    }

    /// <summary>
    /// Spends only when the total covers the price, and an exact match is allowed: 300 coins and a
    /// price of 300 leave 0 and return true. Otherwise the total is left unchanged and false is
    /// returned.
    /// </summary>
    public bool ProveriDaLiImaDovoljnoKoinaIKupi(int broj)
    {
        if(broj <= Konstante.brojKoina)
        {
            //moze da se kupi
            Konstante.brojKoina -= broj;
            PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
            return true;
        }
        else
        {
            //ne moze da se kupi
            return false;
        }
    }

    public bool ProveriDaLiImaDovoljnoDijamanataIKupi(int broj)
    {
        if (broj <= Konstante.brojDijamanata)
        {
            //moze da se kupi
            Konstante.brojDijamanata -= broj;
            PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
            return true;
        }
        else
        {
            //ne moze da se kupi
            return false;
        }
    }
	
	// Update is called once per frame
	void Update () 
	{
        // Each step adds less than the remaining gap, so the display never overshoots. For
        // example, a gap of 2000 moves by 400 per step until the gap is 500 or less. Then it moves
        // by 10 until the gap is 100 or less, by 5 until it is 10 or less, and finally by 1.
        if (trenutnoPrikazanBrojKoina < Konstante.brojKoina && Time.time - korakKoini > 0.01f)
        {
            korakKoini = Time.time;
            if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 500)
            {
                trenutnoPrikazanBrojKoina += 400;
            }
            else if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 100)
            {
                trenutnoPrikazanBrojKoina += 10;
            }
            else if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 10)
            {
                trenutnoPrikazanBrojKoina += 5;
            }
            else
            {
                trenutnoPrikazanBrojKoina += 1;
            }
            for (int i = 0; i < coinsTexts.Length; i++)
            {
                if (coinsTexts[i] != null) coinsTexts[i].text = trenutnoPrikazanBrojKoina.ToString();
            }
            for (int i = 0; i < coinsUITexts.Length; i++)
            {
                if (coinsUITexts[i] != null) coinsUITexts[i].text = trenutnoPrikazanBrojKoina.ToString();
            }
        }
        else if (trenutnoPrikazanBrojKoina > Konstante.brojKoina && Time.time - korakKoini > 0.01f)
        {
            korakKoini = Time.time;

            // Decreases use 50 for large gaps, not 400, so they count more slowly. A drop of 1000
            // takes 10 steps of 50 to reach a gap of 500, then continues in steps of 10.
            if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 500)
            {
                trenutnoPrikazanBrojKoina -= 50;
            }
            else if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 100)
            {
                trenutnoPrikazanBrojKoina -= 10;
            }
            else if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 10)
            {
                trenutnoPrikazanBrojKoina -= 5;
            }
            else
            {
                trenutnoPrikazanBrojKoina -= 1;
            }
            for (int i = 0; i < coinsTexts.Length; i++)
            {
                if (coinsTexts[i] != null) coinsTexts[i].text = trenutnoPrikazanBrojKoina.ToString();
            }
            for (int i = 0; i < coinsUITexts.Length; i++)
            {
                if (coinsUITexts[i] != null) coinsUITexts[i].text = trenutnoPrikazanBrojKoina.ToString();
            }
        }

        // Diamonds follow the same step rules with their own timestamp, so coin and diamond
        // animations run independently.
        if (trenutnoPrikazanBrojDijamanta < Konstante.brojDijamanata && Time.time - korakDijamanti > 0.01f)
        {
            korakDijamanti = Time.time;
            if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 500)
            {
                trenutnoPrikazanBrojDijamanta += 400;
            }
            else if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 100)
            {
                trenutnoPrikazanBrojDijamanta += 10;
            }
            else if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 10)
            {
                trenutnoPrikazanBrojDijamanta += 5;
            }
            else
            {
                trenutnoPrikazanBrojDijamanta += 1;
            }
            for (int i = 0; i < diamantsTexts.Length; i++)
            {
                if (diamantsTexts[i] != null) diamantsTexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
            }
            for (int i = 0; i < diamantsUITexts.Length; i++)
            {
                if (diamantsUITexts[i] != null) diamantsUITexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
            }
        }
        else if (trenutnoPrikazanBrojDijamanta > Konstante.brojDijamanata && Time.time - korakDijamanti > 0.01f)
        {
            korakDijamanti = Time.time;
            if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 500)
            {
                trenutnoPrikazanBrojDijamanta -= 50;
            }
            else if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 100)
            {
                trenutnoPrikazanBrojDijamanta -= 10;
            }
            else if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 10)
            {
                trenutnoPrikazanBrojDijamanta -= 5;
            }
            else
            {
                trenutnoPrikazanBrojDijamanta -= 1;
            }
            for (int i = 0; i < diamantsTexts.Length; i++)
            {
                if (diamantsTexts[i] != null) diamantsTexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
            }
            for (int i = 0; i < diamantsUITexts.Length; i++)
            {
                if (diamantsUITexts[i] != null) diamantsUITexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
            }
        }
	}

    /// <summary>
    /// Unity calls this with paused false when the app comes back to the foreground; only that case
    /// is handled.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (pauza)
        {
            if (!paused)
            {
                // The display is set equal to the reloaded totals, so any count animation in
                // progress is dropped and the labels show the final values immediately.
                Konstante.brojKoina = PlayerPrefs.GetInt("brojKoina", 10000);
                trenutnoPrikazanBrojKoina = Konstante.brojKoina;
                Konstante.brojDijamanata = PlayerPrefs.GetInt("brojDijamanata", 100);
                trenutnoPrikazanBrojDijamanta = Konstante.brojDijamanata;
                for (int i = 0; i < coinsTexts.Length; i++)
                {
                    if (coinsTexts[i] != null)
                    {
                        coinsTexts[i].text = trenutnoPrikazanBrojKoina.ToString();
                    }
                    else
                    {
                        Debug.Log("Nije prevucen neki tekst koini");
                    }
                }

                for (int i = 0; i < diamantsTexts.Length; i++)
                {
                    if (diamantsTexts[i] != null)
                    {
                        diamantsTexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
                    }
                    else
                    {
                        Debug.Log("Nije prevucen neki tekst dijamanti");
                    }
                }

                for (int i = 0; i < coinsUITexts.Length; i++)
                {
                    if (coinsUITexts[i] != null)
                    {
                        coinsUITexts[i].text = trenutnoPrikazanBrojKoina.ToString();
                    }
                    else
                    {
                        Debug.Log("Nije prevucen neki tekst koini");
                    }
                }
                for (int i = 0; i < diamantsUITexts.Length; i++)
                {
                    if (diamantsUITexts[i] != null)
                    {
                        diamantsUITexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
                    }
                    else
                    {
                        Debug.Log("Nije prevucen neki tekst dijamnti");
                    }
                }
            }
        }
    }
}
