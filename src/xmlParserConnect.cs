/*
 * Loads the player's language from PlayerPrefs key "jezik" (default "Engleski") and reads the
 * matching XML text asset under Resources/Lokalizacija/MiniIgrice. It then either pushes its
 * entries into scene TextMeshes or hands them out by node position. On Start the component picks a
 * font and material for the language, fills each TextMesh with text and a uniform scale from the
 * node's first attribute, and finally shapes Arabic text with ArabicFixer. The static helpers
 * repeat the load on every call, so they can be used without an instance and always reflect the
 * current preference. Every language file must keep the same child order, since nodes are
 * addressed only by index.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Globalization;
using ArabicSupport;

/// <summary>
/// Coroutine yield instruction that keeps the coroutine suspended for as long as the predicate
/// returns true; the predicate is evaluated again each time Unity checks keepWaiting.
/// </summary>
public class WaitWhile : CustomYieldInstruction
{
    System.Func<bool> m_Predicate;

    public WaitWhile(System.Func<bool> predicate)
    {
        m_Predicate = predicate;
    }

    public override bool keepWaiting
    {
        get { return m_Predicate(); }
    }
}

public class xmlParserConnect : MonoBehaviour {
 
    public Font specijalniFont;
    public Material specijalniFontMaterijal;
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;
 
 
    public TextMesh[] Tekstovi;
    TextAsset aset;
    int brojPom;
    /// <summary>
    /// Child-node indices in the language file; Tekstovi[i] takes node brojkeZaTekstove[i], so
    /// Tekstovi[0] shows node 75 and Tekstovi[5] shows node 1. Tekstovi may hold at most 12
    /// entries.
    /// </summary>
    int[] brojkeZaTekstove = new int [12] { 75, 78, 68, 27 , 54, 1, 2, 3, 70, 71, 28, 14 };
    string[] ImenaLok = new string[26] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };
 
	void Update () {
 
	}
	void Start()
    {
            PromeniJezik();
    }
    /// <summary>
    /// Returns false for the six listed languages, which then get ObicanFont; every other language
    /// except Thai gets specijalniFont.
    /// </summary>
    bool ProveriJezikZaFont(string trenutni)
    {
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            return false;
        }
        return true;
    }
    public void PromeniJezik()
    {
            string StringIzerSetka=PlayerPrefs.GetString("jezik","Engleski");
            Debug.Log("Jezik je "+StringIzerSetka);
            float tr=1;
            Vector3 vect = new Vector3(1f,1f,1f);

            // The file name is the stored language string itself, so "Arapski" loads
            // Lokalizacija/MiniIgrice/Arapski.
            aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+StringIzerSetka);

            XmlDocument xdoc = new XmlDocument() ;// create xml document
            xdoc.LoadXml( aset.ToString() );// load the XML data
 
            XmlNode root = xdoc.FirstChild ;

            // The font is chosen before any text is written, and Thai is tested first, so it never
            // reaches the other branches.
            if (StringIzerSetka == "Tajlandski")
            {
                PromeniFontZaTai();
            }
            else if (ProveriJezikZaFont(StringIzerSetka) == true)
            {
                VratiSpecijalniFont();
            }
            else if (!StringIzerSetka.Equals("Tajlandski"))
            {
                VartiObicanFont();
            }

            for (int i = 0; i < Tekstovi.Length; i++)
            {
                Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
                // The first attribute is read as a float and applied to all three axes, so a value
                // of "0.8" gives localScale (0.8, 0.8, 0.8).
                tr = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value, CultureInfo.InvariantCulture);
                vect.x = tr;
                vect.y = tr;
                vect.z = tr;
                Tekstovi[i].transform.localScale = vect;
            }
            // Shaping runs after the loop because ArabicFixer works on the final strings already
            // stored in the TextMeshes.
            if(StringIzerSetka=="Arapski")
            {
                SrediArapskiObicni();
            }
    }
    private void PromeniFontZaTai()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }
    private void VartiObicanFont()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }
    private void VratiSpecijalniFont()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].font = specijalniFont;
            Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
        }
    }
    private void SrediArapskiObicni()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
    /// <summary>
    /// Returns the text of child node arg for the current language, shaped when the language is
    /// Arabic; the file is loaded and parsed again on every call.
    /// </summary>
    public static string VratiMiTekst(int arg)
    {
        string StringIzerSetka=PlayerPrefs.GetString("jezik","Engleski");
        TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + StringIzerSetka);
        XmlDocument xdoc = new XmlDocument();// create xml document
        xdoc.LoadXml(aset.ToString());// load the XML data

        XmlNode root = xdoc.FirstChild;
        string s1 = root.ChildNodes[arg].InnerText;

        if (StringIzerSetka == "Arapski")
        {
            s1 = ArabicFixer.Fix(s1);
        }
        return s1;
    }
    /// <summary>
    /// Returns the first attribute of child node arg as a float, the same value PromeniJezik uses
    /// as a text scale.
    /// </summary>
    public static float VratiMiVelicinu(int arg)
    {
        string StringIzerSetka=PlayerPrefs.GetString("jezik","Engleski");
        TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + StringIzerSetka);
        XmlDocument xdoc = new XmlDocument();// create xml document
        xdoc.LoadXml(aset.ToString());// load the XML data

        XmlNode root = xdoc.FirstChild;
        float f = float.Parse(root.ChildNodes[arg].Attributes[0].Value, CultureInfo.InvariantCulture);
        return f;
    }
    /// <summary>
    /// Fills LevelManager.THIS.targetDiscriptions slots 0–6 from nodes 80–86 and slot 7 from node
    /// 101, so that array needs at least eight entries; under Arabic all eight are then shaped in
    /// place.
    /// </summary>
    public static void SetUpMissions()
    {
        string StringIzerSetka = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + StringIzerSetka);
        XmlDocument xdoc = new XmlDocument();// create xml document
        xdoc.LoadXml(aset.ToString());// load the XML data

        XmlNode root = xdoc.FirstChild;
        LevelManager.THIS.targetDiscriptions[0] = root.ChildNodes[80].InnerText;
        LevelManager.THIS.targetDiscriptions[1] = root.ChildNodes[81].InnerText;
        LevelManager.THIS.targetDiscriptions[2] = root.ChildNodes[82].InnerText;
        LevelManager.THIS.targetDiscriptions[3] = root.ChildNodes[83].InnerText;
        LevelManager.THIS.targetDiscriptions[4] = root.ChildNodes[84].InnerText;
        LevelManager.THIS.targetDiscriptions[5] = root.ChildNodes[85].InnerText;
        LevelManager.THIS.targetDiscriptions[6] = root.ChildNodes[86].InnerText;
        LevelManager.THIS.targetDiscriptions[7] = root.ChildNodes[101].InnerText;

        if (StringIzerSetka == "Arapski")
        {
            LevelManager.THIS.targetDiscriptions[0] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[0]);
            LevelManager.THIS.targetDiscriptions[1] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[1]);
            LevelManager.THIS.targetDiscriptions[2] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[2]);
            LevelManager.THIS.targetDiscriptions[3] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[3]);
            LevelManager.THIS.targetDiscriptions[4] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[4]);
            LevelManager.THIS.targetDiscriptions[5] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[5]);
            LevelManager.THIS.targetDiscriptions[6] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[6]);
            LevelManager.THIS.targetDiscriptions[7] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[7]);
        }
    }
}
