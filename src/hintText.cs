/*
 * Shows one randomly picked localized hint in a UI Text each time the object is enabled.
 * IzaberiTekst reads the language saved under "jezik" in PlayerPrefs and sets a font for it. It
 * then calls LokalizujTekst, which loads that language's XML from Resources and returns the chosen
 * entry with line breaks turned into spaces. Update lets the Z and X keys cycle the saved language
 * and refresh the hint.
 */
using UnityEngine;
using System.Xml;

using UnityEngine.UI;


public class hintText : MonoBehaviour
{
    //Glavni text koji vidi igrac
    public Text hintTXT;

    private int brojPom;

    //Xml asset 
    private TextAsset aset;


    //Lokalizacija
    private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";
    /// <summary>
    /// These are child-node positions in the Interfejs XML, so each language file needs at least
    /// 239 child nodes under its first node.
    /// </summary>
    private int[] indeksi = { 136,141,142,148,149,233,234,235,236,237,238 };



    //Promeni Font:
    public Font specijalniFont;
    public Font StandardFont;
    public Font thaiFont;

    //Za promenu jezika
    private string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };


    void OnEnable() 
    {
        IzaberiTekst();   
    }

    private void IzaberiTekst() 
    {
        //Izaberi random neki od tekstova
        int randomInt = UnityEngine.Random.Range(0,indeksi.Length);

        // If the key is missing, the language falls back to "Engleski".
        string trenutni = PlayerPrefs.GetString("jezik", "Engleski");

        //Promeni font ako je potrebno
        if (trenutni == "Tajlandski")
        {
            // Thai gets its own font. The six languages listed in ProveriJezikZaFont get
            // StandardFont, and every other language gets specijalniFont.
            hintTXT.font = thaiFont;
        }
        else if (ProveriJezikZaFont(trenutni))
        {
            hintTXT.font = specijalniFont;
        }
        else if (trenutni != "Tajlandski")
        {
            hintTXT.font = StandardFont;
        }
        hintTXT.text = LokalizujTekst(indeksi[randomInt]);
    }


    private string LokalizujTekst(int arg)
    {
        float f = 1f;

        string velicina = PlayerPrefs.GetString("jezik", "Engleski");

        Debug.Log("Jezik je : " + velicina);

        // The path joins the folder and the saved language name, for example
        // "Lokalizacija/Interfejs/Francuski".
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + velicina);

        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        // FirstChild must be the root container, so the file cannot start with an XML declaration
        // or comment. ChildNodes[arg] also counts comment nodes.
        XmlNode firstNode = xmlDocument.FirstChild;


        string kepiRetVREDNOST = firstNode.ChildNodes[arg].InnerText;

        if (velicina == "Arapski")
        {
            // Arabic text goes through ArabicFixer before its newlines are replaced.
            kepiRetVREDNOST = ArabicSupport.ArabicFixer.Fix(kepiRetVREDNOST);
        }

        kepiRetVREDNOST = kepiRetVREDNOST.Replace("\n", " ");

        return kepiRetVREDNOST;
    }


    //Proveri da li je prosledjen odredjeni Jezik Koje sve jezike ne podrzava specifican font
    private bool ProveriJezikZaFont(string trenutni)
    {
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            return false;
        }
        else
        {
            return true;
        }
    }



    //Testiranje za promenu jezika
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            // brojPom starts at 0 whatever language is saved, so the first Z picks "Francuski",
            // and stepping past index 25 wraps back to 0.
            brojPom += 1;
            if (brojPom > ImenaLok.Length - 1)
            {
                brojPom = 0;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            IzaberiTekst();

        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            // Stepping back from 0 wraps to index 25, "Rumunski".
            brojPom -= 1;
            if (brojPom < 0)
            {
                brojPom = ImenaLok.Length - 1;
            }


            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            IzaberiTekst();
        }
    }
}
