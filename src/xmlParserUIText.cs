using UnityEngine;
using System.Xml;
using UnityEngine.UI;
using Malee;


public class xmlParserUIText : MonoBehaviour
{
    //Spastican font
    public Font specijalniFont;

    //Standard font
    public Font StandardFont;

    //Thai font
    public Font thaiFont;

    //Texts
    [Reorderable]
    public TextElementList texts;

    //Lista za dodavanje/rezervisanje elemenata
    [System.Serializable]
    public class TextElementList : ReorderableArray<Texts>
    {
    }

    //Lista parametara(Transform, xmlIndex, lokalizujText)
    [System.Serializable]
    public class Texts
    {
        //Flat text(Menja /n u razmak)
        public bool flatTheText;

        //Da li je potrebno da se lokalizuje text
        public bool lokalizujText = true;

        //Pomocni string za setovanje tekstova, label da se zna o kom textu se radi
        public string description = string.Empty;

        //Element sa texta sa kojim se radi (Text)
        public Transform textTransform;

        //Index koji odredjuje koja linija u xml-u se setuju
        public int xmlIndex;
    }


    private int brojPom;

    //Podaci iz Xml-a
    private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";

    //Xml asset 
    private TextAsset aset;

    //Pomocni bool da se pokrene prvi put u igrici
    private bool prviPut;

    //Provera da li postoji fajl Lokalizacije za izabrani jezik
    private bool proveriLokalizaciju;



    //Za promenu jezika
    private string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };
    private string trenutniJezik = string.Empty;

    void Update()
    {
    }


    //Kad nema Lokalizacije ne bi se izvrsio joj
    void ProveriLokalizaciju()
    {
        string velicina = PlayerPrefs.GetString("jezik", "Engleski");
        if (Resources.Load(pathToLocalizationFile + velicina) != null)
        {
            proveriLokalizaciju = true;
        }
    }


    void Start()
    {
        //Prvo se proveri da li se prosledjeje Lokalizacija kao bool proveriLokalizaciju
        ProveriLokalizaciju();

        if (proveriLokalizaciju)
        {
            //Promeni jezik prvi put
            PromeniJezik();

            //Uzmi trenutni jezik
            trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

            prviPut = true;
        }
    }

    void OnEnable()
    {
        if (proveriLokalizaciju && trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut && Resources.Load(pathToLocalizationFile + PlayerPrefs.GetString("jezik", "Engleski")) != null)
        {
            //Promeni jezik
            PromeniJezik(); 

            //Snimi koji je poslednji jezik
            trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        }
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


    //Promeni jezik setovanjem delova Xml koji su mi sacuvani u jednom string-u
    public void PromeniJezik()
    {

        string trenutni = PlayerPrefs.GetString("jezik", "Engleski");

        Debug.Log("*************************** Jezik je *************************** " + trenutni);

        aset = (TextAsset)Resources.Load(pathToLocalizationFile + trenutni);

        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        XmlNode firstNode = xmlDocument.FirstChild;

        //Postavi duzinu niza da se uzme svih textova
        string[] kepiRetVREDONST = new string[xmlDocument.FirstChild.ChildNodes.Count];
        for (int i = 0; i < kepiRetVREDONST.Length; i++)
        {
            kepiRetVREDONST[i] = firstNode.ChildNodes[i].InnerText;
        }




        //Provera da li traba da se promeni Font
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


        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                if (texts[i].lokalizujText)
                {
                    if (texts[i].flatTheText)
                    {
                        kepiRetVREDONST[texts[i].xmlIndex] = kepiRetVREDONST[texts[i].xmlIndex].Replace("/n", " ");
                    }

                    texts[i].textTransform.GetComponent<Text>().text = kepiRetVREDONST[texts[i].xmlIndex];
                }
            }
            else
            {
                Debug.LogError("Text fali: " + texts[i].description);
            }
        }


        if (trenutni == "Arapski")
        {
            SrediArapskiObicni();
        }
    }


    //Set tekst sa ThaiFont-om
    private void PromeniFontZaTai()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                texts[i].textTransform.GetComponent<Text>().font = thaiFont;
            }
        }
    }

    //Set tekst sa obicnim Fontom
    private void VartiObicanFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                texts[i].textTransform.GetComponent<Text>().font = StandardFont;
            }
        }
    }

    //Set tekst sa Specijalnim Fontom
    private void VratiSpecijalniFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                texts[i].textTransform.GetComponent<Text>().font = specijalniFont;
            }
        }
    }


    //Promeni arapski tekst u obrnuti da ne bi islo iz dole u gore nego obicno
    private void SrediArapskiObicni()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                if (texts[i].lokalizujText)
                {
                    texts[i].textTransform.GetComponent<Text>().text = ArabicSupport.ArabicFixer.Fix(texts[i].textTransform.GetComponent<Text>().text);
                }
            }

        }
    }


    //Vrati Kepi vrednost
    public float VratiVelicinu(int arg)
    {
        float f = 1f;

        //Koji jezik je izabran
        string velicina = PlayerPrefs.GetString("jezik", "Engleski");
        //Load Xml of that Language
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + velicina);

        //Promeni to u .Xml
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        XmlNode firstNode = xmlDocument.FirstChild;


        f = float.Parse(((XmlNode)firstNode.ChildNodes[arg].Attributes[0]).Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        string kepiRetVREDNOST = firstNode.ChildNodes[arg].InnerText;

        Debug.Log("Tekst je " + kepiRetVREDNOST);
        return f;
    }

    //Uzmi jedan string iz xml-a i vrati ga smesten u varijablu
    public string VratiMiTekst(int arg)
    {
        float f = 1f; //velicinaSlova

        //Koji jezik je izabran
        string velicina = PlayerPrefs.GetString("jezik", "Engleski");
        //Load Xml of that Language
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + velicina);

        //Promeni to u .Xml
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        XmlNode firstNode = xmlDocument.FirstChild;


        string kepiRetVREDNOST = firstNode.ChildNodes[arg].InnerText;

        //Kad je Arapski okreni sve try ovde !!!
        if (velicina == "Arapski")
        {
            kepiRetVREDNOST = ArabicSupport.ArabicFixer.Fix(kepiRetVREDNOST);
        }

        return kepiRetVREDNOST;
    }

    public string VratiMiTekst2(int arg)
    {
        //Koji jezik je izabran
        var velicina = PlayerPrefs.GetString("jezik", "Engleski");
        //Load Xml of that Language
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + velicina);

        //Promeni to u .Xml
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(aset.ToString());
        XmlNode firstNode = xmlDocument.FirstChild;
        var txt = firstNode.ChildNodes[arg].InnerText;

        //Kad je Arapski okreni sve try ovde !!!
        if (velicina == "Arapski")
        {
            txt = ArabicSupport.ArabicFixer.Fix(txt);
        }

        return txt;
    }
}
