/*
 * Runs the sleep dialog's touch input: a tap is raycast from the HUD camera to a collider name on
 * press and again on release, and only a matching, unblocked pair counts as a click. Clicks open
 * the coin or diamond shop, ask Komunikacija for a skip-sleep video ad, or else flash a button
 * highlight for five seconds. The pressed button's Animator flag is set on press and cleared on
 * release, looked up by name. While enabled, the dialog sets Konstante.dialogActive and moves the
 * video box, and it restores both when disabled.
 */
using UnityEngine;
using System.Collections;

public class SleepTajmerBezDijamanata : MonoBehaviour
{
	public Camera HudCamera;
	/// <summary>
	/// Name hit on the last press; the release compares against it, so dragging off a button
	/// cancels the click.
	/// </summary>
	private string rez2dKamera;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaEnergija energije;

	bool blokirajKlik;

	public GameObject dugmeEfektKruzni;
	public GameObject dugmeEfektBljesak;

	public Transform kutijaVideo;
	private Vector3 pocetnaKutija;

	void Start()
	{

	}

	private void OnEnable()
	{
		// Saved before the move so OnDisable can put the box back.
		pocetnaKutija = kutijaVideo.localPosition;
		kutijaVideo.localPosition = new Vector3(0.0691f, 0.1278f,- 0.062f);

		dugmeEfektBljesak.SetActive(false);
		dugmeEfektKruzni.SetActive(true);
		blokirajKlik = false;
		Konstante.dialogActive = true;
	}

	private void OnDisable()
	{
		kutijaVideo.localPosition = pocetnaKutija;
		// Stops any flash still waiting out its five seconds.
		StopCoroutine("EfekatBljesak");
		Konstante.dialogActive = false;
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Konstante.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				energije.IzlaziIzIgreSigurno();
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string mk = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == mk && !blokirajKlik)
			{
				KlikNa2DObjekat(mk);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}

	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvukInterface(0);
		Debug.Log(imeObjekta);

		if (imeObjekta == "ShopDugme")
		{
			// Unlike the holder buttons, this route sets Konstante.vratiMeNaDijalogSpavanja before
			// it opens the diamond shop.
			Konstante.vratiMeNaDijalogSpavanja = true;
			kontrolaProtoka.UgasiSveDijaloge();
			kontrolaProtoka.UpaliShopZaDijamante();
		}
		else if (imeObjekta == "CoinsHolderDugme")
		{
			kontrolaProtoka.UgasiSveDijaloge();
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if (imeObjekta == "DiamondsHolderDugme")
		{
			kontrolaProtoka.UgasiSveDijaloge();
			kontrolaProtoka.UpaliShopZaDijamante();
		}
		else if (imeObjekta == "WatchVideoToSkipSleepDugme")
		{
			if (Konstante.imaVideoReklame)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("skipSleep");
				}
			}
		}
		else
		{
			// Any other hit, or a tap on nothing, restarts the flash, so it lasts five seconds
			// from the latest click.
			StopCoroutine("EfekatBljesak");
			StartCoroutine("EfekatBljesak");
		}
	}

	public void OdgledaoVideoSkipSleep()
	{
		Debug.Log("Odgledao Video skip sleep");
	}

	IEnumerator EfekatBljesak()
	{
		dugmeEfektBljesak.SetActive(true);
		yield return new WaitForSeconds(5);
		dugmeEfektBljesak.SetActive(false);
	}

	string pom = string.Empty;
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg; //ime prethodnog dugmeta
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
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
