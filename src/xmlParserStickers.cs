/*
 * Applies a per-language XML sheet from Resources to a list of 3D TextMesh labels, setting their
 * text, font, material and scale. The sheet is named by the "jezik" PlayerPrefs key (default
 * "Engleski") under Lokalizacija/StickersCollection/. Start applies it once if it exists, and
 * OnEnable reapplies it only after the stored language changed. The public lookups reparse the
 * sheet on every call and return one entry without touching any label.
 */
using UnityEngine;
using System.Xml;
using Malee;
using ArabicSupport;

public class xmlParserStickers : MonoBehaviour {
	private static string pathToLocalizationFile = "Lokalizacija/StickersCollection/";
    [System.Serializable]
    public class TextElementList : ReorderableArray<Texts> { }

	/// <summary>
	/// One label binding. xmlIndex is the entry's position among the root element's children. With
	/// lokalizuj false the label keeps its own text, but font and scale are still applied.
	/// </summary>
	[System.Serializable]
	public class Texts
	{
		public Transform textTransform;
		public int xmlIndex;
		public string description = string.Empty;
		/// <summary>
		/// Overwritten with the sheet's scale value on every PromeniJezik call.
		/// </summary>
		public float textScale = 1;
		public bool lokalizuj = true;
	}
	public Font specijalniFont;
	public Material specijalniFontMaterijal;
	public Font StandardFont;
	public Material StandardFontMat;
	public Font thaiFont;
	public Material ThaiMat;

    [Reorderable]
	public TextElementList texts;

	int brojPom;
	TextAsset aset;
	/// <summary>
	/// Set only after Start has applied the sheet, so the OnEnable that precedes Start on first
	/// activation does not apply it too.
	/// </summary>
	bool prviPut;

	/// <summary>
	/// Stays false if no sheet existed for the language stored at Start. Nothing is applied then,
	/// because only Start runs this check.
	/// </summary>
	bool proveriLokalizaciju;
	string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };

	private string trenutniJezik= string.Empty;

	void Update () {

	}

    void ProveriLokalizaciju() {

        string tren = PlayerPrefs.GetString("jezik", "Engleski");

        if(Resources.Load(pathToLocalizationFile+ tren)!=null)
		{
			proveriLokalizaciju = true;
		}
	}

	void Start () {
        ProveriLokalizaciju();

		if(proveriLokalizaciju){
			PromeniJezik();
			trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

			prviPut = true;
		}
	}

	bool ProveriJezikZaFont(string trenutni){
		if(trenutni == "Arapski" || trenutni == "Japanski" ||  trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
		{
			return false;
		}
        else {
            return true;
		}

	}

	void OnEnable () {
        // Example: labels are applied in "Engleski", the object is disabled, and the language
        // becomes "Srpski". On the next enable the names differ, so the sheet is reloaded.
        if (proveriLokalizaciju && trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut && Resources.Load(pathToLocalizationFile + PlayerPrefs.GetString("jezik", "Engleski")) != null)
        {

			PromeniJezik();
			trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
		}
	}

	/// <summary>
	/// Expects the sheet for the current language to exist; a missing resource leaves aset null and
	/// the ToString call throws.
	/// </summary>
	public void PromeniJezik(){

        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

		Debug.Log("*************************** Jezik je *************************** "+trenutniJezik);

		float velicina = 1f;
		Vector3 scale = new Vector3(1f, 1f, 1f); 


		aset= (TextAsset)Resources.Load(pathToLocalizationFile+ trenutniJezik);

		XmlDocument xmldoc = new XmlDocument();
        
		xmldoc.LoadXml(aset.ToString());

        // Root is whatever node comes first, so the sheet must open with its root element. A
        // leading declaration or comment would break the indexes.
        XmlNode Root = xmldoc.FirstChild;
        // Caches every entry's text so label i reads entry texts[i].xmlIndex; an xmlIndex past the
        // last entry throws.
        string[] texts2 = new string[ xmldoc.FirstChild.ChildNodes.Count];
        for (int i = 0; i < texts2.Length; i++) 
        {
            texts2[i] = Root.ChildNodes[i].InnerText;
        }  

        // "Tajlandski" gets thaiFont. The six languages listed in ProveriJezikZaFont get
        // StandardFont, and all others get specijalniFont. Fonts are set before the text is
        // assigned.
        if(trenutniJezik=="Tajlandski"){
            PromeniFontZaTai();
        }
        else if(ProveriJezikZaFont(trenutniJezik))
		{
			VratiSpecijalniFont();
		}
        else if (trenutniJezik != "Tajlandski" )
		{
			VartiObicanFont();
		}


		for (int i = 0; i < texts.Length; i++) 
        {
			if(texts[i].textTransform==null){
				continue;
			}
			if(texts[i].lokalizuj){
				texts[i].textTransform.GetComponent<TextMesh>().text = texts2[texts[i].xmlIndex];
			}
			// The scale is the entry's first attribute, so every referenced entry needs one. For
			// example, a value of 0.8 gives localScale (0.8, 0.8, 0.8).
			velicina = float.Parse(Root.ChildNodes[texts[i].xmlIndex].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			texts[i].textScale = velicina;
			texts[i].textTransform.localScale = new Vector3(velicina, velicina, velicina);

		}

		// Runs after all texts are assigned and passes every bound label's current text, including
		// lokalizuj false ones, through ArabicFixer.Fix.
		if(trenutniJezik=="Arapski"){
			SrediArapskiObicni();
		}

        PodesiFontZaPrikazDijamanata();
	}

	void PromeniFontZaTai(){

		string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

        for (int i = 0; i < texts.Length; i++)
        {
			if(texts[i].textTransform==null){
				continue;
			}
			texts[i].textTransform.GetComponent<TextMesh>().font=thaiFont;
			texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material=ThaiMat;
			
        }
	}

	void VartiObicanFont()
	{
		for (int i = 0; i < texts.Length; i++) 
        {
			if(texts[i].textTransform==null){
				continue;
			}
			texts[i].textTransform.GetComponent<TextMesh>().font=StandardFont;
			texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material=StandardFontMat;
		}
	}

	void VratiSpecijalniFont()
	{
		for (int i = 0; i < texts.Length; i++) 
        {
			if(texts[i].textTransform==null){
				continue;
			}
			texts[i].textTransform.GetComponent<TextMesh>().font=specijalniFont;
			texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material=specijalniFontMaterijal;
		}
	}

	void SrediArapskiObicni()
	{
		for(int i=0 ; i<texts.Length ; i++)
		{
			if(texts[i].textTransform==null){
				continue;
			}
			texts[i].textTransform.GetComponent<TextMesh>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<TextMesh>().text);
		}
	}

    void PodesiFontZaPrikazDijamanata() {
        for (int i = 4; i < 18; i++)
        {
        }
       
    }

	/// <summary>
	/// Reloads the sheet and returns entry arg's scale attribute; the entry text is only logged.
	/// </summary>
	public float VratiVelicinu(int arg) {
		float velicina = 1f;

		string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");


		aset = (TextAsset)Resources.Load(pathToLocalizationFile+ trenutniJezik);

		XmlDocument xmldoc = new XmlDocument();

		xmldoc.LoadXml(aset.ToString());

		XmlNode Root = xmldoc.FirstChild;

		velicina = float.Parse(Root.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

		string text = Root.ChildNodes[arg].InnerText; 

		Debug.Log("Tekst je "+text);

		return velicina;
    }

    /// <summary>
    /// Returns entry arg's text, passed through ArabicFixer.Fix for "Arapski". VratiMiTekst2 gives
    /// the same result.
    /// </summary>
    public string VratiMiTekst(int arg)
    {

		float velicina = 1f;

		string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");


		aset = (TextAsset)Resources.Load(pathToLocalizationFile+ trenutniJezik);

		XmlDocument xmldoc = new XmlDocument();

		xmldoc.LoadXml(aset.ToString());

		XmlNode Root = xmldoc.FirstChild;

		string text = Root.ChildNodes[arg].InnerText;

		if(trenutniJezik=="Arapski")
		{
			text = ArabicFixer.Fix(text);
		}

		return text;
	}

    public string VratiMiTekst2(int arg) {
        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");


        aset = (TextAsset)Resources.Load(pathToLocalizationFile + trenutniJezik);

        XmlDocument xmldoc = new XmlDocument();

        xmldoc.LoadXml(aset.ToString());

        XmlNode Root = xmldoc.FirstChild;

        string text = Root.ChildNodes[arg].InnerText;

        if (trenutniJezik == "Arapski")
        {
            text = ArabicFixer.Fix(text);
        }

        return text;
    }

}
