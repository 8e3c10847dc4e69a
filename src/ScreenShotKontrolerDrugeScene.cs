/*
 * Captures a screenshot into a "MyPregnantEmma" folder under persistentDataPath, shows it on a
 * preview object, then opens the share screen. Slikaj starts the ScreenShot coroutine only when no
 * capture is running: the mozeSlika flag is cleared there and set again at the end. During capture
 * the listed buttons are hidden. Afterwards they return to their earlier state, or all are turned
 * on in scenes whose name contains "Manikir". The file counter persists in PlayerPrefs under
 * "brojka".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;
using System.IO;


public class ScreenShotKontrolerDrugeScene : MonoBehaviour
{

    public GameObject ShareScreenZaSlike;  //Da znam kad da ukljuci/iskljuci da li je share
    public GameObject slika;
    public Material SlikanaSlika1;

    public GameObject Kamera;


    string putanja;
    Texture2D prikazana;

    public GameObject[] DugmiciDrugaScenaZaGasenja;

    void Start()
    {

        if (!Directory.Exists((Application.persistentDataPath + "/MyPregnantEmma")))
        {
            Directory.CreateDirectory((Application.persistentDataPath + "/MyPregnantEmma"));
        }


    }

    bool mozeSlika = true;
    public void Slikaj()
    {
        if (mozeSlika)
        {
            mozeSlika = false;
            StartCoroutine("ScreenShot");
        }

    }



    IEnumerator ScreenShot()
    {
		// Saved before the capture so the preview can be scaled to the screen's shape; because it
		// is public and static, other classes can read it.
		odnosShareSlika =(float) Screen.width/(float)Screen.height;

        yield return new WaitForEndOfFrame();

        int brojka;
        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else
        {
            brojka = 0;
        }
        // Numbering starts one past the stored value, and the loop below skips numbers whose file
        // already exists. For example, a stored 4 with Photo05.png present gives 6 and the file
        // Photo06.png.
        brojka++;


        Kamera.SetActive(true);
        // Records which buttons were active so that only those are turned back on later.
        bool[] stanjaDugmica = new bool[DugmiciDrugaScenaZaGasenja.Length];
        for (int i = 0; i < DugmiciDrugaScenaZaGasenja.Length; i++)
        {
            if (DugmiciDrugaScenaZaGasenja[i].activeInHierarchy)
                stanjaDugmica[i] = true;
            else
                stanjaDugmica[i] = false;

            DugmiciDrugaScenaZaGasenja[i].SetActive(false);
        }



        while (File.Exists(Application.persistentDataPath + "/MyPregnantEmma/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }
        PlayerPrefs.SetInt("brojka", brojka);
        putanja = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + brojka.ToString() + ".png";

        Debug.Log(putanja);
        yield return new WaitForFixedUpdate();

        Resources.UnloadUnusedAssets();


        if (Screen.width < 800)
        {
            Application.CaptureScreenshot("/MyPregnantEmma/Photo0" + brojka.ToString() + ".png", 1);
        }
        else
        {
            Application.CaptureScreenshot("/MyPregnantEmma/Photo0" + brojka.ToString() + ".png", 1);
        }


        // Polls until the capture file appears, because the screenshot is written after this call
        // returns.
        while (!File.Exists(putanja))
        {
            yield return null;
            yield return null;
        }


        yield return new WaitForSeconds(0.3f);
        string put = string.Empty;

        put = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + brojka.ToString() + ".png";


        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", put);
        }


        Kamera.SetActive(true);
        for (int i = 0; i < DugmiciDrugaScenaZaGasenja.Length; i++)
        {
            if (SceneManager.GetActiveScene().name.Contains("Manikir"))
            {
                DugmiciDrugaScenaZaGasenja[i].SetActive(true);
            }
            else
                if (stanjaDugmica[i])
                DugmiciDrugaScenaZaGasenja[i].SetActive(true);
        }

        Texture2D tex = null;

        if (File.Exists(put))
        {
            byte[] fileData = File.ReadAllBytes(put);
            // The 2x2 size is a placeholder; LoadImage resizes the texture to the PNG's
            // dimensions.
            tex = new Texture2D(2, 2, TextureFormat.RGBA32, false);
            tex.LoadImage(fileData);

            int tempSirina = tex.width;
            int tempVisina = tex.height;

			// Width is 6 times the aspect ratio, so a 16:9 screen gives a preview about 10.67 wide
			// and 6 high.
			slika.transform.localScale = new Vector3((6f*odnosShareSlika), 6f, 0.1f);
            SlikanaSlika1.mainTexture = tex;
            // Destroys the previously shown texture so that repeated captures do not accumulate
            // textures.
            if (prikazana != null) Destroy(prikazana);
            prikazana = tex;
        }

		mozeSlika = true;


        UpaliShareEkran("ddd");

    }

    public void UpaliShareEkran(string nesto)
    {
        ShareScreenZaSlike.SetActive(true);

    }

    public void UgasiShareEkran(string nesto)
    {
        ShareScreenZaSlike.SetActive(false);
    }
    public static float odnosShareSlika = 0;
}
