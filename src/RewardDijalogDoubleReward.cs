/*
 * Shows a reward dialog with the coin and diamond amounts taken from its static fields, then
 * decides where closing it leads. The amounts must be set before the dialog is enabled, because
 * OnEnable copies them into the text fields only once. The close button and OK open a follow-up
 * dialog through kontrolaProtoka when three things hold: the player is past the last level, the
 * odgledaoOutro key exists and prikazanDijalogPosleOutroa does not. Otherwise all dialogs close.
 * Button press, release and raycast work as in the other reward dialog.
 */
using UnityEngine;

using UnityEngine.UI;

public class RewardDijalogDoubleReward : MonoBehaviour
{
    public KontrolaZvuka kontrolaZvuka;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public Camera HudCamera;
    private string rez2dKamera;

    /// <summary>
    /// Static and not reset here, so a later showing displays the same amounts unless they are set
    /// again.
    /// </summary>
    public static int coins = 0;
    public static int diamonds = 0;
    public UnityEngine.UI.Text coinsReward;
    public UnityEngine.UI.Text diamondsReward;

    private string pom = string.Empty;

    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {
        Konstante.dialogActive = true;

        // Read only on enable, so changing coins while the dialog is open does not update the
        // text.
        coinsReward.text = coins.ToString();
        diamondsReward.text = diamonds.ToString();
    }

    void OnDisable()
    {
        Time.timeScale = 1;
        Konstante.dialogActive = false;
    }

    // Update is called once per frame
    void Update()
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
                // Escape always shuts all dialogs and skips the level and PlayerPrefs check that
                // the buttons make.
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
            string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);
            // The click fires only when press and release hit the same name; the release animation
            // still uses the name saved at press.
            if (rez2dKamera == rez2dKamera1)
            {
                KlikNa2DObjekat(rez2dKamera1);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        kontrolaZvuka.PustiZvukInterface(0);

        if (imeObjekta == "xDugmeRewardDijalog")
        {
            // Past the last level means a level of at least maksimalniLevel + 1. With
            // maksimalniLevel 10, level 11 qualifies and level 10 does not.
            if(Konstante.level>= Konstante.maksimalniLevel+1)
            {
                // Both keys are tested only for presence, not for value, and neither is written in
                // this class.
                if(PlayerPrefs.HasKey("odgledaoOutro") && !PlayerPrefs.HasKey("prikazanDijalogPosleOutroa"))
                {
                    kontrolaProtoka.UpaliDijalogDaCePonovoDaZatrudni();
                }
                else
                {
                    kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
                }
                    
            }
            else
            {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
            
        }
        else if (imeObjekta == "OKDugme")
        {
            if (Konstante.level >= Konstante.maksimalniLevel + 1)
            {
                if (PlayerPrefs.HasKey("odgledaoOutro") && !PlayerPrefs.HasKey("prikazanDijalogPosleOutroa"))
                {
                    kontrolaProtoka.UpaliDijalogDaCePonovoDaZatrudni();
                }
                else
                {
                    kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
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
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
