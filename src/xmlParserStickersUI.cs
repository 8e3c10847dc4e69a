/*
 * UI Text counterpart of the sticker label localizer. It loads the per-language XML sheet named by
 * the "jezik" PlayerPrefs key from Lokalizacija/StickersCollection/ and assigns text and font,
 * with no materials or scaling. Start applies the sheet once if it exists, and OnEnable reapplies
 * it only after the language changed. The lookups reparse the sheet for single entries.
 */
using UnityEngine;
using System.Xml;
using Malee;
using ArabicSupport;
using UnityEngine.UI;

public class xmlParserStickersUI : MonoBehaviour {
	private static string pathToLocalizationFile = "Lokalizacija/StickersCollection/";
    [System.Serializable]
    public class TextElementList : ReorderableArray<Texts> { }

	/// <summary>
	/// xmlIndex is the entry's position among the root's children. With lokalizujText false, the
	/// label's text is left untouched and not passed through ArabicFixer, though its font still
	/// changes.
	/// </summary>
	[System.Serializable]
	public class Texts
	{
		public Transform textTransform;
		public int xmlIndex;
		public string description = string.Empty;
        public bool lokalizujText = true;
	}
	public Font specijalniFont;
	public Font StandardFont;
	public Font thaiFont;

    [Reorderable]
	public TextElementList texts;

	int brojPom;
	TextAsset aset;
	/// <summary>
	/// Set only after Start applies the sheet, so the first OnEnable, which runs before Start, does
	/// not apply it early.
	/// </summary>
	bool prviPut;

	/// <summary>
	/// Remains false if no sheet existed at Start, and it is never rechecked.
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

	void OnEnable () {
        // Example: labels are applied in "Engleski", then the language becomes "Francuski" while
        // the object is inactive. The next enable reloads the sheet.
        if (proveriLokalizaciju && trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut && Resources.Load(pathToLocalizationFile + PlayerPrefs.GetString("jezik", "Engleski")) != null)
        {

			PromeniJezik();
			trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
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

	/// <summary>
	/// Requires the sheet to exist; a null aset makes the ToString call throw.
	/// </summary>
	public void PromeniJezik(){

        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

		Debug.Log("*************************** Jezik je *************************** "+trenutniJezik);

		aset= (TextAsset)Resources.Load(pathToLocalizationFile+ trenutniJezik);

		XmlDocument xmldoc = new XmlDocument();

		xmldoc.LoadXml(aset.ToString());

        // The sheet must open with its root element; a leading declaration or comment would become
        // Root.
        XmlNode Root = xmldoc.FirstChild;
        string[] texts2 = new string[ xmldoc.FirstChild.ChildNodes.Count];
        for (int i = 0; i < texts2.Length; i++) 
        {
            texts2[i] = Root.ChildNodes[i].InnerText;
        }  

        // "Tajlandski" uses thaiFont, the six languages in ProveriJezikZaFont use StandardFont,
        // and all others use specijalniFont.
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
			// A null entry or missing transform is logged with its description, or its index if
			// the entry is null, and the loop continues. An xmlIndex past the last entry throws.
			if(texts[i]!=null && texts[i].textTransform!=null){
				if(texts[i].lokalizujText){
					texts[i].textTransform.GetComponent<Text>().text = texts2[texts[i].xmlIndex];
				}
			}
			else{
				Debug.LogError("Text fali: "+(texts[i]!=null ? texts[i].description : i.ToString()));
			}
        }

		// Runs after every label is filled, so it works on the text just assigned.
		if(trenutniJezik=="Arapski"){
			SrediArapskiObicni();
		}
	}

	void PromeniFontZaTai(){

        for (int i = 0; i < texts.Length; i++)
        {
			if(texts[i]!=null && texts[i].textTransform!=null){
				texts[i].textTransform.GetComponent<Text>().font=thaiFont;
			}
        }
	}

	void VartiObicanFont()
	{
		for (int i = 0; i < texts.Length; i++) 
        {
			if(texts[i]!=null && texts[i].textTransform!=null){
				texts[i].textTransform.GetComponent<Text>().font=StandardFont;
			}
		}
	}

	void VratiSpecijalniFont()
	{
		for (int i = 0; i < texts.Length; i++) 
        {
			if(texts[i]!=null && texts[i].textTransform!=null){
				texts[i].textTransform.GetComponent<Text>().font=specijalniFont;
			}
		}
	}

	void SrediArapskiObicni()
	{
		for(int i=0 ; i<texts.Length ; i++)
		{
			if(texts[i]!=null && texts[i].textTransform!=null){
				if(texts[i].lokalizujText){
					texts[i].textTransform.GetComponent<Text>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<Text>().text);
				}
			}
		}
	}

	/// <summary>
	/// Reloads the sheet and returns entry arg's first attribute parsed as a float; the text is
	/// only logged and no label changes.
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
