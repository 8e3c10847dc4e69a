/*
 * Runs a prize wheel whose fields are filled with random coin or gem amounts. OnEnable hides every
 * object in zaGashenje and resets the wheel, and OnDisable shows those objects again. After a
 * spin, StaoJeTocak reads the stop angle to pick a field, shows its prize and credits it through
 * kontrolaNovcica. SakupiNagradu then allows leaving and shows one of two button sets depending on
 * ad availability, and OdgledaoJeVideo resets the wheel for another spin. sviDugmici holds one
 * button set per stage, and only one set is active at a time.
 */
using System;
using UnityEngine;

public class tocakSrecePosebanShop : MonoBehaviour
{
    public KontrolaProtokaKrozEkraneZaShop kotrolaProtoka;

    public CoinsKontroler kontrolaNovcica;

    public Transform[] polja;

    public Transform[] holderNagrada;

    public GameObject nagrade;

    public GameObject nagradJackPot;

    public wheeloffortunePosebanShop tocak;

    public GameObject[] zaGashenje;

    private int kojeDeteUpaliti;

    private int dobitakKoini;

    private int dobitakDijamanti;

    private bool dobijaKoine;

    private bool dobijaDijamante;

    private bool dobijaJackPot;

    private int dobitnoPolje;

    private int redniBrojDobitneNagrade;

    private int dobitnaKolicinaKoina;

    private int dobitnaKolicinaDijamanata;

    public KontrolaZvuka kontrolaZvuka;

    /// <summary>
    /// False until the prize is collected; IzadjiIzEkrana ignores exit requests while it is false.
    /// </summary>
    private bool mozeDaIzadje;

    public GameObject[] sviDugmici;

    /// <summary>
    /// Its local Z rotation decides the winning field.
    /// </summary>
    public Transform pivotTocak;

    public tocakSrecePosebanShop()
    {
    }

    public void PustiZvukOkidanje()
    {
        this.kontrolaZvuka.PustiZvukInterface(3);
    }

    private void OnEnable()
    {
        // Null entries are skipped, both here and when they are restored in OnDisable.
        for (int i = 0; i < (int)this.zaGashenje.Length; i++)
        {
            if (this.zaGashenje[i] != null)
            {
                this.zaGashenje[i].SetActive(false);
            }
        }
        this.ResetujSve();
    }

    private void OnDisable()
    {
        for (int i = 0; i < (int)this.zaGashenje.Length; i++)
        {
            if (this.zaGashenje[i] != null)
            {
                this.zaGashenje[i].SetActive(true);
            }
        }
    }

    public void IzadjiIzEkrana()
    {
        if (this.mozeDaIzadje)
        {
            this.kotrolaProtoka.UpaliShop();
        }
    }

    public void KliknuoStop()
    {
        this.PodesiDugmice(1);
    }

    public void ZvukZaPokazivac()
    {
        this.kontrolaZvuka.PustiZvukInterface(3);
    }

    public void OdgledaoJeVideo()
    {
        this.ResetujSve();
    }

    /// <summary>
    /// Shared by OnEnable and a watched video. It blocks exit, stops sounds, hides the prizes,
    /// refills every field with new random prizes and sets button stage 0. The wheel pivot is off
    /// during this and is turned back on at the end.
    /// </summary>
    private void ResetujSve()
    {
        this.mozeDaIzadje = false;
        this.kontrolaZvuka.ZaustaviSveZvuke();
        this.pivotTocak.gameObject.SetActive(false);
        this.nagrade.SetActive(false);
        this.nagradJackPot.SetActive(false);
        this.PodesiPolja();
        this.PodesiDugmice(0);
        this.pivotTocak.gameObject.SetActive(true);
    }

    /// <summary>
    /// Requests an ad check, then reads Konstante.imaVideoReklame: stage 3 is shown when a video is
    /// available, stage 4 when not.
    /// </summary>
    private void ProveriVideoReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("sss");
        }
        if (!Konstante.imaVideoReklame)
        {
            this.ProverioVideoReklame(false);
            return;
        }
        this.ProverioVideoReklame(true);
    }

    private void ProverioVideoReklame(bool imaVideo)
    {
        if (!imaVideo)
        {
            this.PodesiDugmice(4);
            return;
        }
        this.PodesiDugmice(3);
    }

    /// <summary>
    /// Activates only sviDugmici[stanje] and hides the rest. The stages used are 0 after reset, 1
    /// after stop is pressed, 2 once the wheel stops, and 3 or 4 after collecting.
    /// </summary>
    private void PodesiDugmice(int stanje)
    {
        for (int i = 0; i < (int)this.sviDugmici.Length; i++)
        {
            if (stanje != i)
            {
                this.sviDugmici[i].SetActive(false);
            }
            else
            {
                this.sviDugmici[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// The Z angle, truncated to an int from 0 to 359 and divided by 45, gives field 0 to 7. For
    /// example, 100 degrees gives 2, so polja needs eight entries.
    /// </summary>
    private int OdrediNagradu()
    {
        int num = (int)this.pivotTocak.localEulerAngles.z;
        int num1 = num / 45;
        Debug.Log(string.Concat("polje na koje je stao je: ", num1));
        return num1;
    }

    /// <summary>
    /// Coins are shown in holderNagrada[0] and gems in holderNagrada[1], each by writing the amount
    /// into child 1's TextMesh. The prize is credited at once, before SakupiNagradu is called.
    /// </summary>
    public void StaoJeTocak()
    {
        this.kontrolaZvuka.PustiZvuk(36);
        this.PodesiDugmice(2);
        this.UgasiSveNagrade();
        this.redniBrojDobitneNagrade = this.OdrediNagradu();
        PodesavanjePoljaNaTocku.TipPoljaNagrade tipNagrade = this.polja[this.redniBrojDobitneNagrade].GetComponent<PodesavanjePoljaNaTocku>().VratiTipNagrade();
        int kolicinuNagrade = this.polja[this.redniBrojDobitneNagrade].GetComponent<PodesavanjePoljaNaTocku>().VratiKolicinuNagrade();
        if (tipNagrade == PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini)
        {
            this.holderNagrada[0].GetChild(1).GetComponent<TextMesh>().text = kolicinuNagrade.ToString();
            this.holderNagrada[0].gameObject.SetActive(true);
            this.kontrolaNovcica.PovecajBrojKoina(kolicinuNagrade);
        }
        else if (tipNagrade == PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti)
        {
            this.holderNagrada[1].GetChild(1).GetComponent<TextMesh>().text = kolicinuNagrade.ToString();
            this.holderNagrada[1].gameObject.SetActive(true);
            this.kontrolaNovcica.PovecajBrojDijamanata(kolicinuNagrade);
        }
        this.nagrade.SetActive(true);
    }

    public void SakupiNagradu()
    {
        this.mozeDaIzadje = true;
        this.kontrolaZvuka.PustiZvuk(44);
        this.ProveriVideoReklame();
    }

    public void ResetujPoljaZaPonovnoOkretanje()
    {
        this.PodesiPolja();
    }

    /// <summary>
    /// Each field independently gets coins or gems from VratiKojeDeteUpaliti, then an amount from
    /// the matching roll.
    /// </summary>
    private void PodesiPolja()
    {
        Debug.Log(string.Concat("Dobitno Polje je : ", this.dobitnoPolje));
        for (int i = 0; i < (int)this.polja.Length; i++)
        {
            int num = this.VratiKojeDeteUpaliti();
            if (num == 0)
            {
                int num1 = this.VratiDobitakKoini();
                this.polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjePolja(PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini, num1);
            }
            else
            {
                int num2 = this.VratiDobitakDijamanti();
                this.polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjePolja(PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti, num2);
            }
        }
    }

    private void UgasiSveNagrade()
    {
        for (int i = 0; i < (int)this.holderNagrada.Length; i++)
        {
            this.holderNagrada[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rolls 0 to 99. Above 80 (19 rolls in 100) it gives 80 to 299 coins, otherwise 20 to 79,
    /// because integer Range excludes its upper bound.
    /// </summary>
    private int VratiDobitakKoini()
    {
        int num = UnityEngine.Random.Range(0, 100);
        if (num > 80)
        {
            this.dobitakKoini = UnityEngine.Random.Range(80, 300);
        }
        else
        {
            this.dobitakKoini = UnityEngine.Random.Range(20, 80);
        }
        return this.dobitakKoini;
    }

    /// <summary>
    /// Rolls 0 to 99. Up to 80 (81 rolls in 100) it gives 1 to 7 gems, otherwise 3 to 9.
    /// </summary>
    private int VratiDobitakDijamanti()
    {
        int num = UnityEngine.Random.Range(0, 100);
        if (num <= 80)
        {
            this.dobitakDijamanti = UnityEngine.Random.Range(1, 8);
        }
        else
        {
            this.dobitakDijamanti = UnityEngine.Random.Range(3, 10);
        }
        return this.dobitakDijamanti;
    }

    /// <summary>
    /// Returns 1 (gems) for rolls 76 to 99, which is 24 rolls in 100, and 0 (coins) otherwise.
    /// </summary>
    private int VratiKojeDeteUpaliti()
    {
        this.kojeDeteUpaliti = (UnityEngine.Random.Range(0, 100) > 75 ? 1 : 0);
        return this.kojeDeteUpaliti;
    }
}
