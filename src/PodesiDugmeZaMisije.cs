/*
 * Fills in one mission row of the UI: the reward-collected graphics, a progress bar with an end
 * marker, the mission name and reward texts in a language-dependent font, and the reward amount
 * and icon. Each method sets one part, so a row is complete only after every needed setter has
 * run.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;

public class PodesiDugmeZaMisije : MonoBehaviour
{

    public GameObject grafikaNijeUzetaNagrada;
    public GameObject grafikaUzetaNagrada;

    public Image loaderBar;
    public RectTransform loaderBarDesno;

    public Text imeMisije2TXT;
    public Text loaderOdnos2TXT;
    public Text brojDijamanataTXT;
    public Text brojDijamanata2TXT;
    public Text brojDijamanata3TXT;
    public Text brojDijamanata4TXT;


    public GameObject collectDugme;

    public Text rewardTXT;
    public Text collectTXT;

    public Font specijalniFont;
    public Material specijalniFontMaterijal;

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    public GameObject progressbarNotFull;
    public GameObject progressbarFull;


    public GameObject dijamantiNijePokupljena;
    public GameObject dijamantiNijeIspunjena;

    public GameObject stikeriNijePokupljena;
    public GameObject stikeriNijeIspunjena;



    void OnEnable()
    {

    }

    /// <summary>
    /// true shows the not-collected graphics with a full bar; false shows the collected graphics
    /// with a partial bar.
    /// </summary>
    public void PodesiGrafiku(bool arg)
    {
            grafikaNijeUzetaNagrada.SetActive(arg);
            grafikaUzetaNagrada.SetActive(!arg);
            progressbarNotFull.SetActive(!arg);
            progressbarFull.SetActive(arg);

    }

    /// <summary>
    /// arg is the fill fraction from 0 to 1, and the marker x is 70.35*arg-54.42. For example, 0.5
    /// gives 35.175-54.42 = -19.245, 0 gives -54.42 and 1 gives 15.93.
    /// </summary>
    public void PodesiLoaderBar(float arg)
    {
        loaderBar.fillAmount = arg;
        float c = 70.35f * arg;
        float zaLokalizaciju = c - 54.42f;
        loaderBarDesno.localPosition = new Vector3(zaLokalizaciju, -3.5f, 0);
    }

    public void PodesiImeMisije(string text)
    {
        string getJezik = PlayerPrefs.GetString("jezik", "Engleski");


        // Thai is checked first. Otherwise ProveriJezikZaFont decides, so the default Engleski,
        // used when no key is saved, gets specijalniFont.
        if(getJezik == "Tajlandski")
        {
            imeMisije2TXT.font = taiFont;
        }
        else if (ProveriJezikZaFont(getJezik))
        {
            imeMisije2TXT.font = specijalniFont;
        }
        else
        {
            imeMisije2TXT.font = ObicanFont;
        }

        imeMisije2TXT.text = text.ToString();
    }

    public void PodesiCollectDugme(string imeDugmeta)
    {
        collectDugme.name = imeDugmeta.ToString();
    }

    public void PodesiLoaderOdnosTekst(string text)
    {
        loaderOdnos2TXT.text = text.ToString();
    }

    /// <summary>
    /// Reward icons are only switched on here and never switched off.
    /// </summary>
    public void PodesiNagradu(MisijeGlavnaKontrola.tipNagradeZaMisije tipNagrade, int kolicina)
    {
        PodesiBrojDijamanataZaOsvajanje(kolicina.ToString());

        if(tipNagrade == MisijeGlavnaKontrola.tipNagradeZaMisije.Dijamanti)
        {
            dijamantiNijePokupljena.SetActive(true);
            dijamantiNijeIspunjena.SetActive(true);
        }
        else if (tipNagrade == MisijeGlavnaKontrola.tipNagradeZaMisije.Kesice)
        {
            stikeriNijePokupljena.SetActive(true);
            stikeriNijeIspunjena.SetActive(true);
        }
    }

    public void PodesiBrojDijamanataZaOsvajanje(string text)
    {
        brojDijamanataTXT.text = "x" + text.ToString();
        brojDijamanata2TXT.text = "x" + text.ToString();
        brojDijamanata3TXT.text = "x" + text.ToString();
        brojDijamanata4TXT.text = "x" + text.ToString();
    }

    /// <summary>
    ///Postavlja tekst u dugmetu prema trenutnom jeziku i tekstualnim fontovima 
    /// </summary>
    public void LokalizujRewardICollect(string reward, string collect)
    {
        string getJezik = PlayerPrefs.GetString("jezik", "Engleski");


        if (getJezik == "Tajlandski")
        {
            rewardTXT.font = taiFont;
            collectTXT.font = taiFont;
        }
        else if (ProveriJezikZaFont(getJezik))
        {
            rewardTXT.font = specijalniFont;
            collectTXT.font = specijalniFont;
        }
        else
        {
            rewardTXT.font = ObicanFont;
            collectTXT.font = ObicanFont;
        }

        rewardTXT.text = reward;
        collectTXT.text = collect;


    }

    /// <summary>
    /// Returns false for the six listed languages, which then get ObicanFont, and true for any
    /// other language, including Engleski.
    /// </summary>
    private bool ProveriJezikZaFont(string trenutni)
    {
        if (trenutni == "Arapski" ||
            trenutni == "Japanski" ||
            trenutni == "Kineski" ||
            trenutni == "Koreanski" ||
            trenutni == "Ruski" ||
            trenutni == "Vijetnamski")
        {
            return false;
        }

        return true;

    }
}
