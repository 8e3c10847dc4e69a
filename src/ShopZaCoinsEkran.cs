/*
 * Runs the in-game shop screen, which shows one of three sections: coins bought with diamonds,
 * diamond packages requested through Komunikacija's in-app purchase calls, or chests. OnEnable
 * picks the section from the static Konstante.coinsShop and Konstante.diamondsShop flags, fills in
 * prices and starts a once-per-second poll that swaps the video-ad buttons; OnDisable stops that
 * poll. Update turns pointer presses into clicks by raycasting from HudCamera and comparing the
 * object name hit at press and at release, and KlikNa2DObjekat then acts on that name. Escape and
 * the close button each consume one Konstante "opened from" flag to choose the screen that
 * KontrolaProtokaKrozEkrane returns to.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShopZaCoinsEkran : MonoBehaviour
{
	public static ShopZaCoinsEkran shopZaCoinsEkran = null;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaZvuka kontrolaZvuka;

	public CoinsKontroler coinsKontroler;

	public ItemsControllScript itemsControl;

	public SharePonudeDijalog sharePonude;

	public ShareFollowPonude followPonude;

	public GameObject shareGO;

	public GameObject followGO;

	public GameObject shareGOdijamanti;

	public GameObject followGOdijamanti;

	private float vremeKlika;

	public Camera HudCamera;

	/// <summary>
	/// Name of the object hit at press time. On release it is compared with the new hit, so a click
	/// counts only when press and release land on the same object.
	/// </summary>
	private string rez2dKamera;

	/// <summary>
	/// A chest counts as bought when its PlayerPrefs key exists. PodesiKovcege checks only HasKey
	/// and never reads the stored value.
	/// </summary>
	private const string kovceg1Kupljen = "kovceg1kupljen";

	private const string kovceg2Kupljen = "kovceg2kupljen";

	private const string kovceg3Kupljen = "kovceg3kupljen";

	public static bool buyFullGameIzShopa;

	public static bool miniGamesIzShopa;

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

	public GameObject CodeShareIngDeo;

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
	/// Scroll canvas of the current section. UpaliShopZaKoine and UpaliShopZaDijamante point it at
	/// their own canvas and give it HudCamera; the chests section leaves it unchanged.
	/// </summary>
	private GameObject canvasScroll;

	public GameObject canvasScrollCoins;

	public GameObject canvasScrollDiamonds;

	/// <summary>
	/// Indexed by chest, 0 to 2. PodesiKovcege hides the entry of each chest already owned and
	/// never turns one back on.
	/// </summary>
	public GameObject[] rewards;

	[Header("AMAZON")]
	public GameObject[] zaGashenje;

	public Transform dugmePremium;

	/// <summary>
	/// Name of the button pressed last. AnimacijaDugmeta resets this name on release, whatever name
	/// it is passed then.
	/// </summary>
	private string pom = string.Empty;

	/// <summary>
	/// True while a slider reports a drag. While it is set, Update skips the press animation, and
	/// on release it clears the flag without registering a click.
	/// </summary>
	private bool aktivanSlajder;

	private bool facelike;

	private bool companylike;

	private bool share;

	private bool followonvk;

	private bool youtube;

	private bool followTwitter;

	private bool twitshare;

	public GameObject dodelaNagradaEkran;

	/// <summary>
	/// Copies prices from Konstante into the labels. The coin items show a diamond price from
	/// cenaKoinaUDijamantima, the same array KupiKoine charges, so ceneInapovaTXT[i] is the price
	/// of the button that calls KupiKoine(i). The diamond packages get preformatted strings.
	/// </summary>
	public void PodesiCenu()
	{
		ceneInapovaTXT[0].text = Konstante.cenaKoinaUDijamantima[0].ToString();
		// Entry 0 keeps its layout. Entries 1 and up are moved to x = 40 and left-aligned; this
		// repeats on every enable and writes the same values each time.
		for (int i = 1; i < ceneInapovaTXT.Length; i++)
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
		// Only chests 2 and 3 get a price label. Chest 1 is opened through the code-sharing panel,
		// not with diamonds.
		ceneKovceziTXT[1].text = Konstante.ceneKovcezi[1].ToString();
		ceneKovceziTXT[2].text = Konstante.ceneKovcezi[2].ToString();
	}

	private void Start()
	{
	}

	/// <summary>
	/// Shows the chests section, which clears both section flags, then deactivates every object in
	/// zaGashenje and moves dugmePremium to a fixed local position.
	/// </summary>
	private void PodesiShopZaAmazon()
	{
		UpaliShopZaKovcege();
		for (int i = 0; i < zaGashenje.Length; i++)
		{
			zaGashenje[i].SetActive(false);
		}
		dugmePremium.localPosition = new Vector3(0f, -0.175f, 0.35f);
	}

	/// <summary>
	/// Sets each chest's open/closed pair from its PlayerPrefs key, so that exactly one of each
	/// pair is active. It must run after the key is written, which is why the purchase paths call
	/// it right after SetString.
	/// </summary>
	private void PodesiKovcege()
	{
		if (PlayerPrefs.HasKey(kovceg1Kupljen))
		{
			rewards[0].SetActive(false);
			kovceg1Otvoren.SetActive(value: true);
			kovceg1Zatvoren.SetActive(value: false);
		}
		else
		{
			kovceg1Otvoren.SetActive(value: false);
			kovceg1Zatvoren.SetActive(value: true);
		}
		if (PlayerPrefs.HasKey(kovceg2Kupljen))
		{
			rewards[1].SetActive(false);
			kovceg2Otvoren.SetActive(value: true);
			kovceg2Zatvoren.SetActive(value: false);
		}
		else
		{
			kovceg2Otvoren.SetActive(value: false);
			kovceg2Zatvoren.SetActive(value: true);
		}
		if (PlayerPrefs.HasKey(kovceg3Kupljen))
		{
			rewards[2].SetActive(false);
			kovceg3Otvoren.SetActive(value: true);
			kovceg3Zatvoren.SetActive(value: false);
		}
		else
		{
			kovceg3Otvoren.SetActive(value: false);
			kovceg3Zatvoren.SetActive(value: true);
		}
	}

	private void OnDisable()
	{
		// Stops the one-second poll that OnEnable starts; each new enable starts it again.
		CancelInvoke("ProveravajVideoReklame");
	}

	private void OnEnable()
	{
		// The code-sharing panel is closed on every entry, so the screen opens on a regular
		// section.
		UgasiCodeShareingDeo();
		// Only a single set flag picks coins or diamonds; both set or neither set falls through to
		// chests. Example: coinsShop true and diamondsShop true opens chests, and
		// UpaliShopZaKovcege then clears both flags.
		if (Konstante.coinsShop && !Konstante.diamondsShop)
		{
			UpaliShopZaKoine();
		}
		else if (Konstante.diamondsShop && !Konstante.coinsShop)
		{
			UpaliShopZaDijamante();
		}
		else
		{
			UpaliShopZaKovcege();
		}
		PodesiCenu();

		// Polls at once and then every second while the screen stays enabled.
		InvokeRepeating("ProveravajVideoReklame", 0f, 1f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriNet();
		}
	}

	private void UpaliShopZaKoine()
	{
		canvasScroll = canvasScrollCoins;
		canvasScroll.GetComponent<Canvas>().worldCamera = HudCamera;
		// The flags are written before PodesiDugmice because it reads them to choose which reward
		// counters to fill. Later DugmeShopItem clicks also read coinsShop to choose between
		// KupiKoine and an in-app purchase.
		Konstante.coinsShop = true;
		Konstante.diamondsShop = false;
		PodesiDugmice();
		chestsDeo.SetActive(value: false);
		coinsDeo.SetActive(value: true);
		diamondsDeo.SetActive(value: false);
	}

	private void UpaliShopZaDijamante()
	{
		canvasScroll = canvasScrollDiamonds;
		canvasScroll.GetComponent<Canvas>().worldCamera = HudCamera;
		Konstante.diamondsShop = true;
		Konstante.coinsShop = false;
		PodesiDugmice();
		chestsDeo.SetActive(value: false);
		coinsDeo.SetActive(value: false);
		diamondsDeo.SetActive(value: true);
	}

	/// <summary>
	/// Clears both flags. While chests are shown, a purchase button therefore takes the diamonds
	/// path, and PodesiDugmice would fill neither counter. This method does not call PodesiDugmice
	/// itself.
	/// </summary>
	private void UpaliShopZaKovcege()
	{
		Konstante.diamondsShop = false;
		Konstante.coinsShop = false;
		PodesiKovcege();
		chestsDeo.SetActive(value: true);
		coinsDeo.SetActive(value: false);
		diamondsDeo.SetActive(value: false);
	}

	public void PodesiDugmicePosleProvere()
	{
		PodesiDugmice();
	}

	/// <summary>
	/// Copies Konstante.imaVideoReklame onto both active/inactive button pairs before asking
	/// Komunikacija to check again. A change the request makes therefore shows up on a later tick
	/// of the poll.
	/// </summary>
	private void ProveravajVideoReklame()
	{
		if (Konstante.imaVideoReklame)
		{
			videoAktivanDugme.SetActive(value: true);
			videoAktivanDugme2.SetActive(value: true);
			videoNeaktivanDugme.SetActive(value: false);
			videoNeaktivanDugme2.SetActive(value: false);
		}
		else
		{
			videoAktivanDugme.SetActive(value: false);
			videoAktivanDugme2.SetActive(value: false);
			videoNeaktivanDugme.SetActive(value: true);
			videoNeaktivanDugme2.SetActive(value: true);
		}
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
		}
	}

	/// <summary>
	/// Rebuilds the visibility of the special-offer, share and follow buttons and their reward
	/// counts. The local flag is always false, so the diamond special-offer buttons appear only
	/// when Konstante.prikaziSpecial is set; the coin special-offer buttons are hidden in both
	/// branches.
	/// </summary>
	public void PodesiDugmice()
	{
		bool flag = false;
		if (Konstante.prikaziSpecial || flag)
		{
			specialOfferDugme.SetActive(value: false);
			specialOfferDugme2.SetActive(value: false);
			specialOfferDugmeD.SetActive(value: true);
			specialOfferDugmeD2.SetActive(value: true);
		}
		else
		{
			specialOfferDugme.SetActive(value: false);
			specialOfferDugme2.SetActive(value: false);
			specialOfferDugmeD.SetActive(value: false);
			specialOfferDugmeD2.SetActive(value: false);
		}
		// Each offer dialog re-checks installed apps before counting. A count of zero hides both
		// the coin and the diamond copy of that button.
		sharePonude.ProveriInstaliraneApp();
		if (sharePonude.PrebrojAktivnePonude() == 0)
		{
			shareGO.SetActive(value: false);
			shareGOdijamanti.SetActive(value: false);
		}
		else
		{
			shareGO.SetActive(value: true);
			shareGOdijamanti.SetActive(value: true);
		}
		followPonude.ProveriInstaliraneApp();
		if (followPonude.PrebrojAktivnePonude() == 0)
		{
			followGO.SetActive(value: false);
			followGOdijamanti.SetActive(value: false);
		}
		else
		{
			followGO.SetActive(value: true);
			followGOdijamanti.SetActive(value: true);
		}
		// Fills only the counters of the current section. With both flags false, as in the chests
		// section, neither set is touched.
		if (Konstante.coinsShop)
		{
			brojKoinaShare.text = sharePonude.VratiBrojKoinaZaShare();
			brojKoinaFollow.text = followPonude.VratiBrojKoinaZaFollow();
		}
		else if (Konstante.diamondsShop)
		{
			brojDiamondsShare.text = sharePonude.VratiBrojDijamnataZaShare();
			brojDiamondsFollow.text = followPonude.VratiBrojDijamanataZaFollow();
		}
	}

	/// <summary>
	/// A true blocks clicks at once. A false clears the flag only after the 0.1 s OdblokirajKlik
	/// delay, so the release that ends a drag is not read as a button press. Stopping by name first
	/// cancels an earlier pending unblock, so only the newest delay counts.
	/// </summary>
	public void AktivanSlajder(bool arg)
	{
		if (arg)
		{
			aktivanSlajder = arg;
		}
		else
		{
			StopCoroutine("OdblokirajKlik");
			StartCoroutine("OdblokirajKlik");
		}
	}

	private IEnumerator OdblokirajKlik()
	{
		yield return new WaitForSeconds(0.1f);
		aktivanSlajder = false;
	}

	private void Update()
	{
		// Only the first matching branch runs and only its flag is cleared. If two "opened from"
		// flags were set, the next press consumes the other. While the code-sharing panel is up
		// the press does nothing, and with no flag set it returns to the previous room only when
		// no dialog is active.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Konstante.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if (CodeShareIngDeo.activeInHierarchy)
			{
			}
			else if (Konstante.upaliShopIzBojanke)
			{
				Konstante.upaliShopIzBojanke = false;
				kontrolaProtoka.UpaliBojanke();
			}
			else if (Konstante.upaliShopIzStikera)
			{
				Konstante.upaliShopIzStikera = false;
				kontrolaProtoka.UpaliSobuStikeri();
			}
			else if (Konstante.shopIzFrizidera)
			{
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider();
			}
			else if (Konstante.shopIzDressUp)
			{
				Konstante.shopIzDressUp = false;
				kontrolaProtoka.UpaliDressUpSobu();
			}
			else if (Konstante.shopIzDnevne)
			{
				Konstante.shopIzDnevne = false;
				kontrolaProtoka.UpaliDecorSobuDnevnu();
			}
			else if (Konstante.shopIzKuhinje)
			{
				Konstante.shopIzKuhinje = false;
				kontrolaProtoka.UpaliDecorSobuKuhinju();
			}
			else if (Konstante.shopIzKupatila)
			{
				Konstante.shopIzKupatila = false;
				kontrolaProtoka.UpaliDecorSobuKupatilo();
			}
			else if (Konstante.shopIzSpavace)
			{
				Konstante.shopIzSpavace = false;
				kontrolaProtoka.UpaliDecorSobuSpavacu();
			}
			else if (Konstante.vratiMeNaDijalogSpavanja)
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
				Konstante.vratiMeNaDijalogSpavanja = false;
				kontrolaProtoka.UpaliSleepTajmerDijalogNormal();
			}
			else if (!Konstante.dialogActive)
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		// A press records the name of the hit object and, unless a slider is being dragged, starts
		// that button's pressed animation.
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			if (!aktivanSlajder)
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Example: press on CoinsShopDugme, slide off into empty space and release. text is
			// empty, the names differ and no click fires, but the pressed animation is still
			// reset. A miss at both press and release gives two equal empty strings, so
			// KlikNa2DObjekat runs with an empty name and matches no branch.
			string text = RaycastFunct2DCamera(Input.mousePosition);
			if (aktivanSlajder)
			{
				// A release that ends a drag clears the flag directly and only resets the
				// animation.
				aktivanSlajder = false;
				AnimacijaDugmeta(rez2dKamera, 1);
			}
			else
			{
				if (rez2dKamera == text)
				{
					KlikNa2DObjekat(text);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}

	/// <summary>
	/// Acts on an exact match of the object's name, so renaming a button in the scene disconnects
	/// it without any error. The interface sound plays on every call, whether or not a branch
	/// matches.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta)
	{
		kontrolaZvuka.PustiZvukInterface(0);
		// Uses the same return flags as Escape but has no Chartboost or dialogActive check and
		// checks the flags in a different order: the fridge, dress-up and room flags come before
		// upaliShopIzBojanke and upaliShopIzStikera. With no flag set, it always returns to the
		// previous room.
		if (imeObjekta == "CloseDuggme")
		{
			if (Konstante.shopIzFrizidera)
			{
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider();
			}
			else if (Konstante.shopIzDressUp)
			{
				Konstante.shopIzDressUp = false;
				kontrolaProtoka.UpaliDressUpSobu();
			}
			else if (Konstante.shopIzDnevne)
			{
				Konstante.shopIzDnevne = false;
				kontrolaProtoka.UpaliDecorSobuDnevnu();
			}
			else if (Konstante.shopIzKuhinje)
			{
				Konstante.shopIzKuhinje = false;
				kontrolaProtoka.UpaliDecorSobuKuhinju();
			}
			else if (Konstante.shopIzKupatila)
			{
				Konstante.shopIzKupatila = false;
				kontrolaProtoka.UpaliDecorSobuKupatilo();
			}
			else if (Konstante.shopIzSpavace)
			{
				Konstante.shopIzSpavace = false;
				kontrolaProtoka.UpaliDecorSobuSpavacu();
			}
			else if (Konstante.upaliShopIzBojanke)
			{
				Konstante.upaliShopIzBojanke = false;
				kontrolaProtoka.UpaliBojanke();
			}
			else if (Konstante.upaliShopIzStikera)
			{
				Konstante.upaliShopIzStikera = false;
				kontrolaProtoka.UpaliSobuStikeri();
			}
			else if (Konstante.vratiMeNaDijalogSpavanja)
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
				Konstante.vratiMeNaDijalogSpavanja = false;
				kontrolaProtoka.UpaliSleepTajmerDijalogNormal();
			}
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		else if (imeObjekta == "DugmeShopItemWatch")
		{
			// Each purchase and video button first requires Konstante.ImaNet; without it,
			// Komunikacija is asked for the no-network toast. Only the coins section acts locally.
			// Any other section, chests included, takes the diamonds action.
			if (Konstante.ImaNet)
			{
				if (Konstante.coinsShop)
				{
					if (GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("shopCoins");
					}
				}
				else if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("shopDiamonds");
				}
			}
			else if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemSpecial")
		{
			// In the coins section the special item is index 0 of the coin prices and is bought
			// with diamonds through KupiKoine. In the other sections it is a separate in-app
			// product.
			if (Konstante.ImaNet)
			{
				if (Konstante.coinsShop)
				{
					KupiKoine(0);
				}
				else if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("SpecialOfferDijamanti");
				}
			}
			else if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemHandfull")
		{
			if (Konstante.ImaNet)
			{
				if (Konstante.coinsShop)
				{
					KupiKoine(1);
				}
				else if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti1");
				}
			}
			else if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemPile")
		{
			if (Konstante.ImaNet)
			{
				if (Konstante.coinsShop)
				{
					KupiKoine(2);
				}
				else if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti2");
				}
			}
			else if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemBag")
		{
			if (Konstante.ImaNet)
			{
				if (Konstante.coinsShop)
				{
					KupiKoine(3);
				}
				else if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti3");
				}
			}
			else if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemChest")
		{
			if (Konstante.ImaNet)
			{
				if (Konstante.coinsShop)
				{
					KupiKoine(4);
				}
				else if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti4");
				}
			}
			else if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemSafe")
		{
			if (Konstante.ImaNet)
			{
				if (Konstante.coinsShop)
				{
					KupiKoine(5);
				}
				else if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti5");
				}
			}
			else if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemShare")
		{
			kontrolaProtoka.UpaliSharePonude();
		}
		else if (imeObjekta == "DugmeShopItemFollow")
		{
			kontrolaProtoka.UpaliFollowPonude();
		}
		else if (imeObjekta == "CoinsShopDugme")
		{
			UpaliShopZaKoine();
		}
		else if (imeObjekta == "PremiumShopDugme")
		{
			UpaliShopZaKovcege();
		}
		else if (imeObjekta == "DiamondsShopDugme")
		{
			UpaliShopZaDijamante();
		}
		else if (imeObjekta == "DugmeKovceg1")
		{
			UpaliKodShareingSistem();
		}
		else if (imeObjekta == "DugmeKovceg2")
		{
			// On true, the key is written before PodesiKovcege so the chest shows open, and
			// KupljenKovceg2 then unlocks its items and hides this screen. On false, the diamonds
			// section is shown.
			if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[1]))
			{
				PlayerPrefs.SetString(kovceg2Kupljen, "aaaa");
				PodesiKovcege();
				KupljenKovceg2();
			}
			else
			{
				UpaliShopZaDijamante();
			}
		}
		else if (imeObjekta == "DugmeKovceg3")
		{
			if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[2]))
			{
				PlayerPrefs.SetString(kovceg3Kupljen, "aaaa");
				PodesiKovcege();
				KupljenKovceg3();
			}
			else
			{
				UpaliShopZaDijamante();
			}
		}
		else if (imeObjekta == "DugmeCodeShareIng")
		{
			UpaliKodShareingSistem();
		}
		else if (imeObjekta == "CoinsHolderDugme")
		{
			UpaliShopZaKoine();
		}
		else if (imeObjekta == "DiamondsHolderDugme")
		{
			UpaliShopZaDijamante();
		}
	}

	/// <summary>
	/// Hides all three sections and shows the code-sharing panel, leaving the Konstante section
	/// flags as they were. While the panel is active, Escape does nothing and OnApplicationPause
	/// skips its refresh.
	/// </summary>
	private void UpaliKodShareingSistem()
	{
		chestsDeo.SetActive(value: false);
		coinsDeo.SetActive(value: false);
		diamondsDeo.SetActive(value: false);
		CodeShareIngDeo.SetActive(value: true);
	}

	public void UgasiCodeShareingDeo()
	{
		CodeShareIngDeo.SetActive(value: false);
	}

	/// <summary>
	/// Completes chest 1 after a code is accepted. The panel is closed and the chests section shown
	/// before the key is written, PodesiKovcege then shows the chest open, and KupljenKovceg1
	/// deactivates this screen last.
	/// </summary>
	public void KupioKovcegUzPomocKoda()
	{
		UgasiCodeShareingDeo();
		UpaliShopZaKovcege();
		PlayerPrefs.SetString(kovceg1Kupljen, "aaaa");
		PodesiKovcege();
		KupljenKovceg1();
	}

	public void NeispravnaSifra()
	{
		// Reaches the enter-code view through the panel's CodeShareIng component, so
		// CodeShareIngDeo must carry one.
		CodeShareIngDeo.GetComponent<CodeShareIng>().CodeShareIngEntercode.GetComponent<CodeShareIngEnterCode>().IncorrectCode(string.Empty);
	}

	public void MojaSifra(string s)
	{
		// Passes s to the my-code view inside the same panel, again found through CodeShareIng.
		CodeShareIngDeo.GetComponent<CodeShareIng>().CodeShareingCMyCode.GetComponent<CodeShareIngCMyCode>().CodeFromFirebase(s);
	}

	/// <summary>
	/// Buys coin item id (0 to 5) with diamonds. If the check fails, KontrolaProtokaKrozEkrane
	/// opens the diamond shop and nothing is granted. Rewards sit one index after prices: for id 2
	/// the cost is cenaKoinaUDijamantima[2] and the coins added are dobitakCoinShop[3], so id 5
	/// reads dobitakCoinShop[6].
	/// </summary>
	private void KupiKoine(int id)
	{
		if (!coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.cenaKoinaUDijamantima[id]))
		{
			kontrolaProtoka.UpaliShopZaDijamante();
			return;
		}
		Debug.Log("kupio koine");
		coinsKontroler.PovecajBrojKoina(Konstante.dobitakCoinShop[id + 1]);
		string text = string.Empty;
		// The diamond amounts in these event names are literal text and are not read from
		// cenaKoinaUDijamantima.
		switch (id)
		{
		case 1:
			text = "coins_bought_pileofcoins_for_50_diamonds";
			break;
		case 2:
			text = "coins_bought_bagofcoins_for_125_diamonds";
			break;
		case 3:
			text = "coins_bought_sackofcoins_for_250_diamonds";
			break;
		case 4:
			text = "coins_bought_chestofcoins_for_550_diamonds";
			break;
		case 5:
			text = "coins_bought_potofcoins_for_1250_diamonds";
			break;
		}
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj(text);
		}
	}

	/// <summary>
	/// Logs the unlock, unlocks the Chest1 items and leaves only kupioKovceg1 set in KovceziSoba.
	/// It then shows the reward screen before deactivating this object, which also fires OnDisable
	/// and stops the video poll.
	/// </summary>
	public void KupljenKovceg1()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "premiumchest_unlocked");
		}
		itemsControl.UnlockBoughtItems(Konstante.DayType.Chest1);
		KovceziSoba.kupioKovceg1 = true;
		KovceziSoba.kupioKovceg2 = false;
		KovceziSoba.kupioKovceg3 = false;
		dodelaNagradaEkran.SetActive(value: true);
		base.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Same sequence as KupljenKovceg1, for Chest2 and kupioKovceg2.
	/// </summary>
	public void KupljenKovceg2()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "luxurychest_unlocked");
		}
		itemsControl.UnlockBoughtItems(Konstante.DayType.Chest2);
		KovceziSoba.kupioKovceg1 = false;
		KovceziSoba.kupioKovceg2 = true;
		KovceziSoba.kupioKovceg3 = false;
		dodelaNagradaEkran.SetActive(value: true);
		base.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Same sequence as KupljenKovceg1, for Chest3 and kupioKovceg3.
	/// </summary>
	public void KupljenKovceg3()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "royalchest_unlocked");
		}
		itemsControl.UnlockBoughtItems(Konstante.DayType.Chest3);
		KovceziSoba.kupioKovceg1 = false;
		KovceziSoba.kupioKovceg2 = false;
		KovceziSoba.kupioKovceg3 = true;
		dodelaNagradaEkran.SetActive(value: true);
		base.gameObject.SetActive(value: false);
	}

	private void OnApplicationPause(bool paused)
	{
		// On resume, and only when the code-sharing panel is not showing, the buttons are rebuilt
		// after a 0.5 s wait. PodesiDugmice re-checks installed apps as part of that rebuild.
		if (!paused && !CodeShareIngDeo.activeInHierarchy)
		{
			StartCoroutine("PodesiDugmicePosleVracanjauIgru");
		}
	}

	private IEnumerator PodesiDugmicePosleVracanjauIgru()
	{
		yield return new WaitForSeconds(0.5f);
		PodesiDugmice();
	}

	/// <summary>
	/// An on of 0 stores arg in pom and sets the Animator bool dugmePritisnuto on the object of
	/// that name. Any other value clears the bool on pom's object and ignores arg. GameObject.Find
	/// matches only active objects, and objects without an Animator are skipped.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", value: true);
			}
		}
		else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", value: false);
		}
	}

	/// <summary>
	/// Returns the name of the nearest collider within 30 units along HudCamera's ray through the
	/// pointer, or an empty string on a miss. This uses 3D physics, so buttons need 3D colliders,
	/// and the click logic compares names rather than references.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitInfo;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hitInfo, 30f))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}
