/*
 * Handles taps on the index-2 room screen, routing each completed tap either to a HUD button or to
 * a 3D scene object. On press it raycasts from both cameras and animates any pressed HUD button.
 * On release a tap counts only if it hit the same name on press and release, and it goes to the 3D
 * handler only when the press hit no HUD object. Tapping WC_Znak advances the flow once, and the
 * buttons move on to index 3 or skip the tutorial.
 */
using UnityEngine;

public class KupatiloSobaTut : MonoBehaviour
{
    /// <summary>
    /// One-shot guard for the WC_Znak tap. It is also set true in Start, so it resets only when a
    /// new instance starts.
    /// </summary>
    bool jednomPisajUTutorijal = true;

    public KontrolaAnimacijaTut animacije;
    public PodesavanjeModela podModela;
    public Camera HudCamera;
    public Camera MainCamera;
    public KontrolaEnergijaTut energije;
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

    string rez2dKamera;
    string rez3dKamera;

    public GameObject AktivnoDugmeZaSobu;

    /// <summary>
    /// While true, press and release input is ignored entirely.
    /// </summary>
    bool OnemoguciKlik = false;

    bool drziPristisnuto;

    float Sirina;

    string pom = string.Empty;


    void PodesiModelIKameru()
    {
        PodesiModel();
    }

    void PodesiModel()
    {
        podModela.PodesiModelKupatilo();
    }

    /// <summary>
    /// Configures the model for this room through PodesiModelKupatilo, sets white ambient light and
    /// shows this room's button. OnDisable hides the button again.
    /// </summary>
    void OnEnable()
    {
        PodesiModelIKameru();
        RenderSettings.ambientLight = Color.white;
        AktivnoDugmeZaSobu.SetActive(true);
    }

    void OnDisable()
    {
        if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
    }

    void Start()
    {
        Sirina = Screen.width;
        jednomPisajUTutorijal = true;
    }


    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {

			// When the Konstante flag is set, Escape only messages Komunikacija. Otherwise it
			// skips the tutorial, unless dialogActive is set.
			if (Konstante.Chartboost)
			{
				if (GameObject.Find ("Komunikacija") != null)
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}

			}
			else
			{
				if (!Konstante.dialogActive)
				{
					kontrolaProtokaKrozEkrane.PreskociTutorijal ();

				}
			} 
		

        }
        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            if (rez2dKamera != string.Empty)
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
        {
            // Because this is an else-if after the press branch, a press and a release in the same
            // frame are handled as a press only.
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraUp = RaycastFunct3DCamera(Input.mousePosition);
            drziPristisnuto = false;

            // An empty HUD hit on press means the tap belongs to the 3D scene, so the 3D names
            // from press and release are compared instead.
            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == rez3dKameraUp)
                {
                    KlikNa3DObjekat(rez3dKameraUp);
                }
            }
            else
            {
                if (rez2dKamera == rez2dKameraUp)
                {
                    KlikNa2DObjekat(rez2dKameraUp);
                }

                // The release animation runs only for HUD taps, which are the only taps whose
                // press started one.
                AnimacijaDugmeta(rez2dKamera, 1);
            }

        }

    }

    void KlikNa3DObjekat (string imeObjekta)
    {
        Debug.Log(imeObjekta);

       
        // Every 3D tap is ignored while Konstante.zabranaKlika is set.
        if (!Konstante.zabranaKlika)
        {
            if (imeObjekta == "WC_Znak")
            {
                if (!drziPristisnuto && jednomPisajUTutorijal)
                {
                    // Cleared before advancing, so later taps on WC_Znak do nothing.
                    jednomPisajUTutorijal = false;
                    KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
                    kontrolaProtokaKrozEkrane.UpaliSobuGdePisa();
                }
            }
            
        }
        
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // Sound 0 plays on every matched HUD click, even when no branch below matches.
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        if (imeObjekta == "SpavacaSobaDugme")
        {
           
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "SkipDugme")
        {
            if (GameObject.Find ("Komunikacija") != null)
            {
                GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "skip_tutorijal_kupatilo");
            }
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        // on 0 stores the pressed name in pom and sets dugmePritisnuto. Any other value clears it
        // on the stored object.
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
        // Returns the name of the first collider hit within 30 units, or an empty string if there
        // is none.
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
