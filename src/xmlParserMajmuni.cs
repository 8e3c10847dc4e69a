/*
 * Reads the language saved under "jezik" (default "Engleski") and loads the XML resource of that
 * name. It picks one of three font and material pairs, then fills each TextMesh with the text of a
 * chosen root child, scaled by that child's first attribute. Start runs this once; PromeniJezik is
 * public so it can be rerun after the language changes. Arabic text is reshaped with
 * ArabicFixer.Fix as the last step.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class xmlParserMajmuni : MonoBehaviour {

	public Font specijalniFont;
	public Material specijalniFontMaterijal;
	
	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;
	
	public TextMesh[] Tekstovi;


	TextAsset aset;

	/// <summary>
	/// Child-node indexes in the XML root: entry i feeds Tekstovi[i], so Tekstovi needs at least
	/// this many elements.
	/// </summary>
	int[] brojkeZaTekstove = new int[] {31,32,33,1,2,3,0,68,27,54,70,71,28};
	//pocetak,igraj,obodj level,yeah tres bien,umiri se,previse slabo,izgubio si,Guraj,Pogodi,
	//Nivo,Score,Score Counter,MAKI za level
	int brojPom;


	string[] ImenaLok = new string[] {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski",
		"Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski",
		"Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};


	void Update () {
	
	}

	void Start () {
		PromeniJezik();
	}

	/// <summary>
	/// Returns false for the six listed languages, which PromeniJezik sends to ObicanFont, and true
	/// for all others, which get specijalniFont.
	/// </summary>
	bool ProveriJezikZaFont(string trenutni){
		if(trenutni =="Arapski" || trenutni =="Japanski" || trenutni =="Kineski" || trenutni == "Koreanski" || trenutni =="Ruski"|| trenutni =="Vijetnamski"){
			return false;
		}
		else {
			return true;
		}
	}

	
	public void PromeniJezik(){
		string PromenaJezika = PlayerPrefs.GetString("jezik","Engleski");
		
		Debug.Log("Jezik je  "+PromenaJezika);


		float scale =1;
		Vector3 promenaScale = new Vector3(1,1,1);
		
		// The resource name is the language string itself, so a saved value with no matching file
		// leaves aset null and the next call throws.
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+PromenaJezika);
		
		XmlDocument file = new XmlDocument();
		file.LoadXml(aset.ToString());
		// FirstChild is the document's first node, so the file must begin with the root element
		// and no XML declaration for the index lookups to work.
		XmlNode root = file.FirstChild;

		if(PromenaJezika == "Tajlandski"){
			PromeniFontZaTai();
		}
		else if(ProveriJezikZaFont(PromenaJezika)){
			VratiSpecijalniFont();
		}
		else if(PromenaJezika !="Tajlandski"){
			VartiObicanFont();
		}
		
		for(int i=0;i<brojkeZaTekstove.Length;i++){
			Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;

			// Example: an attribute value of "0.8" sets the local scale to (0.8, 0.8, 0.8).
			scale = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
			promenaScale.x = scale;
			promenaScale.y = scale;
			promenaScale.z = scale;
			Tekstovi[i].transform.localScale = promenaScale;
		}
		
		
		// Runs after the texts are assigned because it reshapes the strings already stored in the
		// TextMeshes.
		if(PromenaJezika == "Arapski"){
			SrediArapskiObicni();
		}
		
	}
	
	void VratiSpecijalniFont(){
		// Covers all of Tekstovi, while the other two font methods stop at
		// brojkeZaTekstove.Length.
		for(int i=0;i<Tekstovi.Length;i++){
			Tekstovi[i].font = specijalniFont;
			Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
		}
	}
	
	void PromeniFontZaTai(){
		for(int i=0;i<brojkeZaTekstove.Length;i++){
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}
	

	void VartiObicanFont(){
		for(int i=0;i<brojkeZaTekstove.Length;i++){
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}
	
	void SrediArapskiObicni(){
		for(int i=0;i<brojkeZaTekstove.Length;i++){
			Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
}
