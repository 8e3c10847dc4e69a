/*
 * Pause screen. Enabling it sets kontrolaMajmuni.pauza, hides the shake effect, pauses loop 0 and
 * stops sound 7. UgasiPauzu undoes this and switches to screen 3 through kontrolaEkrana. Buttons
 * use the same press-and-release click check as the other screens, and Escape resumes unless
 * Konstante.Chartboost is set.
 */
using UnityEngine;

public class PauzaEkranMajmuni : MonoBehaviour
{
    public Camera HudCamera;
    string rez2dKamera;
    public kontrolaEkrana upaliEkran;
    string pom = string.Empty;
    public kontrolaZvukaMajmuni zvuci;
    public GameObject shakeEfekat;
    public GameObject Loader;
    void Awake()
    {
       
    }
    void OnDisable()
    {

    }
    void OnEnable()
    {
        shakeEfekat.SetActive(false);
        if (zvuci != null)
            zvuci.PuzirajLoop(0);
        if (zvuci != null)
            zvuci.ZaustaviZvuk(7);
        kontrolaMajmuni.pauza = true;
    }
    /// <summary>
    /// The bomb sound and the shake effect come back only when a bomb is still active, mirroring
    /// what OnEnable turned off.
    /// </summary>
    void UgasiPauzu()
    {
        kontrolaMajmuni.pauza = false;
        if (zvuci != null)
            zvuci.PustiLoop(0);
        if (kontrolaMajmuni.aktivnaBomba)
        {
            if (zvuci != null)
                zvuci.PustiZvuk(7);
        }
        upaliEkran.UpaliEkran(3);

        if (kontrolaMajmuni.aktivnaBomba)
        {
            shakeEfekat.SetActive(true);
        }
    }
    void Update()
    {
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
                UgasiPauzu();
            }
        }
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
    }
    /// <summary>
    /// The second chain starts with a plain if, so each name is checked against both chains; any
    /// name still matches at most one branch.
    /// </summary>
    void KlikNaObjekat(string imeObjekta)
    {
        if (imeObjekta == "ExitDugme")
        {
            if (zvuci != null)
                zvuci.PustiZvuk(1);
            Loader.SetActive(true);
        }
        else if (imeObjekta == "ResumeDugme1")
        {
            if (zvuci != null)
                zvuci.PustiZvuk(1);
            UgasiPauzu();
        }
        if (imeObjekta == "RestartDugme")
        {
            if (zvuci != null)
                zvuci.PustiZvuk(1);
            // The restart flag is set before the reload so kontrolaMajmuni can tell a restart from
            // a fresh start.
            kontrolaMajmuni.restart = true;
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (imeObjekta == "SoundOnOffDugme")
        {
            // Toggles sound through the static MiniGamesSoundButton instance when it and its
            // component exist, then plays the click.
            if (MiniGamesSoundButton.soundButtonInstance != null)
            {
                if (MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null)
                {
                    MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
                }
            }
            if (zvuci != null)
                zvuci.PustiZvuk(1);
        }
    }

    /// <summary>
    /// Same pattern as the other screens: on == 0 stores the name and presses it; any other value
    /// releases the stored name.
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
    /// Returns the name of the 3D collider hit within 30 units from HudCamera, or an empty string
    /// on a miss.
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
