/*
 * Drives a special shop screen with three views: coin packs bought with gems, gem packs bought
 * through in-app purchase, and treasure chests. All three share one pair of Konstante mode flags.
 * OnEnable picks the view, fills the price labels and starts a once-per-second poll that toggles
 * the video buttons, and OnDisable stops that poll. Update turns taps into clicks by raycasting
 * from HudCamera on press and on release, and it calls KlikNa2DObjekat only when both hit the same
 * object name; that method then dispatches by the name. Purchases, ads, toasts and event logging
 * all go through a scene object named Komunikacija, which is looked up by name each time and
 * skipped when it is absent.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShopZaCoinsPosebanEkran : MonoBehaviour
{
    public KontrolaProtokaKrozEkraneZaShop kontrolaProtoka;

    public KontrolaZvuka kontrolaZvuka;

    public CoinsKontroler coinsKontroler;

    public SharePonudeDijalogPosebanShop sharePonude;

    public ShareFollowPonudePosebanShop followPonude;

    public GameObject shareGO;

    public GameObject followGO;

    public GameObject shareGOdijamanti;

    public GameObject followGOdijamanti;

    private float vremeKlika;

    public Camera HudCamera;

    /// <summary>
    /// Name of the object hit by the last press. On release it is compared with the new hit to
    /// decide whether the tap counts as a click.
    /// </summary>
    private string rez2dKamera;

    public static bool buyFullGameIzShopa;

    public static bool miniGamesIzShopa;

    /// <summary>
    /// Coin-pack price labels, at least six of them, filled from Konstante.cenaKoinaUDijamantima by
    /// PodesiCenu.
    /// </summary>
    public Text[] ceneInapovaTXT;

    public Text[] ceneInapovaDiamondsTXT;

    public Text[] ceneKovceziTXT;

    public GameObject specialOfferDugme;

    public GameObject specialOfferDugme2;

    public GameObject specialOfferDugmeD;

    public GameObject specialOfferDugmeD2;

    public GameObject videoAktivanDugme;

    public GameObject videoNeaktivanDugme;

    public GameObject videoAktivanDugme2;

    public GameObject videoNeaktivanDugme2;

    public GameObject chestsDeo;

    public GameObject coinsDeo;

    public GameObject diamondsDeo;

    public GameObject kovceg1Otvoren;

    public GameObject kovceg1Zatvoren;

    public GameObject kovceg2Otvoren;

    public GameObject kovceg2Zatvoren;

    public GameObject kovceg3Otvoren;

    public GameObject kovceg3Zatvoren;

    public Text brojKoinaShare;

    public Text brojKoinaFollow;

    public Text brojDiamondsShare;

    public Text brojDiamondsFollow;

    /// <summary>
    /// Whichever of the coin or gem scroll canvases is current; set by UpaliShopZaKoine and
    /// UpaliShopZaDijamante.
    /// </summary>
    private GameObject canvasScroll;

    public GameObject canvasScrollCoins;

    public GameObject canvasScrollDiamonds;

    /// <summary>
    /// One reward object per chest, indexed like kovceg1 to kovceg3; PodesiKovcege hides an entry
    /// once its chest is bought.
    /// </summary>
    public GameObject[] rewards;

    [Header("AMAZON")]
    public GameObject[] zaGashenje;

    public Transform dugmePremium;

    /// <summary>
    /// True while a slider is being dragged. It suppresses the press animation and the click on
    /// release, and it is cleared 0.1 s after AktivanSlajder(false).
    /// </summary>
    private bool aktivanSlajder;

    private bool facelike;

    private bool companylike;

    private bool share;

    private bool followonvk;

    private bool youtube;

    private bool followTwitter;

    private bool twitshare;

    [Header("Quit podesavanja")]
    public GameObject objekatNaQuit;

    /// <summary>
    /// Selects what ZatvoriShop does when the shop is closed.
    /// </summary>
    public EventZatvaranjeShopa tipZatvaranja;

    /// <summary>
    /// Name of the button animated on press, kept so the release animation clears the same button.
    /// </summary>
    private string pom = string.Empty;

    public ShopZaCoinsPosebanEkran()
    {
    }

    /// <summary>
    /// Writes prices into the labels. Coin packs show their gem cost as numbers, gem packs show the
    /// Konstante price strings as given, and chests show their gem cost. The first two label arrays
    /// need at least six entries and ceneKovceziTXT needs three, or the indexing throws.
    /// </summary>
    public void PodesiCenu()
    {
        ceneInapovaTXT[0].text = Konstante.cenaKoinaUDijamantima[0].ToString();
        // Every coin label except the first is moved to x = 40 and left-aligned, while index 0
        // keeps its scene layout. Running this again on each enable writes the same values, so
        // repeated calls are harmless.
        for (int i = 1; i < (int)ceneInapovaTXT.Length; i++)
        {
            ceneInapovaTXT[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(40f, 0f);
            ceneInapovaTXT[i].alignment = TextAnchor.MiddleLeft;
        }
        ceneInapovaTXT[1].text = Konstante.cenaKoinaUDijamantima[1].ToString();
        ceneInapovaTXT[2].text = Konstante.cenaKoinaUDijamantima[2].ToString();
        ceneInapovaTXT[3].text = Konstante.cenaKoinaUDijamantima[3].ToString();
        ceneInapovaTXT[4].text = Konstante.cenaKoinaUDijamantima[4].ToString();
        ceneInapovaTXT[5].text = Konstante.cenaKoinaUDijamantima[5].ToString();
        ceneInapovaDiamondsTXT[0].text = Konstante.cenaSpecialOfferD;
        ceneInapovaDiamondsTXT[1].text = Konstante.paketD1;
        ceneInapovaDiamondsTXT[2].text = Konstante.paketD2;
        ceneInapovaDiamondsTXT[3].text = Konstante.paketD3;
        ceneInapovaDiamondsTXT[4].text = Konstante.paketD4;
        ceneInapovaDiamondsTXT[5].text = Konstante.paketD5;
        ceneKovceziTXT[0].text = Konstante.ceneKovcezi[0].ToString();
        ceneKovceziTXT[1].text = Konstante.ceneKovcezi[1].ToString();
        ceneKovceziTXT[2].text = Konstante.ceneKovcezi[2].ToString();
    }

    private void Start()
    {
    }

    private void PodesiShopZaAmazon()
    {
    }

    /// <summary>
    /// Shows each chest open or closed depending on whether its PlayerPrefs key exists; only
    /// existence matters, not the stored value. A bought chest also hides its rewards entry, while
    /// an unbought chest leaves rewards untouched.
    /// </summary>
    private void PodesiKovcege()
    {
        if (PlayerPrefs.HasKey("kovceg1kupljen"))
        {
            this.rewards[0].SetActive(false);
            this.kovceg1Otvoren.SetActive(true);
            this.kovceg1Zatvoren.SetActive(false);
        }
        else
        {
            this.kovceg1Otvoren.SetActive(false);
            this.kovceg1Zatvoren.SetActive(true);
        }
        if (PlayerPrefs.HasKey("kovceg2kupljen"))
        {
            this.rewards[1].SetActive(false);
            this.kovceg2Otvoren.SetActive(true);
            this.kovceg2Zatvoren.SetActive(false);
        }
        else
        {
            this.kovceg2Otvoren.SetActive(false);
            this.kovceg2Zatvoren.SetActive(true);
        }
        if (PlayerPrefs.HasKey("kovceg3kupljen"))
        {
            this.rewards[2].SetActive(false);
            this.kovceg3Otvoren.SetActive(true);
            this.kovceg3Zatvoren.SetActive(false);
        }
        else
        {
            this.kovceg3Otvoren.SetActive(false);
            this.kovceg3Zatvoren.SetActive(true);
        }
    }

    /// <summary>
    /// Stops the once-per-second poll that OnEnable starts.
    /// </summary>
    private void OnDisable()
    {
        base.CancelInvoke("ProveravajVideoReklame");
    }

    private void OnEnable()
    {
        // Net effect of these branches: the gem view opens only when diamondsShop is set and
        // coinsShop is not. Every other combination opens the coin view, including both flags
        // false after the chest view.
        if (Konstante.coinsShop && !Konstante.diamondsShop)
        {
            this.UpaliShopZaKoine();
        }
        else if (!Konstante.diamondsShop || Konstante.coinsShop)
        {
            this.UpaliShopZaKoine();
        }
        else
        {
            this.UpaliShopZaDijamante();
        }
        // Prices are filled after the view is chosen. The poll starts at once (delay 0) and
        // repeats every second until OnDisable.
        this.PodesiCenu();
        base.InvokeRepeating("ProveravajVideoReklame", 0f, 1f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriNet();
        }
    }

    /// <summary>
    /// Switches to the coin view. The flags are set before PodesiDugmice because it reads them to
    /// choose which reward labels to fill. The canvas camera is set to HudCamera, the same camera
    /// used for raycasting taps.
    /// </summary>
    private void UpaliShopZaKoine()
    {
        this.canvasScroll = this.canvasScrollCoins;
        this.canvasScroll.GetComponent<Canvas>().worldCamera = this.HudCamera;
        Konstante.coinsShop = true;
        Konstante.diamondsShop = false;
        this.PodesiDugmice();
        this.chestsDeo.SetActive(false);
        this.coinsDeo.SetActive(true);
        this.diamondsDeo.SetActive(false);
    }

    /// <summary>
    /// Mirror of UpaliShopZaKoine for the gem view. It is also the fallback whenever a purchase
    /// fails for lack of gems.
    /// </summary>
    private void UpaliShopZaDijamante()
    {
        this.canvasScroll = this.canvasScrollDiamonds;
        this.canvasScroll.GetComponent<Canvas>().worldCamera = this.HudCamera;
        Konstante.diamondsShop = true;
        Konstante.coinsShop = false;
        this.PodesiDugmice();
        this.chestsDeo.SetActive(false);
        this.coinsDeo.SetActive(false);
        this.diamondsDeo.SetActive(true);
    }

    /// <summary>
    /// The chest view clears both mode flags, so PodesiDugmice would fill neither reward label and
    /// OnEnable would later reopen the coin view.
    /// </summary>
    private void UpaliShopZaKovcege()
    {
        Konstante.diamondsShop = false;
        Konstante.coinsShop = false;
        this.PodesiKovcege();
        this.chestsDeo.SetActive(true);
        this.coinsDeo.SetActive(false);
        this.diamondsDeo.SetActive(false);
    }

    /// <summary>
    /// Public entry point for refreshing the buttons from outside this class.
    /// </summary>
    public void PodesiDugmicePosleProvere()
    {
        this.PodesiDugmice();
    }

    /// <summary>
    /// Runs every second while the shop is enabled. The buttons follow Konstante.imaVideoReklame as
    /// it stands at the start of the call, and the re-check is requested afterwards. If that
    /// re-check changes the flag, the change shows up on the next tick.
    /// </summary>
    private void ProveravajVideoReklame()
    {
        if (Konstante.imaVideoReklame)
        {
            this.videoAktivanDugme.SetActive(true);
            this.videoAktivanDugme2.SetActive(true);
            this.videoNeaktivanDugme.SetActive(false);
            this.videoNeaktivanDugme2.SetActive(false);
        }
        else
        {
            this.videoAktivanDugme.SetActive(false);
            this.videoAktivanDugme2.SetActive(false);
            this.videoNeaktivanDugme.SetActive(true);
            this.videoNeaktivanDugme2.SetActive(true);
        }
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
        }
    }

    /// <summary>
    /// Refreshes the offer buttons for the current mode. The special-offer pair with the D suffix
    /// is shown only when Konstante.prikaziSpecial is true, and the other pair is always hidden.
    /// </summary>
    public void PodesiDugmice()
    {
        Debug.Log("prikaziSpecial " + Konstante.prikaziSpecial);
        if ((Konstante.prikaziSpecial ? true : false))
        {
            this.specialOfferDugme.SetActive(false);
            this.specialOfferDugme2.SetActive(false);
            this.specialOfferDugmeD.SetActive(true);
            this.specialOfferDugmeD2.SetActive(true);
        }
        else
        {
            this.specialOfferDugme.SetActive(false);
            this.specialOfferDugme2.SetActive(false);
            this.specialOfferDugmeD.SetActive(false);
            this.specialOfferDugmeD2.SetActive(false);
        }
        // Each offer source re-checks installed apps before counting, so the count reflects the
        // current device. A count of zero hides both the coin and gem variants of that button.
        this.sharePonude.ProveriInstaliraneApp();
        if (this.sharePonude.PrebrojAktivnePonude() == 0)
        {
            this.shareGO.SetActive(false);
            this.shareGOdijamanti.SetActive(false);
        }
        else
        {
            this.shareGO.SetActive(true);
            this.shareGOdijamanti.SetActive(true);
        }
        this.followPonude.ProveriInstaliraneApp();
        if (this.followPonude.PrebrojAktivnePonude() == 0)
        {
            this.followGO.SetActive(false);
            this.followGOdijamanti.SetActive(false);
        }
        else
        {
            this.followGO.SetActive(true);
            this.followGOdijamanti.SetActive(true);
        }
        // Only the labels of the active mode are updated; when both flags are false, nothing is
        // written.
        if (Konstante.coinsShop)
        {
            this.brojKoinaShare.text = this.sharePonude.VratiBrojKoinaZaShare();
            this.brojKoinaFollow.text = this.followPonude.VratiBrojKoinaZaFollow();
        }
        else if (Konstante.diamondsShop)
        {
            this.brojDiamondsShare.text = this.sharePonude.VratiBrojDijamnataZaShare();
            this.brojDiamondsFollow.text = this.followPonude.VratiBrojDijamanataZaFollow();
        }
    }

    /// <summary>
    /// Called with true when a drag starts, which blocks clicks at once. Called with false, it
    /// restarts a coroutine that clears the flag 0.1 s later, so the release that ends a drag is
    /// not also taken as a button click. Stopping the coroutine first keeps only one pending clear.
    /// </summary>
    public void AktivanSlajder(bool arg)
    {
        if (arg)
        {
            this.aktivanSlajder = arg;
            return;
        }
        base.StopCoroutine("OdblokirajKlik");
        base.StartCoroutine("OdblokirajKlik");
    }

    private IEnumerator OdblokirajKlik()
    {
        yield return new WaitForSeconds(0.1f);
        this.aktivanSlajder = false;
    }

    private void Update()
    {
        // Escape (the Android Back key) closes the shop unless the Konstante flag tested here is
        // set. In that case the key is forwarded to Komunikacija as a message instead.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Konstante.Chartboost)
            {
                this.ZatvoriShop();
            }
            else if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
        }
        // On press, remember what was hit and animate it, unless a drag is in progress.
        if (Input.GetMouseButtonDown(0))
        {
            this.rez2dKamera = this.RaycastFunct2DCamera(Input.mousePosition);
            if (!this.aktivanSlajder)
            {
                this.AnimacijaDugmeta(this.rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string str = this.RaycastFunct2DCamera(Input.mousePosition);
            // A drag still flagged at release cancels the click but still releases the pressed
            // animation.
            if (this.aktivanSlajder)
            {
                this.aktivanSlajder = false;
                this.AnimacijaDugmeta(this.rez2dKamera, 1);
                return;
            }
            // Example: a press on DugmeShopItemPile followed by a release on CloseDuggme gives
            // different names, so no click fires. The pressed button is released either way.
            if (this.rez2dKamera == str)
            {
                this.KlikNa2DObjekat(str);
            }
            this.AnimacijaDugmeta(this.rez2dKamera, 1);
        }
    }

    /// <summary>
    /// For StikeriScena, Manikir and TrudnaSoba this shows objekatNaQuit and hides this screen's
    /// parent object. For Sminkanje nothing happens and the shop stays open.
    /// </summary>
    public void ZatvoriShop()
    {
        Debug.Log("zavisi u kojoj si sceni");
        if (this.tipZatvaranja == EventZatvaranjeShopa.StikeriScena)
        {
            this.objekatNaQuit.SetActive(true);
            base.transform.parent.gameObject.SetActive(false);
            return;
        }
        if (this.tipZatvaranja == EventZatvaranjeShopa.Manikir)
        {
            this.objekatNaQuit.SetActive(true);
            base.transform.parent.gameObject.SetActive(false);
            return;
        }
        if (this.tipZatvaranja == EventZatvaranjeShopa.TrudnaSoba)
        {
            this.objekatNaQuit.SetActive(true);
            base.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Dispatches a click by object name. The interface sound plays first for every name, whether
    /// it matches a branch or not.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        this.kontrolaZvuka.PustiZvukInterface(0);
        if (imeObjekta == "CloseDuggme")
        {
            this.ZatvoriShop();
            return;
        }
        // The video button needs Konstante.ImaNet. The tag sent with the request is shopCoins in
        // coin mode and shopDiamonds otherwise; without network, a toast is requested instead.
        if (imeObjekta == "DugmeShopItemWatch")
        {
            if (Konstante.ImaNet)
            {
                if (Konstante.coinsShop)
                {
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("shopCoins");
                        return;
                    }
                    return;
                }
                else
                {
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("shopDiamonds");
                        return;
                    }
                    return;
                }
            }
            else if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
                return;
            }
            return;
        }
        // The six pack buttons share one pattern with index 0 to 5. Without network a toast is
        // requested. In coin mode the pack is bought with gems through KupiKoine(index); otherwise
        // the matching in-app product key is sent to Komunikacija. Even the gem-spending coin
        // purchase is gated on ImaNet.
        if (imeObjekta == "DugmeShopItemSpecial")
        {
            if (Konstante.ImaNet)
            {
                if (Konstante.coinsShop)
                {
                    this.KupiKoine(0);
                    return;
                }
                else if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("SpecialOfferDijamanti");
                    return;
                }
            }
            else if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
                return;
            }
            return;
        }
        if (imeObjekta == "DugmeShopItemHandfull")
        {
            if (Konstante.ImaNet)
            {
                if (Konstante.coinsShop)
                {
                    this.KupiKoine(1);
                    return;
                }
                else if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti1");
                    return;
                }
            }
            else if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
                return;
            }
            return;
        }
        if (imeObjekta == "DugmeShopItemPile")
        {
            if (Konstante.ImaNet)
            {
                if (Konstante.coinsShop)
                {
                    this.KupiKoine(2);
                    return;
                }
                else if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti2");
                    return;
                }
            }
            else if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
                return;
            }
            return;
        }
        if (imeObjekta == "DugmeShopItemBag")
        {
            if (Konstante.ImaNet)
            {
                if (Konstante.coinsShop)
                {
                    this.KupiKoine(3);
                    return;
                }
                else if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti3");
                    return;
                }
            }
            else if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
                return;
            }
            return;
        }
        if (imeObjekta == "DugmeShopItemChest")
        {
            if (Konstante.ImaNet)
            {
                if (Konstante.coinsShop)
                {
                    this.KupiKoine(4);
                    return;
                }
                else if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti4");
                    return;
                }
            }
            else if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
                return;
            }
            return;
        }
        if (imeObjekta == "DugmeShopItemSafe")
        {
            if (Konstante.ImaNet)
            {
                if (Konstante.coinsShop)
                {
                    this.KupiKoine(5);
                    return;
                }
                else if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti5");
                    return;
                }
            }
            else if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
                return;
            }
            return;
        }
        // Share and follow open their own screens through the flow controller.
        if (imeObjekta == "DugmeShopItemShare")
        {
            this.kontrolaProtoka.UpaliSharePonude();
            return;
        }
        if (imeObjekta == "DugmeShopItemFollow")
        {
            this.kontrolaProtoka.UpaliFollowPonude();
            return;
        }
        if (imeObjekta == "CoinsShopDugme")
        {
            this.UpaliShopZaKoine();
            return;
        }
        // This name is accepted but does nothing.
        if (imeObjekta == "PremiumShopDugme")
        {
            return;
        }
        if (imeObjekta == "DiamondsShopDugme")
        {
            this.UpaliShopZaDijamante();
            return;
        }
        // Chest purchase uses ProveriDaLiImaDovoljnoDijamanataIKupi as a combined
        // check-and-charge. On success the PlayerPrefs key is written before PodesiKovcege, so the
        // chest redraws as open, and then the KupljenKovceg hook runs. Without enough gems, the
        // gem view opens instead.
        if (imeObjekta == "DugmeKovceg1")
        {
            if (this.coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[0]))
            {
                PlayerPrefs.SetString("kovceg1kupljen", "aaaa");
                this.PodesiKovcege();
                this.KupljenKovceg1();
                return;
            }
            else
            {
                this.UpaliShopZaDijamante();
                return;
            }
        }
        if (imeObjekta == "DugmeKovceg2")
        {
            if (this.coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[1]))
            {
                PlayerPrefs.SetString("kovceg2kupljen", "aaaa");
                this.PodesiKovcege();
                this.KupljenKovceg2();
                return;
            }
            else
            {
                this.UpaliShopZaDijamante();
                return;
            }
        }
        if (imeObjekta == "DugmeKovceg3")
        {
            if (this.coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[2]))
            {
                PlayerPrefs.SetString("kovceg3kupljen", "aaaa");
                this.PodesiKovcege();
                this.KupljenKovceg3();
                return;
            }
            else
            {
                this.UpaliShopZaDijamante();
                return;
            }
        }
        // The holder buttons switch views just like CoinsShopDugme and DiamondsShopDugme. Any
        // unknown name returns without action.
        if (imeObjekta == "CoinsHolderDugme")
        {
            this.UpaliShopZaKoine();
            return;
        }
        if (imeObjekta != "DiamondsHolderDugme")
        {
            return;
        }
        this.UpaliShopZaDijamante();
    }

    /// <summary>
    /// Spends Konstante.cenaKoinaUDijamantima[id] gems and adds coins; with too few gems it
    /// switches to the gem view instead. Coin amounts are read from dobitakCoinShop shifted by one,
    /// so id 2 credits dobitakCoinShop[3]. That array therefore needs at least id + 2 entries.
    /// </summary>
    private void KupiKoine(int id)
    {
        if (!this.coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.cenaKoinaUDijamantima[id]))
        {
            this.UpaliShopZaDijamante();
            return;
        }
        Debug.Log("kupio koine");
        this.coinsKontroler.PovecajBrojKoina(Konstante.dobitakCoinShop[id + 1]);
        string empty = string.Empty;
        // Ids 1 to 5 choose the event name logged through Komunikacija, and the name is logged
        // only after the coins are added.
        if (id == 1)
        {
            empty = "coins_bought_pileofcoins_for_50_diamonds";
        }
        else if (id == 2)
        {
            empty = "coins_bought_bagofcoins_for_125_diamonds";
        }
        else if (id == 3)
        {
            empty = "coins_bought_sackofcoins_for_250_diamonds";
        }
        else if (id == 4)
        {
            empty = "coins_bought_chestofcoins_for_550_diamonds";
        }
        else if (id == 5)
        {
            empty = "coins_bought_potofcoins_for_1250_diamonds";
        }
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj(empty);
        }
    }

    /// <summary>
    /// Empty hooks called after each chest purchase.
    /// </summary>
    public void KupljenKovceg1()
    {
    }

    public void KupljenKovceg2()
    {
    }

    public void KupljenKovceg3()
    {
    }

    /// <summary>
    /// On resume (paused false), the buttons are refreshed after 0.5 s, so the offer counts and
    /// installed-app checks are read again once the app is back in front.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            base.StartCoroutine("PodesiDugmicePosleVracanjauIgru");
        }
    }

    private IEnumerator PodesiDugmicePosleVracanjauIgru()
    {
        yield return new WaitForSeconds(0.5f);
        this.PodesiDugmice();
    }

    /// <summary>
    /// With on 0, it stores the name in pom and sets dugmePritisnuto on that object's Animator. Any
    /// other value ignores arg and clears the bool on the stored pom, so the release always targets
    /// the button last pressed. Names that are not found, and objects without an Animator, are
    /// skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            this.pom = arg;
            if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                return;
            }
        }
        else if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
        {
            GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    /// <summary>
    /// Casts a ray from HudCamera through the screen point and returns the name of the first
    /// collider hit within 30 units, or an empty string when nothing is hit. Physics.Raycast finds
    /// only 3D colliders, so a button needs one to be clickable.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit raycastHit;
        Ray ray = this.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out raycastHit, 30f))
        {
            return raycastHit.transform.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// The scene that opened the shop; read by ZatvoriShop.
    /// </summary>
    public enum EventZatvaranjeShopa
    {
        StikeriScena,
        Manikir,
        Sminkanje,
        TrudnaSoba
    }
}
