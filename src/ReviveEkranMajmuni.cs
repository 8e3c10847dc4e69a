/*
 * Revive offer screen with two roles chosen by prviEkran. Enabling it pauses the game, hides the
 * shake effect and stops sound 7. Declining ends the game in the second role, or swaps to
 * missingBonus in the first. Accepting asks Komunikacija to play a video ad tagged "minigames";
 * the result is not handled here.
 */
using UnityEngine;
public class ReviveEkranMajmuni : MonoBehaviour
{
    [Header("Prvi Ekran")]
    public bool prviEkran;
    public GameObject missingBonus;

    [Header("Drugi Ekran")]
    public TextMesh brojKoinaBonus;

    [Header("Zajednicko")]
    public Camera HudCamera;
    string rez2dKamera = string.Empty;

    public kontrolaEkrana ekrani;
    string pom = string.Empty;
    public kontrolaZvukaMajmuni pustiZvuk;
    public GameObject shakeEfekat;

    void OnEnable()
    {
        if (!prviEkran)
        {
            // Puts this object in slot 4 of the screen list, so kontrolaEkrana reaches this
            // instance.
            ekrani.ekraniSvi[4] = gameObject;
            // Shows double the round's coins; 12 coins show "+24".
            brojKoinaBonus.text = "+" + (kontrolaMajmuni.coinsBroj * 2);
        }
        shakeEfekat.SetActive(false);
        if (pustiZvuk != null)
            pustiZvuk.ZaustaviZvuk(7);
        kontrolaMajmuni.pauza = true;
    }
    void OnDisable()
    {

    }
    void Update()
    {
        // Reacts on key release, unlike the other screens, which use key down.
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
                if (!prviEkran)
                {
                    ekrani.KrajIgreMajmuni();
                }
                else
                {
                    missingBonus.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
        }
        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // The press animation runs only for names containing "Dugme".
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            string rez4 = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }
            // The comparison runs even for non-button hits; KlikNa2DObjekat ignores those names.
            if (rez2dKamera == rez4)
            {
                KlikNa2DObjekat(rez4);
            }
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // NoDugme does the same as Escape.
        if (imeObjekta == "NoDugme")
        {
            if (pustiZvuk != null)
                pustiZvuk.PustiZvuk(1);
            if (!prviEkran)
            {
                ekrani.KrajIgreMajmuni();
            }
            else
            {
                missingBonus.SetActive(true);
                gameObject.SetActive(false);
            }
        }
        else if (imeObjekta == "YesDugme")
        {
            if (pustiZvuk != null)
                pustiZvuk.PustiZvuk(1);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","minigames");
            }
        }
    }
    /// <summary>
    /// on == 0 stores the name and presses it; any other value releases the stored name if it has
    /// an Animator.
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
    string RaycastFunct2DCamera(Vector3 tach)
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
