/*
 * Runs the shower-room minigame. Dragging the soap spawns foam children under drzacPene, and
 * dragging the shower moves it within a clamped area. Releasing the shower when there is no foam
 * left after soaping counts as washed. Holding on empty space for 0.3 s makes the character follow
 * the finger. Coins are added once per enable for enough foam and for washing, but only when the
 * character starts dirty. Timed hand hints appear while the player is idle and stop once the
 * character is washed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ArabicSupport;
using UnityEngine.UI;

public class TusiranjeSoba : MonoBehaviour
{
	public DressCharacter dressCharacter;
	public bool velikoKuceTusiranje;
	public Camera HudCamera;
	public Camera MainCamera;

	//Skripte
	public PodesavanjeModela podModel;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaAnimacija animacije;
	public KontrolaEnergija energije;
	public KontrolaZvuka kontrolaZvuka;
	public ScreenShotKontroler screenShootKontroler;

	//Gameobjekti
	public Transform SapunCeoTransform;
	/// <summary>
	/// Needs at least four prefabs, because the spawn index is drawn from 0 to 3.
	/// </summary>
	public GameObject[] penaPrefab;
	public GameObject vodaTus;
	public Transform drzacPene;
	public Transform TusCeoTransform;

	private string rez2dKamera;
	private string rez3dKamera;

	private bool drziPristisnuto;

	private bool OnemoguciKlik;

	private bool PoceoSapun;
	private bool PoceoTus;

	private bool SundjerVan;



	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private Vector3 PozicijaKlika;

	private Vector3 pocetnaPozSapun;
	private Vector3 pocetnaPozTus;

	private string pom = string.Empty;

	private bool nasapunjan;

	/// <summary>
	/// Foam spawns only while the soap is inside x -4.5 to 4.5 and y -22 to -3.5 in world space.
	/// </summary>
	private float maxVisinaPena = -3.5f;
	private float minVisinaPena = -22;
	float Sirina;

	private Quaternion pocetRot;
	private float granica = 0.5f;

	private float brzinaKretanja;

	private bool prekoGranice;

	public DecorKupatilo logicKupatilo;

	// Za prljanje
	private bool prljavJe;
	/// <summary>
	/// Counts frames the soap spends inside the foam area; foam may spawn on every tenth of them.
	/// </summary>
	private int brojac = 0;
	private bool dodatiNovcicZaTusiranje;


	private bool pratiGlavom;
	public Transform pozicijaUsta;

	private bool dodajNovciceZaSapun;

	public GameObject novcicEfekat;

	public CoinsKontroler kontrolaNovcica;

	public GameObject Hand1;
	public GameObject Hand2;
	private bool washed = false;
	private bool activateHand = false;
	/// <summary>
	/// Delay before a hint reappears: 5 s for the first, 11 s afterwards.
	/// </summary>
	private float timeStep = 5.0f;

	
	public bool VratiDaLiJensapunjan(){
		return nasapunjan;
	}

	void PodigniModelZaTushiranje(){
		podModel.PodesiModelIznadTushiranje ();
	}

	void PodesiModel(){
		podModel.PodesiModelTusiranje ();
	}

	void OnEnable()
	{
		novcicEfekat.SetActive (false);
		dressCharacter.DisableAllEllements ();
		washed = false;
		DeactivateHands ();
		StartCoroutine("ScheduleHandActivation");
		dodatiNovcicZaTusiranje = false;
		dodajNovciceZaSapun = false;
		PoceoSapun = false;
		PoceoTus = false;
		vodaTus.SetActive (false);
		nasapunjan = false;
		SundjerVan = false;

	
		// Sets the scene's ambient light to white.
		RenderSettings.ambientLight = Color.white;

		logicKupatilo.GetActiveData ();

		PodesiModel ();

		// Start poses are stored so that a release and OnDisable can put the soap and shower back.
		pocetnaPozSapun = SapunCeoTransform.position;
		pocetRot = SapunCeoTransform.rotation;
		pocetnaPozTus = TusCeoTransform.position;

		animacije.PustiIdle ("tusiranjeSoba");

		// Dirty means cleanliness energy below 10; coin rewards require it.
		if (energije.VratiEnergijuCistoce () < 10) {
			prljavJe = true;
		} else {
			prljavJe = false;
		}
	}

	void OnDisable()
	{
		// Destroy is deferred until the end of the frame, so the children keep their indexes while
		// the loop runs.
		dressCharacter.GetActiveData ();

		if (drzacPene != null) {
			if (drzacPene.childCount > 0) {
				for (int i = 0; i < drzacPene.childCount; i++) {
					if (drzacPene.GetChild (i) != null) {
						Destroy (drzacPene.GetChild (i).gameObject);
					}
				}
			}
		} else {
			nasapunjan = false;
		}

		SapunCeoTransform.position = pocetnaPozSapun;
		SapunCeoTransform.rotation = pocetRot;

		TusCeoTransform.position = pocetnaPozTus;
	}

	// Use this for initialization
	void Start ()
	{
		Sirina = Screen.width;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PoceoSapun) {
			Vector3 s = SapunCeoTransform.position;

			// Projects the pointer from the main camera at depth 86.38 and places the soap at z
			// 66.3, keeping only x and y.
			Vector3 p = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 86.38271f));
			float x = p.x;
			float y = p.y;

			SapunCeoTransform.position = new Vector3 (x, y, 66.29999f);

			Quaternion rr = Quaternion.Euler (90, 45, 0f);


			// Picks one target pose when the soap is outside the foam area and one of two inside
			// it, split at x = 1; a Lerp of 0.1 per frame eases the soap toward that pose.
			if (SundjerVan) {
				rr = Quaternion.Euler (348.6f, 191.2015f, 90.00001f);
			} else if (SapunCeoTransform.position.x < 1f) {
				rr = Quaternion.Euler (349.7001f, 199.9f, 102.6f);
			} else {
				rr = Quaternion.Euler (341.4028f, 149.5203f, 98.85759f);
			}





			SapunCeoTransform.rotation = Quaternion.Lerp (SapunCeoTransform.rotation, rr, 0.1f);

			// A rough speed value: moving 0.2 units in a 0.02 s frame gives 0.05 × 10 = 0.5; only
			// a value above zero is checked.
			brzinaKretanja = 0.05f * Vector3.Distance (SapunCeoTransform.position, s) / Time.deltaTime;

			if (SapunCeoTransform.position.x > -4.5f && SapunCeoTransform.position.x < 4.5f &&
			   SapunCeoTransform.position.y > minVisinaPena && SapunCeoTransform.position.y < maxVisinaPena) {
				brojac++;

				// For example, frames 10, 20 and 30 spawn foam if the soap moved and fewer than
				// 100 pieces exist.
				if (brojac % 10 == 0 && brzinaKretanja > 0 && drzacPene.childCount < 100) {
					SundjerVan = false;
					int kojaPenica = Random.Range (0, 4);

					GameObject pena = Instantiate (penaPrefab [kojaPenica], new Vector3(SapunCeoTransform.position.x, SapunCeoTransform.position.y, drzacPene.position.z), rr);
					pena.transform.parent = drzacPene;
					// Shifts the foam down by 8 and onto the holder's z plane.
					pena.transform.position = new Vector3 (pena.transform.position.x, pena.transform.position.y -8f, drzacPene.transform.position.z);


					float rndScale = Random.Range(3.5f, 4.5f);
					pena.transform.GetChild(0).localScale = new Vector3(rndScale,rndScale,rndScale);

					// Sound 29 loops while foaming; it stops when the soap leaves the area and on
					// release.
					kontrolaZvuka.PustiLoop (29);

				}

			} else {
				SundjerVan = true;
				kontrolaZvuka.ZaustaviJedanZvuk (29);
			}

		} else if (PoceoTus) {

			Vector3 p = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 124.9336f));
			float x = p.x;

			// Keeps the shower within x -6 to 6 and y -3 to 3 at z 108.3.
			float clampX = Mathf.Clamp (x, -6f, 6f);

			float y = p.y;
			float clampY = Mathf.Clamp (y, -3f, 3f);

			TusCeoTransform.position = new Vector3 (clampX, clampY, 108.3f);
		}

		// Escape first dismisses Chartboost, then closes the share screen if it is active, and
		// otherwise returns to the bathroom room.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");

				}
			} else if (GameObject.Find ("7ShareSlikeEkran") != null &&
			          GameObject.Find ("7ShareSlikeEkran").activeInHierarchy) {
				if (GameObject.Find ("TakeScreenShotDrugeScene") != null) {
					GameObject.Find ("TakeScreenShotDrugeScene").SendMessage ("UgasiShareEkran", "dsds");

				}
			} else {
				UpaliKupatiloSobu ();
			}
		}

		if (Input.GetMouseButtonDown(0) && !OnemoguciKlik) {
			// Any press hides the hints and stops their schedule; the release starts it again.
			DeactivateHandAndStopSchedule();

			PozicijaMisPocetna = Input.mousePosition;

			// Nadjemo na koji objekat je pritisnuto		
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition); // Treba samo jednom 
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition); // Za tipke i sl.

			// Scene objects are considered only when no HUD object was hit.
			if (rez2dKamera == string.Empty) {
				if (rez3dKamera == "Sapunce") {

					pocetnaPozSapun = SapunCeoTransform.position;
					pocetRot = SapunCeoTransform.rotation;

					kontrolaZvuka.ZaustaviSveZvuke ();
					PoceoSapun = true;
					PoceoSapunF ();




				} else if (rez3dKamera == "TUSSS") {
					pocetnaPozTus = TusCeoTransform.position;

					kontrolaZvuka.ZaustaviSveZvuke ();
					PoceoTus = true;
					PodigniModelZaTushiranje ();
					PranjeKrece(); 	
					vodaTus.SetActive (true);
					kontrolaZvuka.PustiLoop (30);


				} else if (rez3dKamera == string.Empty && nasapunjan == false) { //Posle slucajnog klika
					// A press on empty space before soaping starts following only if it is still
					// held 0.3 s later.
					StartCoroutine ("CekajPaPokreniPratiGlavom");
					drziPristisnuto = true;

				}
			} else { //ovo je 2d kamera
				
				AnimacijaDugmeta (rez2dKamera, 0); // i ono drzi pritisnuto.
			}
		} else if (Input.GetMouseButtonUp (0) && !OnemoguciKlik) {
			StartCoroutine("ScheduleHandActivation");
			

			PozicijaMisKrajnja = Input.mousePosition;


			string rezUp2d = RaycastFunct2DCamera (Input.mousePosition);
			string rezUp3d = RaycastFunct3DCamera (Input.mousePosition);




			if (drziPristisnuto) {
				// Cleared on every release, so a tap shorter than 0.3 s never starts finger
				// following.
				drziPristisnuto = false;
			}

			if (rez2dKamera == string.Empty) {
				if (PoceoSapun) {
					PoceoSapun = false;

					SapunCeoTransform.position = pocetnaPozSapun;
					SapunCeoTransform.rotation = pocetRot;


					// Counts as soaped as soon as any foam exists.
					if (drzacPene.childCount > 0) {
						nasapunjan = true;
					}

					kontrolaZvuka.ZaustaviJedanZvuk (29);
					CancelInvoke ("ProveriSapunZa4Sek");
					animacije.ResetujIdleBrojace ();
					animacije.PustiIdle ("Zavrsio Sapun");
				} else if (PoceoTus) {
					PoceoTus = false;

					PodesiModel ();
					TusCeoTransform.position = pocetnaPozTus;

					vodaTus.SetActive (false);
					kontrolaZvuka.ZaustaviJedanZvuk (30);


					// Washed only if every foam piece is gone and the character was soaped;
					// otherwise the shower just stops.
					if (drzacPene.childCount <= 0 && nasapunjan) {
						nasapunjan = false;
						PranjeOpran ();
					} else {
						PranjeStao ();
					}


				} else if (pratiGlavom) {
					Debug.Log("kraj pratiGlavom");
					pratiGlavom = false;
					animacije.PustiIdle ("PratioGlavom");
				} else if (rez3dKamera == rezUp3d) {
					// ovde se nalazi kod za klik na 3d objekat
					Debug.Log("Poziva klik na 3d objekat");
					KlikNa3DObjekat (rezUp3d); // ovde ga pozovi

				}
			} else {
				if (rez2dKamera == rezUp2d) {
					KlikNa2DObjekat (rezUp2d);
				}
				AnimacijaDugmeta (rez2dKamera, 1); 
			}
		} 




		if (drziPristisnuto) {
			Vector2 pozUsta = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 p = HudCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 117.5f));
			Vector2 pozMis = new Vector2 (p.x, p.y);

			Debug.Log ("pozUsta : " + pozUsta.x.ToString());
			Debug.Log ("pozMis : " + pozMis.x.ToString ());

			// For example, a pointer 3 units right of the mouth sends 2 to the horizontal follow.
			float razlikaX = pozMis.x - pozUsta.x;
			float razlikaY = pozMis.y - pozUsta.y;

			Debug.Log ("X: " + razlikaX);
			Debug.Log ("Y: " + razlikaY);

			animacije.PratiPrstVod (razlikaX / 1.5f);
			animacije.PratiPrstUsp (razlikaY / 1.5f);
		} else { //DODAVANJE NOVCICA
			// Checked every frame, but the flags limit each reward to once per enable. Soaping
			// needs more than 35 foam pieces in the big variant and more than 20 otherwise.
			if (PoceoTus) {
				if (drzacPene.childCount <= 0 && prljavJe && nasapunjan && dodatiNovcicZaTusiranje == false) {
					dodatiNovcicZaTusiranje = true;
					DodajNovcice ();
				}
			} else if(PoceoSapun) {
				if(velikoKuceTusiranje){
					if(drzacPene.childCount > 35 && prljavJe && dodajNovciceZaSapun == false) {
						dodajNovciceZaSapun = true;
						DodajNovcice();
					}	
				}
				else
				{ 
					if(drzacPene.childCount > 20 && prljavJe && dodajNovciceZaSapun == false) {
						dodajNovciceZaSapun = true;
						DodajNovcice();
					}
				}
			}
		}
	}

	#region Klikovi
	void KlikNa3DObjekat (string imeObjekta)
	{
		if (!Konstante.zabranaKlika) {
			if (imeObjekta == "GlavaColider") {
				// The head reacts to a click only when there is no foam on the character.
				if(drzacPene.childCount == 0)
				{
					Debug.Log("Poziva KlikNaGlavu");
					animacije.KlikNaGlavu();
				}
			}
		}
	}

	void KlikNa2DObjekat (string imeObjekta)
	{
		if (imeObjekta == "CloseDuggme") {
			UpaliKupatiloSobu ();
		} else if (imeObjekta == "ScreenshotDugme") {
			animacije.PustiIdle (string.Empty);
			kontrolaZvuka.PustiZvukInterface (1);
			screenShootKontroler.Slikaj ();
		}  else if (imeObjekta == "DiamondsHolderDugme") {
			animacije.PustiIdle (string.Empty);
			kontrolaZvuka.PustiZvukInterface (1);
			kontrolaProtoka.UpaliShopZaDijamante ();
		} else if (imeObjekta == "CoinsHolderDugme") {
			animacije.PustiIdle (string.Empty);
			kontrolaZvuka.PustiZvukInterface (1);
			kontrolaProtoka.UpaliShopZaCoins ();
		}
	}
	#endregion

	#region Tusiranje i Sapun
	void PoceoSapunF ()
	{
		animacije.TrljaSapunom ();
	}


	void PranjeKrece ()
	{
		animacije.TusiraSe ();
		energije.KrecePranje ();
	}

	void PranjeStao ()
	{
		animacije.PrekinuoTusiranjeIliSapunjanje ();
	}

	void PranjeOpran ()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("SkiniSminkuSkroz");
		}

		animacije.KadSeOkupa ();
		energije.Opran ();
		washed = true;
		DeactivateHands ();
	}
	#endregion

	#region Dodatni novcici
	void DodajNovcice ()
	{
		novcicEfekat.SetActive (true);
		// Each reward adds 10 coins and shows the coin effect.
		kontrolaNovcica.PovecajBrojKoina (10);
	}
	#endregion

	#region Hands
	/// <summary>
	/// Shows Hand2 when the shower is active and the character is soaped, otherwise Hand1; nothing
	/// is shown once the character is washed.
	/// </summary>
	void ActivateHand () {
		if (!washed) {
			if (TusCeoTransform.gameObject.activeInHierarchy && nasapunjan) {
				ActivateHand2 ();
			} else {
				ActivateHand1 ();
			}
		}
	}

	void DeactivateHands () {
		Hand1.SetActive (false);
		Hand2.SetActive (false);
	}

	void ActivateHand1 () {
		Hand1.SetActive (true);
	}

	void ActivateHand2 () {
		Hand2.SetActive (true);
	}

	/// <summary>
	/// Timeline: the hint appears at 5 s, then repeatedly stays 7 s, hides, and reappears after 11
	/// s.
	/// </summary>
	IEnumerator ScheduleHandActivation () {
		timeStep = 5.0f;
		yield return new WaitForSeconds (timeStep);
		timeStep = 11.0f;
		ActivateHand ();
		while (true) {
			yield return new WaitForSeconds (7.0f);
			DeactivateHands ();
			yield return new WaitForSeconds (timeStep);
			ActivateHand ();
		}
	}

	void DeactivateHandAndStopSchedule () {
		DeactivateHands ();
		StopCoroutine ("ScheduleHandActivation");
	}
	#endregion

	#region Upali kupatilo sobu
	void UpaliKupatiloSobu ()
	{
		
		if (GameObject.Find ("Komunikacija") != null) {
			// Calls Reklame on Komunikacija with this room's name before the sounds stop and the
			// bathroom room opens.
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().Reklame ("TusiranjeSoba");
		}

		kontrolaZvuka.ZaustaviSveZvuke ();
		kontrolaZvuka.PustiZvukInterface(0);
		kontrolaProtoka.UpaliSobuKupatilo();
	}
	#endregion

	#region Pomocne funkcije 
	void AnimacijaDugmeta (string arg, int on)
	{
		if (on == 0) {
			

			pom = arg;
		

			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			} 


		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			} 
		}
	}

	string RaycastFunct2DCamera (Vector3 tach)
	{

		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}

	string RaycastFunct3DCamera (Vector3 tach)
	{		
		// Unlike the HUD raycast, this one goes through the main camera and has no distance limit.
		Ray ray = MainCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}

	IEnumerator CekajPaPokreniPratiGlavom ()
	{
		yield return new WaitForSeconds (0.3f);
		// Follows only if the press is still held; the animation argument is 400, 300 or 200,
		// chosen by Konstante.gladanJe first and then by Konstante.smorenJe.
		if (drziPristisnuto) {
			pratiGlavom = true;
			animacije.ZaustaviCekanje (0);

			if (Konstante.gladanJe) {
				animacije.PustiAnimZaPracenjePrstom (400);
			} else if (Konstante.smorenJe) {
				animacije.PustiAnimZaPracenjePrstom (300);
			} else {
				animacije.PustiAnimZaPracenjePrstom (200);
			}
			Debug.Log("Drzi Pritisnuto na Prazno");
		}
	}
	#endregion

}
