/*
 * Runs the daily reward screen. On enable it reads the saved day from the PlayerPrefs key
 * "kojiDanUsao", scrolls the day strip, picks the visible chest animator and resets per-visit
 * state. Taps are found by raycasting from HudCamera on press and on release. A matching
 * ClaimDugme tap first opens the chest and collects the reward through kontroladnevnihnagrada,
 * then each later tap swaps in one reward card until the day's count runs out; after that the last
 * card is removed and the come-back prompt shown. Leaving is refused while cards remain, and
 * OnDisable collects the reward if it was never claimed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialyRewardEkran : MonoBehaviour {

	public ScrollRect rectScroll;

	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on mouse down; a release counts as a click only if it hits the same
	/// name.
	/// </summary>
	private string rez2dKamera;
	/// <summary>
	/// True until the chest is opened in this visit; ResetujStanja sets it back on every enable,
	/// and OnDisable collects the reward if it is still true.
	/// </summary>
	private bool prviPut = true;
	
	public KontrolaZvuka kontrolaZvuka;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDnevnihNagrada kontroladnevnihnagrada;

	public TextMesh[] brojKarata;

	public GameObject[] holderKartoniKarte;

	public GameObject ComeBackTomorow;
	public GameObject rukaHolder;

	/// <summary>
	/// Set when a claim tap is accepted and cleared 0.5 s after the next card is placed, so taps
	/// during a card swap are ignored; the finishing and early-return paths leave it set.
	/// </summary>
	private bool blokirajKlik;

	/// <summary>
	/// Cards shown so far this visit; it is also the reward index passed to
	/// VratiElementeDnevnihZadataka, so the first card uses reward 0.
	/// </summary>
	private int brojacKarti;

	public Animator strelicaAnim;

	void OnEnable()
	{
		Konstante.aktivanDailyReward = true;
		
		kontrolaProtoka.UgasiSveBubblove();
		kontrolaProtoka.UgasiSveBubbloveZaSpavacu();

		if(ComeBackTomorow != null)
		{
			ComeBackTomorow.SetActive(false);
		}

		int kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);
		// Each five days move the strip one step of 260 units: day 12 gives 12/5 = 2 and a content
		// x of -520, and the missing-day value -1 gives 0 through integer division.
		int pomerajUstranu = kojiDanUsao/5;

		if(pomerajUstranu <= 0)
		{
			pomerajUstranu = 0;
		}

		Debug.Log("kojiDanUsao: " + kojiDanUsao );
		Debug.Log("DAILY POMERAJ: " +pomerajUstranu );

		float skrol = pomerajUstranu * (-1) *260;


		rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(skrol,rectScroll.content.GetComponent<RectTransform>().localPosition.y,rectScroll.content.GetComponent<RectTransform>().localPosition.z);

		// Takes the animator of the first active chest among the first three children of
		// animatorHolder; if none is active, anim keeps whatever it held before.
		for(int i = 0 ; i < 3 ; i++)
		{
			if(animatorHolder.GetChild(i).gameObject.activeInHierarchy)
			{
				anim = animatorHolder.GetChild(i).GetChild(0).GetComponent<Animator>();
				break;
			}
		}

	
		// Runs after anim is chosen so the close-chest reset reaches the chest now shown.
		ResetujStanja();

		UpaliEkranTut(2f);

		string imeNap = string.Empty;

			// Only days 1, 5, 10, 15, 20, 25 and 30 get an event name; on any other day the
			// message is sent with an empty name.
			if(kojiDanUsao == 1)
			{
				imeNap = "daily_bonus_day1_collected";
			}
			else
			if(kojiDanUsao == 5)
			{
				imeNap = "daily_bonus_day5_collected";
			}
			else
			if(kojiDanUsao == 10)
			{
				imeNap = "daily_bonus_day10_collected";
			}
			else
			if(kojiDanUsao == 15)
			{
				imeNap = "daily_bonus_day15_collected";
			}
			else
			if(kojiDanUsao == 20)
			{
				imeNap = "daily_bonus_day20_collected";
			}
			else
			if(kojiDanUsao == 25)
			{
				imeNap = "daily_bonus_day25_collected";
			}
			else
			if(kojiDanUsao == 30)
			{
				imeNap = "daily_bonus_day30_collected";
			}

			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj",imeNap);
			}

	}

	void OnDisable()
	{
		Konstante.aktivanDailyReward = false;

		if(prviPut)
		{
			prviPut = false;
			kontroladnevnihnagrada.PokupiNagradu();
		}

		PozoviReklame();

		// Destroy takes effect at the end of the frame, so childCount stays the same during the
		// loop and indexing by i reaches every card.
		for(int i = 0 ; i < holderKarte.childCount ; i++)
		{
			Destroy(holderKarte.GetChild(i).gameObject);
		}

	}

	private void PozoviReklame()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("Reklame","DailyBonus");
		}
	}

	 /// <summary>
	 /// Started and stopped by its string name, so UgasiRukuTut can cancel a pending show.
	 /// </summary>
	 System.Collections.IEnumerator UpaliRukaTut(float time)
	{
		yield return new WaitForSeconds(time);
		rukaHolder.SetActive(true);
	}

	/// <summary>
	/// Restarts the hint: any pending show is cancelled and the hand hidden before the new delay
	/// starts.
	/// </summary>
	void UpaliEkranTut(float time)
	{
		UgasiRukuTut();
		StartCoroutine("UpaliRukaTut",time);
	}

	void UgasiRukuTut()
	{
		StopCoroutine("UpaliRukaTut");
		rukaHolder.SetActive(false);
	}

	public void ResetujStanja()
	{
		PodesiBrojKarata();
		brojacKarti = 0;
		prviPut = true;
		blokirajKlik = false;
		if(anim != null)
		{
			anim.SetBool("OtvoriKovcegPrviPut",false);
		}
	}

	// Use this for initialization
	void Start () 
	{
		pauza = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				// When Konstante.Chartboost is set, Escape only dismisses that overlay; otherwise
				// it follows the same exit rule as the close button.
				if(Konstante.Chartboost)
				{
					if(GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				}
				else
				{

					int kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);

					if(kojiDanUsao < 0)
					{
						kontrolaProtoka.UpaliPrethodnuSobu();
						return;
					}

					// Exit is allowed only after the chest has been opened and no card remains in
					// holderKarte; otherwise the hand hint comes back after 0.1 s.
					if(holderKarte.childCount == 0 && !prviPut)
					{
						kontrolaProtoka.UpaliPrethodnuSobu();
					}
					else
					{
						UpaliEkranTut(0.1f);
						Debug.Log("Ne mozes da izadjes dok ne kliknes na sve karte");
					}
				}
			}

			

			
		}

		
		// The button pressed on mouse down has its animation released on mouse up even if the
		// pointer moved off it.
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else
			if(Input.GetMouseButtonUp(0))
		{
			
			string dug = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera == dug )
			{
				KlikNa2DObjekat(dug);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
		}
		
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		Debug.Log("KlikNa2DObjekat daily " + imeObjekta);

		Debug.Log("KlikNa2DObjekat daily " + blokirajKlik);

		if(imeObjekta == "ClaimDugme" && !blokirajKlik)
		{
			Debug.Log("KlikNa2DObjekat daily 1");

			UgasiRukuTut();
			blokirajKlik = true;
			int kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);
			if(kojiDanUsao < 0)
			{
				Debug.Log("KlikNa2DObjekat daily izasao ovde");
				return;
			}
			Debug.Log("KlikNa2DObjekat daily 2");
			if(PlayerPrefs.HasKey("ZavrsioSaNagradama"))
			{
				return;
			}
			Debug.Log("KlikNa2DObjekat daily 3");

			// With MaxBrojKarata 3, taps one to three each place a card and bring brojacKarti to
			// 3; the fourth tap lands here, removes the last card and shows the come-back prompt.
			if(brojacKarti >= kontroladnevnihnagrada.MaxBrojKarata(kojiDanUsao))
			{
				PodesiBrojKarata();
				StartCoroutine("UnistiZadnjiKartu");
				Debug.Log("KlikNa2DObjekat daily 4");
				if(ComeBackTomorow != null)
				{
					ComeBackTomorow.SetActive(true);
					UpaliBlinkanjeStrelice();
				}
				return;
			}

			Debug.Log("KlikNa2DObjekat daily 5");
			kontrolaZvuka.PustiZvukInterface(7);

			// The first accepted tap collects the reward and opens the chest; later taps replay it
			// through the PonovoPusti trigger.
			if(prviPut)
			{
				prviPut = false;
				kontroladnevnihnagrada.PokupiNagradu();
				anim.SetBool("OtvoriKovcegPrviPut",true);
			}
			else
			{
				anim.SetTrigger("PonovoPusti");
			}
		
			PodesiBrojKarata();
			// Stopping by name first keeps a single card swap running.
			StopCoroutine("InstancirajPodesiKartu");
			StartCoroutine("InstancirajPodesiKartu");
			Debug.Log("KlikNa2DObjekat daily 6");
		}
		else
			if(imeObjekta == "CloseDugmeDnevneNagrade")	
		{
			kontrolaZvuka.PustiZvukInterface(0);

			int kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);
			
			if(kojiDanUsao < 0)
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
				return;
			}

			if(holderKarte.childCount == 0 && !prviPut)
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			else
			{
				UpaliEkranTut(0.1f);
				Debug.Log("Ne mozes da izadjes dok ne kliknes na sve karte");
			}
		
			
		}
		else
			if(imeObjekta == "ComeBackTommorow")	
		{

			kontrolaProtoka.UpaliPrethodnuSobu();
			
			
		}
	}

	private void UpaliBlinkanjeStrelice()
	{
		strelicaAnim.SetBool("treperiDugme",true);
	}

	/// <summary>
	/// Fills the card with reward brojacKarti for the saved day by its tipKarte: 0 and 1 set an
	/// amount and differ only in the flag passed to PodesiNovcicIliDijamant, 2 and 3 set an item or
	/// food icon, 4 calls PodesiIgracku, and any other type leaves the card as loaded.
	/// </summary>
	private void PodesiKartu(GameObject obj)
	{
		int kojiDan = PlayerPrefs.GetInt("kojiDanUsao",-1);
		if(kojiDan < 0)
		{
			return;
		}

		ElementiDnevihZadataka elementi = new ElementiDnevihZadataka();
		
		elementi = kontroladnevnihnagrada.VratiElementeDnevnihZadataka(kojiDan,brojacKarti);
		
		if(elementi.tipKarte == 0)
		{
			obj.GetComponent<PodesiKartu>().PodesiNovcicIliDijamant(true);
			obj.GetComponent<PodesiKartu>().PodesiDobitak(elementi.dobitak);
		}
		else
			if(elementi.tipKarte == 1)
		{
			obj.GetComponent<PodesiKartu>().PodesiNovcicIliDijamant(false);
			obj.GetComponent<PodesiKartu>().PodesiDobitak(elementi.dobitak);
		}
		else
			if(elementi.tipKarte == 2)
		{
			obj.GetComponent<PodesiKartu>().PodesiIkonicuItem(elementi.ikonicaItema);
		}
		else
			if(elementi.tipKarte == 3)
		{
			obj.GetComponent<PodesiKartu>().PodesiIkonicuHrane(elementi.ikonicaHrana);
		}
		else
			if(elementi.tipKarte == 4)
		{
			obj.GetComponent<PodesiKartu>().PodesiIgracku();
		}
	}

	/// <summary>
	/// Hides the current card through its "show" bool, waits 0.25 s, destroys it, then loads
	/// Karte/CardsWrap under holderKarte at local origin and unit scale; PodesiKartu runs before
	/// the increment, so the card gets the reward at the old count.
	/// </summary>
	private IEnumerator InstancirajPodesiKartu()
	{
		if(holderKarte.childCount > 0)
		{
			holderKarte.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("show",false);
			yield return new WaitForSeconds(0.25f);
			Destroy(holderKarte.GetChild(0).gameObject);
		}

		GameObject box = (GameObject)Instantiate(Resources.Load("Karte/CardsWrap"));

		box.transform.parent = holderKarte;
		box.transform.localScale = Vector3.one;
		box.transform.localPosition = Vector3.zero;

		PodesiKartu(box);
		
		brojacKarti++;

		yield return new WaitForSeconds(0.5f);

		blokirajKlik = false;
	}

	/// <summary>
	/// Plays the same hide over 0.4 s and updates the slider only when a card was present.
	/// </summary>
	private IEnumerator UnistiZadnjiKartu()
	{
		if(holderKarte.childCount > 0)
		{
			holderKarte.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("show",false);
			yield return new WaitForSeconds(0.4f);
			Destroy(holderKarte.GetChild(0).gameObject);
			kontroladnevnihnagrada.PodesiSlajderKadZavrsisSaKartama();
		}

	}

	/// <summary>
	/// Card stacks show only when the day has more than one card; the label counts cards left after
	/// the next one, so MaxBrojKarata 3 with brojacKarti 1 gives 3 - 1 - 1 = 1, clamped at 0.
	/// </summary>
	private void PodesiBrojKarata()
	{
		int kojiDan = PlayerPrefs.GetInt("kojiDanUsao",-1);
		if(kojiDan < 0)
		{
			return;
		}

		if(kontroladnevnihnagrada.MaxBrojKarata(kojiDan) <= 1 )
		{
			for(int i = 0 ; i < holderKartoniKarte.Length ; i++)
			{
				holderKartoniKarte[i].SetActive(false);
			}
		}
		else
		{
			for(int i = 0 ; i < holderKartoniKarte.Length ; i++)
			{
				holderKartoniKarte[i].SetActive(true);
			}
		}

		int koliko = kontroladnevnihnagrada.MaxBrojKarata(kojiDan) - brojacKarti - 1;

		if(koliko < 0)
		{
			koliko = 0;
		}

		for(int i = 0 ; i < brojKarata.Length ; i++)
		{
			brojKarata[i].text = koliko.ToString();
		}


	}

	
	bool pauza;

	void OnApplicationPause(bool paused)
	{
		if(pauza && paused)
		{
		}
	}

	string pom = string.Empty;
	public Transform animatorHolder;
	private Animator anim;

	/// <summary>
	/// A value of 0 stores the pressed name in pom and presses its animator; any other value
	/// releases the animator of the stored name, not of the name passed.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on)
	{
		if(on == 0)
		{
			pom = arg;
			if( GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}
		else
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}

	/// <summary>
	/// Returns the name of the first collider within 50 units along the camera ray under the
	/// pointer, or an empty string.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit fog;
		Ray ray2 = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray2, out fog , 50))
		{
			return fog.transform.name;
		}	
		
		return string.Empty;
	}

	public Transform holderKarte;

}
