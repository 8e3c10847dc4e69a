/*
 * Routes the player between rooms, full-screen screens, dialogs and other scenes, and decides at
 * scene start which of them to show first. Start combines values kept in PlayerPrefs with static
 * Konstante flags left by other scenes, opens one room and at most one startup dialog from a
 * priority chain, then refreshes missions, the Facebook buttons and the sticker badge. Every room
 * method follows one pattern: clear bubbles, hide full-screen screens, toggle ZajednickoZaSobe,
 * then pass the same room index to both ekrani3d and hudEkrani. Full-screen screens first call
 * UgasiSobe, and dialogs first call PodesiPrePaljenjaDialoga, whose flag decides whether all
 * sounds stop. Facebook button visibility is kept in facebookLogInDugmici and dressFaceDugme and
 * is reset by ProveriFacebookLogIn and by the ProveriLogOut coroutine.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Facebook.Unity;

public class KontrolaProtokaKrozEkrane : MonoBehaviour 
{
	#region Promenljive
	/// <summary>
	/// Indexed by the arg of PrikaziDijalogZaGameStone, so the valid range is 0 to 4: arg 2 gives
	/// 4, and any arg outside 0 to 4 throws IndexOutOfRangeException.
	/// </summary>
	private int[] brojeviStranaZaStikere = { 1, 2, 4, 5, 6 };

	// Reference na druge scripte
	public KontrolaEkrana3D ekrani3d;
	public KontrolaEkranaHUD hudEkrani;
	public KontrolaFullScreenEkrana fullscreenEkrani;
	public KontrolaDijaloga dijalozi;
	public KontrolaAnimacija animacije;
	public KontrolaBubbles kontrolaBubbles;
	public KontrolaZvuka kojiZvuk;
	public LevelKontroler lvlKontroler;
	public CoinsKontroler coinsKontroler;
	public KontrolaDnevnihNagrada kontrolaDnagrada;
	public PodesavanjeModela podModela;
	public Drawer drawer;

	// Reference na objekte koji moraju da se ukljuce ili iskljuce
	public GameObject ZajednickoZaSobe;
	public GameObject xmlParser;
	public GameObject loaderStikeri;
	public GameObject loaderManikir;
	public GameObject loaderSminkanje;
	public GameObject loaderPregled;
	public GameObject levelUpNovi;
	public FacebookEkran faceEkran;
	public GameObject fortuneCookie;
	public Text rewardText;
	public Text textStikeri;
	public GameObject dugmeZaInstallGame;
	public Text textIgre;
	/// <summary>
	/// The Facebook methods read indices 0, 1 and 2, so this array needs at least three entries.
	/// Entry 0 shows only when logged out and entry 2 only when logged in. Entry 1 follows
	/// dressFaceDugme.
	/// </summary>
	public GameObject[] facebookLogInDugmici;
	public GameObject dressFaceDugme;
	public GameObject[] facebookPoljaShop;
	public GameObject notifStikeri;
	public TextMesh notifStikeriText;

	#endregion


	/// <summary>
	/// Awake runs before Start, so on first launch Start reads StaroVremeIzlaz as just written and
	/// razlikaUDanima comes out 0. The HasKey guard lets this block run only while
	/// PrviPutSetujVreme is absent from PlayerPrefs.
	/// </summary>
	void Awake() {

		// Podesavanje prvog vremena koriscenja aplikacije
		if(!PlayerPrefs.HasKey("PrviPutSetujVreme")) {
			PlayerPrefs.SetString("PrviPutSetujVreme", "sss");
			// Times are stored as DateTime.ToBinary values turned into strings. Start turns them
			// back with Convert.ToInt64 and DateTime.FromBinary, so a stored value that is not
			// numeric would make Convert.ToInt64 throw.
			PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
			TimeSpan span = new TimeSpan(23, 59, 56);	// Oduzimanje 24 jutra da bi dnevna nagrada bila dostupna na prvo otvaranje
			PlayerPrefs.SetString("StaroVremeDnevniZadatak", System.DateTime.Now.Subtract(span).ToBinary().ToString());
			Debug.Log("PrvuiPutPodesiVreme");

		}
	}

	/// <summary>
	/// Static Konstante values outlive scene loads, so Start resets the flags below and consumes
	/// those that other scenes set before loading this one.
	/// </summary>
	void Start() 
	{
		// Promena brzine izvrsavanja
		Time.timeScale = 1;

		// Sprecavanje ugasiti app ako je iskljucen na settings
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Setuj se da nisu zavrseni aktivni tutoriali
		PodesiNaPocetkuTapTheColor.prikazaoTut = false;
		Konstante.RasteSad = false;
		Konstante.toTiredIzMiniGames = false;
		Konstante.prethodnaSoba =0;

		// Proveri koliko dugo je igrac bio offline
		System.DateTime terenoToDate = System.DateTime.Now;
		// When StaroVremeIzlaz is missing, the default is the current time, so the gap is 0 days.
		long binarnaVrednostVreme = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));
		System.DateTime fromBinaryDate = System.DateTime.FromBinary(binarnaVrednostVreme);
		System.TimeSpan razlika = terenoToDate.Subtract(fromBinaryDate);
		// The cast truncates toward zero: 6.9 days gives 6 and no absence bonus, while 7.2 days
		// gives 7 and the 200-coin reward below.
		int razlikaUDanima = (int)razlika.TotalDays;
		// Razlika u danima
		Debug.Log("_______________________Sesija je _______________________"+PlayerPrefs.GetInt("Sesija"));
		Debug.Log("_______________________Da li treba volume ekran_______________________ "+Konstante.upaliVolumeEkran);
		Debug.Log("_______________________Razlika u danima je_______________________ "+razlikaUDanima);
		Debug.Log("_______________________Vracam se iz mini igrica_______________________ "+Konstante.izMiniIgrica);

		// Podesi isce dnevne nagrade
		kontrolaDnagrada.PodesiDnevneNagrade();

		// Ukljuci sobe na osnovu udaljenosti po danima i mini igrica
		if(Konstante.izMiniIgrica) 
		{
			// Only the first matching branch of this chain runs, so returning from mini games wins
			// over the sleeping, bathroom and manicure cases. Each static flag is cleared as it is
			// used so the next load of this scene does not repeat it.
			Resources.UnloadUnusedAssets();
			Konstante.izMiniIgrica = false;
			UpaliMiniGames();
		} 
		else if(PlayerPrefs.GetString("OstavljenDaSpava") == "da") 
		{
			// Sleeping comes from the PlayerPrefs string OstavljenDaSpava rather than a static
			// flag, so it persists across app restarts and is not cleared here.
			Konstante.spavaAvatar = true;
			UpaliSobuSpavacu();
		} 
		else if(Konstante.uPranjeZubaJe) 
		{
			Konstante.uPranjeZubaJe = false;
			UpaliSobuKupatilo();
		} 
		else if(Konstante.BioUManikir) 
		{
			Konstante.BioUManikir = false;
			UpaliDressUpSobu();
		} 
		else {
			// Inicijalno podesi sobu na SobaDnevna
			UpaliSobuDnevnu();

			// Dijalog za mikrofon u aplikaciju
			if(Konstante.upaliMikrofonGlavnaScena && !Konstante.upaliDnevnenagradeEkran && !Konstante.omoguciLevelUpPosleTutorijala) 
			{
				// The microphone, daily reward and volume dialogs are all held back while
				// omoguciLevelUpPosleTutorijala is set. In that case the level-up near the end of
				// Start runs instead.
				Konstante.upaliMikrofonGlavnaScena = false;
				Konstante.upaljenMikrofonEkranGlavnaScena = true;
				UpaliMikrofonEkranIOS();
			} 
			else if (Konstante.upaliDnevnenagradeEkran && !Konstante.omoguciLevelUpPosleTutorijala)
			{
				Konstante.upaliDnevnenagradeEkran = false;
				UpaliDnevneNagradeEkran();
			}
			else if (Konstante.upaliShopIzBojanke)
			{
				// The two shop branches run only when no higher-priority dialog matched, and they
				// open the full-screen shop focused on coins or on diamonds.
				UpaliShopZaCoins();
			}
			else if (Konstante.upaliShopIzStikera)
			{
				UpaliShopZaDijamante();
			} 
			else if(razlikaUDanima >= 7) 
			{
				// After an absence of at least 7 whole days, 200 coins are added and the same
				// number is shown through PodesiRewardDijalog as "+200".
				coinsKontroler.PovecajBrojKoina(200);
				PodesiRewardDijalog(200);
			} 
			else if(PlayerPrefs.GetInt("Sesija") == 4) 
			{
				// Sesija = 4 => RATE1
				UpaliRate1Dijalog();
				// Moving Sesija from 4 to 5 keeps the rating dialog from repeating on the same
				// count.
				PlayerPrefs.SetInt("Sesija", 5);
			} 
			else if ((PlayerPrefs.GetInt("Sesija") % 3) == 0 && PlayerPrefs.GetInt("Sesija") > 0 && !PlayerPrefs.HasKey("DodajNovciceZaLogInJednom")
					   && !Konstante.prikaziSpecialDijalogJednomPoSesiji2) 
			{
				// Daj ponudu za Log In Like
				Konstante.prikaziSpecialDijalogJednomPoSesiji2 = true;
				// Reached on sessions divisible by 3, such as 3, 6 or 9, until
				// DodajNovciceZaLogInJednom exists. ProveriFacebookLogIn writes that key on the
				// first logged-in check. The static flag limits this dialog to once per app run.
				UpaliFacebookLogInDijalog();

			} 
			else if(Konstante.upaliVolumeEkran && !Konstante.omoguciLevelUpPosleTutorijala) 
			{
				Konstante.upaliVolumeEkran = false;
				// upaliVolumeEkran is cleared even when the dialog is skipped, and the
				// PrikazaoVolumeDijalog key limits the dialog to a single showing per PlayerPrefs
				// lifetime.
				if(!PlayerPrefs.HasKey("PrikazaoVolumeDijalog")) 
				{
					PlayerPrefs.SetString("PrikazaoVolumeDijalog", "ssss");	// Prikazano Info To Tired Dijalog
					UpaliVolumeDijalog();
				}
			}

			// This check sits outside the priority chain, so the update dialog can open on top of
			// a dialog chosen above.
			if(Konstante.imaUpdate && !Konstante.omoguciLevelUpPosleTutorijala)
			{
				Konstante.imaUpdate = false;
				UpaliUpdateDostupanDialog();
			}
		}

		// Pronadji koji je zadatak zavrsen do sada
		KontrolaZadataka.kontrolaMisija.PodesiMisije();

		// Povecava level u slucaju gde se level nije povecao posle tutorijala u drugim scriptama 
		if(Konstante.omoguciLevelUpPosleTutorijala)
		{
			// The level-up after the tutorial is done here, and the flag is cleared before the
			// call so a later Start does not repeat it.
			Debug.Log("Konstante.omoguciLevelUpPosleTutorijala=true");
			Konstante.omoguciLevelUpPosleTutorijala = false;
			lvlKontroler.PovecavaLevelPosleTutoriala();
		} 
		else
		{
			Debug.Log("!!!!! USAO GDE TREBA !!!!!");
			if(MisijeGlavnaKontrola.kontrolaMisija != null)
			{
				// Without a pending level-up, the tutorial mission is reported as done, but only
				// when the MisijeGlavnaKontrola instance exists.
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission0_Go_through_the_tutorial, 1, 0);
			}
		}

		// Proveri i podesi log in status na Facebook-u
		ProveriFacebookLogIn(); 

		// Na pocetku proveri broj stikera da bi se upalila notif sa brojem
		OsveziBrojStikera();
	}
		

	/// <summary>
	/// Hides HUD and 3D content only, leaving ZajednickoZaSobe, sounds, bubbles and
	/// Konstante.kojaSoba untouched.
	/// </summary>
	public void UgasiSve2di3DSobe() 
	{
		hudEkrani.UgasiSve();
		ekrani3d.UgasiSve();
	}

	public void PranjeZubaSoba() 
	{
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		// Scenes are loaded by build index. Listening and waiting animations are stopped before
		// this scene and its objects are unloaded.
		SceneManager.LoadScene(15);
	}
	
	public void UpaliSobuDnevnuZaLevelUp() 
	{
		// Prepares the level-up view: shared objects hidden, model set up for level-up, 3D room 11
		// shown while the HUD stays fully off, and dialogs closed through UgasiDijalogeIzKrpelja.
		// Konstante.kojaSoba keeps its old value.
		UgasiSveBubblove();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(false);
		podModela.PodesiModelZaLevelUp();
		ekrani3d.PromeniSobu(11);
		hudEkrani.UgasiSve();
		UgasiSveDijalogeBezPustanjeAnimcije();
	}

	public void UpaliSobuDnevnu() 
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
		// prethodnaSoba takes the room being left before kojaSoba is overwritten. Both screen
		// controllers then get the same index so 3D and HUD stay in step.
		Konstante.prethodnaSoba = Konstante.kojaSoba;
		Konstante.kojaSoba = 0;
		ekrani3d.PromeniSobu(0);
		hudEkrani.PromeniSobu(0);
	}

	public void UpaliSobuKuhinju() 
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
		Konstante.prethodnaSoba = Konstante.kojaSoba;
		// Same pattern as UpaliSobuDnevnu with index 1, and the shared objects stay visible.
		Konstante.kojaSoba = 1;
		ekrani3d.PromeniSobu(1);
		hudEkrani.PromeniSobu(1);
	}

	public void UpaliSobuKupatilo() 
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
		Konstante.prethodnaSoba = Konstante.kojaSoba;
		Konstante.kojaSoba = 2;
		ekrani3d.PromeniSobu(2);
		hudEkrani.PromeniSobu(2);
	}

	public void UpaliSobuSpavacu() 
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
		Konstante.prethodnaSoba = Konstante.kojaSoba;
		Konstante.kojaSoba = 3;
		ekrani3d.PromeniSobu(3);
		hudEkrani.PromeniSobu(3);
	}

	public void UpaliSobuStikeri() 
	{
		Debug.Log("UpaliSobuStikeri");

		// Only activates the loader object, without hiding rooms or dialogs here.
		loaderStikeri.SetActive(true);
	}
	public void UpaliManikir()
	{
		loaderManikir.SetActive(true);

	}
	public void UpaliSminkanje()
	{
		loaderSminkanje.SetActive(true);
	}
	public void UpaliPregled()
	{
		// Below the maximum level, the loader opens only if no PlayerPrefs key "Ordinacija" +
		// level exists. At level 3, for example, with "Ordinacija3" stored nothing happens. At or
		// above the maximum level it always opens.
		if(Konstante.level<Konstante.maksimalniLevel)
		{
			if(!PlayerPrefs.HasKey("Ordinacija"+Konstante.level.ToString()))
			{
				
				loaderPregled.SetActive(true);
			}
			
		}
		else
		{
			loaderPregled.SetActive(true);
		}
	}

	public void UpaliSobuFidget() 
	{
		Debug.Log("UpaliSobuFidget");
		SceneManager.LoadScene(14);
	}


	// SOBE ZA DEKORACIJU
	public void UpaliDecorSobuDnevnu() 
	{
		// The decor rooms 4 to 7 never change Konstante.kojaSoba, so UpaliPrethodnuSobu afterwards
		// returns to the last room from 0 to 3 or 9. ZajednickoZaSobe is hidden while decorating.
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(4);
		hudEkrani.PromeniSobu(4);
	}

	public void UpaliDecorSobuKuhinju() 
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(5);
		hudEkrani.PromeniSobu(5);
	}

	public void UpaliDecorSobuKupatilo() 
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(6);
		hudEkrani.PromeniSobu(6);
	}

	public void UpaliDecorSobuSpavacu() 
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(7);
		hudEkrani.PromeniSobu(7);
	}

	// SOBE ZA DRESSUP, PICTURES AND MUSIC PLAYER
	public void UpaliDressUpSobu() 
	{
		// Rooms 10 and 12 and room 8 in UpaliSobuGdePisa follow the decor pattern: shared objects
		// hidden and kojaSoba unchanged.
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(10);
		hudEkrani.PromeniSobu(10);
	}

	public void UpaliMusicPlayerSobu() 
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(12);
		hudEkrani.PromeniSobu(12);
	}

	public void UpaliSlikanjeKameromSobu() 
	{
		// Only clears bubbles, and no room or screen is switched.
		UgasiSveBubblove();
	}
		
	public void UpaliKupanjeSobu() 
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(false);
		// Unlike the other rooms with hidden shared objects, this one records kojaSoba = 9.
		// Because 9 is not below 4, UpaliPrethodnuSobu later keeps ZajednickoZaSobe hidden for it.
		Konstante.prethodnaSoba = Konstante.kojaSoba;
		Konstante.kojaSoba = 9;
		ekrani3d.PromeniSobu(9);
		hudEkrani.PromeniSobu(9);
	}

	public void UpaliSobuGdePisa() 
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(8);
		hudEkrani.PromeniSobu(8);
	}

	private void UgasiSobe(bool ugasiSveZvuke) {
		// Common teardown before a full-screen screen or scene. Animation sounds always stop, all
		// other sounds only when ugasiSveZvuke is true. Bubbles, shared objects, 3D and HUD are
		// then hidden.
		Debug.Log("Ugasi sve sobe kontrola protoka");
		kojiZvuk.ZaustaviZvukeZaAnimacije();
		if(ugasiSveZvuke) {
			kojiZvuk.ZaustaviSveZvuke();
		}
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		UgasiSveBubblove();
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.UgasiSve();
		hudEkrani.UgasiSve();
	}

	public void UpaliPrethodnuSobu() 
	{

		// Reopens Konstante.kojaSoba itself rather than prethodnaSoba, and leaves bubbles and the
		// stored indices as they are.
		kojiZvuk.ZaustaviZvukeZaAnimacije();
		fullscreenEkrani.UgasiSveEkrane();

		// Only indices 0 to 3, the rooms that switch ZajednickoZaSobe on, bring the shared objects
		// back.
		if(Konstante.kojaSoba < 4) {
			ZajednickoZaSobe.SetActive(true);
		}

		Debug.Log(" Prethodna SOBA JE  "+Konstante.kojaSoba);
		ekrani3d.PromeniSobu(Konstante.kojaSoba);
		hudEkrani.PromeniSobu(Konstante.kojaSoba);
	}

	public void UpaliSaveGameEkran() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(28);
	}

	public void UpaliLoadGameEkran() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(29);
	}

	public void UpaliSettings() 
	{
		// Settings and level info both open the same drawer.
		UpaliDrawer();
	}

	public void UpaliHowToPlay() 
	{
		UgasiSobe(true);
		SceneManager.LoadScene(13);
	}

	public void UpaliLeagalandSupport() 
	{
	}

	public void UpaliCredits() 
	{
		UgasiSobe(true);
		fullscreenEkrani.UkljuciEkran(11);
	}

	public void UpaliShare() 
	{
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(7);
	}

	public void UpaliSubscribeEkran() 
	{
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(19);
	}

	public void UpaliLevelUp() 
	{
		// Clears both the regular and the sleeping-room bubbles before the level-up object
		// appears, unlike UpaliLevelUpMaxNivoi.
		SkloniObeBubble();
		levelUpNovi.SetActive(true);
	}

	public void UpaliLevelUpMaxNivoi()
	{
		levelUpNovi.SetActive(true);
	}

	public void UpaliWheelOfFortuneEkran() 
	{
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(13);
	}

	public void UpaliLevelInfo() 
	{
		UpaliDrawer();
	}

	public void UpaliDrawer()
	{
		Debug.Log("UpaliDrawer");
		UgasiSveBubblove();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		// Finds the button by GameObject name in the active scene, so renaming it in the scene
		// makes this branch log and do nothing.
		GameObject lvlDugme = GameObject.Find("LevelDugme");
		if(lvlDugme != null)
		{
			// The drawer counts as open when the first child of the first child of the button's
			// parent is active in the hierarchy. Only when it is closed is the parent Animator set
			// to param 1 and PaliDrawer called.
			if(!lvlDugme.transform.parent.GetChild(0).GetChild(0).gameObject.activeInHierarchy)
			{

				lvlDugme.transform.parent.GetComponent<Animator>().SetInteger("param", 1);
				lvlDugme.transform.parent.GetChild(0).GetChild(0).transform.GetComponent<Drawer>().PaliDrawer();
			}
		} 
		else 
		{
			Debug.Log("Level Dugme == null");
		}
	}


	public void UpaliMiniGames() 
	{
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(4);
	}

	public void UpaliFrizider() 
	{
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(9);
	}

	// Otvori fullscreen Shop i podesi da je fokus na coins
	public void UpaliShopZaCoins() 
	{
		// The three shop methods open the same screen 6, and these two flags choose its focus:
		// coins, diamonds, or premium with both false.
		Konstante.coinsShop = true;
		Konstante.diamondsShop = false;
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(6);
	}

	// Otvori fullscreen Shop i podesi da je fokus na dijamantima
	public void UpaliShopZaDijamante() 
	{
		Konstante.coinsShop = false;
		Konstante.diamondsShop = true;
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(6);
	}

	public void UpaliShopZaPremium() 
	{
		Konstante.coinsShop = false;
		Konstante.diamondsShop = false;
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(6);
	}

	public void UpaliFacebookEkran() 
	{
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		faceEkran.PrikaziEkran();

	}

	public void UpaliFacebookEkranPrikazModela() 
	{
		UgasiSobe(true);
		fullscreenEkrani.UkljuciEkran(16);
	}

	public void UpaliOdabirJezika() 
	{
	}


	public void UpaliSpecialOffer() 
	{
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(18);
	}

	public void UpaliMisijeEkran() 
	{
		UgasiSobe(true);
		// Refreshes finished missions before screen 14 is shown.
		KontrolaZadataka.kontrolaMisija.ProveriZavrseneMisije();
		fullscreenEkrani.UkljuciEkran(14);
	}

	public void UpaliDnevneNagradeEkran() 
	{
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(10);
	}

	public void UpaliBojanke() 
	{
		// Static values survive the scene load, so the start time and the played flag stay
		// readable after scene 3 loads.
		Konstante.vremePaljenjaBojankice=Time.time;
		Konstante.igraoBojankice=true;
		SceneManager.LoadScene(3);
	}

	public void UhvatiSlikuZaFortuneCookie() 
	{
		fortuneCookie.SetActive(true);
	}

	public void UpaliShareSlikeFortuneCookie() 
	{
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(11);
	}

	public void UpaliDijalogDaCePonovoDaZatrudni() 
	{
		// These dialogs open without PodesiPrePaljenjaDialoga, so animations, bubbles and sounds
		// keep running.
		dijalozi.PrikaziDijalog(37);
	}

	public void UpaliMusicTutorialDijalog() 
	{
		dijalozi.PrikaziDijalog(33);
	}

	public void UpaliRewardDoubledDijalog()
	{
		dijalozi.PrikaziDijalog(32);
	}

	public void UpaliUnlockNowDijalog()
	{
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(31);
	}

	public void UpaliMenjacnicuDijalog()
	{
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(30);
	}

	public void UpaliMikrofonEkranIOS()
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(21);
	}

	public void OverwriteDijalog()
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(22);
	}

	public void AreYouSureDijalog()
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(23);
	}

	public void UpaliDeletePhotoDijalog()
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(20);
	}

	public void UpaliFacebookLogInDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(18);
	}

	public void UpaliAboutDeveloperDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(16);
	}

	public void UpaliSaveLoadDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(17);
	}

	public void UpaliPromoCodesDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(19);
	}


	private void PodesiPrePaljenjaDialoga(bool ugasiSveZvuke) 
	{
		// Shared preparation for dialogs: listening and waiting animations stop and bubbles are
		// cleared. The flag picks whether every sound also stops.
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		UgasiSveBubblove();
		if(ugasiSveZvuke) {	// Kod misija se ne gase zvuci
			kojiZvuk.ZaustaviSveZvuke();
		}
	}

	public void GreskaUSnimanjuNaClaud() 
	{
		// ukljuci dijalog koji govori da je doslo do greske na server strani
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(24);
	}

	public void ProveriNetIliClaud() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(25);
	}

	public void UspesnoSnimljenoNaClaud() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(26);
	}

	public void UpaliRate1Dijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(34);
	}

	public void UpaliRate2Dijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(35);
	}

	public void UpaliTellUsWhyDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(36);
	}

	public void UpaliToTiredDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(9);
	}

	public void UpaliNotEnoughCoinsDijalog() 
	{
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(10);
	}

	public void UpaliLockedUntilLevelDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
	}

	public void UpaliWatchVideoDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(5);
	}

	public void UpaliVolumeDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(11);
	}

	public void UpaliQuitDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(12);
	}

	public void UpaliUpdateDostupanDialog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(7);
	}

	public void UpaliSleepTajmerDijalogNormal() 
	{
		// Hides the shared room objects before the sleep-timer dialog.
		// UpaliZajednickoZaSobeZbogSpavanja is the method that switches them back on.
		ZajednickoZaSobe.SetActive(false);
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(5);
	}

	public void UpaliSleepTajmerDijalogBezDijamanta() 
	{
		ZajednickoZaSobe.SetActive(false);
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(6);
	}

	public void UpaliFollowPonude() 
	{
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(3);
	}

	public void UpaliSharePonude() 
	{
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(2);
	}

	public void UpaliSpecialOfferDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
	}

	public void UgasiSveDijaloge() 
	{
		dijalozi.UgasiDijaloge();
	}

	public void UgasiSveDijalogeBezPustanjeAnimcije() 
	{
		// Closes dialogs through UgasiDijalogeIzKrpelja, whereas UgasiSveDijaloge uses
		// UgasiDijaloge.
		dijalozi.UgasiDijalogeIzKrpelja();
	}

	public void UpaliZajednickoZaSobeZbogSpavanja() 
	{
		ZajednickoZaSobe.SetActive(true);
	}

	public void UpaliRewardDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(4);
	}

	public void PodesiRewardDijalog(int vrednost) 
	{
		// The label must be set before the dialog opens. A value of 200, for example, shows
		// "+200".
		rewardText.text = "+" + vrednost.ToString();
		UpaliRewardDijalog();
	}

	public void UpaliPermisujuNotifikacijeDijalog() 
	{
		PodesiPrePaljenjaDialoga(true);
		// The NotifDijalogPrikazan key is only read here, so every call while it is absent
		// schedules the dialog again.
		if(!PlayerPrefs.HasKey("NotifDijalogPrikazan")) {
			StartCoroutine("UpaliDijalog");
		}
	}

	IEnumerator UpaliDijalog() 
	{

		// After a one-second delay the dialog opens through PrikaziDijalogBezGasenjaOstalih, which
		// leaves other open dialogs in place.
		yield return new WaitForSeconds(1.0f);
		dijalozi.PrikaziDijalogBezGasenjaOstalih(27);
	}

	public void KameraPermisijaDijalog1() 
	{
		PodesiPrePaljenjaDialoga(false);
	}

	public void KameraPermisijaDijalog2() 
	{
		PodesiPrePaljenjaDialoga(false);
	}

	public void PromenaJezikaDijalog() 
	{
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(0);
	}

	public void LegalSupportDijalog() 
	{
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(1);
	}

	public void UpaliPraznaGalerijaDijalog() 
	{
		Debug.Log("Prazna Galerija Dijalog");
	}

	public void PrikaziDijalogZaGameStone(int arg) 
	{
		DijalogZaGameStone.pageNum = brojeviStranaZaStikere[arg];
		// The page count goes into the localized template, and DijalogZaGameStone.pageNum gets the
		// same value.
		string tekst = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(ClassElementTextID.GamestoneThisPackInclude).ToString();
		string newText;
		if(PlayerPrefs.GetString("jezik", "Engleski") != "Arapski") {
			newText = tekst.Replace("[1]", brojeviStranaZaStikere[arg].ToString());
		} else {
			// Arabic text uses the bare 1 as its placeholder, and Replace swaps every "1"
			// character in the string. Other languages replace only "[1]", and a missing language
			// key counts as "Engleski".
			newText = tekst.Replace("1", brojeviStranaZaStikere[arg].ToString());
		}
		textStikeri.text = newText;
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(14);
	}

	public void DijalogZaInstallGame(int arg) 
	{
		string appName;
		if(arg == 1) {
			// arg 1 picks the ColoringBook name. Every other value picks ColorHer.
			appName = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(ClassElementTextID.ColoringBook).ToString();
		} else {
			appName = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(ClassElementTextID.ColorHer).ToString();
		}
		textIgre.text = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(ClassElementTextID.GetAppForFreeNow).ToString();
		string newText;
		if(PlayerPrefs.GetString("jezik", "Engleski") != "Arapski") {
			// The template is written to textIgre, read back and then overwritten with the
			// replaced version. Arabic uses the placeholder without brackets.
			newText = textIgre.text.ToString().Replace("[APP NAME]", appName);
		} else {
			newText = textIgre.text.ToString().Replace("APP NAME", appName);
		}
		textIgre.text = newText;
		// Encodes arg in the button's GameObject name, so arg 1 gives "InstallDugme1".
		dugmeZaInstallGame.name = "InstallDugme"+arg.ToString();
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(13);
	}


	public void UgasiSveBubblove() {
		// Null-guarded, so the room and dialog methods calling it still work in a scene without a
		// bubble controller.
		if(kontrolaBubbles != null) {
			kontrolaBubbles.UgasiSveBubbles();
		}
	}

	public void UpaliBubble(int arg) {
		kontrolaBubbles.UpaliBubble(arg);
	}

	public void UpaliBubbleZaSpavacu(int arg) {
		kontrolaBubbles.UpaliBubbleZaSpavacu(arg);
	}

	public void UgasiSveBubbloveZaSpavacu() {
		if(kontrolaBubbles != null) {
			kontrolaBubbles.UgasiSveBubblesZaSpavacu();
		}
	}

	public void UpaliZvukReward() 
	{
		kojiZvuk.PustiZvuk(SoundNames.coinGet);
	}
	

	public void SkloniObeBubble() {
		// Clears both bubble sets, each behind its own null check.
		if(kontrolaBubbles != null) {
			kontrolaBubbles.UgasiSveBubbles();
		}
		if(kontrolaBubbles != null) {
			kontrolaBubbles.UgasiSveBubblesZaSpavacu();
		}
	}

	public void OsveziPosleKupovine(bool fullGame) 
	{
		// Any purchase leads back to the living room, whatever fullGame is.
		UpaliSobuDnevnu();
	}

	public void ZabraniKlikNaInputField(bool zabrani) 
	{
		// Na osnovu bool-a levelinfo zabrani da se otvori levelinfo ekran
		Drawer.returnInstance().input.gameObject.SetActive(!zabrani);
	}

	public void UpaliDugmeZaGledanjePrijatelja() 
	{
		Debug.Log("UpaliDugmeZaGledanjePrijatelja");
		// Shows the friends button and the dress button, then asks FacebookSve to set friends'
		// levels.
		facebookLogInDugmici[1].SetActive(true);
		dressFaceDugme.SetActive(true);
		FacebookSve.facebooksve.PodesiLevelePrijatelja();
	}

	public void ProveriFacebookLogIn()
	{

		Debug.Log("ProveriFacebookLogIn "+FB.IsLoggedIn);
		if(FB.IsLoggedIn)
		{
			
			// Logged in: the login button is hidden and button 2 is shown.
			facebookLogInDugmici[0].SetActive(false);
			facebookLogInDugmici[2].SetActive(true);

			// Ako ga je igrac logovao na facebook i 
			if(!PlayerPrefs.HasKey("DodajNovciceZaLogInJednom")) {
				PlayerPrefs.SetString("DodajNovciceZaLogInJednom", "sss");
				FirebaseSve.firebaseSve.PosaljiLevelNaFirebase(FacebookSve.mojFBuserID.ToString());
				coinsKontroler.PovecajBrojDijamanata(10);
			}
		} 
		else 
		{
			Debug.Log("NIJE LOGOVAN2");
			facebookLogInDugmici[0].SetActive(true);
			facebookLogInDugmici[2].SetActive(false);
			facebookLogInDugmici[1].SetActive(false);
			dressFaceDugme.SetActive(false);
		}

		// This second block always runs afterwards and overrides entry 1 and dressFaceDugme,
		// showing them only when Firebase data has been downloaded and the player is logged in.
		if(Konstante.skinuoPodatkeSaFireBase && FB.IsLoggedIn) 
		{
			facebookLogInDugmici[1].SetActive(true);
			dressFaceDugme.SetActive(true);
			Debug.Log("LOGOVAN JE");
		} 
		else 
		{
			Debug.Log("NIJE LOGOVAN");
			facebookLogInDugmici[1].SetActive(false);
			dressFaceDugme.SetActive(false);
		}

	}

	// Dodavanje stika u neotvoreni paket
	public void DodajKesicuStikera() 
	{
		int vrednost = PlayerPrefs.GetInt("NeotvoreniStikeri", 0);
		// Adds a single unopened pack, persists the count and refreshes the badge.
		vrednost++;
		PlayerPrefs.SetInt("NeotvoreniStikeri", vrednost);
		// Osvezi notifikaciju
		OsveziBrojStikera();
	}

	// Dodavanje promenljive vrednosti u neotvoreni paket
	public void DodajKesicuStikera(int count) 
	{
		Debug.Log("DodajKesicuStikera: "+ count);
		int vrednost = PlayerPrefs.GetInt("NeotvoreniStikeri", 0);
		// Adds count packs at once, so 2 stored plus count 3 stores 5. The badge is refreshed
		// right after.
		vrednost = vrednost + count;
		PlayerPrefs.SetInt("NeotvoreniStikeri", vrednost);
		// Osvezi notifikaciju
		OsveziBrojStikera();
	}

	// Osvezavanje notifikacije o broju stikera
	public void OsveziBrojStikera() 
	{
		Debug.Log("!!!!! Kontrola protoka kroz ekrane - Osvezi Broj Stikera !!!!!");
		int brojNeOtvorenih = PlayerPrefs.GetInt("NeotvoreniStikeri", 0);
		// A count of 0 hides the badge. Any other value shows it with that number as text.
		if(brojNeOtvorenih == 0) {
			Debug.Log("!!!!! Kontrola protoka kroz ekrane - Gasi Notifikaciju Stikeri !!!!!");
			notifStikeri.SetActive(false);
		} else {
			Debug.Log("!!!!! Kontrola protoka kroz ekrane - Pali Notifikaciju Stikeri !!!!!");
			notifStikeri.SetActive(true);
			notifStikeriText.text = brojNeOtvorenih.ToString();
		}
	}
		
	public void PodesiPosleLogOut()
	{
		// Started by name, so the coroutine's method name and this string must stay the same.
		StartCoroutine("ProveriLogOut");
	}
	/// <summary>
	/// Polls FB.IsLoggedIn at about 0.5, 1.0, 1.5, 2.0 and 5.0 seconds after the start. The first
	/// logged-out reading applies the logged-out layout and stops the coroutine. If every check
	/// reads logged in, the logged-in layout stays, and here it shows entry 1 and dressFaceDugme
	/// without the Firebase check used by ProveriFacebookLogIn.
	/// </summary>
	IEnumerator ProveriLogOut() 
	{
		// Provera posle 0.5s
		yield return new WaitForSeconds(0.5f);
		if(FB.IsLoggedIn) {
			facebookLogInDugmici[0].SetActive(false);
			facebookLogInDugmici[2].SetActive(true);
			facebookLogInDugmici[1].SetActive(true);
			dressFaceDugme.SetActive(true);
		} 
		else 
		{
			facebookLogInDugmici[0].SetActive(true);
			facebookLogInDugmici[2].SetActive(false);
			facebookLogInDugmici[1].SetActive(false);
			dressFaceDugme.SetActive(false);
			yield break;
		}

		// Provera posle 0.5s
		yield return new WaitForSeconds(0.5f);
		if(FB.IsLoggedIn) {
			facebookLogInDugmici[0].SetActive(false);
			facebookLogInDugmici[2].SetActive(true);
			facebookLogInDugmici[1].SetActive(true);
			dressFaceDugme.SetActive(true);
		} 
		else 
		{
			facebookLogInDugmici[0].SetActive(true);
			facebookLogInDugmici[2].SetActive(false);
			facebookLogInDugmici[1].SetActive(false);
			dressFaceDugme.SetActive(false);
			yield break;
		}

		// Provera posle 0.5s
		yield return new WaitForSeconds(0.5f);
		if(FB.IsLoggedIn) {
			facebookLogInDugmici[0].SetActive(false);
			facebookLogInDugmici[2].SetActive(true);
			facebookLogInDugmici[1].SetActive(true);
			dressFaceDugme.SetActive(true);
		} 
		else 
		{
			facebookLogInDugmici[0].SetActive(true);
			facebookLogInDugmici[2].SetActive(false);
			facebookLogInDugmici[1].SetActive(false);
			dressFaceDugme.SetActive(false);
			yield break;
		}

		// Provera posle 0.5s
		yield return new WaitForSeconds(0.5f);
		if(FB.IsLoggedIn) {
			facebookLogInDugmici[0].SetActive(false);
			facebookLogInDugmici[2].SetActive(true);
			facebookLogInDugmici[1].SetActive(true);
			dressFaceDugme.SetActive(true);
		} 
		else 
		{
			facebookLogInDugmici[0].SetActive(true);
			facebookLogInDugmici[2].SetActive(false);
			facebookLogInDugmici[1].SetActive(false);
			dressFaceDugme.SetActive(false);
			yield break;
		}

		// Provera posle 3s
		yield return new WaitForSeconds(3.0f);
		if(FB.IsLoggedIn) {
			facebookLogInDugmici[0].SetActive(false);
			facebookLogInDugmici[2].SetActive(true);
			facebookLogInDugmici[1].SetActive(true);
			dressFaceDugme.SetActive(true);
		} 
		else 
		{
			facebookLogInDugmici[0].SetActive(true);
			facebookLogInDugmici[2].SetActive(false);
			facebookLogInDugmici[1].SetActive(false);
			dressFaceDugme.SetActive(false);
			yield break;
		}

	}


}
