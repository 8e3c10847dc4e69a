/*
 * Drives the settings screen. On enable it loads the music and notification flags from PlayerPrefs
 * into Konstante, refreshes the check marks, shows the flag and label font of the stored language
 * and reapplies localized text through the xmlParser components. KlikNa2DObjekat receives tapped
 * object names and turns them into toggles, dialogs, or messages sent to the Komunikacija and
 * GooglePlay objects. The GooglePlay side reports back through ProverioGoogle and ImaSaveove,
 * which set the login flag and the save-exists flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SettingsScreenController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public ScreenShotKontroler screenShootKontroler;
	public KontrolaZvuka kontrolaZvuka;
	private string rez2dKamera;
	public Camera HudCamera;

	public GameObject checkMuzika;
	public GameObject checkNotif;
	public GameObject[] zastaveDrzava;
	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	public Font istocnjackiFont;
	public Material istocnjackiMaterijal;

	public Text imeJezika;
	public GameObject loadDugme;

	/// <summary>
	/// Set only by ProverioGoogle; decides whether SaveButton saves to the cloud or asks for login.
	/// </summary>
	private bool prijavljen;

	public GameObject facebookEkran;
	public GameObject misijeNotif;

	public SaveLoadDijalog saveloadDijalog;
	public Text dateOfBirthTextMesh;
	public Text modelSizeTextMesh;

	/// <summary>
	/// Stored language keys; Imena holds the display names in the same order, so one index serves
	/// both arrays and zastaveDrzava.
	/// </summary>
	private string[] ImenaLok  = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
	private string[] Imena = {"English","FRANÇAIS","ESPAÑOL","PУССКИЙ","PORTUGUÊS","DEUTSCH","العربية","NEDERLANDS","TÜRK","DANSKE","ITALIANO","VIỆT","MELAYU","INDONESIA","ภาษาไทย","POLSKA","SRPSKI","HRVATSKI","中文","NORSK","SVENSKA","日本語","ČEŠTINA","한국어","MAGYAR","ROMÂNĂ"};

	private string pom = string.Empty;

	void OnEnable()
	{
		SetDateOfBirthAndSize();

		ProveriGoogle();

		        // A value of 1, or no key, means on; the toggles write 2 for off.
		        if(PlayerPrefs.GetInt("MuzikaOn",1) == 1)
				        {
				       	Konstante.muzika = true;
						}
	           else
				        {
				      	Konstante.muzika = false;
						}

		        if(PlayerPrefs.GetInt("NotificationOn",1) == 1)
				        {
						Konstante.notifDozvojene = true;
						}
		        else
						{

						// With notifications off, already scheduled ones are cleared on each
						// enable.
						if(GameObject.Find("Komunikacija") != null)
						{
						GameObject.Find("Komunikacija").SendMessage("ObrishiStareNotifikacije","sss");
						}

						Konstante.notifDozvojene = false;
						}

		for(int i = 0 ; i < zastaveDrzava.Length; i++)
		{
		}

		SrediFontZaJezik();

		SrediChecks();
		SrediJezik();
	}

	public void OsveziPosleLoad()
	{
		SetDateOfBirthAndSize();
		
		SrediChecks();
		SrediJezik();
	}

	/// <summary>
	/// Loops run to zastaveDrzava.Length, so there can be no more flags than the 26 names; if the
	/// stored key is not found, every flag is hidden and the label keeps its text.
	/// </summary>
	private void SrediJezik()
	{
		string imeJez = PlayerPrefs.GetString("jezik","Engleski");
		int where = -1;
		for(int i = 0 ; i < zastaveDrzava.Length; i++)
		{
			if(ImenaLok[i] == imeJez)
				where = i;
		}
		for(int i = 0 ; i < zastaveDrzava.Length; i++)
		{
			if(i == where)
			{
				zastaveDrzava[i].SetActive(true);
				imeJezika.text = Imena[i];
				SrediFontZaJezik();
			}
			else
			{
				zastaveDrzava[i].SetActive(false);
			}
		}
		// Re-translates this screen, the facebook screen and the missions notice into the stored
		// language.
		this.GetComponent<xmlParser>().PromeniJezik();
		this.GetComponent<xmlParserUIText>().PromeniJezik();
		facebookEkran.GetComponent<xmlParser>().PromeniJezik();
		facebookEkran.GetComponent<xmlParserUIText>().PromeniJezik();
		misijeNotif.GetComponent<xmlParser>().PromeniJezik();
	}
	
	/// <summary>
	/// Thai gets taiFont, the listed languages share istocnjackiFont, and every other language uses
	/// ObicanFont.
	/// </summary>
	private void SrediFontZaJezik()
	{
		string imeJez = PlayerPrefs.GetString("jezik","Engleski");
	
			if(imeJez == "Tajlandski")
			{
				imeJezika.font = taiFont;
			}
			else
			if(imeJez == "Ruski" || imeJez == "Arapski" || imeJez == "Kineski" || imeJez == "Japanski" || imeJez == "Koreanski" || imeJez == "Vijetnamski")
			{
				imeJezika.font = istocnjackiFont;
			}
			else
			{
				imeJezika.font = ObicanFont;
			}	
	}
	
	private void SrediChecks()
	{
		if(Konstante.muzika == true)
		{
			checkMuzika.SetActive(true);
		}
		else
		{
			checkMuzika.SetActive(false);
		}

		if(Konstante.notifDozvojene == true)
		{
			checkNotif.SetActive(true);
		}
		else
		{
			checkNotif.SetActive(false);
		}
	}

	/// <summary>
	/// Flips the music flag, persists it as 1 or 2 and mutes or unmutes all audio through
	/// AudioListener.volume.
	/// </summary>
	private void ToggleSound()
	{
		if(Konstante.muzika)
		{
			Konstante.muzika = false;
			PlayerPrefs.SetInt("MuzikaOn",2);
			AudioListener.volume = 0;
		}
		else
		{
			Konstante.muzika = true;
			PlayerPrefs.SetInt("MuzikaOn",1);
			AudioListener.volume = 1;
		}

		SrediChecks();
	}

	/// <summary>
	/// Only the flag and its PlayerPrefs value change here; clearing scheduled notifications
	/// happens on the next enable.
	/// </summary>
	private void ToggleNotif()
	{
		if(Konstante.notifDozvojene)
		{
			Konstante.notifDozvojene = false;
			PlayerPrefs.SetInt("NotificationOn",2);
		}
		else
		{
			Konstante.notifDozvojene = true;
			PlayerPrefs.SetInt("NotificationOn",1);
		}

		SrediChecks();
	}

	/// <summary>
	/// Unknown names fall through and do nothing; every matched button plays a click sound first.
	/// </summary>
	public void KlikNa2DObjekat(string imeObjekta)	
	{
		{
			Debug.Log("ime : " + imeObjekta);
			
			if(imeObjekta == "xSettingsDugme")
			{
				kontrolaZvuka.PustiZvuk(0);
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			else
			if(imeObjekta == "SoundButton")
			{
				kontrolaZvuka.PustiZvuk(0);
				ToggleSound();
			}
			else
			if(imeObjekta == "NotificationButton")
			{
				kontrolaZvuka.PustiZvuk(0);
				ToggleNotif();
			}
			else
			if(imeObjekta == "LanguageButton")
			{
				kontrolaZvuka.PustiZvuk(0);
				kontrolaProtoka.PromenaJezikaDijalog();
			}	
			else
			if(imeObjekta == "GalleryButton")
			{
				kontrolaZvuka.PustiZvuk(0);
				screenShootKontroler.Galerija();
			}
			else
			if(imeObjekta == "LegalAndSupportButton")
			{
				kontrolaZvuka.PustiZvuk(0);
				kontrolaProtoka.LegalSupportDijalog();
			}
			else
			if(imeObjekta == "HowToPlayButton")
			{
				kontrolaZvuka.PustiZvuk(0);
				kontrolaProtoka.UpaliHowToPlay();
			}
			else
			if(imeObjekta == "MoreGamesButton")
			{
				kontrolaZvuka.PustiZvuk(0);
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","MoreGames");
				}
			}
			else
			if(imeObjekta == "SaveButton")
			{
				// When logged in, the save goes to the cloud; otherwise a login is requested with
				// the argument true.
				if(prijavljen)
				{
					kontrolaZvuka.PustiZvuk(0);
					if(GameObject.Find("GooglePlay") != null)
					{
						GameObject.Find("GooglePlay").SendMessage("_SaveToCloud");
					}
				}
				else
				{
					kontrolaZvuka.PustiZvuk(0);
					if(GameObject.Find("GooglePlay") != null)
					{
						GameObject.Find("GooglePlay").SendMessage("LogujSe",true);
					}
				}
			}
			else
			if(imeObjekta == "LoadButton")
			{
				kontrolaZvuka.PustiZvuk(0);
				if(GameObject.Find("GooglePlay") != null)
				{
					GameObject.Find("GooglePlay").SendMessage("_LoadFromCloud");
				}
			}
			else
			if(imeObjekta == "LogInButton")
			{
				kontrolaZvuka.PustiZvukInterface(0);
				if( FacebookSve.facebooksve != null)
				{
					FacebookSve.facebooksve.CallFBLogin();
				}
			}
			else
			if(imeObjekta == "LogOutButton")
			{
				kontrolaZvuka.PustiZvukInterface(0);
				if( FacebookSve.facebooksve != null)
				{
					FacebookSve.facebooksve.CallFBLogout();
				}
			}
			else
			if(imeObjekta == "ProgressSyncButton")
			{
				kontrolaZvuka.PustiZvuk(0);
				kontrolaProtoka.UpaliSaveLoadDijalog();
			}
			else
			if(imeObjekta == "PromoCodesButton")
			{
				kontrolaZvuka.PustiZvuk(0);
				kontrolaProtoka.UpaliPromoCodesDijalog();
			}	
		}

	}

	/// <summary>
	/// Same press and release handling as the daily reward screen: release clears the animator of
	/// the name stored on press.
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
	/// Returns the name of the first collider within 30 units under the pointer, or an empty
	/// string.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit fog;
		Ray ray2 = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray2, out fog , 30))
		{
			return fog.transform.name;
		}	
		
		return string.Empty;
	}

	/// <summary>
	/// Callback that stores whether a cloud save exists and refreshes the save dialog to match.
	/// </summary>
	public void ImaSaveove(bool ima)
	{
		Konstante.imaSaveGame = ima;
		saveloadDijalog.OsveziPosleSnimanja();
	}
	
	private void ProveriGoogle()
	{
	}

	/// <summary>
	/// Only the exact string "logovan" counts as logged in; anything else clears the flag.
	/// </summary>
	public void ProverioGoogle(string pom)
	{
		Debug.Log("proverio google: " + pom);
		if(pom == "logovan")
		{
			prijavljen = true;
		}
		else
		{
			prijavljen = false;
		}
	}

	/// <summary>
	/// The first call stores today's short date string and later calls show the stored one.
	/// velicinaModela must be 1 to 6 to pick from the six text ids, so 3 gives idTextova[2] = 105.
	/// </summary>
	public void SetDateOfBirthAndSize()
	{
		if(!PlayerPrefs.HasKey("datumRodjenja"))
		{
			PlayerPrefs.SetString("datumRodjenja",System.DateTime.Now.ToShortDateString().ToString());
		}
		dateOfBirthTextMesh.text = PlayerPrefs.GetString("datumRodjenja");

		int[] idTextova = {103,104,105,106,107,108};
		
		int size = PlayerPrefs.GetInt("velicinaModela",1);

		modelSizeTextMesh.text = this.GetComponent<xmlParser>().VratiMiTekst2(idTextova[size - 1]);
	}
}
