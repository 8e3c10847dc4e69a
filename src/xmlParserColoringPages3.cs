/*
 * Sets the item-name labels in Tekstovi to the language saved in PlayerPrefs, using "Engleski"
 * when none is stored. Start calls PromeniJezik, which loads that language's ImenaItema XML and
 * gives each label the Thai or the regular font and material. It then copies in the text of the
 * child node chosen by brojkeZaTekstove, scales the label by that node's first attribute and
 * reshapes the texts when the language is Arabic.
 */
using UnityEngine;
using System.Xml;
using System.Xml.XPath;
using ArabicSupport;
public class xmlParserColoringPages3 : MonoBehaviour {
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public TextMesh[] Tekstovi;

	private TextAsset aset;
	private int brojPom = 0;
	/// <summary>
	/// Two root child indexes, for the TextMesh objects at positions 0 and 1 of Tekstovi.
	/// </summary>
	private int[] brojkeZaTekstove = {146,147 };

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
		aset = (TextAsset)Resources.Load("Lokalizacija/ImenaItema/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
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
				// The size comes from the node's first attribute and is applied equally on all
				// three axes, so a value of 1.2 gives a scale of (1.2, 1.2, 1.2).
				velicina = float.Parse(((root.ChildNodes [brojkeZaTekstove [i]]).Attributes [0].Value).ToString (), System.Globalization.CultureInfo.InvariantCulture);
				vel.x = velicina;
				vel.y = velicina;
				vel.z = velicina;
				Tekstovi [i].transform.localScale = vel;
			}

		}

		// This must come after the loop, since it reshapes the texts the loop has just set.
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





}
