/*
 * Lets the player pick up makeup brushes and paint onto a face by stamping sprites onto off-screen
 * canvases, then bakes those stamps into textures. A pointer press picks a brush, and while the
 * pointer is held the brush tip is dragged along. On each held frame the tip is ray-cast onto the
 * face mesh, and a colour stamp plus a matching glitter stamp are spawned at the hit UV. On
 * release, SaveTextureToFile renders each canvas through its own camera into novaTekstura and
 * novaTeksturaGlitter, then destroys the stamps. Static flags such as farbanjeAktivno,
 * puderAktivan, tribalAktivno and glitterUpaljen carry the current brush mode between Update and
 * the painting methods.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

/// <summary>
/// TexturePainter script.
/// </summary>

public class TexturePainter : MonoBehaviour {
	public bool[] imaGlitterSenke;
	public bool[] imaGlitterKarmin;
	public Transform brushContainerGlitter;
	public AudioSource[] zvuciSminka;
	public static bool glitterUpaljen = true;
	private string	rez3dKamera;
	private string rez2dKamera;
	public static bool puderAktivan;
	[HideInInspector]public static bool farbanjeAktivno;
	[HideInInspector]public static bool tribalAktivno;
	[SerializeField]
	public Transform vrhCetke;
	[SerializeField]
	public Transform[] vrhoviCetkeSenka;
	[SerializeField]
	public Transform[] vrhoviCetkeRumenilo;
	[SerializeField]
	public Transform[] vrhoviCetkeRuz;
	[SerializeField]
	public Transform vrhBrisanje;
	[SerializeField]
	public Transform vrhPuder;
	[SerializeField]
	public Color[] bojeCetkeSenka;
	[SerializeField]
	public Color[] bojeCetkeRumenilo;
	[SerializeField]
	public Color[] bojeCetkeRuz;
	/// <summary>
	/// Brush category chosen in UzetaCetka: 0 shadow, 1 blush, 2 lipstick, 3 remover, 4 powder.
	/// PreIdle reads it to pick the reaction after release.
	/// </summary>
	private int tipCetke;
	/// <summary>
	/// Zero-based index into the per-category tip and colour arrays. It is -1 for the remover and
	/// powder, which never index those arrays.
	/// </summary>
	private int brojCetke;
	public GameObject brushSingle;
	[SerializeField]
	public Texture2D novaTekstura;
	public Texture2D novaTeksturaGlitter;
	[SerializeField]
	public Material finalniMat;
	[SerializeField]
	public Transform dugme;
	public GameObject brushCursor;
	public Transform brushContainer;
	public Camera sceneCamera;
	public Camera canvasCam;
	public Sprite cursorPaint;
	public Sprite cursorDecal;
	public RenderTexture canvasTexture;
	public RenderTexture canvasTextureGlitter;
	public Material baseMaterial;
	public bool kopiranjeTeksture = true;
	/// <summary>
	/// Scales colour stamps and sets their alpha in DoAction (alpha = brushSize * 2).
	/// </summary>
	private float brushSize = 1.0f;
	[Header("Zechica Animacija")]
	public Animator zechicaAnimator;
	public GameObject podesavanjeKolajdera;
	public GameObject drugiKolajderi;

	private int MAX_BRUSH_COUNT = 1000;
	private Painter_BrushMode mode = 0;
	private Color brushColor;
	private int brushCounter;
	private bool poceoBrisanje = false;
	private Vector3 pomocniSmer = new Vector3(0f,0.005f,1f);
	/// <summary>
	/// Which of the first three maskeSminka objects UkljuciBrisanje hid; 3 means none was active,
	/// so IskljuciBrisanje has nothing to restore.
	/// </summary>
	private int kojaSminka = 3;
	public GameObject[] maskeSminka;
	private GameObject brushObjTribal;
	private GameObject brushObjTribalGlitter;
	public Camera HudCamera;
	public Camera tribaliKamera;
	private int brojDela;
	private bool saving;
	public ScreenShotKontrolerDrugeScene screenShootKontroler;
	public GameObject ShareEkran;
	public GameObject slushanjeObjekat;
	public ParticleSystem parPuder;
	public static bool aaa;
	/// <summary>
	/// True while no brush is held. On release, the brush reaction and texture save run only when
	/// this is false, so a tap that picks nothing saves nothing.
	/// </summary>
	private bool idle = true;
	public Camera virtuCamera;
	public GameObject celaMaska;
	public GameObject Loader;
	public Camera virtuCameraGlitter;
	public static bool usaoUSminkanjeIzDnevne = true;
	public static int usaoUSminkanjeIzKojeScene = 24;
	public GameObject pravoDesnoOko, pravoLevoOko;
	public Transform laznoDesnoOko, laznoLevoOko;
	private bool aktivanKarmin;
	public float blizinaLookAt_Z, blizinaLookAt_Y;
	private Transform cetkaUPrstima;
	/// <summary>
	/// World position of the held brush when it was picked, so PustioCetku can put it back.
	/// </summary>
	private Vector3 pocPozCetke;

	/// <summary>
	/// Called when the remover is picked. It hides the whole mask and the first active one of
	/// maskeSminka 0, 1, 2 (checked in that order), remembering which, so the erase stamps are not
	/// hidden behind it.
	/// </summary>
	void UkljuciBrisanje()
	{
		poceoBrisanje = true;
		celaMaska.SetActive(false);

		if(maskeSminka[0].activeInHierarchy)
		{
			kojaSminka = 0;
			maskeSminka[0].SetActive(false);
		}
		else if(maskeSminka[1].activeInHierarchy)
		{
			kojaSminka = 1;
			maskeSminka[1].SetActive(false);
		}
		else if(maskeSminka[2].activeInHierarchy)
		{
			kojaSminka = 2;
			maskeSminka[2].SetActive(false);
		}
		else
		{
			kojaSminka = 3;
		}
	}

	void IskljuciBrisanje()
	{
		poceoBrisanje = false;

		if(kojaSminka < 3)
			maskeSminka[kojaSminka].SetActive(true);
	}

	/// <summary>
	/// Writes both baked textures as PNG files into a folder under persistentDataPath, creating the
	/// folder first. EncodeToPNG needs both textures to be readable.
	/// </summary>
	void OnDisable()
	{
		if(!Directory.Exists(Application.persistentDataPath+"/EmmaPhotos"))
		{
			Directory.CreateDirectory(Application.persistentDataPath+"/EmmaPhotos");
		}
		byte[] bes = novaTekstura.EncodeToPNG();
		string destination = Application.persistentDataPath+"/EmmaPhotos/tempPhoto.png";
		File.WriteAllBytes (destination, bes);


		byte[] ber = novaTeksturaGlitter.EncodeToPNG();
		string destinationGlitter = Application.persistentDataPath+"/EmmaPhotos/tempPhotoGlitter.png";
		File.WriteAllBytes (destinationGlitter, ber);
	}

	void Start()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","usao_u_makeup_salon");
		}
		parPuder.enableEmission = false;
		Konstante.BioUManikir = true;
	}

	/// <summary>
	/// Parses the brush object's name into category and number. The prefix length is cut off, e.g.
	/// "CetkaSenka3".Substring(10) gives "3", and broj-- makes it index 2. A numbered name without
	/// digits after the prefix makes int.Parse throw. "CetkaRumenilo" is checked before "CetkaRuz",
	/// and neither contains the other.
	/// </summary>
	public void UzetaCetka(string imeCetke)
	{
		idle = false;
		drugiKolajderi.SetActive(false);
		podesavanjeKolajdera.SetActive(true);
		// The string form of StopCoroutine only stops coroutines started with the string form,
		// which is how PreIdle is always started here.
		StopCoroutine("PreIdle");
		Debug.Log("UzetaCetka " + imeCetke);
		int tip = 0;
		int broj = 0;
		if(imeCetke.Contains("CetkaSenka"))
		{
			broj = int.Parse(imeCetke.Substring(10));
			tip = 0;
		}

		else if(imeCetke.Contains("CetkaRumenilo"))
		{
			glitterUpaljen = false;
			broj = int.Parse(imeCetke.Substring(13));
			tip = 1;
		}

		else if(imeCetke.Contains("CetkaRuz"))
		{
			AktiviranKarmin(true);
			broj = int.Parse(imeCetke.Substring(8));
			tip = 2;
		}

		else if(imeCetke == "CetkaSkidanje")
		{
			glitterUpaljen = false;
			broj = 0;
			tip = 3;
		}

		else if(imeCetke == "CetkaPuder")
		{
			glitterUpaljen = false;
			broj = 0;
			tip = 4;
		}

		// Converts the one-based number in the name to an array index. The remover and powder end
		// at -1, which their branches never use.
		broj--;
		zechicaAnimator.SetInteger("brojkaDeoGlave",tip);
		PostaviCetku(tip,broj);
	}

	/// <summary>
	/// Copies the brush colour and, for shadow and lipstick, whether that slot has glitter. The
	/// remover and powder stamp in white.
	/// </summary>
	private void PostaviBojuCetke(int tip, int rBroj)
	{
		if(tip == 0)
		{
			if(imaGlitterSenke[rBroj])
			{
				glitterUpaljen = true;
			}
			else
			{
				glitterUpaljen = false;
			}
			brushColor = bojeCetkeSenka[rBroj];
		}

		else if(tip == 1)
		{
			brushColor = bojeCetkeRumenilo[rBroj];
		}

		else if(tip == 2)
		{
			if(imaGlitterKarmin[rBroj])
			{
				glitterUpaljen = true;
			}
			else
			{
				glitterUpaljen = false;
			}
			brushColor = bojeCetkeRuz[rBroj];
		}

		else
		{
			brushColor = Color.white;
		}
		Debug.Log("Postavio je boju: " + tip + "    " + rBroj + "    " + brushColor);
	}

	/// <summary>
	/// The order here matters. farbanjeAktivno is set first so that PoceoTribal can turn it off
	/// again for shadow slots above index 12. Those slots place a single movable sprite instead of
	/// painting a stroke.
	/// </summary>
	private void PostaviCetku(int tip, int rBroj)
	{
		// Only the powder (tip 4) disables painting. It only drives particles in ProveriPuder.
		farbanjeAktivno = tip < 4;
		puderAktivan = tip == 4;
		tipCetke = tip;
		brojCetke = rBroj;
		if (tipCetke == 0) {
			vrhCetke = vrhoviCetkeSenka [brojCetke];
			if (brojCetke > 12) {
				if(imaGlitterSenke[brojCetke])
				{
					glitterUpaljen = true;
				}
				else
				{
					glitterUpaljen = false;
				}
				// Shadow index 13 loads resource "Tribal14", because PoceoTribal adds one back.
				PoceoTribal(brojCetke);
            }
		} else if (tipCetke == 1) {
			vrhCetke = vrhoviCetkeRumenilo [brojCetke];
		} else if (tipCetke == 2) {
			vrhCetke = vrhoviCetkeRuz [brojCetke];
		} else if (tipCetke == 3) {
			vrhCetke = vrhBrisanje;
			UkljuciBrisanje();
		} else if (tipCetke == 4) {
			vrhCetke = vrhPuder;
		}
		PostaviBojuCetke(tipCetke,brojCetke);
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.A))
		{
		}
		if (Input.GetMouseButtonDown(0))
		{

			UgasiSlusanje("aaa");
			// Names under the pointer at press time are kept so the release can count as a click
			// only if it lands on the same object.
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			// Only 3D objects whose names start with "Cetka" can be grabbed.
			if(rez3dKamera.StartsWith("Cetka"))
			{
				cetkaUPrstima = GameObject.Find(rez3dKamera).transform;
				pocPozCetke = cetkaUPrstima.position;
				UzetaCetka(rez3dKamera);
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			parPuder.enableEmission = false;
			if(!idle)
			{
				// PustioCetku runs before the save coroutine starts, so the painting flags are
				// already cleared when the bake begins a frame later.
				PustioCetku();
				StartCoroutine ("SaveTextureToFile");
			}
			podesavanjeKolajdera.SetActive(false);
			drugiKolajderi.SetActive(true);
			string mouseHit = RaycastFunct3DCamera(Input.mousePosition);
			
			// When both raycasts miss, both names are the empty string and compare equal.
			// KlikNa3DObjekat then matches no branch and does nothing.
			if(mouseHit == rez3dKamera)
			{
				KlikNa3DObjekat(mouseHit);
			}

			string mouseHit2d = RaycastFunct2DCamera(Input.mousePosition);
			
			if(mouseHit2d == rez2dKamera && !ShareEkran.activeInHierarchy)
			{
				KlikNa2DObjekat(mouseHit2d);
			}
		}

		if (Input.GetMouseButton(0))
		{
			if(cetkaUPrstima != null)
			{
				// vrh cetke prati prst, na dubini na kojoj je cetka uzeta
				Vector3 prst = sceneCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, sceneCamera.WorldToScreenPoint(vrhCetke.position).z));
				cetkaUPrstima.position += prst - vrhCetke.position;
			}
			if(puderAktivan)
			{
				ProveriPuder();
			}
			else if(farbanjeAktivno) 
			{
				if (kopiranjeTeksture) 
				{
					DoActionNovi ();
				} 
				else 
				{
					DoAction ();
				}
			}
			else if(tribalAktivno)
			{
				PodesiPozicijuTribala();
			}
			if(aktivanKarmin)
			{
				GledajUKarmin();
			}
		}
	}

	/// <summary>
	/// Spawns the chosen sprite on the main canvas and a copy 20 units to the right on the glitter
	/// canvas. The copy's first child is tinted black when the slot has glitter and white
	/// otherwise, the same colour scheme DoAction uses for glitter stamps.
	/// </summary>
	private void PoceoTribal(int broj)
	{
		idle = false;
		farbanjeAktivno = false;
		tribalAktivno = true;
		zechicaAnimator.SetInteger("brojkaDeoGlave",11);
		Debug.Log("pocinje tribal");
		int vrSmk = broj + 1;
		Vector3 poz = HudCamera.ScreenToWorldPoint(Input.mousePosition);
		poz.z = 0;
		brushObjTribal = (GameObject)Instantiate (Resources.Load ("TexturePainter-Instances/Tribal" + vrSmk.ToString()), poz, Quaternion.identity);
        brushObjTribal.transform.parent = brushContainer;
        Vector3 pozGlitter = new Vector3(poz.x + 20f,poz.y, 0);
		if(glitterUpaljen)
		{
			brushObjTribalGlitter = (GameObject)Instantiate (Resources.Load ("TexturePainter-Instances/Tribal" + vrSmk.ToString()), pozGlitter, Quaternion.identity);
       		brushObjTribalGlitter.transform.parent = brushContainerGlitter;
       		brushObjTribalGlitter.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.black;
		}
		else
		{
			brushObjTribalGlitter = (GameObject)Instantiate (Resources.Load ("TexturePainter-Instances/Tribal" + vrSmk.ToString()), pozGlitter, Quaternion.identity);
       		brushObjTribalGlitter.transform.parent = brushContainerGlitter;
       		brushObjTribalGlitter.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
		}

	}
	private void PodesiPozicijuTribala()
	{
	  	// Only the main sprite follows the pointer when glitter is off. The white glitter copy
	  	// stays where it was spawned.
	  	Vector3 poz = tribaliKamera.ScreenToWorldPoint(Input.mousePosition);
	  	brushObjTribal.transform.position = new Vector3(poz.x,poz.y,0);
	  	if(glitterUpaljen)
	  	{
	  		brushObjTribalGlitter.transform.position = new Vector3(poz.x+20f,poz.y,0);
	  	}
	}
	/// <summary>
	/// Tapping an eye, the whole head or the teeth chooses a reaction index and restarts PreIdle in
	/// tap mode, replacing any reaction already running.
	/// </summary>
	private void KlikNa3DObjekat(string imeObjekta)
	{
		if(imeObjekta == "LevoOkoColl")
		{
			brojDela = 1;
			StopCoroutine("PreIdle");
			StartCoroutine("PreIdle", true);
		}
		else if (imeObjekta == "DesnoOkoColl")
		{
			brojDela = 0;
			StopCoroutine("PreIdle");
			StartCoroutine("PreIdle", true);
		}
		else if (imeObjekta == "GlavaCelaColl")
		{
			brojDela = 2;
			StopCoroutine("PreIdle");
			StartCoroutine("PreIdle", true);
		}
		else if (imeObjekta == "ZubiCeliColl")
		{
			brojDela = 3;
			StopCoroutine("PreIdle");
			StartCoroutine("PreIdle", true);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "ScreenshotDugme")
		{
			if(GameObject.Find("SoundControll") != null)
			{
				GameObject.Find("SoundControll").transform.GetComponent<KontrolaZvuka>().PustiZvuk(7);
			}

			screenShootKontroler.Slikaj();
		}
		else if (imeObjekta == "CloseDugme")
		{
			if(GameObject.Find("SoundControll") != null)
			{
				GameObject.Find("SoundControll").transform.GetComponent<KontrolaZvuka>().PustiZvuk(0);
			}
			Loader.SetActive(true);
		}
	}

	/// <summary>
	/// Returns the name of the first collider within 30 units along the main camera's ray, or
	/// string.Empty on a miss.
	/// </summary>
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + (Vector3.forward*4.71f));
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward*4.71f));
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Ends any drag. It restores the real eyes, clears all three painting flags, puts the brush
	/// back at its pick-up position and starts the post-release reaction.
	/// </summary>
	private void PustioCetku()
	{
		AktiviranKarmin(false);
		farbanjeAktivno = puderAktivan = tribalAktivno = false;
		idle = true;
		if(cetkaUPrstima != null)
		{
			cetkaUPrstima.position = pocPozCetke;
			cetkaUPrstima = null;
		}
		Debug.Log("pustio cetku");
		StartCoroutine("PreIdle",false);

	}

	public void UkljuciSlusanje(string pom)
	{
		StopCoroutine("PreIdle");
		if(!ShareEkran.activeInHierarchy)
			slushanjeObjekat.SetActive(true);
	}

	public void PustiIdle(string pom)
	{
		zechicaAnimator.SetInteger("brojkaDeoGlave",4);
	}

	public void ZaustaviCekanje(int stanje)
	{
	}

	public void UgasiSlusanje(string nesto)
	{
		slushanjeObjekat.SetActive(false);
	}

	private IEnumerator pustiSakasnjenje(float kasnjenje, int zvuk)
    {       
        yield return new WaitForSeconds(kasnjenje);
        zvuciSminka[zvuk].Play();
    }

	/// <summary>
	/// Plays a character reaction, then returns the animator to state 4 after cekanje seconds. When
	/// udarac is false, the reaction depends on the last brush type. When it is true, it depends on
	/// the tapped part in brojDela. Sounds started through pustiSakasnjenje play part-way into the
	/// wait, e.g. 0.8 s into a 2 s wait.
	/// </summary>
	private IEnumerator PreIdle(bool udarac)
	{
		float cekanje = 1f;
		if(!udarac)
		{
			if(tipCetke == 0)
			{
				zechicaAnimator.SetInteger("brojkaDeoGlave",7);
				StartCoroutine(pustiSakasnjenje(0.8f,2));
				cekanje = 2f;
			}
			else if(tipCetke == 1)
			{
				// Random.Range with ints excludes the upper bound, so values 0 to 49 out of 0 to
				// 99 give an even split.
				if(UnityEngine.Random.Range(0,100) < 50)
				{
					zechicaAnimator.SetInteger("brojkaDeoGlave",7);
					StartCoroutine(pustiSakasnjenje(0.8f,2));
					cekanje = 2f;
				}
				else
				{
					zechicaAnimator.SetInteger("brojkaDeoGlave",8);
					zvuciSminka[1].Play();
					cekanje = 1.33f;
				}
			}
			else if(tipCetke == 2)
			{
				zechicaAnimator.SetInteger("brojkaDeoGlave",8);
				zvuciSminka[1].Play();
				cekanje = 1.33f;
			}
			else if(tipCetke == 3)
			{
				zechicaAnimator.SetInteger("brojkaDeoGlave",7);
				StartCoroutine(pustiSakasnjenje(0.8f,2));
				cekanje = 2f;
			}
			else if(tipCetke == 4)
			{
				zechicaAnimator.SetInteger("brojkaDeoGlave",8);
				zvuciSminka[1].Play();
				cekanje = 1.33f;
			}
		}
		else
		{
			// The animator is reset to state 4 and a short wait follows, so a tap during a running
			// reaction first returns to the base state before the new one is set.
			zechicaAnimator.SetInteger("brojkaDeoGlave",4);
			yield return new WaitForSeconds(0.1f);
			if(brojDela == 0)
			{
				zechicaAnimator.SetInteger("brojkaDeoGlave",5);
				StartCoroutine(pustiSakasnjenje(0.4f,6));
				cekanje = 0.84f;
			}
			else if(brojDela == 1)
			{
				zechicaAnimator.SetInteger("brojkaDeoGlave",6);
				StartCoroutine(pustiSakasnjenje(0.4f,6));
				cekanje = 0.84f;
			}
			else if(brojDela == 2)
			{
				zechicaAnimator.SetInteger("brojkaDeoGlave",10);
				zvuciSminka[7].Play();
				cekanje = 1.75f;
			}
			else if(brojDela == 3)
			{
				zechicaAnimator.SetInteger("brojkaDeoGlave",9);
				StartCoroutine(pustiSakasnjenje(0.6f,4));
				cekanje = 1f;
			}
		}
		yield return new WaitForSeconds(cekanje);
		zechicaAnimator.SetInteger("brojkaDeoGlave",4);
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Powder paints nothing. It only turns the particle emission on while the brush tip hits the
	/// face mesh, and off otherwise.
	/// </summary>
	private void ProveriPuder()
	{
		Debug.Log("puder");
		Vector3 uvWorldPosition = Vector3.zero;
		if (HitTestUVPosition(ref uvWorldPosition))
		{
			Debug.Log("puder hit");
		 	parPuder.enableEmission = true;
		}
		else
		{
			parPuder.enableEmission = false;
		}
	}

	private void BaciRay(Vector3 poz)
	{
   		Ray ray = Camera.main.ScreenPointToRay(poz);

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
			if(hit.transform == dugme)
			{
				StartCoroutine ("SaveTextureToFile");
			}
        }
	}

	// Paint function
	private void DoAction()
	{
		// If saving in progress then dont do any logic
		if (saving)
			return;



		// Each stamp is a new sprite under brushContainer. It stays there until a save bakes it
		// into the texture and destroys it.
		Vector3 uvWorldPosition = Vector3.zero;
		if (HitTestUVPosition(ref uvWorldPosition))
		{
			GameObject brushObj;
			if (mode == 0) // paint
			{
				if(tipCetke == 3)
				{
					brushObj = (GameObject)Instantiate (Resources.Load ("TexturePainter-Instances/BrushEntityBrisanje"));
				}
				else
				{
					brushObj = (GameObject)Instantiate (Resources.Load ("TexturePainter-Instances/BrushEntity"));
				brushObj.GetComponent<SpriteRenderer> ().color = brushColor;
				}
				
			} else // decal mode
			{
				brushObj = (GameObject)Instantiate (Resources.Load ("TexturePainter-Instances/DecalEntity"));
			}
			// brushColor was already copied into the sprite above, so this alpha only reaches
			// later stamps. The remover then sets alpha to 1 for the same reason.
			brushColor.a = brushSize*2f;

			brushObj.transform.parent = brushContainer;
			// Remover stamps sit at z -1.55 with a fixed scale of 1.4, whatever the brush size.
			if (tipCetke == 3) {
				brushColor.a = 1f;
				brushObj.transform.localPosition = new Vector3 (uvWorldPosition.x, uvWorldPosition.y, -1.55f);
				brushObj.transform.localScale = Vector3.one*1.4f;
			} else {
				brushObj.transform.localPosition = uvWorldPosition;
				brushObj.transform.localScale = Vector3.one*brushSize;
			}
			GameObject glitterObj;
			// Every stroke also stamps the glitter canvas using the same prefab. The child is
			// white for the remover and for non-glitter colours, and black when glitter is on, at
			// 0.9 of the size of a normal stamp.
			if(tipCetke == 3)
			{
				glitterObj = (GameObject)Instantiate (Resources.Load ("TexturePainter-Instances/BrushEntityBrisanjeGlitter"));
				glitterObj.transform.parent = brushContainerGlitter;
                glitterObj.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
                glitterObj.transform.localPosition = new Vector3 (uvWorldPosition.x, uvWorldPosition.y, -1.55f);
				glitterObj.transform.localScale = Vector3.one*1.4f;
			}
			else if(glitterUpaljen)
			{
				glitterObj = (GameObject)Instantiate (Resources.Load ("TexturePainter-Instances/BrushEntityBrisanjeGlitter"));
				glitterObj.transform.parent = brushContainerGlitter;
				glitterObj.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.black;
				glitterObj.transform.localPosition = uvWorldPosition;
				glitterObj.transform.localScale = new Vector3(0.9f,0.9f,0.9f) * brushSize;
			}
			else
			{
				glitterObj = (GameObject)Instantiate (Resources.Load ("TexturePainter-Instances/BrushEntityBrisanjeGlitter"));
				glitterObj.transform.parent = brushContainerGlitter;
                glitterObj.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
                glitterObj.transform.localPosition = uvWorldPosition;
				glitterObj.transform.localScale = new Vector3(1f,1f,1f) * brushSize;
			}
		}

		brushCounter++;
	}

	private void DoActionNovi()
	{
	}

	private void OnApplicationPause(bool paused)
	{

	}

	// Update Brush appearence in Update. Just a visual. Does not apply to the mesh texture
	void UpdateBrushCursor()
	{
		Vector3 uvWorldPosition = Vector3.zero;
		if (HitTestUVPosition(ref uvWorldPosition) && !saving)
		{
			brushCursor.SetActive(true);
			brushCursor.transform.position = uvWorldPosition + brushContainer.position;
		}
		else
		{
			brushCursor.SetActive(false);
		}

	}



	/// <summary>
	/// Casts from the brush tip's world position away from the camera, up to 200 units, on every
	/// layer except 8. Texture coordinates are only reported for mesh colliders, so any other hit
	/// counts as a miss. The UV is shifted by the canvas camera's orthographic size. For example,
	/// with a size of 0.5, UV (0.75, 0.25) becomes (0.25, -0.25) relative to the canvas centre.
	/// </summary>
	private bool HitTestUVPosition(ref Vector3 uvWorldPosition)
	{
		RaycastHit hit;
		Vector3 cursorPos = vrhCetke.position;
		int layerMask = 1 << 8;
       
		layerMask = ~layerMask;

		Ray ray = sceneCamera.ScreenPointToRay(cursorPos);
		pomocniSmer = (cursorPos - sceneCamera.transform.position);
		if (Physics.Raycast(cursorPos,pomocniSmer, out hit, 200, layerMask))
		{
			MeshCollider meshCollider = hit.collider as MeshCollider;
			if (meshCollider == null || meshCollider.sharedMesh == null)
			{
				return false;
			}

			Vector2 tCoord = new Vector2(hit.textureCoord.x, hit.textureCoord.y);
			uvWorldPosition.x = tCoord.x - canvasCam.orthographicSize;  //To center the UV on X
			uvWorldPosition.y = tCoord.y - canvasCam.orthographicSize;//To center the UV on Y
			uvWorldPosition.z = 0f;
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Copies canvasTexture into a new RGB24 texture used as the base material's texture. It then
	/// destroys the stamps and clears saving 0.1 s later through ShowCursor.
	/// </summary>
	private void SaveTexture()
	{
		
		brushCounter = 0;

		RenderTexture.active = canvasTexture;
		Texture2D tex = new Texture2D(canvasTexture.width, canvasTexture.height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, canvasTexture.width, canvasTexture.height), 0, 0);
		tex.Apply();
		RenderTexture.active = null;
		baseMaterial.mainTexture = tex;

		foreach (Transform child in brushContainer) {
			Debug.Log ("dest");
			GameObject.Destroy (child.gameObject);
		}

		Invoke("ShowCursor", 0.1f);

	}

	void ShowCursor()
	{
		saving = false;
	}

	// Call this from the UI to set draw mode
	public void SetBrushMode(Painter_BrushMode brushMode)
	{
		mode = brushMode;
		brushCursor.GetComponent<SpriteRenderer> ().sprite = brushMode == 0 ? cursorPaint : cursorDecal;
	}

	// Call this from the UI to sset brush size
	public void SetBrushSize(float newBrushSize)
	{
		brushSize = newBrushSize;
		brushCursor.transform.localScale = Vector3.one * brushSize;
	}

	/// <summary>
	/// Destroy only takes effect at the end of the frame, so each stamp is first moved 200 units
	/// along x to move it away from its painted position straight away. Destroying children while
	/// iterating with foreach is fine because the removal is deferred.
	/// </summary>
	private void ObrisiSveBrusheve(){
		for(int i=0; i < brushContainer.childCount; i++)
        {
			brushContainer.GetChild(i).Translate(200f,0,0);
        }
		foreach (Transform child in brushContainer) {
			GameObject.Destroy (child.gameObject);
		}
		Resources.UnloadUnusedAssets();

	}

	private void ObrisiSveBrusheveGlitter(){
		for(int i=0; i < brushContainerGlitter.childCount; i++)
        {
			brushContainerGlitter.GetChild(i).Translate(200f,0,0);
        }
		foreach (Transform child in brushContainerGlitter) {
			GameObject.Destroy (child.gameObject);
		}
		Resources.UnloadUnusedAssets();

	}

	public void SacuvajNaKraju()
	{
		StartCoroutine("SaveTextureToFileNaKraju");
	}

	/// <summary>
	/// Same bake as SaveTextureToFile without toggling the mask. After the glitter pass it leaves
	/// the scene through VratiSeUScenu.
	/// </summary>
	IEnumerator SaveTextureToFileNaKraju() {

		yield return null;
		
		
		int sqr = 1024;
		virtuCamera.gameObject.SetActive(true);
		virtuCamera.GetComponent<Camera>().aspect=1f;
		virtuCamera.GetComponent<Camera>().targetTexture = canvasTexture;
		virtuCamera.GetComponent<Camera>().Render();
        RenderTexture.active = canvasTexture;
        Texture2D virtualPhoto = new Texture2D(sqr, sqr, TextureFormat.RGB24, false);
        novaTekstura.ReadPixels(new Rect(0, 0, sqr, sqr), 0, 0);
        novaTekstura.Apply();
        RenderTexture.active=null;
        virtuCamera.GetComponent<Camera>().targetTexture=null;
		virtuCamera.gameObject.SetActive(false);
		
		
		ObrisiSveBrusheve();
		yield return null;
		virtuCameraGlitter.gameObject.SetActive(true);
		virtuCameraGlitter.GetComponent<Camera>().aspect=1f;
		virtuCameraGlitter.GetComponent<Camera>().targetTexture = canvasTextureGlitter;
		virtuCameraGlitter.GetComponent<Camera>().Render();
        RenderTexture.active = canvasTextureGlitter;
        Texture2D virtualPhotoGlitter = new Texture2D(sqr, sqr, TextureFormat.RGB24, false);
        novaTeksturaGlitter.ReadPixels(new Rect(0, 0, sqr, sqr), 0, 0);
        novaTeksturaGlitter.Apply();
        RenderTexture.active=null;
        virtuCameraGlitter.GetComponent<Camera>().targetTexture=null;
		virtuCameraGlitter.gameObject.SetActive(false);
		ObrisiSveBrusheveGlitter();
		VratiSeUScenu();

	}

	/// <summary>
	/// Sends a message to the "Komunikacija" object if one exists, then shows the loader.
	/// </summary>
	private void VratiSeUScenu()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("Reklame","IzlazSminkanje");
		}

		int devV = PlayerPrefs.GetInt("VelicinaPande",6);
		Loader.SetActive(true);
	}

	/// <summary>
	/// Bakes the current stamps into the persistent textures. The colour canvas is rendered with
	/// the mask hidden, read back as a 1024 by 1024 square into novaTekstura, and its stamps are
	/// destroyed. After one more frame the same is done for the glitter canvas into
	/// novaTeksturaGlitter. ReadPixels reads the active RenderTexture, so both targets must be at
	/// least 1024 pixels square.
	/// </summary>
	IEnumerator SaveTextureToFile() {

		yield return null;									// Just wait till this frame is rendered and presented.
		// *** The code afterwards is run after the frame has been presented ***

		
		
		int sqr = 1024;
		celaMaska.SetActive(false);
		virtuCamera.gameObject.SetActive(true);
		virtuCamera.GetComponent<Camera>().aspect=1f;
		virtuCamera.GetComponent<Camera>().targetTexture = canvasTexture;
		virtuCamera.GetComponent<Camera>().Render();
		
		
          RenderTexture.active = canvasTexture;
        Texture2D virtualPhoto = new Texture2D(sqr, sqr, TextureFormat.RGB24, false);
        novaTekstura.ReadPixels(new Rect(0, 0, sqr, sqr), 0, 0);
        novaTekstura.Apply();
        RenderTexture.active=null;
        virtuCamera.GetComponent<Camera>().targetTexture=null;
		virtuCamera.gameObject.SetActive(false);
		
		// The mask comes back on here even after a remover stroke. IskljuciBrisanje at the end
		// then re-shows the specific makeup mask that had been hidden.
		celaMaska.SetActive(true);
		
		ObrisiSveBrusheve();
		
		yield return null;
		virtuCameraGlitter.gameObject.SetActive(true);
		virtuCameraGlitter.GetComponent<Camera>().aspect=1f;
		virtuCameraGlitter.GetComponent<Camera>().targetTexture = canvasTextureGlitter;
		virtuCameraGlitter.GetComponent<Camera>().Render();
		
		
          RenderTexture.active = canvasTextureGlitter;
        Texture2D virtualPhotoGlitter = new Texture2D(sqr, sqr, TextureFormat.RGB24, false);
        novaTeksturaGlitter.ReadPixels(new Rect(0, 0, sqr, sqr), 0, 0);
        novaTeksturaGlitter.Apply();
        RenderTexture.active=null;
        virtuCameraGlitter.GetComponent<Camera>().targetTexture=null;
		virtuCameraGlitter.gameObject.SetActive(false);
		
		
		ObrisiSveBrusheveGlitter();
		if(poceoBrisanje)
		{
			IskljuciBrisanje();
		}

	}

	private void OnEnable()
	{
		AktiviranKarmin(false);
	}

	private void AktiviranKarmin(bool aktivan)
	{
		if(aktivan)
		{
			aktivanKarmin = true;
			pravoDesnoOko.SetActive(false);
			pravoLevoOko.SetActive(false);
			laznoDesnoOko.localPosition = pravoDesnoOko.transform.localPosition;
			laznoDesnoOko.localRotation = pravoDesnoOko.transform.localRotation;
			laznoDesnoOko.localScale = pravoDesnoOko.transform.localScale;
			laznoLevoOko.localPosition = pravoLevoOko.transform.localPosition;
			laznoLevoOko.localRotation = pravoLevoOko.transform.localRotation;
			laznoLevoOko.localScale = pravoLevoOko.transform.localScale;
			laznoDesnoOko.gameObject.SetActive(true);
			laznoLevoOko.gameObject.SetActive(true);
		}
		else
		{
			aktivanKarmin = false;
			pravoDesnoOko.SetActive(true);
			pravoLevoOko.SetActive(true);
			laznoDesnoOko.gameObject.SetActive(false);
			laznoLevoOko.gameObject.SetActive(false);
		}
	}

	private void GledajUKarmin()
	{
		Vector3 tacka= HudCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 17f));
		float pozX = tacka.x;
		float pozY = tacka.y;
		Debug.Log("pozX : " + pozX.ToString() + " pozY : " + pozY.ToString());
		if(pozY < -0.5f && pozY > -4.6f && pozX > 98f && pozX < 102f)
		{
			Vector3 kojaTacka = new Vector3(vrhCetke.position.x, vrhCetke.position.y - blizinaLookAt_Y, vrhCetke.position.z - blizinaLookAt_Z);
			laznoDesnoOko.LookAt(kojaTacka);
			laznoLevoOko.LookAt(kojaTacka);
			Debug.DrawLine(laznoDesnoOko.position, kojaTacka, Color.blue);
			Debug.DrawLine(laznoLevoOko.position, kojaTacka, Color.cyan);
		}
		
	}



}
