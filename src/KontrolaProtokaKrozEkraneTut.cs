/*
 * Walks the player through a fixed sequence of room screens by switching which of the
 * SpeechBubbles and ZajednickoZaSobe objects are active, and by passing the same index to
 * PromeniSobu on both ekrani3d and hudEkrani so the 3D and HUD screens stay in step. The room
 * scripts call these public methods when their buttons are tapped, in the order room 0, 1, 2, then
 * 3 or 4, and each call hides earlier bubbles and shows the next one. Start hides every bubble and
 * shared object, then opens index 0. Skipping or leaving only activates lodaer.
 */
using UnityEngine;
using System.Collections;

public class KontrolaProtokaKrozEkraneTut : MonoBehaviour {

	public KontrolaEkrana3DTut ekrani3d;
	public KontrolaEkranaHUDTut hudEkrani;

    public KontrolaAnimacijaTut animacije;
    /// <summary>
    /// Entries 0 to 3 are used, and each one is revealed by a later step. Start hides all of them
    /// first.
    /// </summary>
    public GameObject[] ZajednickoZaSobe;

    /// <summary>
    /// Entries 0 to 5 are used, one per step, so the array needs at least six elements.
    /// </summary>
    public GameObject[] SpeechBubbles;

    Komunikacija kom;

    public GameObject lodaer;

    public GameObject animacijaZaWC1;
    public GameObject animacijaZaWC2;

    public GameObject rukaKuhinja;
    public GameObject rukaKupatilo;
    public GameObject rukaSpavaca;



    // Use this for initialization
    void Start () {
        if (GameObject.Find("Komunikacija") != null)
        {
            // kom stays null when no object named Komunikacija is active in the scene.
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        Konstante.omoguciLevelUpPosleTutorijala = false;
        // Reset to 1 so that the WaitForSeconds delays used by the tutorial screens run at normal
        // speed.
        Time.timeScale = 1;

        Screen.orientation = ScreenOrientation.Portrait;

        for(int x = 0; x<ZajednickoZaSobe.Length; x++)
        {
            ZajednickoZaSobe[x].SetActive(false);
        }

        for (int x = 0; x < SpeechBubbles.Length; x++)
        {
            SpeechBubbles[x].SetActive(false);
        }

        UpaliSobuDnevnu();
    }

    public void PreskociTutorijal()
    {
        // Skipping stores this value under the NameYourPet key before showing lodaer.
        // IzadjiIzTutorijala shows lodaer without storing anything.
        PlayerPrefs.SetString("NameYourPet", "ssss");

        lodaer.SetActive(true);
    }

    public void IzadjiIzTutorijala()
    {
        lodaer.SetActive(true);
    }

    public void PranjeZubaSoba()
    {
        // Uses the same index 4 as UpaliSobuGdePisa.
        ekrani3d.PromeniSobu(4);   
        hudEkrani.PromeniSobu(4);
    }

    public void StopirajKorutinuMazenjeDnevna ()
    {
        // Stopping by name works only because UpaliSobuDnevnu starts the coroutine by name. If
        // this runs within the 0.5 s delay, bubble 0 never appears.
        StopCoroutine("UpaliBubblesDnevna");
    }

    IEnumerator UpaliBubblesDnevna ()
    {
        yield return new WaitForSeconds(0.5f);
        SpeechBubbles[0].SetActive(true);
    }

    public void UpaliSobuDnevnu()
    {
        // This is the first step, called from Start: shared object 0 and screen index 0, with
        // bubble 0 shown after a delay.
        ZajednickoZaSobe[0].SetActive(true);                                    //UPALJEN MENU DUGME U DNEVNOJ
        StartCoroutine("UpaliBubblesDnevna");
       ekrani3d.PromeniSobu(0);
        hudEkrani.PromeniSobu(0);
    }

    public void UpaliSobuKuhinju()
    {
        // Index 1 step. The hand shown by UpaliDugmeKuhinja is hidden again, and bubbles 0 and 1
        // give way to bubble 2.
        rukaKuhinja.SetActive(false);
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(true);
        ekrani3d.PromeniSobu(1);
        hudEkrani.PromeniSobu(1);
    }

    public void UpaliSobuKupatilo()
    {
        // The first entry into index 2 turns both Animators on and shows the first child of
        // animacijaZaWC2. UpaliSobuKupatiloDrugiPut turns these off again.
        animacijaZaWC1.GetComponent<Animator>().enabled = true;
        animacijaZaWC2.GetComponent<Animator>().enabled = true;
        animacijaZaWC2.transform.GetChild(0).gameObject.SetActive(true);
        rukaKupatilo.SetActive(false);

        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(false);
        SpeechBubbles[3].SetActive(false);
        SpeechBubbles[4].SetActive(true);

        ekrani3d.PromeniSobu(2);
        hudEkrani.PromeniSobu(2);
    }
    public void UpaliSobuKupatiloDrugiPut()
    {
        // A later entry into index 2 also shows shared object 3, rukaSpavaca and bubble 5, so it
        // covers the same ground as UpaliDugmeSpavaca.
        animacijaZaWC1.GetComponent<Animator>().enabled = false;
        animacijaZaWC2.GetComponent<Animator>().enabled = false;
        animacijaZaWC2.transform.GetChild(0).gameObject.SetActive(false);
        rukaKupatilo.SetActive(false);

        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(false);
        SpeechBubbles[3].SetActive(false);
        SpeechBubbles[4].SetActive(false);
        SpeechBubbles[5].SetActive(true);

        ekrani3d.PromeniSobu(2);
        hudEkrani.PromeniSobu(2);

        rukaSpavaca.SetActive(true);
        ZajednickoZaSobe[3].SetActive(true);
        animacije.PustiIdle("UmoranPanda");
    }

    public void UpaliSobuGdePisa()
    {
        ekrani3d.PromeniSobu(4);
        hudEkrani.PromeniSobu(4);
    }

    public void UpaliSobuSpavacu()
    {
        ekrani3d.PromeniSobu(3);
        hudEkrani.PromeniSobu(3);
    }

    public void UpaliDugmeKuhinja()
    {
        // Reveals shared object 1 and the kitchen hand, then swaps bubble 0 for bubble 1.
        animacije.ZavrshioGolicanje();
        ZajednickoZaSobe[1].SetActive(true);
        rukaKuhinja.SetActive(true);
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(true);
        animacije.PustiIdle("GladanPanda");
    }

    public void UpaliDugmeKupatilo()
    {
        // Reveals shared object 2 and the bathroom hand, and hides bubbles 0 to 2 so that only
        // bubble 3 shows.
        ZajednickoZaSobe[2].SetActive(true);
        rukaKupatilo.SetActive(true);
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(false);
        SpeechBubbles[3].SetActive(true);
        animacije.PustiIdle("PiskiMuSe");
    }

    public void UpaliDugmeSpavaca()
    {
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(false);
        SpeechBubbles[3].SetActive(false);
        SpeechBubbles[4].SetActive(false);
        ZajednickoZaSobe[3].SetActive(true);
        SpeechBubbles[5].SetActive(true);
        animacije.PustiIdle("UmoranPanda");
    }
}
