/*
 * Runs a food shop screen where a press and release on the same HUD collider becomes a named
 * click, and KlikNa2DObjekat routes that name to navigation, category selection or a purchase.
 * KupiHranu charges coins or diamonds through CoinsKontroler, or starts a video ad. A successful
 * purchase clones the item under holderZaKupljenuHranu and increments a per-category count array.
 * The current category is held twice: the index trenutniEkran drives prices, cloning and locks,
 * while seven flags set by SetujAktivnuHranu decide which count array KupioHranu increments.
 * Counts are loaded from PlayerPrefsX in OnEnable and saved in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using System.Security.Cryptography;
using System;

using Facebook.Unity;
using System.Security.Cryptography.X509Certificates;
using ArabicSupport;


using Firebase.Database;

public class FrizideriSvi : MonoBehaviour
{
	/// <summary>
	/// How an item is paid for. KupiHranu has branches for Novcic, Dijamanti and Video only, so an
	/// item of any other type does nothing when clicked.
	/// </summary>
	public enum TipKupovineHrane
	{
		Novcic,
		Dijamanti,
		Video,
		Besplatan,
	}

	/// <summary>
	/// Per-item inspector settings. defaktoHrane sprites and senkeHrane shadow sprites are dimmed
	/// while the category is locked; vrednostiAlpheZaSenke caches each shadow's own alpha so
	/// SetujZakljucane can restore it on unlock.
	/// </summary>
	[System.Serializable]
	public class PodesavanjaHrane
	{
		public string imeHrane;
		public TipKupovineHrane tipOtkljucavanja;
		public int cenaHrane;
		public int energijaHrane;
		public PodesiDugmeHrana dugmePodesavanje;
		public GameObject[] defaktoHrane;
		public GameObject[] senkeHrane;
		public float[] vrednostiAlpheZaSenke;
	}

	/// <summary>
	/// One category. Index j in podHrane must match child j of ekraniSaHranama, because
	/// InstancirajHranu clones GetChild(kojaHrana) using the same index that KupiHranu uses to read
	/// price and type.
	/// </summary>
	[System.Serializable]
	public class TipHrane
	{
		public string vrstaHrane;
		public bool zakljucanaHrana;
		public int zakljucanaHranaDoNivoa;
		public GameObject ekraniSaHranama;
		public PodesavanjaHrane[] podHrane;
	}
	
	public xmlParserKojiVracaTekst xmlparser;
	
	public Text imeKategorije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;
	public CoinsKontroler kontrolaNovcica;

	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	string rez2dKamera;

	/// <summary>
	/// Owned counts per item, indexed by the number parsed from the clicked object's name; OnEnable
	/// replaces these arrays with stored ones (default length 8, or 3 for potions).
	/// </summary>
	int[] kolicinaNamirnicaDrinks = new int[8];
	int[] kolicinaNamirnicaFastFood = new int[8];
	int[] kolicinaNamirnicaFruits = new int[8];
	int[] kolicinaNamirnicaMeals = new int[8];
	int[] kolicinaNamirnicaSweets = new int[8];
	int[] kolicinaNamirnicaVeggies = new int[8];
	int[] kolicinaNamirnicaPotions = new int[3];
	
	
	
	/// <summary>
	/// After SetujAktivnuHranu receives a known name, exactly one of these is true; KupioHranu
	/// checks them in this order.
	/// </summary>
	bool aktivnaHranaDrinks;
	bool aktivnaHranaFastFood;
	bool aktivnaHranaFrutis;
	bool aktivnaHranaMeals;
	bool aktivnaHranaSweet;
	bool aktivnaHranaVeggies;
	bool aktivnaHranaPotioni;

	public Transform[] hraneZaPozicije;

	public GameObject[] TipoviHrane;
	public TipHrane[] tipHrane;

	string pom = string.Empty;

	Vector3 pocetnaPozicijaMisa;
	bool aktivanSlajder;
	/// <summary>
	/// Positions match trenutniEkran, tipHrane and TipoviHrane indices; the arrow buttons only
	/// cycle through indices 0 to 5.
	/// </summary>
	string[] imenaEkrana = new string[]
	{
		"DrinksDugme",
		"FastFoodDugme",
		"FruitsDugme",
		"MealsDugme",
		"SweetsDugme",
		"VeggiesDugme",
		"PotionsDugme"
	};

	int trenutniEkran;
	/// <summary>
	/// Item index remembered between requesting a video ad and the OdgledaoVideoHrana callback.
	/// </summary>
	int trenutnaHranaZaVideo;
	public Transform parentZaSvuHranu;
	/// <summary>
	/// Last category index shown; UpaliTipHrane compares against it to choose the page animation.
	/// </summary>
	int prethodnaStranica;

	/// <summary>
	/// Pushes price labels to every item button, then applies the level lock to the category
	/// selected by trenutniEkran.
	/// </summary>
	void Start()
	{
		PodesiCeneEnergije();
		SetujZakljucane(trenutniEkran, tipHrane[trenutniEkran].zakljucanaHranaDoNivoa > Konstante.level, tipHrane[trenutniEkran].zakljucanaHranaDoNivoa);
	}
	
	void OnEnable()
	{
		

		// Clears the locked flag of every category whose unlock level has been reached; nothing in
		// this class sets it back to true.
		for(int i = 0; i < tipHrane.Length; i++)
		{
			if(tipHrane[i].zakljucanaHrana && tipHrane[i].zakljucanaHranaDoNivoa <= Konstante.level)
			{
				tipHrane[i].zakljucanaHrana = false;
			}
		}
		
		// Uses the index set by PodesiPrviEkran, so that call must happen before the object is
		// enabled to take effect here.
		SetujAktivnuHranu(imenaEkrana[trenutniEkran]);
		UpaliTipHrane(trenutniEkran, true);
		
		// Each call replaces the in-memory array, so counts changed while the screen was disabled
		// would be overwritten by the stored values.
		kolicinaNamirnicaDrinks = PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks",0,8);
		kolicinaNamirnicaFastFood = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFastFood",0,8);
		kolicinaNamirnicaFruits = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits",0,8);
		kolicinaNamirnicaMeals = PlayerPrefsX.GetIntArray("kolicinaNamirnicaMeals",0,8);
		kolicinaNamirnicaSweets = PlayerPrefsX.GetIntArray("kolicinaNamirnicaSweets",0,8);
		kolicinaNamirnicaVeggies = PlayerPrefsX.GetIntArray("kolicinaNamirnicaVeggies",0,8);
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,3);

		kontrolaZvuka.ZaustaviSveZvuke();
	}
	
	/// <summary>
	/// Counts persist only through this save; a change made while enabled is lost if the object is
	/// destroyed without being disabled.
	/// </summary>
	void OnDisable()
	{
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFastFood",kolicinaNamirnicaFastFood);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits",kolicinaNamirnicaFruits);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaMeals",kolicinaNamirnicaMeals);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaSweets",kolicinaNamirnicaSweets);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaVeggies",kolicinaNamirnicaVeggies);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",kolicinaNamirnicaPotions);
	}
	
	/// <summary>
	/// Increments the count for the flagged category. Example: Drinks flag set and kojaHrana 2
	/// takes kolicinaNamirnicaDrinks[2] from 0 to 1. kojaHrana must lie within that array's length.
	/// </summary>
	void KupioHranu(int kojaHrana)
	{
		if(aktivnaHranaDrinks)
		{
			kolicinaNamirnicaDrinks[kojaHrana]++;
		}
		else if(aktivnaHranaFastFood)
		{
			kolicinaNamirnicaFastFood[kojaHrana]++;
		}
		else if(aktivnaHranaFrutis)
		{
			kolicinaNamirnicaFruits[kojaHrana]++;
		}
		else if(aktivnaHranaMeals)
		{
			kolicinaNamirnicaMeals[kojaHrana]++;
		}
		else if(aktivnaHranaSweet)
		{
			kolicinaNamirnicaSweets[kojaHrana]++;
		}
		else if(aktivnaHranaVeggies)
		{
			kolicinaNamirnicaVeggies[kojaHrana]++;
		}
		else if(aktivnaHranaPotioni)
		{
			kolicinaNamirnicaPotions[kojaHrana]++;
		}
	}
	
	void Update()
	{
		// While Konstante.Chartboost is set, Escape is forwarded as SkloniChartboost to the
		// Komunikacija object instead of leaving the room.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		
		// The press records the object under the pointer; the release counts as a click only if it
		// hits the same name and no slider took over in between. Example: pressing Hrana3 and
		// releasing over empty space gives different names, so no purchase, but the button is
		// still released.
		if(Input.GetMouseButtonDown(0))
		{
			// Cleared on every press so a slider flag from an earlier drag cannot swallow this
			// click.
			aktivanSlajder = false;

			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez = RaycastFunct2DCamera(Input.mousePosition);

			// A slider drag ends the gesture without a click but still resets the pressed button.
			if(aktivanSlajder)
			{
				aktivanSlajder = false;
				AnimacijaDugmeta(rez2dKamera,1);
				return;
			}
			
			if(rez2dKamera == rez)
			{
				KlikNa2DObjekat(rez);
			}
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	/// <summary>
	/// Set from outside while a slider is being dragged, so the release that ends the drag is not
	/// treated as a click.
	/// </summary>
	public void AktivanSlajder(bool arg)
	{
		aktivanSlajder = arg;
	}
	
	public void PodesiPrviEkran(int ekran)
	{
		trenutniEkran = ekran;
	}
	
	public void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeFoodShop")
		{
			kontrolaZvuka.PustiZvukInterface((int)KonstanteSo.ZvukoviInterface.Izlazak);
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		else if(imeObjekta == "StrelicaLevoDugme")
		{
			kontrolaZvuka.PustiZvukInterface((int)KonstanteSo.ZvukoviInterface.Strelica);
			// Wraps below 0 to 5, e.g. 0 becomes 5; the right arrow wraps 6 back to 0.
			trenutniEkran--;
			
			if(trenutniEkran < 0)
			{
				trenutniEkran = 5;
			}
			
			SetujAktivnuHranu(imenaEkrana[trenutniEkran]);
			UpaliTipHrane(trenutniEkran, true);
		}
		else if(imeObjekta == "StrelicaDesnoDugme")
		{
			kontrolaZvuka.PustiZvukInterface((int)KonstanteSo.ZvukoviInterface.Strelica);
			
			trenutniEkran++;
			if(trenutniEkran == 6)
			{
				trenutniEkran = 0;
			}
			
			SetujAktivnuHranu(imenaEkrana[trenutniEkran]);
			UpaliTipHrane(trenutniEkran, false);
		}
		else if(imeObjekta == "DrinksDugme")
		{
			// Category buttons change only the flags; trenutniEkran, the title and page animations
			// stay as they were.
			SetujAktivnuHranu(imeObjekta);
		}
		else if(imeObjekta == "FastFoodDugme")
		{
			SetujAktivnuHranu(imeObjekta);
		}
		else if(imeObjekta == "FruitsDugme")
		{
			SetujAktivnuHranu(imeObjekta);
		}
		else if(imeObjekta == "MealsDugme")
		{
			SetujAktivnuHranu(imeObjekta);
		}
		else if(imeObjekta == "SweetsDugme")
		{
			SetujAktivnuHranu(imeObjekta);
		}
		else if(imeObjekta == "VeggiesDugme")
		{
			SetujAktivnuHranu(imeObjekta);
		}
		else if(imeObjekta.Contains("Hrana"))
		{
			// Takes everything after the first five characters as the item index, e.g. Hrana3
			// gives 3. int.Parse throws if that remainder is not a number.
			int kojaHrana = int.Parse(imeObjekta.Substring(5));
			KupiHranu(kojaHrana);
		}
		else if(imeObjekta == "CoinsHolderDuggme")
		{
			// Set before opening a shop so the shop knows it was opened from this screen.
			Konstante.shopIzFrizidera = true;
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if(imeObjekta == "DiamondsHolderDugme")
		{
			Konstante.shopIzFrizidera = true;
			kontrolaProtoka.UpaliShopZaDijamante();
		}
	}
	
	/// <summary>
	/// Video-ad completion callback; it grants the item stored in trenutnaHranaZaVideo from
	/// whatever category trenutniEkran points to now.
	/// </summary>
	public void OdgledaoVideoHrana()
	{
		Debug.Log("OdgledaoVideoHrana: " + trenutnaHranaZaVideo);
		kontrolaZvuka.PustiZvukInterface((int)KonstanteSo.ZvukoviInterface.AktivirajDijament);
		InstancirajHranu(trenutnaHranaZaVideo);
		KupioHranu(trenutnaHranaZaVideo);
	}
	
	/// <summary>
	/// A locked category only plays the inactive sound. Coin and diamond checks both charge and
	/// report success in one call. A successful purchase clones the item and updates the count; a
	/// failed one sets shopIzFrizidera and opens the same not-enough dialog for both currencies.
	/// </summary>
	void KupiHranu(int kojaHrana)
	{
		int cenaHrane = 0;
		if(tipHrane[trenutniEkran].zakljucanaHrana)
		{
			kontrolaZvuka.PustiZvukInterface((int)KonstanteSo.ZvukoviInterface.Neaktivan);
			return;
		}
		cenaHrane = tipHrane[trenutniEkran].podHrane[kojaHrana].cenaHrane;
		if((int)tipHrane[trenutniEkran].podHrane[kojaHrana].tipOtkljucavanja == (int)TipKupovineHrane.Novcic)
		{
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoinaIKupi(cenaHrane))
			{
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KonstanteSo.ZvukoviInterface.AktivirajDijament);
				InstancirajHranu(kojaHrana);
				KupioHranu(kojaHrana);
			}
			else
			{
				
				Konstante.shopIzFrizidera = true;
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KonstanteSo.ZvukoviInterface.Dugme);
				kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
			}
		}
		else if(tipHrane[trenutniEkran].podHrane[kojaHrana].tipOtkljucavanja == TipKupovineHrane.Dijamanti)
		{
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi(cenaHrane))
			{
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KonstanteSo.ZvukoviInterface.AktivirajDijament);
				InstancirajHranu(kojaHrana);
				KupioHranu(kojaHrana);
			}
			else
			{
				
				Konstante.shopIzFrizidera = true;
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KonstanteSo.ZvukoviInterface.Dugme);
				kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
			}
		}
		else if(tipHrane[trenutniEkran].podHrane[kojaHrana].tipOtkljucavanja == TipKupovineHrane.Video)
		{
			// No item is granted here; it is granted later in OdgledaoVideoHrana once the ad
			// reports completion.
			if(Konstante.imaVideoReklame)
			{
				trenutnaHranaZaVideo = kojaHrana; 
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("food");
				}
				else
				{
					Debug.Log("Ne moze da pusti video, nije aktivna komunikacija");
				}
					
			}
			else
			{
				Debug.Log("Nema video reklame");
			}
		}
	}
	/// <summary>
	/// Clones every item of every category, strips each BoxCollider, draws the first child at
	/// sorting order 3 and adds PadajHrano; the clones keep no parent or position and are not
	/// stored.
	/// </summary>
	void NapraviPrefaboveZaHranu()
	{
		for(int i = 0; i < tipHrane.Length; i++)
		{
			for(int j = 0; j < tipHrane[i].podHrane.Length; j++)
			{
				GameObject MojPrefab = Instantiate(tipHrane[i].ekraniSaHranama.transform.GetChild(j).gameObject) as GameObject;
				Destroy(MojPrefab.GetComponent<BoxCollider>());
				MojPrefab.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 3;
				MojPrefab.AddComponent<PadajHrano>();
			}
		}
	}
	/// <summary>
	/// Clones the clicked item at its own world position. The BoxCollider is removed so the clone
	/// cannot be hit by RaycastFunct2DCamera and intercept later clicks.
	/// </summary>
	void InstancirajHranu(int kojaHrana)
	{
		GameObject go = tipHrane[trenutniEkran].ekraniSaHranama.transform.GetChild(kojaHrana).gameObject;
		
		GameObject MojPrefab; 
		
		Vector3 POS = tipHrane[trenutniEkran].ekraniSaHranama.transform.GetChild(kojaHrana).position;

		MojPrefab = Instantiate(go, POS, Quaternion.identity) as GameObject;
		
		Destroy(MojPrefab.GetComponent<BoxCollider>());

		// Assigning transform.parent keeps the world position, so the clone stays where the
		// original item is.
		MojPrefab.transform.parent = holderZaKupljenuHranu;
		// Puts the clone first among the holder's children.
		MojPrefab.transform.SetAsFirstSibling();
		MojPrefab.AddComponent<PadajHrano>();
	}
	
	/// <summary>
	/// Sets the title from xmlparser text ids for indices 0 to 5; any other index leaves the title
	/// unchanged. It then applies the lock and drives the Animator Stanje values of three
	/// neighbouring pages.
	/// </summary>
	void UpaliTipHrane(int arg, bool levo)
	{
		if(arg == 0 )
		{
			imeKategorije.text = xmlparser.VratiMiTekstInterfejs(188);
		}
		else if(arg == 1 )
		{
			imeKategorije.text = xmlparser.VratiMiTekstInterfejs(190);
		}
		else if(arg == 2 )
		{
			imeKategorije.text = xmlparser.VratiMiTekstInterfejs(193);
		}
		else if(arg == 3 )
		{
			imeKategorije.text = xmlparser.VratiMiTekstInterfejs(191);
		}
		else if(arg == 4 )
		{
			imeKategorije.text = xmlparser.VratiMiTekstInterfejs(189);
		}
		else if(arg == 5 )
		{
			imeKategorije.text = xmlparser.VratiMiTekstInterfejs(192);
		}

		// The lock is decided by comparing levels, not by the zakljucanaHrana flag.
		if(tipHrane[arg].zakljucanaHranaDoNivoa > Konstante.level)
		{
			SetujZakljucane(arg, true, tipHrane[arg].zakljucanaHranaDoNivoa);
		}
		else
		{
			SetujZakljucane(arg, false, tipHrane[arg].zakljucanaHranaDoNivoa);
		}
		
		
		// Reopening the page already shown only sets state 5 on it.
		if(prethodnaStranica == arg)
		{
			TipoviHrane[arg].GetComponent<Animator>().SetInteger("Stanje", 5);
		}
		else if(levo)
		{
		
			// Left case: pages arg, arg+1 and arg+2 wrap at 5. Example: arg 5 gives 0 and 1; arg 4
			// gives 5 and 0.
			int pom2 = arg+1;
			if (arg == 5)
			{
				pom2 = 0;
			}
			
			int pom3 = pom2 + 1;
			if (pom2 == 5)
			{
				pom3 = 0;
			}
			
			TipoviHrane[arg].GetComponent<Animator>().SetInteger("Stanje", 1);
			TipoviHrane[pom2].GetComponent<Animator>().SetInteger("Stanje", 4);
			TipoviHrane[pom3].GetComponent<Animator>().SetInteger("Stanje", 0);
			
		}
		else
		{
			// Right case: pages arg, arg-1 and arg-2 wrap at 0. Example: arg 0 gives 5 and 4; arg
			// 1 gives 0 and 5.
			int pom3 = arg - 1;
			if (arg == 0)
			{
				pom3 = 5;
			}
			
			int pom2 = pom3 - 1;
			if (pom3 == 0)
			{
				pom2 = 5;
			}
			TipoviHrane[arg].GetComponent<Animator>().SetInteger("Stanje", 2);
			TipoviHrane[pom3].GetComponent<Animator>().SetInteger("Stanje", 3);
			TipoviHrane[pom2].GetComponent<Animator>().SetInteger("Stanje", 0);
		}
		
		prethodnaStranica = arg;
	}
	
	/// <summary>
	/// Any name not listed leaves every flag unchanged.
	/// </summary>
	void SetujAktivnuHranu(string arg)
	{
		if(arg == "DrinksDugme")
		{
			aktivnaHranaDrinks = true;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = false;
		}
		else if(arg == "FastFoodDugme")
		{
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = true;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = false;
		}
		else if(arg == "FruitsDugme")
		{
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = true;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = false;
		}
		else if(arg == "MealsDugme")
		{
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = true;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = false;
		}
		else if(arg == "SweetsDugme")
		{
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = true;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = false;
		}
		else if(arg == "VeggiesDugme")
		{
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = true;
			aktivnaHranaPotioni = false;
		}
		else if(arg == "PotionsDugme")
		{
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = true;
		}
	} 
	
	/// <summary>
	/// Gives each item button its payment type and price, marked unlocked with level 0, before any
	/// lock is applied.
	/// </summary>
	void PodesiCeneEnergije()
	{
		for(int i = 0; i < tipHrane.Length; i++)
		{
			for(int j = 0; j < tipHrane[i].podHrane.Length; j++)
			{
				TipKupovineHrane tipOtkljucavanja = tipHrane[i].podHrane[j].tipOtkljucavanja;
				int cena = tipHrane[i].podHrane[j].cenaHrane;
				tipHrane[i].podHrane[j].dugmePodesavanje.PodesiDugme(tipOtkljucavanja,cena, false, 0);
			}
		}
	}
	/// <summary>
	/// Energy of item arg in category tip; both indices must be in range.
	/// </summary>
	public int VratiEnergijuTrenutneHrane(int tip,int arg)
	{
		int rez = tipHrane[tip].podHrane[arg].energijaHrane;
		return rez;
	}
	
	/// <summary>
	/// Locking sets item sprites to alpha 0.4 and each shadow to its cached alpha times 0.4, e.g.
	/// 0.6 becomes 0.24. Unlocking restores alpha 1 and the cached value. Either way the button
	/// receives the lock state and unlock level.
	/// </summary>
	void SetujZakljucane(int arg, bool zakljucanost, int zakljucanoDoNivoa)
	{
		for(int i = 0; i < tipHrane[arg].podHrane.Length; i++)
		{
			if(zakljucanost)
			{
				// The cache is filled only while it is shorter than the shadow list, so it is read
				// once from the undimmed sprites and later locks do not overwrite it with dimmed
				// values.
				if(tipHrane[arg].podHrane[i].vrednostiAlpheZaSenke.Length < tipHrane[arg].podHrane[i].senkeHrane.Length)
				{
					tipHrane[arg].podHrane[i].vrednostiAlpheZaSenke = new float[tipHrane[arg].podHrane[i].senkeHrane.Length];
					
					for(int j = 0; j < tipHrane[arg].podHrane[i].senkeHrane.Length; j++)
					{
						tipHrane[arg].podHrane[i].vrednostiAlpheZaSenke[j] = tipHrane[arg].podHrane[i].senkeHrane[j].GetComponent<SpriteRenderer>().color.a;
					}
				}
				
				for(int j = 0; j < tipHrane[arg].podHrane[i].defaktoHrane.Length; j++)
				{
					tipHrane[arg].podHrane[i].defaktoHrane[j].transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.4f);
				}
				
				for(int j = 0; j < tipHrane[arg].podHrane[i].senkeHrane.Length; j++)
				{
					tipHrane[arg].podHrane[i].senkeHrane[j].GetComponent<SpriteRenderer>().color = new Color(1,1,1, tipHrane[arg].podHrane[i].vrednostiAlpheZaSenke[j] * 0.4f);
				}
				
				TipKupovineHrane tipOtkljucavanja = tipHrane[arg].podHrane[i].tipOtkljucavanja;
				int cena = tipHrane[arg].podHrane[i].cenaHrane;
				tipHrane[arg].podHrane[i].dugmePodesavanje.PodesiDugme(tipOtkljucavanja,cena, true, zakljucanoDoNivoa);
			}
			else
			{
				if(tipHrane[arg].podHrane[i].vrednostiAlpheZaSenke.Length < tipHrane[arg].podHrane[i].senkeHrane.Length)
				{
					tipHrane[arg].podHrane[i].vrednostiAlpheZaSenke = new float[tipHrane[arg].podHrane[i].senkeHrane.Length];
					
					for(int j = 0; j < tipHrane[arg].podHrane[i].senkeHrane.Length; j++)
					{
						tipHrane[arg].podHrane[i].vrednostiAlpheZaSenke[j] = tipHrane[arg].podHrane[i].senkeHrane[j].GetComponent<SpriteRenderer>().color.a;
					}
				}
				
				for(int j = 0; j < tipHrane[arg].podHrane[i].defaktoHrane.Length; j++)
				{
					tipHrane[arg].podHrane[i].defaktoHrane[j].transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				}
				
				for(int j = 0; j < tipHrane[arg].podHrane[i].senkeHrane.Length; j++)
				{
					tipHrane[arg].podHrane[i].senkeHrane[j].GetComponent<SpriteRenderer>().color = new Color(1,1,1, tipHrane[arg].podHrane[i].vrednostiAlpheZaSenke[j]);
				}
				
				TipKupovineHrane tipOtkljucavanja = tipHrane[arg].podHrane[i].tipOtkljucavanja;
				int cena = tipHrane[arg].podHrane[i].cenaHrane;
				tipHrane[arg].podHrane[i].dugmePodesavanje.PodesiDugme(tipOtkljucavanja,cena, false,zakljucanoDoNivoa);
			}
		}
	}
	
	
	/// <summary>
	/// A press stores the name in pom; a release ignores arg and uses pom, so the button pressed is
	/// the one released.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	/// <summary>
	/// Casts a ray from HudCamera through the pointer, reaching at most 30 units. It returns the
	/// name of the first collider hit, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit Hit ;
		Ray MyRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(MyRay, out Hit, 30))
		{
			return Hit.transform.name;
		} 
		
		return string.Empty;
	}

	/// <summary>
	/// Returns Hrana for any category.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category)
	{
		return TypeOfDressElement.Hrana;
	}
	
	/// <summary>
	/// Lists locked categories whose unlock level equals level. Because OnEnable clears the flag
	/// once a level is reached, only categories unlocking above the level seen at the last enable
	/// can appear.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		List<LevelElement> rez = new List<LevelElement>();
		
		for(int i = 0; i < tipHrane.Length; i++)
		{
			if(tipHrane[i].zakljucanaHrana && tipHrane[i].zakljucanaHranaDoNivoa == level)
			{
				LevelElement pomLevel = new LevelElement();
				pomLevel.level = level;
				pomLevel.nameOfElementIndex = i;
				pomLevel.sizeOfName = 1;
				pomLevel.typeOfElement = TypeOfDressElement.Hrana;
				rez.Add(pomLevel);
			}
		}
		
		return rez;
	}
}

/// <summary>
/// One food entry identified by category and item number, with a count and an id.
/// </summary>
public struct JednaHrana
{
	public int tipHrane;
	public int redniBrojHrane;
	public int kolicinaHrane;
	public int idHrane;
	
	/// <summary>
	/// Compares only tipHrane and redniBrojHrane, so two entries with different kolicinaHrane or
	/// idHrane still count as equal.
	/// </summary>
	public bool JednakiSu(JednaHrana pom2)
	{
		if(tipHrane != pom2.tipHrane)
		{
			return false;
		}
		
		if(redniBrojHrane != pom2.redniBrojHrane)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// As a struct method, it changes only the instance it is called on; calling it on a copy taken
	/// from a list or array leaves the stored value unchanged.
	/// </summary>
	public void SmanjiKolicinuZaJedan()
	{
		kolicinaHrane--;
	}
}
