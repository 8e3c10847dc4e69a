using UnityEngine;

public class xmlParserKojiVracaTekst : MonoBehaviour
{

    private TextAsset aset;

    //Podaci iz Xml-a za Mini Igrice
    private static string pathToLocalizationFile = "Lokalizacija/MiniIgrice/";

    //Podaci iz Xml-a za pisma
    private static string pathToLocalizationFileFortune = "Lokalizacija/DearSanta/";

    //Podaci iz Xml-a za Misije
    private static string pathToLocalizationFile3 = "Lokalizacija/Misije/";

    //Podaci iz Xml-a za Interfejs
    private static string pathToLocalizationFileInterfejs = "Lokalizacija/Interfejs/";

    //Podaci iz Xml-a za Items
    private static string pathToLocalizationFileItems = "Lokalizacija/Items/";


    //Vrati tekst za Items
    public string VratiMiTekstItems(int arg)
    {
        float f = 1f;

        //Koji jezik je izabran
        string velicina = PlayerPrefs.GetString("jezik", "Engleski");

        //Load Xml of that Language
        aset = (TextAsset)Resources.Load(pathToLocalizationFileItems + velicina);

        //Promeni to u .Xml
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        System.Xml.XmlNode firstNode = xmlDocument.FirstChild;

        string kepiRetVREDNOST = firstNode.ChildNodes[arg].InnerText;

        //Kad je Arapski okreni sve try ovde !!!
        if (velicina == "Arapski")
        {
            kepiRetVREDNOST = ArabicSupport.ArabicFixer.Fix(kepiRetVREDNOST);
        }

        return kepiRetVREDNOST;
    }

    public string VratiMiTekstInterfejs(int arg)
    {
        float f = 1f;

        //Koji jezik je izabran
        string velicina = PlayerPrefs.GetString("jezik", "Engleski");

        //Load Xml of that Language
        aset = (TextAsset)Resources.Load(pathToLocalizationFileInterfejs + velicina);

        //Promeni to u .Xml
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        System.Xml.XmlNode firstNode = xmlDocument.FirstChild;

        string kepiRetVREDNOST = firstNode.ChildNodes[arg].InnerText;

        //Kad je Arapski okreni sve try ovde !!!
        if (velicina == "Arapski")
        {
            kepiRetVREDNOST = ArabicSupport.ArabicFixer.Fix(kepiRetVREDNOST);
        }

        return kepiRetVREDNOST;
    }

    public string VratiMiTekstInterfejsBezEntera(int arg)
    {
        float f = 1f;

        //Koji jezik je izabran
        string velicina = PlayerPrefs.GetString("jezik", "Engleski");

        //Load Xml of that Language
        aset = (TextAsset)Resources.Load(pathToLocalizationFileInterfejs + velicina);

        //Promeni to u .Xml
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        System.Xml.XmlNode firstNode = xmlDocument.FirstChild;

        string kepiRetVREDNOST = firstNode.ChildNodes[arg].InnerText;

        //Kad je Arapski okreni sve try ovde !!!
        if (velicina == "Arapski")
        {
            kepiRetVREDNOST = ArabicSupport.ArabicFixer.Fix(kepiRetVREDNOST);
        }

        kepiRetVREDNOST = kepiRetVREDNOST.Replace("\n", " ");

        return kepiRetVREDNOST;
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
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        System.Xml.XmlNode firstNode = xmlDocument.FirstChild;


        string kepiRetVREDNOST = firstNode.ChildNodes[arg].InnerText;

        //Kad je Arapski okreni sve try ovde !!!
        if (velicina == "Arapski")
        {
            kepiRetVREDNOST = ArabicSupport.ArabicFixer.Fix(kepiRetVREDNOST);
        }

        return kepiRetVREDNOST;
    }

    //Uzmi jedan string iz xml-a i vrati ga smesten u varijablu
    public string VratiMiTekstFortune(int arg)
    {
        float f = 1f; //velicinaSlova

        //Koji jezik je izabran
        string velicina = PlayerPrefs.GetString("jezik", "Engleski");
        //Load Xml of that Language
        aset = (TextAsset)Resources.Load(pathToLocalizationFileFortune + velicina);

        //Promeni to u .Xml
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        System.Xml.XmlNode firstNode = xmlDocument.FirstChild;


        string kepiRetVREDNOST = firstNode.ChildNodes[arg].InnerText;

        //Kad je Arapski okreni sve try ovde !!!
        if (velicina == "Arapski")
        {
            kepiRetVREDNOST = ArabicSupport.ArabicFixer.Fix(kepiRetVREDNOST);
        }

        return kepiRetVREDNOST;
    }

    public string VratiMiTekstMisije(int arg)
    {
        //Koji jezik je izabran
        string velicina = PlayerPrefs.GetString("jezik", "Engleski");
        //Load Xml of that Language
        aset = (TextAsset)Resources.Load(pathToLocalizationFile3 + velicina);

        //Promeni to u .Xml
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        System.Xml.XmlNode firstNode = xmlDocument.FirstChild;


        string kepiRetVREDNOST = firstNode.ChildNodes[arg].InnerText;

        //Kad je Arapski okreni sve try ovde !!!
        if (velicina == "Arapski")
        {
            kepiRetVREDNOST = ArabicSupport.ArabicFixer.Fix(kepiRetVREDNOST);
        }

        return kepiRetVREDNOST;
    }

    //Uzmi jedan string iz xml-a i vrati ga smesten u varijablu
    public string VratiMiTekstMisijeBezEntera(int arg)
    {
        //Koji jezik je izabran
        string velicina = PlayerPrefs.GetString("jezik", "Engleski");
        //Load Xml of that Language
        aset = (TextAsset)Resources.Load(pathToLocalizationFile3 + velicina);

        //Promeni to u .Xml
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.LoadXml(aset.ToString());

        System.Xml.XmlNode firstNode = xmlDocument.FirstChild;


        string kepiRetVREDNOST = firstNode.ChildNodes[arg].InnerText;

        //Kad je Arapski okreni sve try ovde !!!
        if (velicina == "Arapski")
        {
            kepiRetVREDNOST = ArabicSupport.ArabicFixer.Fix(kepiRetVREDNOST);
        }

        kepiRetVREDNOST = kepiRetVREDNOST.Replace("\n", " ");

        return kepiRetVREDNOST;
    }
}
