/*
 * Counts down a static round timer, shrinking the LoaderSkale bar and updating tajmerTXT once the
 * first click hides the start object. Because its statics outlive scene reloads, Start either
 * builds a fresh bar or rebuilds it from the saved per-second step. When the time runs out it ends
 * the game once and shows the revive screen or the end screen.
 */
using UnityEngine;

public class NoviTajmer : MonoBehaviour {

    public static float sekundeDoKraja = 13f;
    public static bool tajmerUpaljen;
    public static float korakLoadera;
    public GameObject pocetniObjekat;
    bool poginuoJeFinal;
    public GameObject revievEkran;
    public GameObject krajEkran;
    public GameObject hudCeo;
    public AudioSource poginuoZvuk;

	// Use this for initialization
	void Start () {
        // Each Start adds two seconds, so a round reset to 13 starts at 15. A fresh bar is 11.55
        // wide, giving a step of 11.55 / 15 = 0.77 per second.
        sekundeDoKraja = sekundeDoKraja + 2f;

        if (tajmerUpaljen == false)
        {

            if (GameObject.Find("LoaderSkale") != null)
            {

                Transform loaderTransforma = GameObject.Find("LoaderSkale").GetComponent<Transform>();
                loaderTransforma.localScale = new Vector3(11.55f, 1f, 1f);
                korakLoadera = loaderTransforma.localScale.x / sekundeDoKraja;

            }



        }
        else
        {

            if (GameObject.Find("LoaderSkale") != null)
            {
	
                Transform loaderTransforma = GameObject.Find("LoaderSkale").GetComponent<Transform>();
                // Rebuilds the bar width as step times remaining seconds, for example 0.77 × 9 =
                // 6.93.
                float lerpPom =  korakLoadera*sekundeDoKraja;
                loaderTransforma.localScale = new Vector3(lerpPom, 1f, 1f);	

            }	

        }

        if (GameObject.Find("tajmerTXT") != null)
        {
            GameObject.Find("tajmerTXT").GetComponent<TextMesh>().text = Mathf.RoundToInt(sekundeDoKraja).ToString();
        }
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0) && pocetniObjekat.activeInHierarchy)
        {
            pocetniObjekat.SetActive(false);
            tajmerUpaljen = true;
        }

        if (tajmerUpaljen)
        {

            sekundeDoKraja -= Time.deltaTime;

            if (GameObject.Find("LoaderSkale") != null)
            {

                Transform loaderTransforma = GameObject.Find("LoaderSkale").GetComponent<Transform>();
                // The step is width per remaining second, so the bar reaches zero width about when
                // the time does.
                korakLoadera = loaderTransforma.localScale.x / sekundeDoKraja;

            }

            if (sekundeDoKraja < 0f)
            {
                // poginuoJeFinal lets KrajIgre run only once. Later frames return here before
                // touching the bar.
                if (poginuoJeFinal)
                    return;

                poginuoJeFinal = true;
                sekundeDoKraja = 0f;
                KrajIgre();
            }

            if (GameObject.Find("LoaderSkale") != null)
            {

                Transform loaderTransforma = GameObject.Find("LoaderSkale").GetComponent<Transform>();
                float origVrednost = loaderTransforma.localScale.x;
                float krajVrednost = loaderTransforma.localScale.x - korakLoadera;
                // A Lerp with t = deltaTime removes step × deltaTime. At width 11.55 with 15 s
                // left and a 0.02 s frame, the width drops by 0.0154.
                float lerpPom = Mathf.Lerp(origVrednost, krajVrednost, Time.deltaTime);
                loaderTransforma.localScale = new Vector3(lerpPom, 1f, 1f);

                if (GameObject.Find("tajmerTXT") != null)
                {
                    GameObject.Find("tajmerTXT").GetComponent<TextMesh>().text = Mathf.RoundToInt(sekundeDoKraja).ToString();
                }
            }

        }

	}

    void OnDisable()
    {
        if (hudCeo != null)
        {
            hudCeo.SetActive(true);
        }
    }

    /// <summary>
    /// The HUD root is stored in hudCeo so OnDisable can show it again. The revive screen appears
    /// only when video ads are available and at least one coin was earned.
    /// </summary>
    void KrajIgre()
    {
        GameManager.isRunning = false;
        hudCeo = HudKontrola.hudKontrola.gameObject;
        hudCeo.SetActive(false);

        if (Konstante.imaVideoReklame && SelectLevelManualy.brojOsvojenihNovcica > 0)
        {
            poginuoZvuk.Play();
            revievEkran.SetActive(true);
        }
        else
        {
            poginuoZvuk.Play();
            krajEkran.SetActive(true);
        }
    }


}
