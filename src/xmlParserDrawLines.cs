/*
 * Reads the language name saved under the PlayerPrefs key "jezik" (default "Engleski"), loads the
 * XML text asset of that name from Resources/Lokalizacija/MiniIgrice, and takes the root's child
 * nodes by position as texts. PromeniJezik, run from Start, swaps fonts and materials on every
 * TextMesh and UI Text, then writes texts and scales, and for "Arapski" reshapes the written
 * strings last. The static helpers reload and reparse the asset on every call and share only the
 * PlayerPrefs key, so they follow a language change at once.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;

public class xmlParserDrawLines : MonoBehaviour
{
    public Font specijalniFont;
    public Material specijalniFontMaterijal;

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;//Tekstovi unutar igrice gde brojevi predstavljaju indeksi u excelu
    public UnityEngine.UI.Text[] UITekstovi;//UI Tekstovi koji predstavljaju brojeve u excelu

    private TextAsset aset;
    //Niz koji ima brojeve koji predstavljaju indeksi rada u excelu
    private int brojPom;
    /// <summary>
    /// Each entry is the child-node index for the TextMesh at the same position in Tekstovi, so
    /// Tekstovi may hold at most nine elements; element 3, for example, receives child node 54.
    /// </summary>
    private int[] brojkeZaTekstove = { 1,2,3,54, 27, 68, 28, 70, 71 };
    /// <summary>
    /// Same pairing for UITekstovi, which caps it at six entries; a seventh UI label would index
    /// past this array and throw.
    /// </summary>
    private int[] brojkeZaTekstoveUI = { 103,105, 106, 107,108,58};//Brojevi tekstova kod UI dugmeta

    private string[] ImenaLok = {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski",

    "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski","Poljski","Srpski","Hrvatski",

    "Kineski", "Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};



    void Update()
    {



    }

    void Start()
    {

        // PromeniJezik is public and can be run again after the saved language changes.
        PromeniJezik();

    }
    //Metoda koja proverava da li da se koristi poseban font ili obican jer nam nemaju sva slova na fontu
    bool ProveriJezikZaFont(string trenutni)
    {
        // Returns false for the six names listed and true for every other name, including an
        // unknown one; PromeniJezik picks the font set from this result.
        if (trenutni == "Arapski" || trenutni == "Japanski" ||
            trenutni == "Kineski" || trenutni == "Koreanski" ||
            trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            //Vraca false jer nam trebaju drugi fontovi koji su poseban
            return false;
        }
        return true;
    }


    public void PromeniJezik()
    {

        // The stored name doubles as the asset file name, so it must match a file under Resources.
        string trenutni = PlayerPrefs.GetString("jezik", "Engleski");

        Debug.Log("Jezik je " + trenutni);
        float velicina = 1.0f;
        Vector3 promenaVelicine = new Vector3(1.0f, 1.0f, 1.0f);



        // If no asset by that name exists, the cast yields null and the LoadXml call throws before
        // any font or label is touched.
        aset = Resources.Load("Lokalizacija/MiniIgrice/" + trenutni) as TextAsset;


        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, external DTDs or entities referenced by the file are not fetched while
        // parsing.
        xmlDoc.XmlResolver = null;

        // The document's first node is taken as the root, so the file must not begin with an XML
        // declaration or comment, or every index below would address the wrong node.
        xmlDoc.LoadXml(aset.ToString());

        // to je glavni node  u njemu trebam da promenim child koji predstavlja jezik

        XmlNode rootNode = xmlDoc.FirstChild;


        //Proverava da li je izabran Tajlandski jezik jer tada menjamo stil pisma a ne specijalnu
        if (trenutni == "Tajlandski")
        {

            PromeniFontZaTai();

        }
        else if (ProveriJezikZaFont(trenutni) == true)
        {
            // Ako jezik koristi specijalni Font(poseban za taj jezik)
            VratiSpecijalniFont();
        }
        else if (trenutni != "Tajlandski")
        {
            //Jezici koje koriste obican font

            VartiObicanFont();
        }

        // Child positions count every child node of the root, comments included, so inserting any
        // node into the file shifts all indices.
        for (int i = 0; i < Tekstovi.Length; i++)
        {

            Tekstovi[i].text =rootNode.ChildNodes[brojkeZaTekstove[i]].InnerText;
            //cuvanje velicine novog teksta koja se nalazi u atributu
            velicina = float.Parse(rootNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
            // The size is the node's first attribute, parsed with the invariant culture; a value of
            // 1.2 becomes a uniform scale of (1.2, 1.2, 1.2) on the TextMesh.
            promenaVelicine.x = velicina;
            promenaVelicine.y = velicina;
            promenaVelicine.z = velicina;
            Tekstovi[i].transform.localScale = promenaVelicine;

        }

        // UI Text only receives its string; unlike the TextMesh loop, no size is applied.
        for (int i = 0; i < UITekstovi.Length; i++)
        {

            UITekstovi[i].text = rootNode.ChildNodes[brojkeZaTekstoveUI[i]].InnerText;


        }

        if (trenutni == "Arapski")
        {
            // Shaping runs after the texts are written because it works on the strings already
            // assigned to the labels.
            SrediArapskiObicni();
        }




    }

    private void PromeniFontZaTai()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {

            // TextMesh needs the matching material on its Renderer as well as the font, while UI
            // Text only takes the font.
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;

        }

        for (int i = 0; i < UITekstovi.Length; i++)
        {

            UITekstovi[i].font = taiFont;


        }
    }


    private void VartiObicanFont()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {

            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;

        }

        for (int i = 0; i < UITekstovi.Length; i++)
        {

            UITekstovi[i].font = ObicanFont;


        }
    }

    //Menjanje Fonta
    private void VratiSpecijalniFont()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {

            Tekstovi[i].font = specijalniFont;
            Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;


        }

        for (int i = 0; i < UITekstovi.Length; i++)
        {

            UITekstovi[i].font = specijalniFont;


        }
    }

    //Metoda za sve tekstove koji predstavljaju arapski
    private void SrediArapskiObicni()
    {

        for (int i = 0; i < Tekstovi.Length; i++)
        {

            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);

        }


        for (int i = 0; i < UITekstovi.Length; i++)
        {

            UITekstovi[i].text = ArabicFixer.Fix(UITekstovi[i].text);


        }
    }

    // Funkcija koja vraca tekst

    public static string VratiMiTekst(int arg)
    {

        string trenutni = PlayerPrefs.GetString("jezik", "Engleski");



        TextAsset aset = Resources.Load("Lokalizacija/MiniIgrice/" + trenutni) as TextAsset;


        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(aset.ToString());

        // to je glavni node  u njemu trebam da promenim child koji predstavlja jezik

        XmlNode rootNode = xmlDoc.FirstChild;

        // arg uses the same child-node numbering as brojkeZaTekstove; an index past the last node
        // makes ChildNodes return null and InnerText throw.
        string trazenTekst = rootNode.ChildNodes[arg].InnerText;
        if (trenutni == "Arapski")
        {
            trazenTekst = ArabicFixer.Fix(trazenTekst);


        }
        return trazenTekst;

    }

    //Da nam preskoci prazan red koji se sam stavlja iza
    public string VratiMiTekstBezEntera(string arg)
    {
        string trenutni = PlayerPrefs.GetString("jezik", "Engleski");

        // The string is taken as given rather than read from the file, and Arabic shaping runs
        // before newlines are replaced, so it sees the original line breaks.
        string trazenTekst =arg;

        if (trenutni == "Arapski")
        {
            //Okrecemo stringove
            trazenTekst = ArabicFixer.Fix(trazenTekst);
        }
        //samo promenimo tekst da prepravi sam enter
        trazenTekst = trazenTekst.Replace("\n", " ");


        // Only line feeds are replaced: "a" + newline + "b" becomes "a b", while carriage returns
        // stay.
        return trazenTekst;


    }

    //Dovatanje velicine
    public static float VratiMiVelicinu(int arg)
    {

        float velicina;
        string trenutni = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset aset = Resources.Load("Lokalizacija/MiniIgrice/" + trenutni) as TextAsset;


        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(aset.ToString());

        // to je glavni node  u njemu trebam da promenim child koji predstavlja jezik

        XmlNode rootNode = xmlDoc.FirstChild;

            // Reads the same first attribute PromeniJezik uses for TextMesh scale, without
            // applying it to any object.
            velicina =float.Parse(rootNode.ChildNodes[arg].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
            return velicina;
    }

    public static void SetUpMissions()
    {
  
        string trenutni = PlayerPrefs.GetString("jezik", "Engleski");

        TextAsset aset = Resources.Load("Lokalizacija/MiniIgrice/" + trenutni) as TextAsset;


        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(aset.ToString());

        // to je glavni node  u njemu trebam da promenim child koji predstavlja jezik

        XmlNode rootNode = xmlDoc.FirstChild;

        // Descriptions come from child nodes 80 through 86 and then 101, so LevelManager.THIS must
        // exist and targetDiscriptions must hold at least eight slots.
        LevelManager.THIS.targetDiscriptions[0] = rootNode.ChildNodes[80].InnerText;
        LevelManager.THIS.targetDiscriptions[1] = rootNode.ChildNodes[81].InnerText;
        LevelManager.THIS.targetDiscriptions[2] = rootNode.ChildNodes[82].InnerText;
        LevelManager.THIS.targetDiscriptions[3] = rootNode.ChildNodes[83].InnerText;
        LevelManager.THIS.targetDiscriptions[4] = rootNode.ChildNodes[84].InnerText;
        LevelManager.THIS.targetDiscriptions[5] = rootNode.ChildNodes[85].InnerText;
        LevelManager.THIS.targetDiscriptions[6] = rootNode.ChildNodes[86].InnerText;
        LevelManager.THIS.targetDiscriptions[7] = rootNode.ChildNodes[101].InnerText;
        if (trenutni == "Arapski")
        {
            
            // Arabic shaping overwrites the stored strings in place once all eight are assigned.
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
