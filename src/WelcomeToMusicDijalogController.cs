/*
 * Runs the music welcome dialog and marks a dialog as active while it is enabled. Escape closes
 * all dialogs, unless Konstante.Chartboost routes Escape to Komunikacija instead. A press and
 * release on the same HUD object is a click, and both the close and OK buttons close every dialog
 * without animation. Disabling restores Time.timeScale to 1.
 */
using UnityEngine;
using Facebook.Unity;

public class WelcomeToMusicDijalogController : MonoBehaviour
{

    public KontrolaZvuka kontrolaZvuka;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public Camera HudCamera;

    string rez2dKamera;
    string pom = string.Empty;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        Konstante.dialogActive = true;
        
    }

    void OnDisable()
    {
        // Sets time scale back to 1 on every disable, whatever changed it.
        Time.timeScale = 1;
        Konstante.dialogActive = false;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With Konstante.Chartboost set, Escape only asks Komunikacija to dismiss it, and this
            // dialog stays open.
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez4dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez4dKamera)
            {

                KlikNa2DObjekat(rez4dKamera);
            }

            AnimacijaDugmeta(rez2dKamera, 1);
        }

    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // The sound plays for any matching release, even an empty-space one with an empty name.
        kontrolaZvuka.PustiZvukInterface(0);

        if (imeObjekta == "xDugmeMusicDijalog")
        {
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
        else if (imeObjekta == "OKDugme")
        {
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();

        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {

            // Storing the pressed name lets the release clear the same button's "dugmePritisnuto"
            // flag.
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
        RaycastHit hit2d;
        Ray ray2d;

        // The pointer position is offset by 4.71 along z before building the HUD ray. Only hits
        // within 30 units count, and a miss gives an empty string.
        ray2d = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray2d, out hit2d, 30))
        {
            string transformName = hit2d.transform.name;

            return transformName;
        }

        return string.Empty;
    }
}
