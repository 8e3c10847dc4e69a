/*
 * Runs the bedroom step of a tutorial. Tapping the lamp toggles between sleep and waking, and a
 * skip button or Escape leaves the tutorial. A press raycasts both the HUD and the main camera. If
 * the HUD ray hit something, the press is handled as a button; otherwise the release is matched
 * against the 3D hit. Sleep dims the light and blocks 3D clicks until ProbudiAvataraKadaSeNaspava
 * runs. The next lamp tap then relights the room and either opens the naming prompt once or leaves
 * the tutorial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SpavacaSobaTut : MonoBehaviour
{
    public KontrolaAnimacijaTut animacije;
    public PodesavanjeModela podModela;
    public Camera HudCamera;
    public Camera MainCamera;
    public KontrolaEnergijaTut energije;
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

    public GameObject AktivnoDugmeZaSobu;

    private string rez2dKamera;
    private string rez3dKamera;

    /// <summary>
    /// Set while asleep; blocks lamp clicks until Budjenje clears it.
    /// </summary>
    private bool OnemoguciKlik;

    /// <summary>
    /// True while the room is dimmed; KlikNaLampu uses it to choose between sleeping and waking.
    /// </summary>
    private bool UgasenoSvetlo;

    private float Sirina;

    public GameObject[] bubbles;
    public GameObject rukaSpavaca;
    public GameObject upaliNameYourPat;
    public GameObject sleepDijalog;
    public GameObject zajednickoZaSobe;

    void PodesiModelIKameru()
    {
        PodesiModel();
    }

   

    void PodesiModel()
    {
        podModela.PodesiModelSpavaca();

        rukaSpavaca.SetActive(false);
    }

    /// <summary>
    /// Re-applies the sleeper model and clears both flags, so lamp clicks are accepted again on
    /// every activation.
    /// </summary>
    void OnEnable()
    {
        PodesiModelIKameru();
        OnemoguciKlik = false;
        UgasenoSvetlo = false;

        AktivnoDugmeZaSobu.SetActive(true);
    }

    void OnDisable()
    {
        // Restores white ambient light and stops the sleep coroutines, so a dimmed state does not
        // outlive this screen.
        RenderSettings.ambientLight = Color.white;

        StopCoroutine("Zaspi");
        StopCoroutine("ZaspiSam");

        if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
    }

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        Sirina = Screen.width;
    }

    // Update is called once per frame
    void Update()
    {
        // Escape dismisses a Chartboost overlay if flagged; otherwise it skips the tutorial unless
        // a dialog is open.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (!Konstante.dialogActive)
            {
                Debug.Log("ugasi igricu iz Kuhinje");
                kontrolaProtokaKrozEkrane.PreskociTutorijal();
            }
        }   
         
        if (Input.GetMouseButtonDown(0))
        {
            StopCoroutine("ZaspiSam");
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            // A press that misses the HUD leaves rez2dKamera empty, which makes the release route
            // the click to the 3D scene.
            if (rez2dKamera == string.Empty)
            {
                return;
            }
            else
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraNew = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraNew = RaycastFunct3DCamera(Input.mousePosition);

            if (rez2dKamera == string.Empty)
            {
                // Fires only when press and release hit the same 3D object and sleep is not
                // blocking clicks.
                if (!OnemoguciKlik && rez3dKamera == rez3dKameraNew)
                {
                    KlikNa3DObjekat(rez3dKameraNew);
                }
            }
            else
            {
                if (rez2dKamera == rez2dKameraNew)
                {
                    KlikNa2DObjekat(rez2dKameraNew);
                }

                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta == "LampaCol" && !OnemoguciKlik && !Konstante.zabranaKlika)
        {
            Debug.Log("Kliknuo na lampu");
            KlikNaLampu();
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);

        if (imeObjekta == "SkipDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "skip_tutorijal_spavaca");
            }
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }
    }

    void KlikNaLampu()
    {
        // With the light on, a tap starts sleep. With it off, the tap returns the avatar to idle,
        // relights the room and ends this step.
        if (!UgasenoSvetlo)
        {

            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(11);
            StartCoroutine("Zaspi");

            bubbles[0].SetActive(false);
            bubbles[1].SetActive(false);

        }
        else
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(12);

            animacije.PustiIdle("sadsa");
            RenderSettings.ambientLight = Color.white;
            UgasenoSvetlo = false;

            StopCoroutine("Zaspi");

            RenderSettings.ambientLight = Color.white;

            UgasenoSvetlo = false;


            bubbles[0].SetActive(false);
            bubbles[1].SetActive(false);


            // NameYourPet acts as a once-only flag: the first wake-up sets it and shows the naming
            // prompt after 1 s, and later wake-ups leave the tutorial directly.
            if (!PlayerPrefs.HasKey("NameYourPet"))
            {
                PlayerPrefs.SetString("NameYourPet","ssss");
                StartCoroutine("NameYourPet");
                
            }
            else
            {
                kontrolaProtokaKrozEkrane.IzadjiIzTutorijala();
            }

        }
    }

    IEnumerator NameYourPet()
    {
        yield return new WaitForSeconds(1.0f);
        upaliNameYourPat.SetActive(true);
    }

    /// <summary>
    /// Dims the room, marks the light off, blocks clicks and swaps the shared room UI for the sleep
    /// dialog, then ends after one frame.
    /// </summary>
    IEnumerator Zaspi()
    {
        RenderSettings.ambientLight = Color.gray;
        UgasenoSvetlo = true;
        OnemoguciKlik = true;

        animacije.PripremaSpavanja();
        sleepDijalog.SetActive(true);
        zajednickoZaSobe.SetActive(false);

        yield return null; 

    }

    public void ProbudiAvataraKadaSeNaspava()
    {
        StartCoroutine("Budjenje");
    }

    /// <summary>
    /// Restores the room UI, shows the second bubble and unblocks clicks, then returns to idle
    /// after about 1.53 s. UgasenoSvetlo stays true, so the next lamp tap takes the wake branch.
    /// </summary>
    IEnumerator Budjenje()
    {
        sleepDijalog.SetActive(false);
        zajednickoZaSobe.SetActive(true);
        animacije.NaspavaoSe();

        bubbles[0].SetActive(false);
        bubbles[1].SetActive(true);

        OnemoguciKlik = false;

        yield return new WaitForSeconds(1.5333333f);
        animacije.PustiIdle("sadsa");
    }

    private string pom = string.Empty;
    private void AnimacijaDugmeta(string arg, int on)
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

    /// <summary>
    /// Same as the HUD raycast but through the main camera, for scene objects such as the lamp
    /// collider.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {
        Ray raySc = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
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
