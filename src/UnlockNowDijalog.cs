/*
 * Shows a dialog that offers to unlock an item for diamonds. On enable it marks a dialog as active
 * and fills its texts with the static kojiLevel and the price from
 * Konstante.brojDijamanataZaUnlockNow; on disable it clears that mark. Update pairs press and
 * release raycasts on the HUD camera, so a button fires only when both hit it. The buy button
 * either unlocks the item through the dress-up room or, when diamonds fall short, opens the
 * diamond shop. Both paths close the dialogs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockNowDijalog : MonoBehaviour {

    //Kamer
    public Camera HudCamera;
    private string rez2dKamera;

    //Scripte
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    //UI Tekst elementi
    public Text tradeText;
    public Text diamondsText;
    public Text lockedText;

    public GameObject dressUpSoba, dnevnaSoba, kuhinjaSoba, kupatiloSoba, spavacaSoba;

    public xmlParserKojiVracaTekst xmlParser;

    private string pom = string.Empty;

    /// <summary>
    /// This static value must be set before the dialog is enabled, because OnEnable reads it once
    /// to build the text.
    /// </summary>
    public static int kojiLevel;

	// Use this for initialization
	void Start () 
    {
    }

    void OnEnable()
    {
        // While this is true, SpavacaSoba's Escape handling does not open its quit dialog over
        // this one.
        Konstante.dialogActive = true;

        lockedText.text = xmlParser.VratiMiTekstInterfejs(355);

        Debug.Log("Broj koina koji fale do cene: " + Konstante.brojDijamanataZaUnlockNow);

        string jezik = PlayerPrefs.GetString("jezik","Engleski");

        // The placeholder depends on the saved language, which defaults to "Engleski". For
        // "Arapski" every plain X is replaced; for every other language only "[X]" is. For
        // example, with kojiLevel 5, "[X]" becomes "5".
        if(jezik == "Arapski")
        {
            lockedText.text = lockedText.text.Replace("X", kojiLevel.ToString());
        }
        else
        {
            lockedText.text = lockedText.text.Replace("[X]", kojiLevel.ToString());
        }
        
        diamondsText.text = Konstante.brojDijamanataZaUnlockNow.ToString();
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
    }
	
	// Update is called once per frame
	void Update () 
    {
		//Back funcition on HW button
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
                // Escape clears shopIzFrizidera and closes the dialogs, unless the Konstante flag
                // checked above routes it to Komunikacija instead.
                Konstante.shopIzFrizidera = false;
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }

        // Deo koji prepoznaje dodire!
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);

            //proveravanje da se desio ubod na HUDu ili samo je opustrio dugme
            if (rez2dKamera == rez2dKamera1)
            {
                KlikNa2DObjekat(rez2dKamera1);
            }

            AnimacijaDugmeta(rez2dKamera, 1);
        }

	}


    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeMenjacnica")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
        else if (imeObjekta == "BuyDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            // The item is affordable when the price is at most the balance; for example, a price
            // of 10 with 10 diamonds passes. The unlock is delegated only while the dress-up room
            // is active, and the balance is not changed here.
            if (Konstante.brojDijamanataZaUnlockNow <= Konstante.brojDijamanata)
            {
                if (dressUpSoba.activeInHierarchy)
                {
                    dressUpSoba.GetComponent<DressUpSoba>().UnlockNowItem();
                }
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
            else
            {
                // shopIzDressUp is set before the diamond shop opens, and the dialogs are closed
                // after it.
                Konstante.shopIzDressUp = true;
                kontrolaProtoka.UpaliShopZaDijamante();
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }


        }

    }

    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {

            // pom keeps the pressed name so the release step un-presses the same button.
            pom = arg;

            if (GameObject.Find(pom) != null)
            {
                if ((GameObject.Find(pom).GetComponent<Animator>()) != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }

        }
        else if (on == 1)
        {
            if (GameObject.Find(pom) != null)
            {
                if ((GameObject.Find(pom).GetComponent<Animator>()) != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitObj;
        // Returns the name of the first collider hit within 30 units of the HUD camera ray, or an
        // empty string on a miss.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hitObj, 30.0f))
        {
            return hitObj.transform.name;
        }
        return string.Empty;
    }

   
}
