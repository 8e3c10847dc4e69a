/*
 * Handles input on the index-1 room screen, where the player drags an item whose name contains
 * "Hrana" toward pozicijaUsta and taps HUD buttons. Each frame of a drag moves the item under the
 * pointer and steers the avatar's head through two Animator floats. On release the item is eaten
 * if it is close enough; otherwise it goes back to where it started. Taps are matched by comparing
 * the names hit by a raycast on press and on release. Buttons hand control to
 * KontrolaProtokaKrozEkraneTut, and Escape can skip the tutorial.
 */
using UnityEngine;

public class KuhinjaSobaTut : MonoBehaviour {

    public KontrolaAnimacijaTut animacije;
    public PodesavanjeModela podModela;
    public Camera HudCamera;
    public Camera MainCamera;
    public KontrolaEnergijaTut energije;
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

    /// <summary>
    /// Name of the HUD object hit on press. It is kept until release, so a tap counts only if the
    /// same name is hit both times.
    /// </summary>
    string rez2dKamera;
    string rez3dKamera;

    public GameObject AktivnoDugmeZaSobu;

    public GameObject buubleKuhinja;

    float Sirina;

    /// <summary>
    /// True from press on a "Hrana" item until release. While it is true, Update drags hranaJedna
    /// each frame.
    /// </summary>
    bool poceoHrana = false;
    Vector3 pocetnaPozHrana;
    /// <summary>
    /// Refreshed every frame of a drag, so on release it holds the distance measured at the last
    /// pointer position.
    /// </summary>
    float razdaljinaOdUsta;

    Transform hranaJedna;

    public Transform pozicijaUsta;

    public Animator avatarAnim;

    bool neceDaJede;
    bool prekoGranice;

    /// <summary>
    /// Name of the button pressed last, so that the release animation targets the same object even
    /// if the pointer has moved.
    /// </summary>
    string pom = string.Empty;

    float brzinaKretanja;
    float granica = 1;

    void OnEnable()
    {
        RenderSettings.ambientLight = Color.white;
        PodesiModelIKameru();
        AktivnoDugmeZaSobu.SetActive(true);
    }

    void PodesiModelIKameru()
    {
        PodesiModel();
    }


    void PodesiModel()
    {
        podModela.PodesiModelKuhinja();
    }
    void OnDisable()
    {
        // A drag cut short by disabling the screen returns the item to its start position, so it
        // is not left stranded.
        if (poceoHrana)
        {
            poceoHrana = false;
            hranaJedna.position = pocetnaPozHrana;
        }
        StopCoroutine("ZvukNaHranu");
        StopCoroutine("IspitajDaLiJeKlik");

        if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
    }

    void Start()
    {
        Sirina = Screen.width;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {

			// When the Konstante flag is set, Escape only forwards a message to Komunikacija.
			// Otherwise it skips the tutorial, unless a dialog such as the sleep timer has set
			// dialogActive.
			if (Konstante.Chartboost)
			{
				if (GameObject.Find ("Komunikacija") != null)
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else
			{
				if (!Konstante.dialogActive)
				{
					kontrolaProtokaKrozEkrane.PreskociTutorijal ();
				}
			}
        }

            if (Input.GetMouseButtonDown(0))
            {
                rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
                rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

                AnimacijaDugmeta(rez2dKamera, 0);
                if (rez2dKamera != string.Empty)
                {
                    // Any HUD hit whose name contains "Hrana" starts a drag. The item is looked up
                    // by name, so with duplicate names GameObject.Find decides which one moves.
                    if (rez2dKamera.Contains("Hrana"))
                    {
                    buubleKuhinja.SetActive(false);
                        hranaJedna = GameObject.Find(rez2dKamera).transform;
                        pocetnaPozHrana = hranaJedna.position;
                    poceoHrana = true;
                        PoceoJeHranu();
                    }
                }
            }

        if (poceoHrana)
        {
            // The item is placed 10 units in front of HudCamera under the pointer.
            hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));




            Vector2 pozUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector3 pozKlika = HudCamera.ScreenToWorldPoint(Input.mousePosition);

            Vector2 pozMisa = new Vector2(pozKlika.x, pozKlika.y);



            // The pointer offset from the mouth drives the head. Example: pointer 0.75 right of
            // and 0.3 above the mouth gives horizontal −0.5 and vertical 0.2.
            float pxGlava = pozMisa.x - pozUsta.x;
            float pyGlava = pozMisa.y - pozUsta.y;
           


            razdaljinaOdUsta = Vector2.Distance(pozUsta, pozMisa);

            avatarAnim.SetFloat("PozicijaGlaveVodoravno", (pxGlava / -1.5f));
            avatarAnim.SetFloat("PozicijaGlaveUspravno", (pyGlava / 1.5f));
        }
        

        // The drag block above runs earlier in the same frame, so the distance used here is
        // already up to date at release.
        if (Input.GetMouseButtonUp(0))
            {
                string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
                string rez3dKameraUp = RaycastFunct3DCamera(Input.mousePosition);

                if(poceoHrana)
                {
                // A drag always ends here on release, and no button click is processed on the same
                // release.
                ZavrshioJeHranu();
                poceoHrana = false;
                }
                else if (rez2dKamera != string.Empty)
                {
                    if (rez2dKamera == rez2dKameraUp)
                    {
                        KlikNa2DObjekat(rez2dKameraUp);
                    }
                }

            AnimacijaDugmeta(rez2dKamera, 1);
            }
    }

    void PoceoJeHranu()
    {
        
        animacije.ZaustaviCekanja();
        // Stops waiting animations and sets BrojAnimacije to 500 while the item is held.
        avatarAnim.SetInteger("BrojAnimacije", 500);

        Debug.Log("PoceoJeHranu " + GameObject.Find(rez2dKamera).gameObject.name);
        hranaJedna = GameObject.Find(rez2dKamera).transform;
        pocetnaPozHrana = hranaJedna.position;
    }

    void ZavrshioJeHranu()
    {
        Debug.Log("razdaljina je: " + razdaljinaOdUsta);
        // Eaten only when released within 0.85 units of the mouth, for example 0.6. At 1.2 the
        // item returns to its start and the hungry idle plays again.
        if (razdaljinaOdUsta < 0.85f)
        {

            if (hranaJedna.name.Contains("Hrana"))
            {
                animacije.JedeKrace();

                Debug.Log("PojeoJeHranu generishi drugu ako ima");
                hranaJedna.gameObject.SetActive(false);
                // The item is deactivated rather than moved back, so each item can be eaten once.
                energije.PojeoHranuTut();
            }
          
        }
        else
        {
           
            animacije.PustiIdle("GladanPanda");
            hranaJedna.position = pocetnaPozHrana;
            Debug.Log("NijePojeoHranu");

        }

        neceDaJede = false;

    }

    void KlikNa3DObjekat (string imeObjekta)
    {
        Debug.Log ("Kuhinja Soba klika na : " + imeObjekta);
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // Sound 0 plays for every matched HUD click, including names that match neither branch.
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        if (imeObjekta == "KupatiloSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if(imeObjekta == "SkipDugme")
        {
            if (GameObject.Find ("Komunikacija") != null)
            {
                GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "skip_tutorijal_kuhinja");
            }
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        // on 0 means press and on 1 means release. Release ignores arg and uses the name stored on
        // press.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Only the name of the hit is returned, or an empty string when nothing lies within 30
        // units. Callers work by object name throughout.
        Ray raytouch = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(raytouch, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray raytouch = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(raytouch, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
