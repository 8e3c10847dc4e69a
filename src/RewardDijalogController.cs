/*
 * Shows a reward dialog whose coin or diamond icon follows the shop flags in Konstante, and
 * decides where closing it leads. Escape, the close button and OK all consume the static share and
 * follow flags, which are set before the dialog appears. They then hand control to
 * kontrolaProtoka, which opens the matching offer or shuts all dialogs. Clicks come from a raycast
 * through HudCamera on press and on release, and pom remembers the pressed object so its press
 * animation can be undone. OnEnable and OnDisable keep Konstante.dialogActive true only while the
 * dialog is active.
 */
using UnityEngine;

using UnityEngine.UI;

public class RewardDijalogController : MonoBehaviour
{
    public KontrolaZvuka kontrolaZvuka;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// Static, so it can be set before this dialog is enabled. It is cleared the first time the
    /// dialog closes, so the offer opens only once.
    /// </summary>
    public static bool upaliSharePonudePosle = false;
    public static bool upaliFollowPonudePosle = false;

    public Camera HudCamera;
    private string rez2dKamera;

    private string pom = string.Empty;

    public GameObject icoCoin;
    public GameObject icoDiam;
    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {
        Konstante.dialogActive = true;
        // The coin icon is the default. It shows for a coins shop and when neither flag is set,
        // and the diamond icon shows only for a diamonds shop. If both flags are set, the coins
        // branch wins.
        if(Konstante.coinsShop)
        {
            icoCoin.SetActive(true);
            icoDiam.SetActive(false);

        }
        else if(Konstante.diamondsShop)
        {
            icoCoin.SetActive(false);
            icoDiam.SetActive(true);
        }
        else
        {
            icoCoin.SetActive(true);
            icoDiam.SetActive(false);
        }        
    }

    void OnDisable()
    {
        // Restores normal game speed on close, whatever time scale was set while the dialog was
        // up.
        Time.timeScale = 1;
        Konstante.dialogActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While Konstante.Chartboost is set, Escape only asks the Komunikacija object to
            // dismiss it, and the dialog stays open.
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (upaliSharePonudePosle || upaliFollowPonudePosle)
            {
                // The flags are copied and cleared before the offer opens, so a second close never
                // reopens it. Share wins over follow: with both set, only the share offer opens,
                // and the follow flag is cleared as well.
                bool snimiPodatkeSHARE = upaliSharePonudePosle;
                bool snimiPodatkeFOLLOW = upaliFollowPonudePosle;
                upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;
                if (snimiPodatkeSHARE)
                {
                    kontrolaProtoka.UpaliSharePonude();
                }
                else if (snimiPodatkeFOLLOW)
                {
                    kontrolaProtoka.UpaliFollowPonude();
                }
            }
            else
            {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }


        // A click counts only when the same object name is under the pointer on press and on
        // release, so dragging off a button cancels it.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez2dKamera1)
            {
                KlikNa2DObjekat(rez2dKamera1);
            }
            // The release animation goes to the name saved at press time, so the pressed button is
            // let go even if the pointer has moved.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        // The sound plays before the name is checked, so any matched press and release makes it,
        // even one that hit no named button.
        kontrolaZvuka.PustiZvukInterface(0);

        if (imeObjekta == "xDugmeRewardDijalog")
        {
            // The close button and OK lead to the same place as Escape does without Chartboost.
            if (upaliSharePonudePosle || upaliFollowPonudePosle)
            {
                bool snimiPodatkeSHARE = upaliSharePonudePosle;
                bool snimiPodatkeFOLLOW = upaliFollowPonudePosle;
                upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;
                if (snimiPodatkeSHARE)
                {
                    kontrolaProtoka.UpaliSharePonude();
                }
                else if (snimiPodatkeFOLLOW)
                {
                    kontrolaProtoka.UpaliFollowPonude();
                }
            }
            else
            {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }            
        }
        else if (imeObjekta == "OKDugme")
        {
            if (upaliSharePonudePosle || upaliFollowPonudePosle)
            {
                bool snimiPodatkeSHARE = upaliSharePonudePosle;
                bool snimiPodatkeFOLLOW = upaliFollowPonudePosle;
                upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;
                if (snimiPodatkeSHARE)
                {
                    kontrolaProtoka.UpaliSharePonude();
                }
                else if (snimiPodatkeFOLLOW)
                {
                    kontrolaProtoka.UpaliFollowPonude();
                }
            }
            else
            {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }
    }

    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // pom holds the pressed name between press and release; the release call ignores arg
            // and uses pom.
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

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Returns the name of the first collider hit within 30 units, or an empty string when
        // nothing is hit. Only names are compared, so two objects with the same name act alike.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
