/*
 * Localizes five TextMeshes from the same per-language XML files. On Start it reads the language
 * from PlayerPrefs "jezik" and loads the file from Resources. It then assigns Thai or the ordinary
 * font, writes each text and its scale, and shapes Arabic text last. Loops run over
 * brojkeZaTekstove rather than Tekstovi, so only the first five TextMeshes are touched and at
 * least five must be assigned.
 */
using UnityEngine;
using ArabicSupport;
using System;
using System.Xml; 

public class IksOksXML : MonoBehaviour {
 
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;
 
 
    public TextMesh[] Tekstovi;
    TextAsset aset;
    int brojPom;
    /// <summary>
    /// Tekstovi[0] shows node 22, Tekstovi[1] node 24, and Tekstovi[2] to Tekstovi[4] nodes 19 to
    /// 21.
    /// </summary>
    int[] brojkeZaTekstove = new int[5] { 22, 24, 19, 20, 21};
    string[] ImenaLok = new string[26] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };
 	void Update () {
 
	}
	void Start () {
            PromeniJezik();
	}
    private void PromeniJezik()
    {
            string StringIzerSetka=PlayerPrefs.GetString("jezik","Engleski");
            Debug.Log("Jezik je "+StringIzerSetka);
            float tr=1;
            Vector3 vect = new Vector3(1f,1f,1f);
 
            aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+StringIzerSetka);
 
            XmlDocument xdoc = new XmlDocument() ;// create xml document
            xdoc.LoadXml( aset.ToString() );// load the XML data
 
            XmlNode root = xdoc.FirstChild ;

            // Only Thai gets a separate font; every other language, Arabic included, uses
            // ObicanFont.
            if (StringIzerSetka == "Tajlandski")
            {
                PromeniFontZaTai();
            }
            else if (!StringIzerSetka.Equals("Tajlandski"))
            {
                VartiObicanFont();
            }
 
            for (int i = 0; i < brojkeZaTekstove.Length; i++)
            {
                Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
                // The node's first attribute becomes a uniform scale, so "1.2" sets localScale to
                // (1.2, 1.2, 1.2).
                tr = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value, System.Globalization.CultureInfo.InvariantCulture);
                vect.x = tr;
                vect.y = tr;
                vect.z = tr;
                Tekstovi[i].transform.localScale = vect;
            }
            
            // Arabic shaping is applied after the texts are written, since it rewrites what is
            // stored in each TextMesh.
            if(StringIzerSetka=="Arapski")
            {
                SrediArapskiObicni();
            }
    }
    private void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }
    private void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }
    private void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
