/*
 * Runs a Facebook login dialog shown over the HUD. While enabled it raises the shared
 * Konstante.dialogActive flag, and each frame it turns touches into button clicks by raycasting
 * from HudCamera. A click counts only when press and release land on the same named object, and
 * the press and release also drive that button's pressed animation. Escape either dismisses a
 * Chartboost overlay or closes all dialogs through kontrolaProtoka.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaceLogInDijalog : MonoBehaviour {

    public Camera HudCamera;
    string rez2dKamera;
    string pom = string.Empty;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// Set on enable and cleared on disable so other code can tell that a dialog is open.
    /// </summary>
    void OnEnable()
    {
        Konstante.dialogActive = true;
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
    }
	
	// Update is called once per frame
	void Update ()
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
                kontrolaProtoka.UgasiSveDijaloge();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string hint2d = RaycastFunct2DCamera(Input.mousePosition);
            // Comparing the release hit with the name stored on press means dragging off a button
            // cancels the click; two misses compare equal as empty strings, but KlikNa2DObjekat
            // matches no button for an empty name and does nothing.
            if (rez2dKamera == hint2d)
            {
                KlikNa2DObjekat(hint2d);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }

	}

    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "LogInButton")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            if (FacebookSve.facebooksve != null)
            {
                FacebookSve.facebooksve.CallFBLogin();
            }
            // The dialog closes after the login branch whether or not FacebookSve.facebooksve
            // exists.
            kontrolaProtoka.UgasiSveDijaloge();
        }
        else if (imeObjekta == "xDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UgasiSveDijaloge();
        }
    }

    /// <summary>
    /// Press stores the name in pom, and release clears the animation on that stored name, so the
    /// arg passed on release is not used.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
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
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
