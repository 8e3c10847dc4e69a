/*
 * Runs a two-stage mouth-cleaning interaction in Unity. A mouse press raycasts from HudCamera and
 * picks up one of two tools by the hit object's name. While a tool is held, Update moves it with
 * the mouse inside a fixed world rectangle, and a forward ray from its tip against colliders named
 * with "UstaKol" drives progress: the tool under SisaljkaCelaTransform feeds PogodjeniZubi (blend
 * shapes 2 to 7 and cistoca), the one under CetkicaCelaTransform spawns foam and feeds IzbeliZube
 * (cistocaA). DaLiSisaljka keeps IzbeliZube idle until the first stage is complete, and finishing
 * means both counters reach their cap of 35. OnEnable loads the starting state from PlayerPrefs
 * and starts a repeating hint cycle, and releasing the mouse returns the tool and restarts the
 * hints.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
public class KontrolaPranjaZuba : MonoBehaviour {

	public KontrolaAnimacija animacijePranjeZuba;
	public CoinsKontroler kontrolaNovcica;
	public KontrolaZvuka kojiZvuk;

	/// <summary>
	/// Threshold for brzinaKretanja. Rising above it flips prekoGranice once, and only the crossing
	/// (not every fast frame) can play sound 3 for the brush; falling back below re-arms it.
	/// </summary>
	float granica = 0.5f;   //veca je ova ne reaguje na pomeranje brzo

	public Camera HudCamera;

	public GameObject penaPasta;

	/// <summary>
	/// Name of the object hit by the raycast at the last mouse press, or string.Empty when nothing
	/// was within range.
	/// </summary>
	private string rez2dKamera;
	/// <summary>
	/// Only one of these two flags is set per press; Update drives a tool only while its flag is
	/// true, and mouse release and OnDisable clear both.
	/// </summary>
	private bool UzeoCetkicu = false;
	private bool UzeoSisaljku = false;

	public Transform CetkicaCelaTransform;
	public Transform SisaljkaCelaTransform;
	public Transform pozicijaUsta;
	public Transform vrhCetkice;
	public Transform vrhSisaljke;
	/// <summary>
	/// Local positions the tools are snapped to at pick-up; on release they are instead placed at
	/// the world pocPozCetkice of zalepiLevoCasa / ZalepiDesnoCasa.
	/// </summary>
	Vector3 pocPozCetkice = new Vector3(-0.07559907f, 0.100782f, 0.5042727f);
	Vector3 pocPozSisaljke = new Vector3(0.01692927f, 0.06528527f, 0.5081598f);
	
	/// <summary>
	/// Captured in OnEnable before any tool moves, and restored on release and in OnDisable.
	/// </summary>
	Quaternion pocetRot, pocetRotSisaljka;
	/// <summary>
	/// One counter shared by both tools, raised on each frame the tip ray hits an "UstaKol"
	/// collider; the brush acts on every 5th such frame and the other tool on every 8th, so the
	/// phase carries over between tools.
	/// </summary>
	int brojac = 0;

	RaycastHit hit;

	float brzinaKretanja;
	bool prekoGranice = false;

	private Komunikacija kom;

	private bool opraozubejednom = false;

	public Transform avatarBlendShape;

	public GameObject efekatKadOpereZube;

	public Transform drzacPene;

	public GameObject okoLevoOriginal;
	public GameObject okoDesnoOriginal;
	public Transform okoLevo;
    public Transform okoDesno;

    public Material strokaMaterijal;
   	public GameObject rukaBack;
	/// <summary>
	/// Static, and mirrored into Konstante.prljaviZubi whenever it is set or cleared.
	/// </summary>
	public static bool prljaviSuMuZubi = false;

	/// <summary>
	/// Filled in PodesiPrljavostZubaNaPocetku; IzbeliZube reuses its r, g, b and changes only the
	/// alpha.
	/// </summary>
	Color pomocnaBoja;
	public GameObject Hand;
	public GameObject HandSisaljka;

	bool activateHand = false;
	bool jesteCetkica = false;

	public Animator sisaljkaAnimator;
	public GameObject efekatSisaljke;

	//Pokazuje kuda ocne da gleda, da se ne zabi u zube
	public float blizinaLookAt;

	/// <summary>
	/// cistoca is the first-stage progress (+2 per PogodjeniZubi step) and cistocaA the brush
	/// progress (+1 per IzbeliZube step); both are clamped to 35, and DaLiJeZavrsioPranjeZuba needs
	/// both at exactly 35.
	/// </summary>
	int cistoca = 0;
	int cistocaA = 0;

	/// <summary>
	/// Per-enable guards so each stage pays DodajNovcice at most once; OnEnable resets both to
	/// false.
	/// </summary>
	bool dodajNovcicPoslePranjaSisaljka;
	bool dodajNovcicPoslePranjaCetkica;


	public GameObject novcicEfekat;

	/// <summary>
	/// Delay before the hint is shown again: 5 s for the first appearance, then 11 s between hiding
	/// and showing.
	/// </summary>
	float timeStep = 5f;


	/// <summary>
	/// Swaps between two eye sets: true shows the static originals, false shows okoLevo/okoDesno,
	/// which Update aims with LookAt while a tool is held.
	/// </summary>
	void PodesiOci(bool original)
	{
		if(original)
		{
			okoLevo.gameObject.SetActive(false);
            okoDesno.gameObject.SetActive(false);
            okoLevoOriginal.SetActive(true);
            okoDesnoOriginal.SetActive(true);
		}
		else
		{
			okoLevo.gameObject.SetActive(true);
            okoDesno.gameObject.SetActive(true);
            okoLevoOriginal.SetActive(false);
            okoDesnoOriginal.SetActive(false);
		}
	}

	/// <summary>
	/// Reads the saved cleanliness with a default of 35. Below 20 the teeth start dirty: both
	/// counters 0, shapes 2 to 7 at weight 0, tint alpha 1, and prviPutSisaljka true. Otherwise
	/// both counters start at 35, shapes at 100 and alpha 0, so the task already counts as
	/// finished. Example: a saved 10 gives the dirty state, a saved 25 the clean one.
	/// </summary>
	void PodesiPrljavostZubaNaPocetku()
	{
		prljaviSuMuZubi = false;
		Konstante.prljaviZubi = false;
		int x = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 35);
		if(x < 20)
		{
			cistoca = 0;
			cistocaA = 0;
			prviPutSisaljka = true;
			Konstante.prljaviZubi = true;
			prljaviSuMuZubi = true;
			Debug.Log("prljaviSuMuZubi=true;");
		}
		else
		{
			cistoca = 35;
			cistocaA = 35;
			prviPutSisaljka = false;
		}
		if(prljaviSuMuZubi)
		{
			// Weight 0 on all six regions makes DaLiSisaljka report the first stage as pending.
			for(int i = 2; i < 8; i++)
			{
				avatarBlendShape.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 0);
			}
			pomocnaBoja = strokaMaterijal.GetColor("_TintColor");
			strokaMaterijal.SetColor("_TintColor", new Color(pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 1f));
		}
		else
		{
			for(int i = 2; i < 8; i++)
			{
				avatarBlendShape.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 100);
			}
			pomocnaBoja = strokaMaterijal.GetColor("_TintColor");
			strokaMaterijal.SetColor("_TintColor", new Color(pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 0f));
		}
	}

	/// <summary>
	/// Shows no hint once the task is finished; otherwise it shows the hint for whichever stage
	/// DaLiSisaljka reports as current.
	/// </summary>
	void ActivateHand()
	{
		if(!DaLiJeZavrsioPranjeZuba())
		{
			if(DaLiSisaljka())
			{
				HandSisaljka.SetActive(true);
			}
			else
			{
				Hand.SetActive(true);
			}
		}
	}
	
	void DeactivateHand()
	{
		HandSisaljka.SetActive(false);
		Hand.SetActive(false);
	}

	/// <summary>
	/// Cycle: wait 5 s, show the hint, then repeat forever hidden after 7 s visible and shown again
	/// after 11 s hidden, until stopped by name.
	/// </summary>
	IEnumerator ScheduleHandActivation()
	{	
		timeStep = 5f;
       
       yield return new WaitForSeconds(timeStep);
		timeStep = 11f;
		ActivateHand();
			
		while(true)
		{
			yield return new WaitForSeconds(7f);
			DeactivateHand();
			yield return new WaitForSeconds(timeStep);
			ActivateHand();
		}
    }

	void DeactivateHandAndStopSchedule()
	{
		DeactivateHand();
		// Stopping by string only affects coroutines started by string, which is how OnEnable and
		// mouse release start this one.
		StopCoroutine("ScheduleHandActivation");
	}

	void Start () 
	{
	}

	/// <summary>
	/// Resets per-enable state. PodesiPrljavostZubaNaPocetku must run before the prljaviSuMuZubi
	/// check below, and the tool rotations are captured here so later resets have a target.
	/// </summary>
	void OnEnable()
	{
		PodesiOci(true);

		DeactivateHand();

		StartCoroutine("ScheduleHandActivation");

		efekatKadOpereZube.SetActive(false);
		dodajNovcicPoslePranjaCetkica = false;
		dodajNovcicPoslePranjaSisaljka = false;

		rukaBack.SetActive(false);
		InvokeRepeating("ZvukKadNijeOpraoZube", 4.2f, 6.3f);
		
		pocetRot = CetkicaCelaTransform.localRotation;
		pocetRotSisaljka = SisaljkaCelaTransform.localRotation;

		// Komunikacija is optional; when it is absent kom stays null and OnDisable skips the
		// Reklame call.
		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		PodesiPrljavostZubaNaPocetku();

		animacijePranjeZuba.PustiIdle("pranje");

		if(prljaviSuMuZubi)
		{
			// Stopped first so at most one delayed demo animation is pending; after 3 s it runs
			// only if the teeth are still dirty.
			StopCoroutine("AnimirajCetkicuEnum");
			StartCoroutine("AnimirajCetkicuEnum", 3f);
		}
		
		
	}

	/// <summary>
	/// Returns both tools to rest, clears held flags and foam, and cancels the repeating invoke so
	/// the next enable starts cleanly.
	/// </summary>
	void OnDisable()
	{
		if(kom != null)
		{
			kom.Reklame("PranjeZuba");
		}
		
		CancelInvoke("ZvukKadNijeOpraoZube");

		UnistiPenu();
		
		UzeoCetkicu = false;
		UzeoSisaljku = false;
		
		if(CetkicaCelaTransform != null)
		{
			CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
			CetkicaCelaTransform.localRotation = pocetRot;
		}

		if(SisaljkaCelaTransform != null)
		{
			SisaljkaCelaTransform.position = ZalepiDesnoCasa.pocPozCetkice;
			SisaljkaCelaTransform.localRotation = pocetRotSisaljka;
		}
	}
	
	float vremePoslednjegZvukaCetkice = -0.1f;
	bool prviPutSisaljka = true;

	// Update is called once per frame
	void Update () 
	{
		if(UzeoCetkicu)
		{	
			Vector3 prethodniMojCetkicaPoz = CetkicaCelaTransform.position;
			// The mouse is projected 17 units in front of HudCamera. The tool follows only while
			// the point lies within x 99..102 and y -2.6..-0.5; outside that it stays where it
			// last was, always at z -8.
			Vector3 mousePosition = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 17));
			float levo = mousePosition.x;
			float desno = mousePosition.y;
			if(desno > -2.6f && desno < -0.5f && levo > 99f && levo < 102f)
			{
				CetkicaCelaTransform.position = new Vector3(levo, desno, -8);
				// Eyes aim 5 units below the tool and blizinaLookAt closer in z.
				Vector3 lookAtTarget = new Vector3(CetkicaCelaTransform.position.x, CetkicaCelaTransform.position.y-5, CetkicaCelaTransform.position.z-blizinaLookAt);
                okoDesno.LookAt(lookAtTarget);
                okoLevo.LookAt(lookAtTarget);
                Debug.DrawLine(okoDesno.position, lookAtTarget, Color.blue);
                Debug.DrawLine(okoLevo.position, lookAtTarget, Color.cyan);
			}

			// Speed is 0.05 × distance moved this frame ÷ frame time. Example: 0.2 units in 0.016
			// s gives 0.05×0.2/0.016 = 0.625, above granica 0.5.
			brzinaKretanja = (0.05f*Vector3.Distance(CetkicaCelaTransform.position, prethodniMojCetkicaPoz) / Time.deltaTime);

			if(!prekoGranice)
			{
				if(brzinaKretanja > granica)
				{
					prekoGranice = true;
					// Extra 0.2 s cooldown so quick repeated crossings do not restart sound 3
					// every frame.
					if (Time.time - vremePoslednjegZvukaCetkice > 0.2f)
					{
						vremePoslednjegZvukaCetkice = Time.time;
						kojiZvuk.PustiZvuk(3);
					}
				}
			}
			else
			{
				if(brzinaKretanja < granica)
				{
					prekoGranice = false;
				}
			}

			Quaternion rot;

			//Rotacija
			if(CetkicaCelaTransform.position.x>99f && CetkicaCelaTransform.position.x<=102.4f)
			{
				if(CetkicaCelaTransform.localPosition.y > 0.083f && CetkicaCelaTransform.localPosition.y < 0.115f)
				{
					if(CetkicaCelaTransform.position.x<101f)
					{
						rot = new Quaternion(-0.6f, -0.7f, 0.4f, 0.1f);
					}
					else
					{
						rot = new Quaternion(-0.7f, -0.7f, 0f, -0.2f);
					}
				}
				else if(CetkicaCelaTransform.localPosition.y > 0.055f && CetkicaCelaTransform.localPosition.y <= 0.083f)
				{
					if(CetkicaCelaTransform.position.x<101f)
					{
						rot = new Quaternion(-0.4f, -0.8f, 0.4f, 0f);
					}
					else
					{
						rot = new Quaternion(-0.7f, -0.5f, 0.3f, -0.4f);
					}
				}
				else
				{
					rot = new Quaternion(-0.6f, -0.7f, 0.2f, -0.2f);
				}
			}
			else
			{
				rot = new Quaternion(-0.6f, -0.7f, 0.2f, -0.2f);
			}

            // Eases toward the target instead of snapping: at 60 fps the factor is about 0.0167×10
            // ≈ 0.17 of the remaining turn per frame.
            CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation, rot, Time.deltaTime * 10);

			Vector3 kameraD = HudCamera.transform.position - vrhCetkice.position;

			// Ray from the brush tip along world +Z. Every 5th hitting frame spawns a foam piece.
			// A collider whose name contains "UstaKol" but matches none of the six exact names
			// still gets foam but does not call IzbeliZube.
			if (Physics.Raycast(vrhCetkice.position, Vector3.forward, out hit))
			{
				Debug.DrawRay(vrhCetkice.position, Vector3.forward * 1000, Color.red);
				if(hit.collider.name.Contains("UstaKol"))
				{
					brojac++;
					if(brojac%5 == 0)
					{
						// Foam takes the current target rotation, is parented to drzacPene so
						// UnistiPenu can remove it, and has its z pinned to the holder's; each
						// region then sets its own random scale and z offset.
						GameObject penaObject = (GameObject) Instantiate(penaPasta, new Vector3(vrhCetkice.position.x,vrhCetkice.position.y,vrhCetkice.position.z), rot);
						penaObject.transform.parent = drzacPene;
						penaObject.transform.position = new Vector3(penaObject.transform.position.x, penaObject.transform.position.y, drzacPene.transform.position.z);
						if(hit.collider.gameObject.name == "UstaKolDoleDesno")
						{
							float skala = Random.Range(0.2f, 0.3f);
							penaObject.transform.localScale = new Vector3(skala, skala, skala);
							penaObject.transform.position = new Vector3(penaObject.transform.position.x, penaObject.transform.position.y, drzacPene.transform.position.z+0.2f);
							IzbeliZube();
						}
						else if(hit.collider.gameObject.name == "UstaKolDoleSredina")
						{
							float skala = Random.Range(0.25f, 0.35f);
							penaObject.transform.localScale = new Vector3(skala, skala, skala);
							penaObject.transform.position = new Vector3(penaObject.transform.position.x, penaObject.transform.position.y, drzacPene.transform.position.z-0.05f);
						
							IzbeliZube();								
						}
						else if(hit.collider.gameObject.name == "UstaKolDoleLevo")
						{
							float skala = Random.Range(0.2f, 0.3f);
							penaObject.transform.localScale = new Vector3(skala, skala, skala);
							penaObject.transform.position = new Vector3(penaObject.transform.position.x, penaObject.transform.position.y+0.1f, drzacPene.transform.position.z+0.2f);
							IzbeliZube();
						}
						else if(hit.collider.gameObject.name == "UstaKolGoreLevo")
						{
							float skala = Random.Range(0.15f, 0.2f);
							penaObject.transform.localScale = new Vector3(skala, skala, skala);
							penaObject.transform.position = new Vector3(penaObject.transform.position.x, penaObject.transform.position.y, drzacPene.transform.position.z);
							
							IzbeliZube();
						}
						else if(hit.collider.gameObject.name == "UstaKolGoreDesno")
						{
							float skala = Random.Range(0.15f, 0.2f);
							penaObject.transform.localScale = new Vector3(skala, skala, skala);
							penaObject.transform.position = new Vector3(penaObject.transform.position.x, penaObject.transform.position.y, drzacPene.transform.position.z);
							IzbeliZube();
						}
						else if(hit.collider.gameObject.name == "UstaKolGoreSredina")
						{
							float skala = Random.Range(0.25f, 0.35f);
							penaObject.transform.localScale = new Vector3(skala, skala, skala);
							penaObject.transform.position = new Vector3(penaObject.transform.position.x, penaObject.transform.position.y, drzacPene.transform.position.z-0.15f);
							
							IzbeliZube();
						}
					}
				}
			}

			// The tip's x/y offset from the mouth, divided by 1.5, drives the mouth animation.
			// Example: a tip 0.3 to the right sends 0.2.
			Vector2 usta2d = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector2 vrhcetkice2d = new Vector2(vrhCetkice.position.x,vrhCetkice.position.y);
	
			float razlikax = vrhcetkice2d.x-usta2d.x;
			float razlikay = vrhcetkice2d.y-usta2d.y;

			animacijePranjeZuba.PodesiPomeranjeUstaVodoravno(razlikax/1.5f);
			animacijePranjeZuba.PodesiPomeranjeUstaUspravno(razlikay/1.5f);

		}
		
		if(UzeoSisaljku)
		{
			Vector3 prethodniMojCetkicaPoz = SisaljkaCelaTransform.position;

			Vector3 mousePosition = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,17));
			
			float levo = mousePosition.x;
			float desno = mousePosition.y;
			
			
			// Same following logic as the brush, but with a wider rectangle (x 98..102, y
			// -4.6..-0.5); speed is tracked here without any sound.
			if(desno > -4.6f && desno < -0.5f && levo > 98f && levo < 102f)
			{
				SisaljkaCelaTransform.position = new Vector3(levo, desno, -8);
				Vector3 lookAtTarget = new Vector3(vrhSisaljke.position.x, vrhSisaljke.position.y-5, vrhSisaljke.position.z-blizinaLookAt);
                okoDesno.LookAt(lookAtTarget);
                okoLevo.LookAt(lookAtTarget);
                Debug.DrawLine(okoDesno.position, lookAtTarget, Color.blue);
                Debug.DrawLine(okoLevo.position, lookAtTarget, Color.cyan);
			}
			
			brzinaKretanja = (0.05f*Vector3.Distance(SisaljkaCelaTransform.position, prethodniMojCetkicaPoz) / Time.deltaTime);
			
			if(!prekoGranice)
			{
				if(brzinaKretanja > granica)
				{
					prekoGranice = true;
				}
			}
			else
			{
				if(brzinaKretanja < granica)
				{
					prekoGranice = false;
				}
			}

			// Animator input is world x minus 100, so x 99 gives -1 and x 101 gives 1.
			sisaljkaAnimator.SetFloat("PozicijaSisaljka", SisaljkaCelaTransform.position.x - 100f);
		
			Vector3 kameraD = HudCamera.transform.position - vrhSisaljke.position;

			if (Physics.Raycast(vrhSisaljke.position, Vector3.forward, out hit))
			{
				Debug.DrawRay(vrhSisaljke.position, Vector3.forward * 1000, Color.red);
				if(hit.collider.name.Contains("UstaKol"))
				{
					brojac++;
					// Every 8th hitting frame raises the blend shape index for the hit region,
					// following the mapping listed in PogodjeniZubi.
					if(brojac%8 == 0)
					{
						if(hit.collider.gameObject.name == "UstaKolDoleDesno")
						{
							PogodjeniZubi(7);
						}
						else if(hit.collider.gameObject.name == "UstaKolDoleSredina")
						{
							PogodjeniZubi(6);
						}
						else if(hit.collider.gameObject.name == "UstaKolDoleLevo")
						{
							PogodjeniZubi(5);
						}
						else if(hit.collider.gameObject.name == "UstaKolGoreLevo")
						{
							PogodjeniZubi(2);
						}
						else if(hit.collider.gameObject.name == "UstaKolGoreDesno")
						{
							PogodjeniZubi(4);
						}
						else if(hit.collider.gameObject.name == "UstaKolGoreSredina")
						{
							PogodjeniZubi(3);
						}
					}
				}
			}

			Vector2 usta2d = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector2 vrhsisaljke2d = new Vector2(vrhSisaljke.position.x,vrhSisaljke.position.y);
			
			float razlikax = vrhsisaljke2d.x-usta2d.x;
			float razlikay = vrhsisaljke2d.y-usta2d.y;
			
			animacijePranjeZuba.PodesiPomeranjeUstaVodoravno(razlikax/1.5f);
			animacijePranjeZuba.PodesiPomeranjeUstaUspravno(razlikay/1.5f);
		}

		
		// Any press stops the demo animation and the hint cycle and hides the finish effect,
		// whether or not a tool is hit; only the exact names "Cetkica" and "Sisaljka" pick a tool
		// up.
		if(Input.GetMouseButtonDown(0))
		{
			StopCoroutine("AnimirajCetkicuEnum");
			ZavrsiAnimacijuCetkice();
			DeactivateHandAndStopSchedule();

			efekatKadOpereZube.SetActive(false);
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

			if(rez2dKamera == "Cetkica")
			{
				PodesiOci(false);
				// Starts the held tool from a fixed local spot before Update begins moving it with
				// the mouse.
				CetkicaCelaTransform.localPosition = pocPozCetkice;
				StopCoroutine("PustiIdlePranjeZuba");
				CancelInvoke("ZvukKadNijeOpraoZube");
				UzeoCetkicu = true;
				animacijePranjeZuba.PoceoPranjeZuba();
			}
			else if(rez2dKamera == "Sisaljka")
			{
				PodesiOci(false);
				SisaljkaCelaTransform.localPosition = pocPozSisaljke;
				StopCoroutine("PustiIdlePranjeZuba");
				CancelInvoke("ZvukKadNijeOpraoZube");
				UzeoSisaljku = true;
				efekatSisaljke.SetActive(true);
				animacijePranjeZuba.PoceoPranjeZuba();
				kojiZvuk.PustiLoop(9);
			}
			else if(rez2dKamera == string.Empty)
			{
				//Nista nije
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// On release the demo animation (if still dirty) and the hint cycle are restarted.
			// Then the held tool is returned to rest, its foam is destroyed, and completion is
			// checked.
			if(prljaviSuMuZubi)
			{
				StopCoroutine("AnimirajCetkicuEnum");
				StartCoroutine("AnimirajCetkicuEnum", 3f);
			}

			StartCoroutine("ScheduleHandActivation");

			string rez2d = RaycastFunct2DCamera(Input.mousePosition);

			if(UzeoCetkicu)
			{
				kojiZvuk.ZaustaviJedanZvuk(3);
				PodesiOci(true);
				UnistiPenu();
						
				UzeoCetkicu = false;
				CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
				CetkicaCelaTransform.localRotation = pocetRot;

				// Only when both counters are at 35 does release show rukaBack and the finish
				// effect.
				if(DaLiJeZavrsioPranjeZuba())
				{
					rukaBack.SetActive(true);
					animacijePranjeZuba.OpraoZube();
					efekatKadOpereZube.SetActive(true);

					StartCoroutine("ZvukKadSuDobroPraniZubi");
					
				}
				else
				{
					efekatKadOpereZube.SetActive(false);
					StartCoroutine("ZvukKadNijeOpraoZube");
				}

				animacijePranjeZuba.ResetujZubiBrojac();

				animacijePranjeZuba.PustiIdle("pranje3");
			}
			else if(UzeoSisaljku)
			{
				kojiZvuk.ZaustaviJedanZvuk(9);
				PodesiOci(true);
				UnistiPenu();
						
				UzeoSisaljku = false;
				efekatSisaljke.SetActive(false);
				SisaljkaCelaTransform.position = ZalepiDesnoCasa.pocPozCetkice;
				SisaljkaCelaTransform.localRotation = pocetRotSisaljka;

				if(DaLiJeZavrsioPranjeZuba())
				{
					rukaBack.SetActive(true);
					animacijePranjeZuba.OpraoZube();
					efekatKadOpereZube.SetActive(true);

					StartCoroutine("ZvukKadSuDobroPraniZubi");
					
				}
				else
				{
					efekatKadOpereZube.SetActive(false);
					StartCoroutine("ZvukKadNijeOpraoZube");
				}

				animacijePranjeZuba.ResetujZubiBrojac();

				animacijePranjeZuba.PustiIdle("pranje3");
			}
			else if(rez2dKamera == string.Empty)
			{
				//Nista nije
			}
			
		}
	}
	
	/// <summary>
	/// Pays coins at most once, and only when the first stage is complete and prviPutSisaljka is
	/// still true. That flag is true only after a dirty start. The check runs again after 0.3 s, so
	/// a state reached within that delay still pays.
	/// </summary>
	public void ProveriKomadice() 
	{
		Debug.Log("ProveriKomadice");
		if(!DaLiSisaljka() && prviPutSisaljka)
		{
			prviPutSisaljka = false;
			DodajNovcice();
		}
		StartCoroutine("ProveriKomadicePonovo");
	}

	IEnumerator ProveriKomadicePonovo() 
	{
		yield return new WaitForSeconds(0.3f);
		if(!DaLiSisaljka() && prviPutSisaljka)
		{
			prviPutSisaljka = false;
			DodajNovcice();
		}
	}

	IEnumerator ZvukKadSuDobroPraniZubi()
	{
		yield return new WaitForSeconds(0.2f);
	}

	/// <summary>
	/// Switching the effect off and then on within one call re-enables it, which runs its enable
	/// logic again even if it was already active.
	/// </summary>
	public void PrikaziDaSuCistiZubiIPustiZvuk()
	{
		efekatKadOpereZube.SetActive(false);
		animacijePranjeZuba.OpraoZube();
		StartCoroutine("ZvukKadSuDobroPraniZubi");	
		efekatKadOpereZube.SetActive(true);
	}


	IEnumerator ZvukKadNijeOpraoZube()
	{
		yield return new WaitForSeconds(0.6f);
	}
	
	IEnumerator PustiIdlePranjeZuba()
	{
		yield return new WaitForSeconds(2.04f);
	}


	/// <summary>
	/// Both counters are clamped to 35, so equality with 35 means each reached its cap.
	/// </summary>
	public bool DaLiJeZavrsioPranjeZuba()
	{
		bool DaLiJe = false;
		if(cistoca == 35 && cistocaA == 35)
		{
			DaLiJe = true;
		}
		else
		{
			DaLiJe = false;
		}
		Debug.Log("DA LI JE ZAVRSIO PRANJE ZUBA : " + DaLiJe.ToString() + " a cistocaA : " + cistocaA.ToString() + " a cistoca : " + cistoca.ToString());
		return DaLiJe;
	}


	/// <summary>
	/// True while any of blend shapes 2 to 7 is below 100, or while cistoca is below 35 even with
	/// all shapes at 100. Example: all shapes at 100 and cistoca 30 gives true. After a clean start
	/// it gives false.
	/// </summary>
	bool DaLiSisaljka()
	{
		bool DaLi = false;
		float blend1 = 0f;
		
		for(int i = 2; i < 8; i++)
		{
			blend1 = avatarBlendShape .GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(i);
			if(blend1 < 100)
			{
				DaLi = true;
			}
		}

		if(cistoca < 35 && DaLi == false)
		{
			DaLi = true;
		}
		
		return DaLi;
	}


	/// <summary>
	/// Enables the animator on the tool for the current stage and sets "param" false;
	/// ZavrsiAnimacijuCetkice sets it back to true, disables both animators and resets their child
	/// poses.
	/// </summary>
	public void AnimirajCetkicu()
	{
		if(DaLiSisaljka())
		{	
			SisaljkaCelaTransform.gameObject.GetComponent<Animator>().enabled = true;
			SisaljkaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", false);
		}
		else
		{
			CetkicaCelaTransform.gameObject.GetComponent<Animator>().enabled = true;
			CetkicaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", false);
		}
	}

	public void ZavrsiAnimacijuCetkice()
	{
		CetkicaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", true);
		CetkicaCelaTransform.gameObject.GetComponent<Animator>().enabled = false;

		SisaljkaCelaTransform.gameObject.GetComponent<Animator>().SetBool("param", true);
		SisaljkaCelaTransform.gameObject.GetComponent<Animator>().enabled = false;

		SisaljkaCelaTransform.GetChild(0).transform.localPosition = new Vector3(0,0,0);
		SisaljkaCelaTransform.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

		CetkicaCelaTransform.GetChild(0).transform.localPosition = new Vector3(0,0,0);
		// The brush child rests at a fixed tilt rather than at identity, unlike the other tool's
		// child.
		CetkicaCelaTransform.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(350.981f, 25.5979f, 8.2115f));
	}

	IEnumerator AnimirajCetkicuEnum(float t)  
    {
    	yield return new WaitForSeconds(t);
        // The condition is checked after the delay, so cleaning finished in the meantime cancels
        // the demo.
        if(prljaviSuMuZubi && !DaLiJeZavrsioPranjeZuba())
		{
			AnimirajCetkicu();
		}	
    }


    /// <summary>
    /// Unity defers Destroy to the end of the frame, so childCount stays the same during this loop
    /// and every child is visited.
    /// </summary>
    void UnistiPenu()
	{
		if(drzacPene != null)
		{
			if(drzacPene.childCount > 0)
			{
				for(int i = 0; i < drzacPene.childCount; i++)
				{
					Destroy(drzacPene.GetChild(i).gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Returns the name of the first collider the HudCamera ray hits within 30 units, or
	/// string.Empty.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit; 
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);

		if(Physics.Raycast(ray,out hit, 30f))
			return hit.transform.name;

		return string.Empty;
	}

	
	/// <summary>
	/// Does nothing while DaLiSisaljka is true, so this stage can only follow the first one.
	/// </summary>
	void IzbeliZube()
	{
		if(DaLiSisaljka())
		{
			return;
		}

		cistocaA++;
		if(cistocaA > 35)
			cistocaA = 35;

		// Tint alpha fades linearly with progress. Example: cistocaA 7 gives alpha 1 − 7/35 = 0.8,
		// and 35 gives 0.
		strokaMaterijal.SetColor("_TintColor", new Color(pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 1f-((float)cistocaA/(float)35)));
		// The stored value is the truncated average of both counters. Example: cistoca 35 and
		// cistocaA 7 give (42×0.5) = 21.
		int temp = (int)((cistoca + cistocaA)*0.5f);
		GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>().PodesiVrednostCistoceZuba(temp);

		if(cistocaA == 35)
		{
			if(!dodajNovcicPoslePranjaCetkica)
			{
				dodajNovcicPoslePranjaCetkica = true;
				DodajNovcice();
			}
			if(cistoca == 35 && prljaviSuMuZubi)
			{
				
				prljaviSuMuZubi = false;
				rukaBack.SetActive(true);
				Konstante.prljaviZubi = false;
			}
		}
	}

	/// <summary>
	/// Adds 10 to the hit region and 6 to its neighbours in the same row (both neighbours for a
	/// middle region, only the middle one for a side region). Any weight that ends above 40 jumps
	/// to 100. Example: 35 + 10 = 45 becomes 100. An index outside 2 to 7 matches no case, so only
	/// that index changes.
	/// </summary>
	void PogodjeniZubi(int pozicijaKojaJePogodjena)
	{		
		if(!DaLiSisaljka())
			return;

		//Blendshape(3) = Gornji Sredina
		//Blendshape(2) = Gornji Levo
		//Blendshape(4) = Gornji Desno
		//Blendshape(6) = Donji Sredina
		//Blendshape(5) = Donji Levo
		//Blendshape(7) = Donji Desno
		
		float dodatak = 0f;
		float dodatakDesno = 0f;
		int dodatakZubuLevo = 0;
		int dodatakZubuDesno = 0;
		

		int poz = pozicijaKojaJePogodjena;

		switch (poz)
		{
			case 3 : 
				//Desno 2 i 4
				dodatak = 6f;
				dodatakDesno = 6f;
				dodatakZubuLevo = 2;
				dodatakZubuDesno = 4;
				break;
			case 2 : 
				//Desno 3 i 4
				dodatak = 6f;
				dodatakDesno = 0f;
				dodatakZubuLevo = 3;
				dodatakZubuDesno = 4;
				break;
			case 4 : 
				//Desno 2 i 3
				dodatak = 0f;
				dodatakDesno = 6f;
				dodatakZubuLevo = 2;
				dodatakZubuDesno = 3;
				break;
			case 6 : 
				//Desno 5 i 7
				dodatak = 6f;
				dodatakDesno = 6f;
				dodatakZubuLevo = 5;
				dodatakZubuDesno = 7;
				break;
			case 5 : 
				//Desno 6 i 7
				dodatak = 6f;
				dodatakDesno = 0f;
				dodatakZubuLevo = 6;
				dodatakZubuDesno = 7;
				break;
			case 7 : 
				//Desno 5 i 6
				dodatak = 0f;
				dodatakDesno = 6f;
				dodatakZubuLevo = 5;
				dodatakZubuDesno = 6;
				break;
		}

		float blend1 = avatarBlendShape .GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(poz);
		blend1 += 10;

		if(blend1 > 40)
		{
			blend1 = 100;
		}

		avatarBlendShape .GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(poz, blend1);

		if(dodatak > 0)
		{
			blend1 = avatarBlendShape .GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(dodatakZubuLevo);
			blend1 += dodatak;

			if(blend1 > 40)
			{
				blend1 = 100;
			}

			avatarBlendShape .GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(dodatakZubuLevo, blend1);
		}

		if(dodatakDesno > 0)
		{
			blend1 = avatarBlendShape .GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(dodatakZubuDesno);
			blend1 += dodatakDesno;

			if(blend1 > 40)
			{
				blend1 = 100;
			}

			avatarBlendShape .GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(dodatakZubuDesno, blend1);
		}



		// cistoca counts 0, 2, 4, …, so the bands below fire at 14, 20, 26, 30, 32 and 34. Each
		// raises every region to at least 10, 15, 20, 25 or 30, so all regions keep showing
		// progress.
		cistoca += 2;	
		if(cistoca > 12 && cistoca < 16)
		{
			for(int i = 2; i < 8; i++)
			{
				
				blend1 = avatarBlendShape .GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(i);
				 
				if(blend1 < 10)
				{
					avatarBlendShape .GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 10);
					
				}
			}
		}
		else if(cistoca > 18 && cistoca < 22)
		{
			for(int i = 2; i < 8; i++)
			{
				blend1 = avatarBlendShape .GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(i);
				 
				if(blend1 < 15)
				{
					avatarBlendShape .GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 15);
					
				}
			}
		}
		else if(cistoca > 24 && cistoca < 28)
		{
			for(int i = 2; i < 8; i++)
			{
				blend1 = avatarBlendShape .GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(i);
				 
				if(blend1 < 20)
				{
					avatarBlendShape .GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 20);
					
				}
			}
		}
		else if(cistoca > 28 && cistoca < 31)
		{
			for(int i = 2; i < 8; i++)
			{
				blend1 = avatarBlendShape .GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(i);
				 
				if(blend1 < 25)
				{
					avatarBlendShape .GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 25);
					
				}
			}
		}
		else if(cistoca > 31 && cistoca < 35)
		{
			for(int i = 2; i < 8; i++)
			{
				blend1 = avatarBlendShape .GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(i);
				 
				if(blend1 < 30)
				{
					avatarBlendShape .GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 30);
					
				}
			}
		}
		// Going from 34 to 36 clamps the value to 35 and sets all six regions to 100, which ends
		// the first stage in DaLiSisaljka.
		if(cistoca > 35)
		{
			cistoca = 35;
			for(int i = 2; i < 8; i++)
			{
				blend1 = avatarBlendShape .GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(i);
				avatarBlendShape .GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 100);	 
			}
		}

		int temp = (int)((cistoca + cistocaA)*0.5f);
		GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>().PodesiVrednostCistoceZuba(temp);
		if(cistoca == 35)
		{
			if(!dodajNovcicPoslePranjaSisaljka)
			{
				dodajNovcicPoslePranjaSisaljka = true;
				DodajNovcice();
			}
			if(cistocaA == 35 && prljaviSuMuZubi)
			{
				prljaviSuMuZubi = false;
				rukaBack.SetActive(true);
				Konstante.prljaviZubi = false;
			}
		}
	}

	/// <summary>
	/// Shows the coin effect and adds 10 through kontrolaNovcica.
	/// </summary>
	void DodajNovcice()
	{
		novcicEfekat.SetActive(true);
		kontrolaNovcica.PovecajBrojKoina(10);
		StartCoroutine("zvukNovcica");
	}

	

	IEnumerator zvukNovcica()
	{
		yield return new WaitForSeconds(0.3f);
	}	
}
