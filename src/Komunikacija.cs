using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using Firebase.Database;
using ArabicSupport;
using Facebook.Unity;
using System.Collections.Generic;

public class Komunikacija : MonoBehaviour {
    bool poceoUcitavanjeScene;
    bool pauza;
    public GameObject loader;
    public Texture2D watermark;

    [Header("Samo za iOS")]
    public GameObject xmlObjekat;
	
    public GameObject mikrofonEkran;
    bool upaliMikrofon;
    public static bool inicijalnoProsao2;
    public GameObject nativeInterstitialObject;
    bool pozvanInApp;

    public GPlaySkripta gplaySkripta;

    float vremeIzlaska;
    float vremeVracanja;
    int brojNadjenih;

    float vremeZadnjePrikazaReklame = -100;

    string lokacijaVideoReklame = string.Empty;
    int brojFajlova = 1;

    public NativeInterstitialData interstitialData1;
    public NativeInterstitialData interstitialData2;

    public static bool inicijalnoProsao = false;

    public void TrenutnaVerzijaIgre(string arg)
    {
        int trenutnaVerzija = int.Parse(arg);
        Konstante.trenutnaVerzijaIgre = trenutnaVerzija;
        gameObject.GetComponent<ForcedUpdateHelper>().InitializeUpdateCheck();

    }

    void Start (){
        SceneManager.sceneLoaded += ucitanaScena;
        DontDestroyOnLoad(gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		OtkaziNotifikacije();
		pauza = true;
		pozvanInApp = false;
        PodesiNaPocetku();
        ProveriNet();
        ProveraDozvola();
        PodesiShopInstalirane();
         SnimiFajloveSaClauda();
        PodesiPutanjeZaNativeAd();
        PodesiPutanjeZaNativeInterstitial();
        Invoke("UcitajGlavnuScenuIzUnity", 3f);
        PozoviEclipse("PokrenutUnityZaPaljenjeIgre", "ssss");
		
		Application.targetFrameRate = 300;

    }

    private void OnLevelWasLoaded(int buildIndex)
    {
    }

    void ucitanaScena(Scene level, LoadSceneMode mode) {
        Debug.Log ("Ucitana Scena: ------------_______________" + level.buildIndex);
        if (level.buildIndex == 2 && !inicijalnoProsao) {
            ProveriVideoReklame ("sss");
            inicijalnoProsao = true;
            Debug.Log ("_________________------------Sigurno je Ucitana Scena: ------------_______________" + level.buildIndex);
            PozoviEclipse ("UcitanaGlavnaScena", "ssss");

            if (!PlayerPrefs.HasKey ("PozoviAutoSave")) {
                PlayerPrefs.SetString ("PozoviAutoSave", "sss");
                PozoviAutosave ();
            }

            Application.targetFrameRate = 300;
        } else if (level.buildIndex == 1 && !inicijalnoProsao2) {
            Debug.Log ("_________________------------Sigurno je Ucitana Scena: ------------_______________" + level.buildIndex);
            inicijalnoProsao2 = true;
            RazneFunkcije ("UcitajNativeADObican");
        }
    }

    void UcitajGlavnuScenuIzUnity()
    {
        if (!poceoUcitavanjeScene)
        {
            Debug.Log("***************** UcitajGlavnuScenuIzUnity *************** ");
            PodesiJezik("Engleski");
            UpaliIgru("sadsa");
        }
    }

    public void PrikaziMic(string arg)
    {
        poceoUcitavanjeScene = true;
        if (arg == "prikazi")
        {
            upaliMikrofon = true;
        }
        else
        {
            upaliMikrofon = false;
        }
    }

    public void PrikaziMicGlavnaScena(string arg)
    {
        poceoUcitavanjeScene = true;
        if (arg == "prikazi")
        {
            Konstante.upaliMikrofonGlavnaScena = true;
        }
        else
        {
            Konstante.upaliMikrofonGlavnaScena = false;
        }
    }

    public void PodesiJezik(string jezik) {
        poceoUcitavanjeScene = true;
        Debug.Log("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** " + jezik);
        if (!PlayerPrefs.HasKey("jezik"))
        {
                PlayerPrefs.SetString("jezik", jezik);
        }
        if (xmlObjekat != null) {
            xmlObjekat.SetActive(true);
        }
	}

    public void UpaliIgru(string pom) {
        poceoUcitavanjeScene = true;
        Konstante.moguNotifikacije = true;
        if (pom == "pali") {
            if ((int)PlayerPrefs.GetInt ("Sesija") != 1) {
                Konstante.upaliVolumeEkran = true;
            } else {
                Konstante.upaliVolumeEkran = false;
            }
        } else {
            Konstante.upaliVolumeEkran = false;
        }
        Debug.Log("***************** PALIM LOADER IZ ECLIPSA***************");
		loader.SetActive(true);
	}

    void PodesiNaPocetku() {
        Debug.Log("***************** PODESSAVAM NA POCETKU ***************");
        int brSESIJA = PlayerPrefs.GetInt("Sesija", 0);
        int novaSesija = brSESIJA;
        if (brSESIJA != 4) {
            novaSesija = brSESIJA + 1;
        }
        PlayerPrefs.SetInt("Sesija", novaSesija);

        if (!(PlayerPrefs.HasKey("PrviPut"))) {
            PlayerPrefs.SetString("VremePrvogPaljenjaRetention", System.DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetString("PrviPut", "sad");
            PlayerPrefs.SetInt("TrenutniLevel", 1);
            PlayerPrefs.SetInt("MuzikaOn", 1);
            PlayerPrefs.SetInt("NotificationOn", 1);
            System.DateTime danasnjiDatum = System.DateTime.Now;
            string datumKonvertovan = danasnjiDatum.ToShortDateString();      
            PlayerPrefs.SetString("datumRodjenja", datumKonvertovan);
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
		} 
		else
		{
            System.DateTime danasnjiDatum = System.DateTime.Now;
            long temp = Convert.ToInt64(PlayerPrefs.GetString("VremePrvogPaljenjaRetention", System.DateTime.Now.ToBinary().ToString()));
            System.DateTime oldDate = System.DateTime.FromBinary(temp);
			 System.TimeSpan difference = danasnjiDatum.Subtract (oldDate);
			 int days = (int)difference.TotalDays;
            if (days >= 7)
            {
                LogujFlurryDogadjaj("7_days_retention");
            }


		}
	}

    public void PodesiBalans(string verzija) {
        if (!PlayerPrefs.HasKey("podesenaVerzijaAB"))
        {
            PlayerPrefs.SetString("podesenaVerzijaAB", "aaa");
            PlayerPrefs.SetInt("brojKoina", 1800);
            PlayerPrefs.SetInt("brojDijamanata", 80);
        }
    }

    void ProveraDozvola() {
        if(PlayerPrefs.GetInt("NotificationOn", 1) == 1) {
            Konstante.notifDozvojene = true;
        } else {
            Konstante.notifDozvojene = false;
        }

        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            AudioListener.volume = 1;
            Konstante.muzika = true;
        }
        else
        {
            AudioListener.volume = 0;
            Konstante.muzika = false;
        }
    }

    public void Prikazan_Chartboost(string pom) {

        if (pom == "prikazan") {
            Konstante.Chartboost = true;
        }
        else {
            Konstante.Chartboost = false;
        }
    }

    public void ZakasniChartboost() {
        Invoke("SklonjenCH", 0.2f);
    }

    void SklonjenCH()
    {
        Konstante.Chartboost = false;
    }

    public void SkloniChartboost() {
        PozoviEclipse("SkloniChartboost", "sss");
    }

    public bool ProveriSpremnostNativeInterstitial() {
        bool spreman = false;

        if (interstitialData1.SpremnaReklamaSaSlikom()) {
            spreman = true;
        } else {
            UcitajNoviNativeInterstitialAd();
        }

        if (interstitialData2.SpremnaReklamaSaSlikom()) {
                spreman = true;
            } else {
                UcitajNoviNativeInterstitialAd2();
            }

        return spreman;
    }

    public void Reklame(string arg) {
        if (!PlayerPrefs.HasKey("BlokirajReklame"))
        {
            Debug.Log("Reklame iz Unitija sa arg: " + arg + " a blokiraj reklame je FALSE");
        }
        else {
            Debug.Log("Reklame iz Unitija sa arg: " + arg + " a blokiraj reklame je TRUE");
        }



		if (!PlayerPrefs.HasKey ("BlokirajReklame") && VremenskaBlokadaReklama()) {
            int indeks = SceneManager.GetActiveScene().buildIndex;
            string s1 = arg;
            if (indeks == 4)
            {
                s1 = "juicy_splash_kliknuonareklamu";
            }
            else if (indeks == 5)
            {
                s1 = "tictactoe_kliknuonareklamu";
            }
            else if (indeks == 6)
            {
                s1 = "clashofpets_kliknuonareklamu";
            }
            else if (indeks == 7)
            {
                s1 = "catchthecake_kliknuonareklamu";
            }
            else if (indeks == 8)
            {
                s1 = "colorswitch_kliknuonareklamu";
            }
            else if (indeks == 9)
            {
                s1 = "drawlines_kliknuonareklamu";
            }


            arg = s1;


            if (ProveriSpremnostNativeInterstitial()) {
                Debug.Log("SPREMAN NATIVE INTERSTITIAL -> PRIKAZI");
                nativeInterstitialObject.SetActive(true);

            } else {
                Debug.Log("NIJE SPREMAN NATIVE INTERSTITIAL");
                Debug.Log("Reklame iz Unitija sa arg: " + arg);
                Konstante.moguNotifikacije = false;
                PozoviEclipse("Reklame", arg);
            }
		}
	}

    public void PrikazaoInterstitialReklamu(string arg) {
        vremeZadnjePrikazaReklame = Time.realtimeSinceStartup;
       
        UpaliZvukZaVideoReklame("sss");
    }

    bool VremenskaBlokadaReklama() {
        float sadaVreme = Time.realtimeSinceStartup;
        if (sadaVreme - vremeZadnjePrikazaReklame > 30.0f)
        {
            Debug.Log("VREMENSKA BLOKADA REKLAMA TRUE");
            return true;
        }
        else
        {
            Debug.Log("VREMENSKA BLOKADA REKLAMA FALSE");
            return false;
        }
    }

    public void UpaliBanerBojanke(string arg)
    {
        RazneFunkcije("PrikaziBanerBojanka");
    }

    public void UgasiBanerBojanke(string arg) {
        RazneFunkcije("SkloniBanerBojanka");
    }

	public void PrikaziInterstitalReklamu(string s) {
		Debug.Log ("dodata reklama");
	}

    public void ProveriVideoReklame(string arg)
    {
        PozoviEclipse("ProveraVideoReklama", arg);
    }

    public void ProverioVideoReklame(string arg)
    {
        if (arg =="ima") {
            Konstante.imaVideoReklame = true;
        } else {
            Konstante.imaVideoReklame = false;
        }
    }

    public void PustiVideoReklame(string arg)
    {
        lokacijaVideoReklame = arg;
        Debug.Log("1 PUSTA VIDEO REKLAME : " + arg);
        Debug.Log("2 PUSTA VIDEO REKLAME : " + arg);
        if (arg == "minigames")
        {
            Konstante.pustenVideoIzMiniIgrica = true;
        }
        else if (arg == "dressup")
        {
            Konstante.pustenVideoZaDressUp = true;
        }
        else if (arg == "food")
        {
            Konstante.pustenVideoZaHranu = true;

        }
        else if (arg == "reward")
        {
            Konstante.pustenVideoZaDoubleReward = true;
        }
        else if (arg == "tocakSrece")
        {
            LogujFlurryDogadjaj("spin_again_u_luckyspin_ekranu");

        }else if(arg == "skipSleep")
        {
            Konstante.pustenVideoZaSkipSleep = true;
        }
        Konstante.moguNotifikacije = false;
        PozoviEclipse("PustiVideoReklame", arg);
    }

    public void OdgledaoVideoReklame(string arg) {
        if (lokacijaVideoReklame == "shopCoins") {
            LogujFlurryDogadjaj("rewarded_video_coins_shop");
        } else if (lokacijaVideoReklame == "shopDiamonds") {
            LogujFlurryDogadjaj("rewarded_video_diamonds_shop");
        } else if (lokacijaVideoReklame == "kutija") {
            LogujFlurryDogadjaj("rewarded_video_kutija");
        } else if (lokacijaVideoReklame == "tocakSrece") {
            LogujFlurryDogadjaj("rewarded_video_spin_again");
        }

        if (Konstante.pustenVideoZaDressUp)
        {
            Konstante.pustenVideoZaDressUp = false;
            if (GameObject.Find("10ChangeDressUp") != null)
            {
                GameObject.Find("10ChangeDressUp").GetComponent<DressUpSoba>().OdgledaoVideoZaItem();
            }
        }else if(Konstante.pustenVideoZaHranu)
        {
            Konstante.pustenVideoZaHranu = false;
            if (GameObject.Find("9ShopFrizideriSviEkran") != null)
            {
                GameObject.Find("9ShopFrizideriSviEkran").GetComponent<FrizideriSvi>().OdgledaoVideoHrana();
            }

            LogujFlurryDogadjaj("odgledao_video_za_hranu");
        }else if (Konstante.pustenVideoZaDoubleReward)
        {
            Konstante.pustenVideoZaDoubleReward = false;
            if (GameObject.Find("ItemsContoller") != null)
            {
                GameObject.Find("ItemsContoller").GetComponent<ItemsControllScript>().DoubleReward();
            }
            if (GameObject.Find("NoviLevelUp") != null)
            {
                GameObject.Find("NoviLevelUp").GetComponent<NoviLevelUp>().OdgledaoVideoReward();
            }
        }else if (Konstante.pustenVideoZaSkipSleep)
        {
            Konstante.pustenVideoZaSkipSleep = false;
            if (GameObject.Find("5.SleepTajmerDijalogNormal") != null)
            {
                GameObject.Find("5.SleepTajmerDijalogNormal").GetComponent<SleepTajmerNormal>().OdgledaoVideoSkipSleep();
            }

        }else
        {
            if (GameObject.Find("13.TocakSreceEkran") != null)
            {
                if (GameObject.Find("13.TocakSreceEkran").GetComponent<tocakSrece>() != null)
                {

                    GameObject.Find("13.TocakSreceEkran").GetComponent<tocakSrece>().OdgledaoJeVideo();
                    return;
                }
                else if (GameObject.Find("13.TocakSreceEkran").GetComponent<wheeloffortunePosebanShop>() != null)
                {
                    GameObject.Find("13.TocakSreceEkran").GetComponent<wheeloffortunePosebanShop>().OdgledaoJeVideo();
                    return;
                }
            }



            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliWheelOfFortuneEkran();
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().UpaliWheelOfFortuneEkran();
            }
        }

        if (Application.loadedLevel == 4) { //JUICY SPLASH
            if (GameObject.Find("MenuFailed") != null) {
                GameObject.Find ("MenuFailed").SendMessage ("OdgledaoVideoConncet");
            }
            LogujFlurryDogadjaj("odgledan_video_za_doublecoins_juicysplash");
        } else if (Application.loadedLevel == 6) { //CLASH OF PETS
            if (GameObject.Find("Kontrola") != null) {
                GameObject.Find ("Kontrola").SendMessage ("OdgledaoVideoWatchOut");
            }
            LogujFlurryDogadjaj("odgledan_video_za_doublecoins_clashofpets");
        } else if (Application.loadedLevel == 7) { //CATCH THE CAKE
            if (GameObject.Find("EkraniMajmuni") != null) {
                GameObject.Find ("EkraniMajmuni").SendMessage ("OdgledaoVideoMajmuni");
            }
            LogujFlurryDogadjaj("odgledan_video_za_doublecoins_catchthecake");
        } else if (Application.loadedLevel == 8) { //COLOR SWITCH
            if (GameObject.Find("HolderTapTheColor") != null) {
                GameObject.Find ("HolderTapTheColor").SendMessage ("OdgledaoTapTheColorVideo");
            }
            LogujFlurryDogadjaj("odgledan_video_za_doublecoins_colorswitch");
        } else if (Application.loadedLevel == 9) { //DRAW LINES
            if (GameObject.Find("SelectLevelManualy") != null) {
                GameObject.Find ("SelectLevelManualy").SendMessage ("OdgledaoVideoDrawLines");
            }
            LogujFlurryDogadjaj("odgledan_video_za_doublecoins_drawlines");
        }




    }

    public void UgasiZvukZaVideoReklame(string arg)
    {
        if (Konstante.muzika) {
            AudioListener.volume = 0;
        }
    }

    public void UpaliZvukZaVideoReklame(string arg)
    {
        if (Konstante.muzika)
        {
            AudioListener.volume = 1;
        }
    }

    public void CenaSpecialOfferCoini(string arg)
    {
        Konstante.cenaSpecialOfferC = arg;
    }

    public void PaketKoini1(string arg) {
    }

    public void PaketKoini2(string arg) {
    }

    public void PaketKoini3(string arg) {
    }

    public void PaketKoini4(string arg) {
    }

    public void PaketKoini5(string arg) {
    }

    public void CenaSpecialOfferDijamanti(string arg) {
        Konstante.cenaSpecialOfferD = arg;
    }

    public void PaketDijamanti1(string arg) {
        Konstante.paketD1 = arg;
    }

    public void PaketDijamanti2(string arg) {
        Konstante.paketD2 = arg;
    }

    public void PaketDijamanti3(string arg) {
        Konstante.paketD3 = arg;
    }

    public void PaketDijamanti4(string arg) {
        Konstante.paketD4 = arg;
    }

    public void PaketDijamanti5(string arg) {
        Konstante.paketD5 = arg;
    }

    public void InAppKupovina(string arg)
    {
        Konstante.moguNotifikacije = false;
        pozvanInApp = true;
        if (FB.IsInitialized) {
                FB.LogAppEvent("fb_mobile_add_to_cart_" + arg);
                Debug.Log("Loguje na Facebook : fb_mobile_add_to_cart_" + arg);
            }     
        PozoviEclipse("KupiConsumableInApp", arg);
    }

    public void KupioInApp(string arg)
    {
        PlayerPrefs.SetString("BlokirajReklame", "sss");
        float cena = 0;
        if (arg == "SpecialOfferKoini")
        {

            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[0]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakCoinShop[0]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[0]);
            }
            cena = 4.99f;
        }
        else if (arg == "SpecialOfferDijamanti")
        {

            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[0]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[0]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[0]);

            }
            cena = 4.99f;
        }
       else if (arg == "PaketKoini1")
        {
          
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[2]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakCoinShop[2]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[2]);
            }
            cena = 1.99f;
        }else if(arg == "PaketDijamanti1")
        {
            
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[2]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[2]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[2]);
            }
            cena = 1.99f;
            LogujFlurryDogadjaj("bought_handfullofdiamonds_for2USD");
        }else if(arg == "PaketKoini2")
        {
           
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[3]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakCoinShop[3]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[3]);
            }
            cena = 4.99f;
        }else if (arg == "PaketDijamanti2")
        {
           
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[3]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[3]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[3]);

            }
            cena = 4.99f;
            LogujFlurryDogadjaj("bought_pileofdiamonds_for_5USD");
        }else if(arg == "PaketKoini3")
        {
           
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[4]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakCoinShop[4]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[4]);
            }
            cena = 9.99f;
        }
        else if (arg == "PaketDijamanti3")
        {
          
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[4]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[4]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[4]);

            }
            cena = 9.99f;
            LogujFlurryDogadjaj("bought_cupofdiamonds_for_10_USD");
        }else if(arg == "PaketKoini4")
        {

            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[5]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakCoinShop[5]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[5]);
            }
            cena = 19.99f;
        }
        else if (arg == "PaketDijamanti4")
        {
          
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[5]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[5]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[5]);

            }
            cena = 19.99f;
            LogujFlurryDogadjaj("bought_boxofdiamonds_for_20_USD");
        }
        else if (arg == "PaketKoini5")
        {
           
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[6]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakCoinShop[6]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[6]);
            }
            cena = 49.99f;
        }
        else if (arg == "PaketDijamanti5")
        {
            
            
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[6]);
            }
            if (GameObject.Find("KontrolaZaShopProtoka") != null)
            {
                GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[6]);
            }
            if (GameObject.Find("CoinsControler") != null)
            {
                GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[6]);

            }
            cena = 49.99f;
            LogujFlurryDogadjaj("bought_chestofdiamonds_for_50_USD");
        }
        var dict = new Dictionary<string, object>();
        dict["nazivInApp"] = arg;
        if (FB.IsInitialized) {
                FB.LogAppEvent("fb_mobile_purchase_" + arg, cena, null);
                FB.LogPurchase(cena, "VAL", dict);
                Debug.Log("Loguje na Facebook : fb_mobile_purchase_" + arg);
            }
        

    }
	
	public void AddWatermark(string path, Texture2D watermark) {
		byte[] imageBytes = System.IO.File.ReadAllBytes (path);
		Texture2D image = new Texture2D (2, 2);
		image.LoadImage (imageBytes);
		int newHeight = watermark.height+image.height;
		int newWidth = watermark.width > image.width ? watermark.width : image.width;
		Texture2D newImage = new Texture2D (newWidth, newHeight);
		for (int i = 0; i < newHeight; i++)
			for (int j = 0; j < newWidth; j++) {
				if (i >= image.height)
					newImage.SetPixel (j, i, watermark.GetPixel (j, i - image.height));
				else
					newImage.SetPixel (j, i, image.GetPixel (j, i));
			}

		byte[] im = newImage.EncodeToPNG();
		Destroy (image);
		Destroy (newImage);
		System.IO.File.WriteAllBytes (Path.ChangeExtension(path, null)+"modified.png", im);
	}
	
	public void FaceShareSlike(string arg)
    {
        Konstante.moguNotifikacije = false;
		AddWatermark (arg, watermark);
		  PozoviEclipse("ShareSlikeFB", arg);
        }
	
	public void TwitterShareSlike(string arg)
    {
        Konstante.moguNotifikacije = false;


		AddWatermark (arg, watermark);

      #if UNITY_ANDROID
        using (AndroidJavaClass activityClass =
           new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject activityInfo =
               activityClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
                activityInfo.Call ("ShareSlikeTW", new object[]{ arg, PlayerPrefs.GetString ("jezik", "Engleski") });                  //metoda, parametri
            }
        }
      #endif
        }

    public void InstagramShareSlike(string arg)
    {
		AddWatermark (arg, watermark);
        Konstante.moguNotifikacije = false;
        PozoviEclipse("ShareSlikeIN", arg);
        }

	public void DefaultShareSlike(string arg)
    {
		AddWatermark (arg, watermark);
        Konstante.moguNotifikacije = false;
        PozoviEclipse("DefaultShareSlike", arg);
    }

	public void TumbrlShareSlike(string arg)
    {
		AddWatermark (arg, watermark);
        Konstante.moguNotifikacije = false;
        PozoviEclipse("ShareSlikeTumbrl", arg);
    }

    public void PodesiTekstZaShare(string arg)
    {
        if (arg == "bojanaka") {
            RazneFunkcije ("ShareGalery0");
        } else {
            RazneFunkcije ("ShareGalery1");
        }
        }

    public void OsveziGaleriju(string arg)
    {
        PozoviEclipse("OsveziGaleriju", arg);


    }


    public void UspesanFacebookShareShop(string arg)
    {
        if (GameObject.Find("2.SharePonude") != null)
        {
            GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanFacebookShare();
        }
    }

    public void UspesanTwitterShareShop(string arg)
    {
        if (GameObject.Find("2.SharePonude") != null)
        {
            GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanTwitterShare();
        }
    }
    public void UspesanInstaShareShop(string arg)
    {
        StartCoroutine(UspesanShareNaInstagramIzShopa());
    }

    public void UspesanDefaultShareShop(string arg)
    {
        if (GameObject.Find("2.SharePonude") != null)
        {
            GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanDefaultShare();
        }
    }

    IEnumerator UspesanShareNaInstagramIzShopa() {
        yield return new WaitForSeconds(2);
        if (GameObject.Find("2.SharePonude") != null)
        {
            GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanInstagramShare();
        }
    }

	public void OnemoguciResume(){
		Konstante.moguNotifikacije = false;
		PozoviEclipse("OnemoguciResume", "sss");
	}


    public void OtvoriLeaderBoard(int arg) {
        gplaySkripta.ShowLeaderBoard(arg);
    }
	public void ScoreZaMajmune(int arg) {
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(3, arg);
    }
	public void ScoreZaWatchOut(int arg) {
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(2, arg);
    }

	public void ScoreZaTapTheColor(int arg) {
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(4, arg);
    }

    public void ScoreZaConnect(int arg) {
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(0, arg);
    }
	public void ScoreZaDrawLines(int arg) {
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(1, arg);
    }

    public void PozoviGoogleInvite()
    {
        RazneFunkcije("CallGoogleInvite");
    }

    public void UspesanGoogleInvite(string arg) {
        if (GameObject.Find("2.SharePonude") != null) {
            GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanGoogleInvite();
        }
    }

    public void PosaljiGodineIPol(int godine, int pol) {

        if (pol == 1) {
            Debug.Log("muski");
        } else {
            Debug.Log("zenski");
        }

        int godineRealno = 2017 - godine;

        Debug.Log("godineRealno: " + godineRealno);
        Debug.Log("PosaljiGodineIPol: " + godine + "   " + pol);

        #if UNITY_ANDROID
        using (AndroidJavaClass activityClass =
               new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject activityInfo =
                   activityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                activityInfo.Call ("PodesiGodineIPol", new object[]{ godine, pol });                  //metoda, parametri
            }
        }
        #endif
    }

    public void RazneFunkcije(string arg)
    {
        if (arg != "UcitajNativeADObican" && arg != "NemaNetToast")
        { 
            Konstante.moguNotifikacije = false;
        }
        if(arg == "NemaNetToast") {
            ProveriNet();
        }

        #if UNITY_ANDROID
        using (AndroidJavaClass activityClass =
               new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject activityInfo =
                   activityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                activityInfo.Call ("RazneFunkcije", new object[]{ arg, PlayerPrefs.GetString ("jezik", "Engleski") });                  //metoda, parametri
            }
        }
        #endif
    }

    public void OtkaziNotifikacije() {
		PozoviEclipse("BrisiSveNotifikacije", "sss");
	}

    public void ObrishiStareNotifikacije(string arg) {
		OtkaziNotifikacije();
	}

	public void Toastuj(string arg) {
		PozoviEclipse("ToastujPoruku", arg);
	}

	public void LogujFlurryDogadjaj(string arg) {
        Debug.Log("flurry iz Unity: " + arg);
		PozoviEclipse ("LogujFlurryDogadjaj", arg);
        if (FB.IsInitialized) {
            Debug.Log("Loguje event na Face:  " + arg);
            FB.LogAppEvent(
                arg
            );
        }

    }

    public void PodesiShopInstalirane()
    {
        PozoviEclipse("ProveriInstaliraneAplikacije", "sss");
        
    }


    public void PodesavamAkoNemaInstalirane(string arg)
    {
        if (arg == "Facebook") {
            PlayerPrefs.DeleteKey("ImaFacebook");
        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.DeleteKey("ImaTwitter");
        }
        else if (arg == "vkontakte")
        {
            PlayerPrefs.DeleteKey("ImaVK");
        }
        else if (arg == "youtube")
        {
            PlayerPrefs.DeleteKey("ImaYoutube");
        }
        else if (arg == "instagram")
        {
            PlayerPrefs.DeleteKey("ImaInstagram");
        }else if(arg == "tumblr")
        {
            PlayerPrefs.DeleteKey("ImaTumblr");
        }else if(arg == "viber")
        {
            PlayerPrefs.DeleteKey("ImaViber");
        }
    }

    public void PodesavamAkoImaInstalirane(string arg)
    {
        if (arg == "Facebook") {
            PlayerPrefs.SetString("ImaFacebook", "sadsad");
        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.SetString("ImaTwitter", "sadsad");
        }
        else if (arg == "vkontakte")
        {
            PlayerPrefs.SetString("ImaVK", "sadsad");
        }
        else if (arg == "youtube")
        {
            PlayerPrefs.SetString("ImaYoutube", "sadsad");

        }
        else if (arg == "instagram")
        {
            PlayerPrefs.SetString("ImaInstagram", "sadsad");
        }
        else if(arg == "tumblr")
        {
            PlayerPrefs.SetString("ImaTumblr", "sadsad");
        }else if(arg == "viber")
        {
            PlayerPrefs.SetString("ImaViber", "sadsad");
        }else if(arg == "line")
        {
            PlayerPrefs.SetString("ImaLine", "sadsad");
        }
    }

    public void VracaNakonProvere(string arg)
    {
        if (GameObject.Find("4MiniGamesScreenController") != null)
        {
            GameObject.Find("4MiniGamesScreenController").GetComponent<MiniGamesScreenController>().ProverioDonwload(arg);
        }


    }

    public void OtvoriExternuIgru(string arg)
    {
    }

    public void ProveriNet()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
            Konstante.ImaNet = true;
        } else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
            Konstante.ImaNet = true;
        } else if (Application.internetReachability == NetworkReachability.NotReachable) {
            Konstante.ImaNet = false;
        } else {
            Debug.Log(" NEMA NET ");
            Konstante.ImaNet = false;
        }
    }

    private void PozoviEclipse(string imeFunkcije, string parametar) {
        #if UNITY_ANDROID
		using (AndroidJavaClass activityClass =
			   new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject activityInfo =
				   activityClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
				activityInfo.Call (imeFunkcije, new object[]{ parametar });                  //metoda, parametri
			}
		}
        #endif
    }

    void OnApplicationPause(bool paused) {
        if (pauza) {
			if (paused) {
				vremeIzlaska = Time.realtimeSinceStartup;
			} else {
				if (!paused)
                {
					StartCoroutine(ProveriInternetVisePutaPoslePauze());
					PodesiShopInstalirane();
					vremeVracanja = Time.realtimeSinceStartup;
                        float razlika = vremeVracanja - vremeIzlaska;
                    pozvanInApp = false;
                    UpaliZvukZaVideoReklame("asdas");
				}
			}
        }
    }

    IEnumerator ProveriInternetVisePutaPoslePauze() {
        yield return new WaitForSeconds(1);
	        ProveriNet ();
        yield return new WaitForSeconds(2);
	        ProveriNet ();
		yield return new WaitForSeconds(1);
	        ProveriNet ();		
        yield return new WaitForSeconds(2);
		    ProveriNet ();
		yield return new WaitForSeconds(1);
		    ProveriNet ();		
		yield return new WaitForSeconds(2);
			ProveriNet ();		
		yield return new WaitForSeconds(1);
			ProveriNet ();		
		yield return new WaitForSeconds(5);
			ProveriNet();
	}

	public void ProveriSnimanje(string arg) {
		if (GameObject.Find ("GooglePlay") != null) {
			
		}
	}

	public void ProverioSnimanje(string arg) {
		if (arg == "podrzano") {
			Konstante.podrzanoSnimanje = true;
		} else {
			Konstante.podrzanoSnimanje = false;
		}
	}

	public void PozoviSnimanje() {
		Konstante.blokirajPaljenjeKamereZbogSnimanja = true;
		if (GameObject.Find ("AnimationKontroler") != null) {
			GameObject.Find ("AnimationKontroler").GetComponent<KontrolaAnimacija> ().UgasiSlushanje ();
		}
	}

	public void ZavrsenoSnimanjeVidea(string arg) {
		if (arg == "sklonjen") {
			Konstante.blokirajPaljenjeKamereZbogSnimanja = false;
		} else {
			Konstante.blokirajPaljenjeKamereZbogSnimanja = true;
			if (GameObject.Find ("AnimationKontroler") != null) {
				GameObject.Find ("AnimationKontroler").GetComponent<KontrolaAnimacija> ().UgasiSlushanje ();
			}
		}
	}

	public void UpaliPrviKameraPermisijaDijalog(string arg) {
		GameObject go = GameObject.Find("KontrolaProtokaKrozEkrane");
		if (go != null) {
			go.GetComponent<KontrolaProtokaKrozEkrane> ().KameraPermisijaDijalog1 ();
		}
	}

	public void UpaliDrugiKameraPermisijaDijalog(string arg) {
		GameObject go = GameObject.Find("KontrolaProtokaKrozEkrane");
		if (go != null) {
			go.GetComponent<KontrolaProtokaKrozEkrane> ().KameraPermisijaDijalog2 ();
		}
	}

    public void PokreniSelfieSekvencu(string arg) {
        GameObject go = GameObject.Find("KontrolaProtokaKrozEkrane");
        if (go != null) {
            go.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSlikanjeKameromSobu();
        }
    }

	public void ProverioUpdate (){
		Konstante.imaUpdate = true;
	}

    public void OpenExtern(string bundleID) {
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currActivity.Call<AndroidJavaObject>("getPackageManager");
        Debug.Log(" ********LaunchOtherApp ");

        AndroidJavaObject launchIntent = null;
        //if the app is installed, no errors. Else, doesn't get past next line
        try {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
            currActivity.Call("startActivity", launchIntent);
        } catch (System.Exception ex) {
            Debug.Log("exception" + ex.Message);
        }

    }

    public bool IsAppInstalled(string bundleID) {
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currActivity.Call<AndroidJavaObject>("getPackageManager");
        Debug.Log(" ********LaunchOtherApp ");

        AndroidJavaObject launchIntent = null;
        //if the app is installed, no errors. Else, doesn't get past next line
        try {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        } catch (System.Exception ex) {
            Debug.Log("exception" + ex.Message);
        }

        if (launchIntent == null) {
            return false;
        } else {
            return true;
        }
    }


    public void ProveriKojeEksterneIgriceSuInstalirane(string arg) {
    }

    public void SnimiFajloveSaClauda()
    {
        StartCoroutine(ProveriPosleUcitavanja());
    }

    IEnumerator ProveriPosleUcitavanja() {
        yield return new WaitForSeconds(5);
        ProveriBrojSnimljenihFajlova();
    }


    public void SnimljeniSuFajloviSaClauda(string arg)
    {
        ProveriBrojSnimljenihFajlova();
    }


    public void ProveriBrojSnimljenihFajlova()
    {
        while(File.Exists(Application.persistentDataPath + "/playerInfo" + brojFajlova + ".dat"))
        {
            brojFajlova++;
            brojNadjenih++;
        }
        Debug.Log("Komunikacija Broj nadjenih fajlova je " + brojNadjenih);
        PlayerPrefs.SetInt("brojSacuvanihProgresa", brojNadjenih);

        transform.GetComponent<SaveLoadControll>().PodesiLoadSaveEkranNaPocetku(brojNadjenih);
    }

    public void PozoviAutosave()
    {
        transform.GetComponent<SaveLoadControll>().AutoSave();
    }

    public void UspesnoSnimljenoNaClaud(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UspesnoSnimljenoNaClaud");
        }
    }

    public void GreskaUSnimanju(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("GreskaUSnimanjuNaClaud");
        }
    }

    public void NijeDostupanClaud(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("ProveriNetIliClaud");
        }
    }

    public void OtvoriNativeAd()
    {
        RazneFunkcije("nativeAd");
        Debug.Log("PozoviNative Ad u UNity");
    }

    public void SkloniNativeAd(string pom)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("SkloniObeBubble");

        }
    }

    void PodesiPutanjeZaNativeAd()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/NativeAdImage"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/NativeAdImage");
        }
        Texture2D puniTexture = new Texture2D(256, 256, TextureFormat.RGB24, false);
        byte[] bytes = puniTexture.EncodeToPNG();
        File.WriteAllBytes(Konstante.putanjaDoLogoa, bytes);
        PozoviEclipse("Putanja2", Konstante.putanjaDoLogoa);
    }

    void PodesiPutanjeZaNativeInterstitial()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/NativeAdImage"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/NativeAdImage");
        }
        Texture2D puniTexture = new Texture2D(256, 256, TextureFormat.RGB24, false);
        byte[] bytes = puniTexture.EncodeToPNG();
        File.WriteAllBytes(Application.persistentDataPath + interstitialData1.putanjaDoLogoaInterstitial, bytes);
        File.WriteAllBytes(Application.persistentDataPath + interstitialData1.putanjaDoBigImageInterstitial, bytes);
        File.WriteAllBytes(Application.persistentDataPath + interstitialData2.putanjaDoLogoaInterstitial, bytes);
        File.WriteAllBytes(Application.persistentDataPath + interstitialData2.putanjaDoBigImageInterstitial, bytes);
        PozoviEclipse("PutanjaInterstitial1Logo", Application.persistentDataPath + interstitialData1.putanjaDoLogoaInterstitial);
        PozoviEclipse("PutanjaInterstitial1BigImage", Application.persistentDataPath + interstitialData1.putanjaDoBigImageInterstitial);
        PozoviEclipse("PutanjaInterstitial2Logo", Application.persistentDataPath + interstitialData2.putanjaDoLogoaInterstitial);
        PozoviEclipse("PutanjaInterstitial2BigImage", Application.persistentDataPath + interstitialData2.putanjaDoBigImageInterstitial);
    }

    public void UcitanNativeAd(string arg) {
		if (arg == "ima") {
            Konstante.imaNativeAd = true;
        } else {
            Konstante.imaNativeAd = false;

        }

    }

    public void PodesiAdTitle(string arg) {
        Konstante.adtitleFace = arg;
    }

    public void PodesiCallToAction(string arg) {
        Konstante.adCalltoActionFace = arg;
    }

    public void PodesiAdChoiceUrl(string arg) {
        Konstante.adAdChoiceUrl = arg;
    }

    public void PodesiAdDescription(string arg) {
        Konstante.adDescription = arg;
    }

    public void UcitajNoviNativeInterstitialAd() {
        Debug.Log("UcitajNoviNativeInterstitialAd");
        RazneFunkcije("unistiNativeInterstitialAd");

    }

    public void UcitanNativeAdZaInterstitial(string arg) {
        if (arg == "ima") {
            interstitialData1.imaNativeAdInterstitial = true;
        } else {
            interstitialData1.imaNativeAdInterstitial = false;
        }

    }

    public void PodesiAdTitleInterstitial(string arg) {
        interstitialData1.adtitleFaceInterstitial = arg;
    }

    public void PodesiCallToActionInterstitial(string arg) {
        interstitialData1.adCalltoActionFaceInterstitial = arg;
    }

    public void PodesiAdChoiceUrlInterstitial(string arg) {
        interstitialData1.adAdChoiceUrlInterstitial = arg;
    }

    public void PodesiDescriptionInterstitial(string arg) {
        interstitialData1.adDescriptionInterstitial = arg;
    }

    public void OglasJeSaVelikuSliku(string arg) {
        Debug.Log("OglasJeSaVelikuSliku nativeInterstitial");
       interstitialData1.imaVelikuSlikuNativeIntersititial = true;

    }

    public void OtvoriNativeInterstitialAd() {
        RazneFunkcije("nativeInterstitialAd");
        Debug.Log("PozoviNative Ad u UNity");
    }

    public void UcitajNoviNativeInterstitialAd2() {
        Debug.Log("UcitajNoviNativeInterstitialAd2");
        RazneFunkcije("unistiNativeInterstitialAd2");

    }

    public void UcitanNativeAdZaInterstitial2(string arg) {
        if (arg == "ima") {
            interstitialData2.imaNativeAdInterstitial = true;
        } else {
            interstitialData2.imaNativeAdInterstitial = false;
        }

    }

    public void PodesiAdTitleInterstitial2(string arg) {
        interstitialData2.adtitleFaceInterstitial = arg;
    }

    public void PodesiCallToActionInterstitial2(string arg) {
        interstitialData2.adCalltoActionFaceInterstitial = arg;
    }

    public void PodesiAdChoiceUrlInterstitial2(string arg) {
        interstitialData2.adAdChoiceUrlInterstitial = arg;
    }

    public void PodesiDescriptionInterstitial2(string arg) {
        interstitialData2.adDescriptionInterstitial = arg;
    }

    public void OglasJeSaVelikuSliku2(string arg) {
        Debug.Log("OglasJeSaVelikuSliku2 nativeInterstitial");
        interstitialData2.imaVelikuSlikuNativeIntersititial = true;

    }

    public void OtvoriNativeInterstitialAd2() {
        RazneFunkcije("nativeInterstitialAd2");
        Debug.Log("PozoviNative Ad u UNity");
    }

    public void AskForCode(string s) {
        PozoviEclipse("AskFriendsForCode", s);
    }

    public void ShareCode(string s) {
        PozoviEclipse("ShareMyCode", s);
    }

    public void GetMyCode() {
        FirebaseSve.firebaseSve.GetMyCode();
    }

    public void MyCode(string s) {
		if (SceneManager.GetActiveScene().buildIndex == 2 && GameObject.Find("6.ShopZaCoinsEkran") != null) {
			GameObject.Find("6.ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().MojaSifra(s);
        }
    }

    public void CheckCode(string s) {
        FirebaseSve.firebaseSve.CheckCode(s);
    }

    public void ValidCode(string s) {
        if (SceneManager.GetActiveScene().buildIndex == 2 && GameObject.Find("6.ShopZaCoinsEkran") != null) {
            GameObject.Find ("6.ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran> ().KupioKovcegUzPomocKoda ();
        }
    }

    public void InvalidCode(string s) {
        if (SceneManager.GetActiveScene().buildIndex == 2 && GameObject.Find("6.ShopZaCoinsEkran") != null) {
            GameObject.Find("6.ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().NeispravnaSifra();
        }
    }


    public void PodesiRatePodesavanja(string s) {
        if (s.Equals("noviRate")) {
            Konstante.noviRate = true;
        } else {
            Konstante.noviRate = false;
        }
    }

   
}
