/*
 * Tutorial screen that sets kontrolaMajmuni.tutorijal while it is enabled. Clicking
 * xDugmeTutEkran, or pressing Escape when Konstante.Chartboost is not set, switches to screen 3
 * through kontrolaEkrana. The click check compares the press and release hits like the other
 * screens.
 */
using UnityEngine;

public class TutorijalEkran : MonoBehaviour {
    public Camera HudCamera;
    string rez2dKamera;
    public kontrolaEkrana upaliEkran;
    string pom = string.Empty;
    public kontrolaZvukaMajmuni pustiZvuk;
    void Start()
    {
    }
    void OnEnable()
    {
        kontrolaMajmuni.tutorijal = true;
    }
    void OnDisable()
    {
        kontrolaMajmuni.tutorijal = false;
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez4 = RaycastFunct(Input.mousePosition);
            if (rez2dKamera == rez4)
            {
                KlikNaObjekat(rez4);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
        // With Konstante.Chartboost set, Escape only sends the dismiss message and keeps the
        // tutorial open.
        if (Input.GetKeyDown(KeyCode.Escape))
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
                upaliEkran.UpaliEkran(3);
            }
        }
    }
    void KlikNaObjekat(string imeObjekta)
    {
        // The click sound plays for every matching press and release, including misses with an
        // empty name, before the name is checked.
        if (pustiZvuk != null)
            pustiZvuk.PustiZvuk(1);
        if (imeObjekta == "xDugmeTutEkran")
        {
            upaliEkran.UpaliEkran(3);
        }
    }

    /// <summary>
    /// on == 0 stores the name and presses it; any other value releases the stored name.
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


    /// <summary>
    /// Returns the hit collider's name within 30 units, or an empty string on a miss.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit; Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name.ToString();
        }
        else
            return string.Empty;
    }

}
