/*
 * Sets the on-screen labels to the language saved in PlayerPrefs and also hands out single texts
 * and sizes on request. On Start, PromeniJezik loads the interface XML for that language and gives
 * every label in Tekstovi the Thai or the regular font. It then fills each label with the text of
 * a chosen child node and scales the label by that node's first attribute, reshaping Arabic text
 * last. VratiMiTekstBojanka and VratiMiVelicinu read a separate mini-game file on every call and
 * return one entry by child index.
 */
using UnityEngine;
using System.Xml;
using System.Xml.XPath;
using System.Globalization;
using ArabicSupport;
public class xmlParserColoringPages2 : MonoBehaviour {
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public TextMesh[] Tekstovi;
	
	private TextAsset aset;
	private int brojPom = 0;
	/// <summary>
	/// Root child indexes, one for each TextMesh at the same position in Tekstovi; repeated values
	/// let several labels show the same entry.
	/// </summary>
	private int[] brojkeZaTekstove = {88,89,90,91,92,93,94,96,97,151,30,170,151,151,181,98,98,98,98,98,98,98,98,98,98,176,176,66,66,119,119 };

	private string[] ImenaLok = {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski","Rumunski" };
	void Update () {

	}
	void Start () {
		
		
		PromeniJezik ();
	}
	public void PromeniJezik() {
		string jezik= PlayerPrefs.GetString("jezik","Engleski");
		Debug.Log ("*************************** Jezik je *************************** " + jezik);
		float velicina=1.0f;
		Vector3 vel= new Vector3 (1f, 1f, 1f);
		aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		// Entries are picked by their position among this element's child nodes, so the order in
		// the XML has to match the indexes above.
		XmlNode root = xmlDoc.FirstChild;


		if (jezik=="Tajlandski") {
			PromeniFontZaTai ();
			
		}
		else if (jezik!="Tajlandski") {
			VartiObicanFont ();
			
		}
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			if (Tekstovi [i] != null) {
				Tekstovi [i].text = root.ChildNodes [brojkeZaTekstove [i]].InnerText;
				// The first attribute holds a size used as a uniform scale, so a value of 0.8
				// gives a local scale of (0.8, 0.8, 0.8).
				velicina = float.Parse(((root.ChildNodes [brojkeZaTekstove [i]]).Attributes [0].Value).ToString (), CultureInfo.InvariantCulture);
				vel.x = velicina;
				vel.y = velicina;
				vel.z = velicina;
				Tekstovi [i].transform.localScale = vel;
			}

		}

		// This runs after the loop because it rewrites the texts the loop has just assigned.
		if (jezik == "Arapski") {
			SrediArapskiObicni ();


		}


			


	}
	void PromeniFontZaTai() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			if (Tekstovi [i] != null) {
				Tekstovi [i].font = taiFont;
				Tekstovi [i].GetComponent<Renderer> ().material = taiMaterijal;

			}
		}
	}
	void VartiObicanFont() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			if (Tekstovi [i] != null) {
				Tekstovi [i].font = ObicanFont;
				Tekstovi [i].GetComponent<Renderer> ().material = ObicanFontMaterijal;
			}
		}
	}
	void SrediArapskiObicni() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			if (Tekstovi [i] != null) {
				Tekstovi [i].text=ArabicFixer.Fix (Tekstovi [i].text);
			}
		}
	}

		/// <summary>
		/// arg is a child index in the mini-game file, which is loaded again on every call; for
		/// Arabic the text is reshaped before it is returned.
		/// </summary>
		public string VratiMiTekstBojanka(int arg) {
		string jezik= PlayerPrefs.GetString("jezik","Engleski");
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode root = xmlDoc.FirstChild;
		string tekst;
			tekst= root.ChildNodes [arg].InnerText;
			if (jezik == "Arapski") {
				tekst=ArabicFixer.Fix (tekst);
			}
				
		



		return tekst;
		}
	public float VratiMiVelicinu(int arg) {
		float velicina=1.0f;
		string jezik= PlayerPrefs.GetString("jezik","Engleski");
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode root = xmlDoc.FirstChild;
		velicina = float.Parse(((root.ChildNodes [arg]).Attributes [0].Value).ToString (), CultureInfo.InvariantCulture);


		return velicina;
	}





}
