/*
 * Localizes the scene's TextMesh labels from an XML file in Resources, chosen by the "jezik"
 * PlayerPrefs key with "Engleski" as the default. Each entry of brojkeZaTekstove is an index into
 * the children of the document's first node. The matching TextMesh gets that child's inner text
 * and a uniform scale taken from its first attribute. A font and material set is picked per
 * language beforehand, and Arabic text is passed through ArabicFixer afterwards.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class xmlParserPranjeZuba : MonoBehaviour
{
    public Font specijalniFont;

    public Material specijalniFontMaterijal;

    public Font ObicanFont;

    public Material ObicanFontMaterijal;

    public Font taiFont;

    public Material taiMaterijal;

    private TextAsset aset;

    int brojPom;

    public TextMesh[] Tekstovi;
    
    /// <summary>
    /// One child index per element of Tekstovi, in the same order; Tekstovi needs at least as many
    /// elements as this array.
    /// </summary>
    int[] brojkeZaTekstove = new int[] {
  68
};
    string[] ImenaLok = new string[] {
     "Engleski",         //0
	  "Francuski",         //1
	  "Spanski",           //2
	  "Ruski",             //3
	  "Portugalski",       //4
	  "Nemacki",           //5
	  "Arapski",           //6
	  "Holandski",         //7
	  "Turski",            //8
	  "Danski",            //9
	  "Italijanski",       //10
	  "Vijetnamski",       //11
	  "Malezijski",        //12
	  "Indonezanski",      //13
	  "Tajlandski",        //14
	  "Poljski",           //15
	  "Srpski",            //16
	  "Hrvatski",          //17
	  "Kineski",           //18
	  "Norveski",          //19
	  "Svedski",           //20
	  "Japanski",           //21
	  "Ceski",             //22
	  "Koreanski",         //23
	  "Madjarski",         //24
	  "Rumunski"           //25
};

    void Update()
    {


    }

    void Start()
    {
        PromeniJezik();
    }

    bool ProveriJezikZaFont(string trenutni)
    {
        // Returns false for these six languages, which leads PromeniJezik to use ObicanFont; every
        // other name except Tajlandski gets specijalniFont.
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
            return false;

        return true;
    }
    public void PromeniJezik()
    {
        
        string trenutni = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("Jezik je  " + trenutni);
        float temp = 1.0f;
        Vector3 pom = new Vector3(1.0f, 1.0f, 1.0f);
        // The language name doubles as the resource file name, so a value with no matching file
        // leaves aset null.
        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + trenutni);
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(aset.ToString());
        XmlNode xmlnode = xmldoc.FirstChild;
        if (trenutni == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (ProveriJezikZaFont(trenutni))
        {
            VratiSpecijalniFont();
        }
        else if (trenutni != "Tajlandski")
        {
            VartiObicanFont();
        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            // The child index comes from the table, so index 68 reads the 69th child of the first
            // node.
            Tekstovi[i].text = xmlnode.ChildNodes[brojkeZaTekstove[i]].InnerText;

            // Parsed with the invariant culture so that a value such as "0.8" reads the same under
            // any device locale, giving a scale of (0.8, 0.8, 0.8).
            temp = float.Parse(xmlnode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            pom.x = temp;
            pom.y = temp;
            pom.z = temp;

            Tekstovi[i].transform.localScale = pom;

        }

        if (trenutni == "Arapski")
            SrediArapskiObicni();
    }


    void VratiSpecijalniFont()
    {
        // Unlike the other two font setters, this loops over all of Tekstovi rather than
        // brojkeZaTekstove.Length.
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].font = specijalniFont;
            Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
        }
    }

    void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }
    void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }

    void SrediArapskiObicni()
    {
        // Runs after the texts are assigned, so it reshapes the final strings.
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
    }
}
