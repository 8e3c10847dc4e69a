/*
 * Lets the player confirm a name for the avatar. On enable it hides SkipDugme, pre-fills the input
 * field from PlayerPrefs key imeAvatara, defaulting to "Emma", and focuses the field. A tap on
 * OkDugme, matched by name on press and release, saves the text after a short delay and shows
 * loader.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class NameYourPat : MonoBehaviour {

    public Camera HudCamera;
    
    public InputField inputField;
    string rez2dKamera;

    string imeSlona = "Emma";

    Komunikacija kom;

    public GameObject loader;

    void OnEnable ()
    {
        IskljuciSkipDugme();
        UpaliTastaturu();
    }

    void IskljuciSkipDugme ()
    {
        if (GameObject.Find("SkipDugme") != null)
        {
            // GameObject.Find only returns active objects, so a button that is already hidden is
            // simply left alone.
            GameObject.Find("SkipDugme").SetActive(false);
        }
    }

    void UpaliTastaturu ()
    {
        imeSlona = PlayerPrefs.GetString("imeAvatara", "Emma");

        Debug.Log(imeSlona);
        // A stored empty string leaves the field's existing text unchanged.
        if (!string.IsNullOrEmpty(imeSlona))
        {
            inputField.text = imeSlona;
        }

        inputField.ActivateInputField();
    }


    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
           
            // Escape shows loader without saving the name.
            loader.SetActive(true);
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez2dKameraUp)
            {
                KlikNa2DObjekat(rez2dKameraUp);
            }
        }
    }

   void KlikNa2DObjekat(string imeObjekta)
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        // The 0.1 s wait lets the click sound start before any action. Every matched tap plays the
        // sound, but only OkDugme acts.
        StartCoroutine("SacekajZbogZvukaDugmeta", imeObjekta);

    }    
    
    IEnumerator SacekajZbogZvukaDugmeta (string imeObjekta)
    {
        yield return new WaitForSeconds(0.1f);


        Debug.Log(imeObjekta);

        if (imeObjekta == "OkDugme")
        {

            // Sets the Konstante flag that KontrolaProtokaKrozEkraneTut clears at Start.
            Konstante.omoguciLevelUpPosleTutorijala = true;

            string imeAvatara = inputField.text.ToString();
            if (string.IsNullOrEmpty(imeAvatara))
            {
                // An empty field is saved as "Emma", so imeAvatara is never stored empty by this
                // path.
                imeAvatara = "Emma";
            }
            PlayerPrefs.SetString("imeAvatara", imeAvatara);
            loader.SetActive(true);
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray raytouch = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(raytouch, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
