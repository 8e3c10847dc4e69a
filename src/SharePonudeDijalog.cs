/*
 * The share offers dialog ("2.SharePonude"): share the game on Facebook, Twitter or Instagram (shown
 * only when the app is on the device: Komunikacija keeps Ima<App> in PlayerPrefs from the device's
 * answer), through the system share, or invite friends through Google. Each offer pays once: when
 * the native side reports the share done (Komunikacija calls Uspesan...), the reward is credited
 * (coins in the coins shop, diamonds otherwise), the offer is used up ("SharePonuda" + name) and the
 * reward dialog opens, which brings this dialog back when it closes. Taps are raycasts through
 * HudCamera, by object name.
 */
using UnityEngine;

public class SharePonudeDijalog : MonoBehaviour
{
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;
	public CoinsKontroler coinsKontroler;
	public Camera HudCamera;

	/// <summary>One row per offer, in the order of ponude; the row itself is the offer's button.</summary>
	public GameObject[] redovi;

	public int koiniZaShare = 200;
	public int dijamantiZaShare = 5;

	static readonly string[] ponude = { "Facebook", "Twitter", "Instagram", "Default", "GoogleInvite" };
	/// <summary>The app an offer needs, as Komunikacija saves it; null when none is needed.</summary>
	static readonly string[] aplikacije = { "ImaFacebook", "ImaTwitter", "ImaInstagram", null, null };

	private string rez2dKamera;

	void OnEnable()
	{
		Konstante.dialogActive = true;
		ProveriInstaliraneApp();
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
	}

	bool Dostupna(int i)
	{
		return (aplikacije[i] == null || PlayerPrefs.HasKey(aplikacije[i])) && !PlayerPrefs.HasKey("SharePonuda" + ponude[i]);
	}

	/// <summary>Shows the rows of the offers that can still be taken on this device.</summary>
	public void ProveriInstaliraneApp()
	{
		for (int i = 0; i < redovi.Length; i++)
		{
			redovi[i].SetActive(Dostupna(i));
		}
	}

	public int PrebrojAktivnePonude()
	{
		int broj = 0;
		for (int i = 0; i < ponude.Length; i++)
		{
			if (Dostupna(i))
			{
				broj++;
			}
		}
		return broj;
	}

	/// <summary>Coins still to be earned with the offers left.</summary>
	public string VratiBrojKoinaZaShare()
	{
		return (PrebrojAktivnePonude() * koiniZaShare).ToString();
	}

	public string VratiBrojDijamnataZaShare()
	{
		return (PrebrojAktivnePonude() * dijamantiZaShare).ToString();
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Zatvori();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0) && rez2dKamera == RaycastFunct2DCamera(Input.mousePosition))
		{
			KlikNa2DObjekat(rez2dKamera);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xDugmeSharePonude")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			Zatvori();
			return;
		}
		for (int i = 0; i < redovi.Length; i++)
		{
			if (imeObjekta == redovi[i].name)
			{
				kontrolaZvuka.PustiZvukInterface(0);
				if (GameObject.Find("Komunikacija") != null)
				{
					if (ponude[i] == "GoogleInvite")
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PozoviGoogleInvite();
					}
					else
					{
						GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("Share" + ponude[i] + "Shop");
					}
				}
			}
		}
	}

	public void UspesanFacebookShare()
	{
		Nagradi(0);
	}

	public void UspesanTwitterShare()
	{
		Nagradi(1);
	}

	public void UspesanInstagramShare()
	{
		Nagradi(2);
	}

	public void UspesanDefaultShare()
	{
		Nagradi(3);
	}

	public void UspesanGoogleInvite()
	{
		Nagradi(4);
	}

	void Nagradi(int ponuda)
	{
		PlayerPrefs.SetString("SharePonuda" + ponude[ponuda], "iskoriscena");
		int iznos;
		if (Konstante.coinsShop)
		{
			iznos = koiniZaShare;
			coinsKontroler.PovecajBrojKoina(iznos);
		}
		else
		{
			iznos = dijamantiZaShare;
			coinsKontroler.PovecajBrojDijamanata(iznos);
		}
		PrikaziNagradu(iznos);
	}

	protected virtual void PrikaziNagradu(int iznos)
	{
		RewardDijalogController.upaliSharePonudePosle = true;
		kontrolaProtoka.PodesiRewardDijalog(iznos);
	}

	protected virtual void Zatvori()
	{
		kontrolaProtoka.UgasiSveDijaloge();
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
