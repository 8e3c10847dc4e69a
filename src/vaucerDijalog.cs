/*
 * Runs the voucher-code dialog. Each opening checks the network, clears the input and resets to
 * the entry view. OK sends a non-empty code to FirebaseSve while a loader shows.
 * PodesiStanjeDijaloga and PodesiDobitak end that wait with an error panel or the reward view, and
 * the reward is credited right then. Escape, close and Collect all close the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class vaucerDijalog : MonoBehaviour
{
    public Camera HudCamera;
    public InputField inputField;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public CoinsKontroler kontrolaNovcica;
    string rez2dKamera;

    // medjustanja
    public GameObject greskaFirebase;
    public GameObject greskaPogresanKod;
    public GameObject poljeZaUnos;
    public GameObject dobitnoPolje;
    public GameObject ikonicaDijamant;
    public GameObject ikonicaNovcic;
    public TextMesh vrednostTxt;

    public GameObject okDugme;
    public GameObject collectDugme;

    public GameObject loaderFirebase;


    void OnEnable()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            // Asks Komunikacija, when present, to check the network on every opening.
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriNet();
        }

        inputField.text = string.Empty;
        // Each opening starts in the entry view, hiding any reward or error from a previous code.
        PonistiGreske();

        Konstante.dialogActive = true;
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
    }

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
                // Escape calls UgasiSveDijaloge, while the close and Collect buttons call
                // UgasiSveDijalogeBezPustanjeAnimcije.
                kontrolaProtoka.UgasiSveDijaloge();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez4dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez4dKamera)
            {

                KlikNa2DObjekat(rez4dKamera);
            }
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        if (imeObjekta == "OkDugme")
        {
            string tak = inputField.text + "";
            // Offline, nothing is sent and Komunikacija is asked to show "NemaNetToast". An empty
            // code only logs.
            if (Konstante.ImaNet)
            {
                if (inputField.text.Length != 0)
                {
                    // The loader stays up until PodesiStanjeDijaloga, PodesiDobitak or
                    // PonistiGreske hides it.
                    loaderFirebase.SetActive(true);
                    FirebaseSve.firebaseSve.VratiSaFirebaseKodove(tak);
                }
                else
                {
                    Debug.Log("Nista nije uneto");
                }
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }
            }
        }
        else if (imeObjekta == "xDugme")
        {
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
        else if (imeObjekta == "CollectDugme")
        {
            // Collect only closes the dialog; PodesiDobitak has already credited the reward.
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();

        }
    }

    /// <summary>
    /// Hides the loader, then shows greskaFirebase for "greska" or greskaPogresanKod for
    /// "kodNijeUbazi". Any other value only hides the loader. The input stays visible, so another
    /// code can be tried.
    /// </summary>
    public void PodesiStanjeDijaloga(string arg)
    {
        loaderFirebase.SetActive(false);
        if (arg == "greska")
        {
            greskaPogresanKod.SetActive(false);
            greskaFirebase.SetActive(true);
        }
        else if (arg == "kodNijeUbazi")
        {
            greskaFirebase.SetActive(false);
            greskaPogresanKod.SetActive(true);
        }
    }

    /// <summary>
    /// Example: PodesiDobitak(false, 50) shows the diamond icon, adds 50 through
    /// PovecajBrojDijamanata and displays "50". With koin true, the coin icon shows and
    /// PovecajBrojKoina receives the amount.
    /// </summary>
    public void PodesiDobitak(bool koin, int vrednost)
    {
        loaderFirebase.SetActive(false);
        poljeZaUnos.SetActive(false);
        greskaFirebase.SetActive(false);
        greskaPogresanKod.SetActive(false);
        dobitnoPolje.SetActive(true);
        okDugme.SetActive(false);
        collectDugme.SetActive(true);

        if (koin)
        {
            ikonicaDijamant.SetActive(false);
            ikonicaNovcic.SetActive(true);

            kontrolaNovcica.PovecajBrojKoina(vrednost);
        }
        else
        {
            ikonicaNovcic.SetActive(false);
            ikonicaDijamant.SetActive(true);

            kontrolaNovcica.PovecajBrojDijamanata(vrednost);

        }
        vrednostTxt.text = "" + vrednost;
    }

    public void KliknutoNaInputFiled()
    {
        Debug.Log("KliknutoNaInputFiled ");
        PonistiGreske();
    }

    /// <summary>
    /// Entry view: of these panels, only the input field and the OK button stay active.
    /// </summary>
    public void PonistiGreske()
    {
        loaderFirebase.SetActive(false);
        dobitnoPolje.SetActive(false);
        collectDugme.SetActive(false);
        greskaFirebase.SetActive(false);
        greskaPogresanKod.SetActive(false);
        poljeZaUnos.SetActive(true);
        okDugme.SetActive(true);
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit2d;
        Ray ray2d;

        ray2d = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray2d, out hit2d, 30))
        {
            string transformName = hit2d.transform.name;

            return transformName;
        }

        return string.Empty;
    }

}
