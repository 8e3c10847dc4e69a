/*
 * What the share offers (SharePonudeDijalog) and the follow offers (ShareFollowPonude) have in
 * common: one row per offer, shown only while the offer can still be taken on this device (its app,
 * Ima<App> in PlayerPrefs kept by Komunikacija from the device's answer, and not used up yet). Each
 * offer pays once: the reward is credited (coins in the coins shop, diamonds otherwise), the offer
 * is used up (key + name) and the reward dialog opens, which brings the offers back when it closes.
 * Taps are raycasts through HudCamera, by object name.
 */
using UnityEngine;

public abstract class Ponude : MonoBehaviour
{
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;
	public CoinsKontroler coinsKontroler;
	public Camera HudCamera;

	/// <summary>One row per offer, in the order of ponude; the row itself is the offer's button.</summary>
	public GameObject[] redovi;

	public int koiniZaPonudu = 200;
	public int dijamantiZaPonudu = 5;

	readonly string kljuc, xDugme;
	protected readonly string[] ponude;
	/// <summary>The app an offer needs, as Komunikacija saves it; null when none is needed.</summary>
	readonly string[] aplikacije;

	private string rez2dKamera;

	protected Ponude(string kljuc, string xDugme, string[] ponude, string[] aplikacije)
	{
		this.kljuc = kljuc;
		this.xDugme = xDugme;
		this.ponude = ponude;
		this.aplikacije = aplikacije;
	}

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
		return (aplikacije[i] == null || PlayerPrefs.HasKey(aplikacije[i])) && !PlayerPrefs.HasKey(kljuc + ponude[i]);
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
		if (imeObjekta == xDugme)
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
				Izabrana(i);
				return;
			}
		}
	}

	/// <summary>The player tapped offer i.</summary>
	protected abstract void Izabrana(int i);

	protected void Nagradi(int ponuda)
	{
		PlayerPrefs.SetString(kljuc + ponude[ponuda], "iskoriscena");
		int iznos;
		if (Konstante.coinsShop)
		{
			iznos = koiniZaPonudu;
			coinsKontroler.PovecajBrojKoina(iznos);
		}
		else
		{
			iznos = dijamantiZaPonudu;
			coinsKontroler.PovecajBrojDijamanata(iznos);
		}
		PrikaziNagradu(iznos);
	}

	protected abstract void PrikaziNagradu(int iznos);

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
