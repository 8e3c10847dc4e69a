/*
 * Drives input for the tooth-brushing scene. Each frame, Escape either dismisses an ad through the
 * "Komunikacija" object or shows the loader. A left click is resolved by raycasting from HudCamera
 * on press and again on release; a release over the same collider name as the press counts as a
 * click. The click goes to button handling when the name contains "Dugme" and to character
 * reactions otherwise. The screenshot button hides stvariZaSlikanje before capturing, and OnEnable
 * shows them again.
 */
using System.Security.Cryptography;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class PranjeZubaSobaPosebnaScena : MonoBehaviour
{
    public Camera HudCamera;

    public KontrolaAnimacija animacijePranjeZuba;

    public KontrolaZvuka kojiZvuk;

    /// <summary>
    /// Collider name hit on mouse press; it is compared with the release hit, so dragging off an
    /// object cancels the click.
    /// </summary>
    string rez2dKamera;

    public GameObject[] objektiPranjeZuba;

    public ScreenShotKontroler screenShootKontroler;

    public GameObject[] stvariZaSlikanje;

    /// <summary>
    /// Name of the object whose Animator was set to pressed, kept so that the release clears the
    /// same object even if the pointer moved.
    /// </summary>
    private string pom = string.Empty;

    public GameObject Loader;





    void UkljuciStvariZaPranjeZuba()
    {

    }

    void IskljuciStvariZaPranjeZuba()
    {

    }

    void OnEnable()
    {
        // Re-shows the objects that were hidden for a screenshot.
        for(int i = 0; i < stvariZaSlikanje.Length; i++)
        {
            stvariZaSlikanje[i].SetActive(true);
        }

        Konstante.uPranjeZubaJe = true;

        animacijePranjeZuba.PustiIdle("presao u pranje");
    }

    void OnDisable()
    {
        IskljuciStvariZaPranjeZuba();
    }




    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Konstante.Chartboost)
            {
                //Kad pritisne back button da se skloni Chartboost 
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
                UpaliKupatiloGlavnaScena();
        }


        if (Input.GetMouseButtonDown(0))  //ovde cu da sa klikom proveravam da li je stiklirano nesto hrono....
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);  //sve sto je zvano sa HudCamera
           
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string uok = RaycastFunct2DCamera(Input.mousePosition);
            if (uok.Contains("Dugme"))
            {
                // Press and release must hit the same object. If both miss, the two empty names
                // match and KlikNa3DObjekat receives an empty string, which matches no branch.
                if (rez2dKamera == uok)
                {
                    KlikNa2DObjekat(uok);
                }
            }
            else
            {
                if (rez2dKamera == uok)
                {
                    KlikNa3DObjekat(uok);
                }
            }

            // Passes rez2dKamera, but the release branch of AnimacijaDugmeta ignores its argument
            // and uses pom.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "CloseDugme")
        {
            UpaliKupatiloGlavnaScena();

        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            animacijePranjeZuba.PustiIdle("ScreenshotDugmepranje");
            kojiZvuk.PustiZvukInterface(1);
            ScreenShotKontroler.izPranjaZuba = true;
            // Hidden so they do not appear in the captured image.
            for(int i = 0; i < stvariZaSlikanje.Length; i++)
            {
                stvariZaSlikanje[i].SetActive(false);
            }
            screenShootKontroler.Slikaj();
        }
    }


    void KlikNa3DObjekat(string imeObjekta)
    {
        Debug.Log(imeObjekta);
        if(imeObjekta == "DesnoOkoKoliderZaKlik")
        {
            animacijePranjeZuba.BrknuoUDesnoOko();
        }
        else if(imeObjekta == "LevoOkoKoliderZaKlik")
        {
            animacijePranjeZuba.BrknuoULevoOko();
        }
        else if(imeObjekta == "GlavaKol")
        {
            animacijePranjeZuba.SamoUdaracUGlavu();
        }
        else if(imeObjekta.Contains("GrizZaKlik") || imeObjekta.Contains("UstaKol") || imeObjekta.Contains("komadici"))
        {
            Debug.Log("PipanjeUsta");
            animacijePranjeZuba.PipanjeUsta();
        }

    }

    void UpaliKupatiloGlavnaScena()
    {
        kojiZvuk.PustiZvukInterface(0);
        Loader.SetActive(true);
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>())
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>())
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        // Casts up to 50 units and returns the name of the nearest collider hit, or an empty
        // string on a miss.
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        if (Physics.Raycast(ray, out hit, 50.0f))
        {
            return (hit.transform.name);
        }

        return string.Empty;
    }
}
