/*
 * Runs the mini-games menu. Each SveIgrePodesavanje entry is either a scene inside this app or an
 * external app identified by its package. On enable it builds an install string with one letter
 * per external game and uses it to show or hide download icons, while also setting every game's
 * icon and localized name. A tap counts when press and release raycast to the same HUD object, and
 * after 0.1 s it closes the menu, opens the coins shop, loads a mini-game scene or opens an
 * external app.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MiniGamesScreenController : MonoBehaviour
{
	public	Camera HudCamera;
	
	private	string rez2dKamera;

	private	Komunikacija 			kom;

	public	KontrolaProtokaKrozEkrane kontrolaProtoka;
	public	KontrolaZvuka			kontrolaZvuka;
	public	xmlParserKojiVracaTekst xmlparser;


	public GameObject 		canvasScroll;

	public	SveIgrePodesavanje[] 	sveIgre;


	private				bool				aktivanSlajder;
	
	private			string[]			ImenaLok =
	{"Engleski",
		"Francuski",
		"Spanski",
		"Ruski",
		"Portugalski",
		"Nemacki",
		"Arapski",
		"Holandski",
		"Turski",
		"Danski",
		"Italijanski",
		"Vijetnamski",
		"Malezijski",
		"Indonezanski",
		"Tajlandski",
		"Poljski",
		"Srpski",
		"Hrvatski",
		"Kineski",
		"Norveski",
		"Svedski",
		"Japanski",
		"Ceski",
		"Koreanski",
		"Madjarski",
		"Rumunski"};

	private string proverenString = "inini";

	/// <summary>
	/// Filled per game in the Inspector. eksterna decides which group of fields is read, while
	/// ikonica, brojIkonice, imeIgreLok and xmlBroj apply to every entry.
	/// </summary>
	[System.Serializable]
	public class SveIgrePodesavanje
	{
		public 	string				imeIgre;

		[Header("Za Eksterne")]
		public  bool				eksterna;
		public 	string 				paket;
		public 	string				direktLinkIOS;
		public	string				LinkIgreIOS;
		public	GameObject			downloadIcon;

		[Header("Za Interne")]
		public 	int					kojaScena;

		[Header("Za SVE")]
		public	Image				ikonica;
		public	int					brojIkonice;
		public	Text				imeIgreLok;
		public	int					xmlBroj;
	}


	/// <summary>
	/// arg needs one character per external entry, consumed in array order through test; 'i' hides
	/// that game's download icon and anything else shows it. For example, with three external
	/// entries and arg "nin", the first and third show the icon and the second hides it. Sprites
	/// load from Resources as MiniIgreIkonice/&lt;brojIkonice&gt;.
	/// </summary>
	public void PodesiIkonicuEksterneIgre (string arg)
	{
		Debug.Log("PodesiIkonicuEksterneIgre: "+arg);

		int test = 0;

		for(int brojac=0;brojac<sveIgre.Length;brojac++)
		{
			if(sveIgre[brojac].eksterna)
			{
				if(arg[test] == 'i')
				{
					sveIgre[brojac].downloadIcon.SetActive(false);
				}
				else
				{
					sveIgre[brojac].downloadIcon.SetActive(true);
				}
				
				test++;
			}

			sveIgre[brojac].ikonica.overrideSprite = Resources.Load<Sprite>("MiniIgreIkonice/" + sveIgre[brojac].brojIkonice);
			sveIgre[brojac].imeIgreLok.text = xmlparser.VratiMiTekstInterfejsBezEntera(sveIgre[brojac].xmlBroj);
		}

	}

	private void PodesiLokalno ()
	{
		proverenString = string.Empty;

		for(int brojac=0;brojac<sveIgre.Length;brojac++)
		{
			if(sveIgre[brojac].eksterna)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					if(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(sveIgre[brojac].paket))
					{
						proverenString += "i";
					}
					else
					{
						proverenString += "n";
					}
				}
				else
				{
					// Without Komunikacija no install check can run, so the string is replaced
					// with a fixed pattern instead of being appended to.
					proverenString = "ininini";
				}

			}
		}

		ProverioDonwload(proverenString);
	}

	public void ProverioDonwload (string arg)
	{
		PodesiIkonicuEksterneIgre(arg);
	}

	private void Start ()
	{
		// The LogujSeJednom key makes this sign-in request run only while that PlayerPrefs key is
		// absent, so later starts skip it.
		if(!PlayerPrefs.HasKey("LogujSeJednom"))
		{
			PlayerPrefs.SetString("LogujSeJednom","sss");

			if(GameObject.Find("GooglePlay") != null)
			{
				GameObject.Find("GooglePlay").SendMessage("LogujSe",false);
			}
		}
	}


	/// <summary>
	/// Re-fetches Komunikacija and reassigns the canvas camera each time the screen opens, then
	/// refreshes the install markers, icons and names.
	/// </summary>
	private void OnEnable ()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		canvasScroll.GetComponent<Canvas>().worldCamera = HudCamera;

		PodesiLokalno();
	}

	private void OnDisable()
	{
	}


	private void Update()
	{
		if(Input.GetKeyUp(KeyCode.X) || Input.GetKeyUp(KeyCode.Z))
		{
			PodesiLokalno();
		}

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				// When the menu was opened from the coins shop, Escape returns there and clears
				// that flag. Otherwise it returns to the previous room unless a dialog is open.
				if(ShopZaCoinsEkran.miniGamesIzShopa)
				{
					ShopZaCoinsEkran.miniGamesIzShopa = false;
					kontrolaProtoka.UpaliShopZaCoins();
				}
				else
				{
					if(!Konstante.dialogActive)
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
			}
		}


		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = this.RaycastFunct2DCamera (Input.mousePosition);
			aktivanSlajder = false;
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string res = this.RaycastFunct2DCamera (Input.mousePosition);

			// While aktivanSlajder is set, the release only resets the button animation, so a drag
			// is not taken as a click. Each new press clears the flag.
			if(aktivanSlajder)
			{
				aktivanSlajder = false;
				AnimacijaDugmeta(rez2dKamera,1);
				return;
			}

			if (rez2dKamera == res)
			{
				KlikNa2DObjekat(res);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}


	private void KlikNa2DObjekat(string imeObjekta)
	{
		// A release over nothing gives an empty name and is ignored here, without a sound.
		if(imeObjekta != string.Empty)
		{
			kontrolaZvuka.PustiZvukInterface(0);

			StartCoroutine("UpaliSaZakaznjenjem",imeObjekta);
		}
	}
	
	private IEnumerator UpaliSaZakaznjenjem(string imeObjekta)
	{
		yield return new WaitForSeconds(0.1f);
		
		if(imeObjekta == "CloseDuggme")
		{
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		else if(imeObjekta == "CoinsHolderDugme")
		{
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if(imeObjekta.Contains("MiniGames"))
		{
			// The game number follows the first 14 characters of the object name and is 1-based,
			// so a suffix of 3 selects sveIgre[2].
			int kliknutoDugme = int.Parse(imeObjekta.Substring(14));
			

			if(!sveIgre[kliknutoDugme-1].eksterna)
			{

				// Internal games start only while Konstante.umoranJe is false; otherwise the tired
				// dialog opens instead.
				if(!Konstante.umoranJe)
				{
					Konstante.vremePaljenjaMiniIgrice = Time.time;

					Konstante.izMiniIgrica = true;
					Konstante.odigraoMiniIgricu = true;
					int kojaSceena = sveIgre[kliknutoDugme-1].kojaScena;

					string test = string.Empty;

					// Maps scene indices 4 to 9 to analytics event names; any other scene sends an
					// empty event name.
					if(kojaSceena == 4)
					{
						test = "juicy_splash_ulaz";
					}
					else if(kojaSceena == 5)
					{
						test = "tictactoe_ulaz";
					}
					else if(kojaSceena == 6)
					{
						test = "clashofpets_ulaz";
					}
					else if(kojaSceena == 7)
					{
						test = "catchthecake_ulaz";
					}
					else if(kojaSceena == 8)
					{
						test = "colorswitch_ulaz";
					}
					else if(kojaSceena == 9)
					{
						test = "drawlines_ulaz";
					}

					if (GameObject.Find("Komunikacija") != null)
						{
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj",test);
						}
					
					SceneManager.LoadScene (kojaSceena);
				}
				else
				{
					kontrolaProtoka.UpaliToTiredDijalog();
				}
			}
			else
			{
				OtvoriExternuIgru(sveIgre[kliknutoDugme-1].paket,sveIgre[kliknutoDugme-1].LinkIgreIOS);
			}
		}
	}

	private void OtvoriExternuIgru(string arg,string linkIOS)
	{
		// An installed app is launched through Komunikacija. When the app is not installed, or
		// Komunikacija is absent, the Google Play page for the package opens instead.
		if (GameObject.Find("Komunikacija") != null)
		{
			if(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg))
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
			}
			else
			{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=" + arg);
			}
		}
		else
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=" + arg);
		}
	}

	public void AktivanSlajder (bool arg)
	{
	}

	private string pom = string.Empty;

	private void AnimacijaDugmeta (string arg, int on)
	{
		
		
		if(on == 0)
		{
			pom = arg;

			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit raycastHit;
		Ray ray = this.HudCamera.ScreenPointToRay (tach+(Vector3.forward*4.71f));
		
		if (Physics.Raycast (ray, out raycastHit, 30f))
		{	
			return raycastHit.transform.name;
		}
		
		return string.Empty;
	}
}
