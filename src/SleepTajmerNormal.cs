/*
 * Drives the normal sleep dialog, where the player can wake the pet by paying
 * Konstante.brojDijamanataZaBudjenje diamonds or by watching a video ad. Both paths run
 * SkipovaoSpavanje, which swaps the real countdown for a fake one that Update drains to zero in
 * three seconds, then wakes the pet and closes the dialogs. Update handles taps with the same
 * press-and-release matching as the other sleep dialog and, once a second, refreshes whether a
 * video is available. The diamond button state is refreshed on enable and whenever the app
 * resumes.
 */
using UnityEngine;
using System.Collections;

public class SleepTajmerNormal : MonoBehaviour
{
	public Camera HudCamera;
	private string rez2dKamera;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaAnimacija animacije;
	public KontrolaEnergija energije;
	public CoinsKontroler kontrolaNovcica;

	bool blokirajKlik;

	public GameObject dugmeEfektKruzni;
	public GameObject dugmeEfektBljesak;

	public GameObject dugmeSkipSleepDiamondsActive;
	public GameObject dugmeSkipSleepDiamondsInactive;
	public GameObject textOr;
	public GameObject textNotEnoughCoins;

	public GameObject watchVideoButton;
	public GameObject gotoshopButton;

	/// <summary>
	/// Time.time at which the next once-a-second video check is due; it starts at zero, so the
	/// first frame checks at once.
	/// </summary>
	float t;

	public GameObject ceoEkran;
	public GameObject skipEfekat;

	public GameObject pravoVremeDoKraja;
	public GameObject laznoVremeDoKraja;

	public TextMesh laznoVremeText;

	public KontrolaTajmeraSpavanje kontrolaTajmera;

	/// <summary>
	/// While upaliTajmer is true, Update subtracts korak seconds per real second from
	/// vremePunjenjaSec and shows the result on laznoVremeText.
	/// </summary>
	bool upaliTajmer;
	float vremePunjenjaSec;
	float korak = 300;

	void Start()
	{

	}

	void OnApplicationPause(bool paused)
	{
		// Runs only when the app resumes, not when it pauses, so the diamond buttons match the
		// current balance.
		if (!paused) { ProveraDijamanata(); }
	}

	void ProveraDijamanata()
	{
		// With enough diamonds, the active skip button and the "or" text show; otherwise the
		// inactive button and the not-enough text show.
		if (Konstante.brojDijamanata >= Konstante.brojDijamanataZaBudjenje)
		{
			dugmeSkipSleepDiamondsActive.SetActive(true);
			dugmeSkipSleepDiamondsInactive.SetActive(false);
			textOr.SetActive(true);
			textNotEnoughCoins.SetActive(false);
		}
		else
		{
			dugmeSkipSleepDiamondsActive.SetActive(false);
			dugmeSkipSleepDiamondsInactive.SetActive(true);
			textOr.SetActive(false);
			textNotEnoughCoins.SetActive(true);
		}
	}

	public void ProverioVideo()
	{
		if (Konstante.imaVideoReklame)
		{
			watchVideoButton.SetActive(true);
			gotoshopButton.SetActive(false);
		}
		else
		{
			watchVideoButton.SetActive(false);
			gotoshopButton.SetActive(true);
		}
	}

	private void OnEnable()
	{
		ceoEkran.SetActive(true);
		skipEfekat.SetActive(false);
		pravoVremeDoKraja.SetActive(true);
		laznoVremeDoKraja.SetActive(false);

		dugmeEfektKruzni.SetActive(true);
		Konstante.dialogActive = true;
		ProveraDijamanata();
	}

	private void OnDisable()
	{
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

		if (upaliTajmer)
		{
			vremePunjenjaSec -= korak * Time.deltaTime;
			float hours, minutes, seconds;
			// Rounding up keeps 125.2 seconds shown as 02:06 rather than dropping to 02:05 early;
			// the divisions are on ints, so 126 gives 2 minutes and 6 seconds.
			int intseconds = Mathf.CeilToInt(vremePunjenjaSec);
			hours = intseconds / 3600;
			minutes = intseconds / 60 % 60;
			seconds = intseconds % 60;
			// The hours field appears only at an hour or more: 3600 seconds shows 01:00:00, while
			// 3599 shows 59:59.
			if (hours >= 1)
			{
				laznoVremeText.text = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
			}
			else
			{
				laznoVremeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
			}
		}

		if (t < Time.time)
		{
			t = Time.time + 1f;
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
			}
			ProverioVideo();
		}

	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvukInterface(0);

		if (imeObjekta == "DijamantDugme")
		{
			// Only a true result from the coin controller starts the skip; false leaves the dialog
			// as it is.
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.brojDijamanataZaBudjenje))
			{
				StartCoroutine("SkipovaoSpavanje");
				kontrolaProtoka.UgasiSveBubbloveZaSpavacu();
				kontrolaProtoka.UgasiSveBubblove();
				kojiZvuk.ZaustaviSveZvuke();
				kojiZvuk.PustiLoop(136); //awakeLoop
				Debug.Log(" Kupio budjenje ");
			}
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
		else if (imeObjekta == "ShopDugme")
		{
			Konstante.vratiMeNaDijalogSpavanja = true;
			kontrolaProtoka.UgasiSveDijaloge();
			kontrolaProtoka.UpaliShopZaDijamante();
		}
		else
		{
			StopCoroutine("EfekatBljesak");
			StartCoroutine("EfekatBljesak");
		}
	}

	public void OdgledaoVideoSkipSleep()
	{
		// Runs the same wake sequence as a successful diamond purchase.
		Debug.Log("Odgledao Video skip sleep");
		StartCoroutine("SkipovaoSpavanje");
		kontrolaProtoka.UgasiSveBubbloveZaSpavacu();
		kontrolaProtoka.UgasiSveBubblove();
		kojiZvuk.ZaustaviSveZvuke();
		kojiZvuk.PustiLoop(136); //awakeLoop
		Debug.Log(" Kupio budjenje ");
	}

	IEnumerator SkipovaoSpavanje()
	{
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");

		// Both values are set before upaliTajmer turns on, so Update never drains stale time;
		// korak of a third means that with 3600 seconds left it drains 1200 per second and reaches
		// zero after the three-second wait.
		vremePunjenjaSec = kontrolaTajmera.VratiVremeSpavanje();
		korak = vremePunjenjaSec / 3;

		ceoEkran.SetActive(false);

		// Copying the real text first means the fake display starts on the same digits.
		laznoVremeText.text = pravoVremeDoKraja.GetComponent<TextMesh>().text;

		pravoVremeDoKraja.SetActive(false);
		laznoVremeDoKraja.SetActive(true);

		skipEfekat.SetActive(true);

		upaliTajmer = true;
		yield return new WaitForSeconds(3);
		upaliTajmer = false;

		skipEfekat.SetActive(false);
		pravoVremeDoKraja.SetActive(true);
		laznoVremeDoKraja.SetActive(false);


		// The pet is woken and the dialogs are closed only after the fake countdown ends.
		animacije.StopirajKoritinuKodPrekidaSpavanja();
		energije.PopioPotionEnergijaSpavanje();

		ceoEkran.SetActive(true);
		kojiZvuk.ZaustaviJedanZvuk(136); //awakeLoop
		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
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
