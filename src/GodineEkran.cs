/*
 * Drives a screen where the player picks a birth year on a SnapujSlider and a gender on a
 * draggable toggle, then saves the year, passes both on and shows a loader. Input is read every
 * frame. A press raycasts the HUD camera to find a named object, and a release on that same object
 * triggers its click. A press on TogglePol starts a drag. After release the toggle glides to one
 * end, and reaching it sets trenutniPol and the matching gender objects. PodesiGodineIPol is the
 * shared exit step used by Escape, the close button and the OK button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GodineEkran : MonoBehaviour
{
    public Camera HudCamera;
    string rez2dKamera;

    Vector3 pocetnaPozicijaMis;
    float vremeKlika;

    public AudioSource dugme;

    public GameObject loaderGame;

    public SnapujSlider slider;
    bool dragSlider;
    bool returnSlider;
    bool goToLeft;

    public GameObject aktivanNeutralniPol;
    public GameObject aktivanMuskiPolGame;
    public GameObject aktivanZenskiPolGame;

    public GameObject toggleGame;
    
    /// <summary>
    /// Gender code sent by PodesiGodineIPol: 1 after the toggle settles left, 2 after it settles
    /// right; starts as 2.
    /// </summary>
    int trenutniPol = 2;


    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Escape either dismisses the Chartboost overlay through Komunikacija or, when that flag
        // is off, saves year and gender and leaves like the OK button.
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
                PodesiGodineIPol();
                loaderGame.SetActive(true);
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

            if(rez2dKamera == "TogglePol")
            {
                // The press time lets the release tell a quick tap from a drag.
                vremeKlika = Time.realtimeSinceStartup;
                pocetnaPozicijaMis = Input.mousePosition;
                returnSlider = false;
                dragSlider = true;
            }
        }else if (Input.GetMouseButton(0))
        {
            if (dragSlider)
            {
                // Follows the pointer's world X through the main camera, clamped to the toggle's
                // ±0.791 track with Y held fixed.
                var position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
                float posX = position.x;

                posX = Mathf.Clamp(posX, -0.791f, 0.791f);
                toggleGame.transform.localPosition = new Vector3(posX, 1.744f, 0f);

            }
        }else if (Input.GetMouseButtonUp(0))
        {
            

            if (dragSlider)
            {
                dugme.Play();

                // A release within 0.15 s counts as a tap and flips the toggle: from gender 1 it
                // heads right, otherwise left. A slower release snaps to the half it was dropped
                // on, e.g. x = 0.3 goes right.
                if (Time.realtimeSinceStartup - vremeKlika < 0.15f)
                {
                    if(trenutniPol == 1)
                    {
                        goToLeft = false;
                    }else
                    {
                        goToLeft = true;
                    }
                }
                else
                {
                    if(toggleGame.transform.localPosition.x > 0)
                    {
                        goToLeft = false;
                    }else
                    {
                        goToLeft = true;
                    }
                }

                dragSlider = false;
                returnSlider = true;
            }

            string rez2dKameraNew = RaycastFunct2DCamera(Input.mousePosition);

            // A click fires only when press and release hit the same object, so sliding off a
            // button cancels it.
            if (rez2dKamera == rez2dKameraNew)
            {
                KlikNa2DObjekat(rez2dKameraNew);
            }

            // Clears the pressed animation on the object remembered at press time, whatever the
            // release hit.
            AnimacijaDugmeta(rez2dKamera, 1);
            


        }

        // Moves the toggle 0.2 units per frame toward its target end. The 0.79 threshold ends the
        // glide just inside 0.791. Arriving right selects gender 2, arriving left selects 1.
        if (returnSlider)
        {
            if (!goToLeft)
            {
                toggleGame.transform.localPosition = Vector3.MoveTowards(toggleGame.transform.localPosition, new Vector3(0.791f, 1.744f, 0f), 0.2f);
                if (toggleGame.transform.localPosition.x > 0.79f)
                {
                    returnSlider = false;
                    
                    ScrollZenskiPol();
                }
            }else
            {
                toggleGame.transform.localPosition = Vector3.MoveTowards(toggleGame.transform.localPosition, new Vector3(-0.791f, 1.744f, 0f), 0.2f);
                if (toggleGame.transform.localPosition.x < -0.79f)
                {
                    returnSlider = false;
                    ScrollMuskiPol();
                }
            }
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        // Close and OK both save and show the loader; only OK plays the click sound here.
        if (imeObjekta == "xDugme")
        {
            PodesiGodineIPol();
            loaderGame.SetActive(true);
        }
        else if (imeObjekta == "OkDugme")
        {
            dugme.Play();

            PodesiGodineIPol();
            loaderGame.SetActive(true);
        }
        else if (imeObjekta == "StrelicaDoleDugme")
        {
            dugme.Play();
            slider.KlikStrelicaDole();
        }
        else if (imeObjekta == "StrelicaGoreDugme")
        {
            dugme.Play();
            slider.KlikStrelicaGore();
        }
        else if (imeObjekta == "DugmeMuskiPol")
        {
            
        }
        else if (imeObjekta == "DugmeZenskiPol")
        {
            
        }
        else if (imeObjekta == "PrivacyPolicyDugme")
        {
            dugme.Play();
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "PrivacyPolicy");
            }
        }


    }

    void KlikNaToggle()
    {

    }

    void ScrollMuskiPol()
    {
        trenutniPol = 1;

        aktivanMuskiPolGame.SetActive(true);
        aktivanZenskiPolGame.SetActive(false);
        aktivanNeutralniPol.SetActive(false);

    }

    void ScrollZenskiPol()
    {
        trenutniPol = 2;
        aktivanMuskiPolGame.SetActive(false);
        aktivanZenskiPolGame.SetActive(true);
        aktivanNeutralniPol.SetActive(false);
    }

    void OsveziDugmiceZaPol()
    {
        
    }

    /// <summary>
    /// Takes the year from the slider, stores it under GodishteIgraca and, if a Komunikacija object
    /// exists, sends it the year and gender.
    /// </summary>
    void PodesiGodineIPol()
    {
        int godiste = slider.VratiTrenutnoGodishte();

        Debug.Log("godishte: " + godiste);
        Debug.Log("pol: " + trenutniPol);

        PlayerPrefs.SetInt("GodishteIgraca", godiste);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PosaljiGodineIPol(godiste, trenutniPol);
        }

    }

    string pom = string.Empty;
    /// <summary>
    /// With on equal to 0, stores the pressed name in pom and sets dugmePritisnuto. Any other value
    /// clears it on the stored name and ignores arg, so calls must come as press/release pairs.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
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

    /// <summary>
    /// Casts up to 30 units from the HUD camera through the pointer and returns the hit object's
    /// name, or an empty string on a miss.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        Ray raySc = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        RaycastHit hit;
        if (Physics.Raycast(raySc, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
