/*
 * The follow offers dialog ("3.FollowPonude"): like the game's Facebook page, follow it on
 * Instagram or Twitter, subscribe on YouTube, follow on VK. An offer shows only when its app is on
 * the device (Ima<App> in PlayerPrefs, kept by Komunikacija from the device's answer) and pays once:
 * the tap opens the page (linkovi, same order as redovi), credits the reward (coins in the coins
 * shop, diamonds otherwise), uses the offer up ("FollowPonuda" + name) and opens the reward dialog,
 * which brings this dialog back when it closes. Taps are raycasts through HudCamera, by object name.
 */
using UnityEngine;

public class ShareFollowPonude : MonoBehaviour
{
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;
	public CoinsKontroler coinsKontroler;
	public Camera HudCamera;

	/// <summary>One row per offer, in the order of ponude; the row itself is the offer's button.</summary>
	public GameObject[] redovi;
	public string[] linkovi;

	public int koiniZaFollow = 200;
	public int dijamantiZaFollow = 5;

	static readonly string[] ponude = { "Facebook", "Instagram", "Twitter", "Youtube", "VK" };
	static readonly string[] aplikacije = { "ImaFacebook", "ImaInstagram", "ImaTwitter", "ImaYoutube", "ImaVK" };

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
		return PlayerPrefs.HasKey(aplikacije[i]) && !PlayerPrefs.HasKey("FollowPonuda" + ponude[i]);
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
	public string VratiBrojKoinaZaFollow()
	{
		return (PrebrojAktivnePonude() * koiniZaFollow).ToString();
	}

	public string VratiBrojDijamanataZaFollow()
	{
		return (PrebrojAktivnePonude() * dijamantiZaFollow).ToString();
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
		if (imeObjekta == "xDugmeFollowPonude")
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
				Application.OpenURL(linkovi[i]);
				PlayerPrefs.SetString("FollowPonuda" + ponude[i], "iskoriscena");
				int iznos;
				if (Konstante.coinsShop)
				{
					iznos = koiniZaFollow;
					coinsKontroler.PovecajBrojKoina(iznos);
				}
				else
				{
					iznos = dijamantiZaFollow;
					coinsKontroler.PovecajBrojDijamanata(iznos);
				}
				PrikaziNagradu(iznos);
				return;
			}
		}
	}

	protected virtual void PrikaziNagradu(int iznos)
	{
		RewardDijalogController.upaliFollowPonudePosle = true;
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
