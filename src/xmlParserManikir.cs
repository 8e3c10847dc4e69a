/*
 * Localizes a fixed set of TextMesh labels from the interface XML of the language stored under the
 * jezik PlayerPrefs key, defaulting to Engleski. Start calls PromeniJezik, which loads
 * Lokalizacija/Interfejs/<language> from Resources and swaps font and material by language. It
 * then fills each label's text and uniform scale from chosen child nodes of the root. Arabic text
 * is reshaped with ArabicFixer after the texts are set.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using ArabicSupport;

public class xmlParserManikir : MonoBehaviour 
{

	public			Font				specijalniFont;
	public			Material			specijalniFontMaterijal;

	public			Font				ObicanFont;
	public			Material			ObicanFontMaterijal;

	public			Font				taiFont;
	public			Material			taiMaterijal;

	public			TextMesh[]			Tekstovi;

	private			TextAsset 			aset;
	private			int					brojPom;

	/// <summary>
	/// Each value is the index of a root child node for the Tekstovi entry at the same position, so
	/// Tekstovi must hold at least this many entries.
	/// </summary>
	private 		int[] 				brojkeZaTekstove = new int[]{124,124,124,68,203,11,10,122,123};

	private			string[]			ImenaLok =
														{"Engleski",
														 "Francuski",
														 "Spanski",
														 "Ruski",
														 "Portugalski",
														 "Nemacki",
														 "Arapski",
														 "Holandski",
														 "Turski",
														 "Danski",
														 "Italijanski",
														 "Vijetnamski",
														 "Malezijski",
														 "Indonezanski",
														 "Tajlandski",
														 "Poljski",
														 "Srpski",
														 "Hrvatski",
														 "Kineski",
														 "Norveski",
														 "Svedski",
														 "Japanski",
														 "Ceski",
														 "Koreanski",
														 "Madjarski",
														 "Rumunski"};
	

	private void Update ()
	{

	}

	private void Start ()
	{
		PromeniJezik();
	}

	private bool ProveriJezikZaFont(string trenutni)
	{
		// Returns false for the listed languages, which then get ObicanFont; all others except
		// Tajlandski get specijalniFont.
		if(trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
		{
			return false;
		}
		
		return true;
	}
	

	public void PromeniJezik()
	{


		string 			JezikPrefs = PlayerPrefs.GetString("jezik","Engleski");

		Debug.Log("Jezik je  " + JezikPrefs);


		float velicinaTeksta = 1f;
		Vector3 noviScale = new Vector3(1,1,1);
		
		aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+JezikPrefs);

	

		XmlDocument xmlDocument = new XmlDocument();

		xmlDocument.LoadXml (aset.ToString());


		// FirstChild is taken as the element holding the text nodes, so the asset must begin with
		// that element rather than an XML declaration or comment.
		XmlNode rootNode = xmlDocument.FirstChild;

		if(JezikPrefs == "Tajlandski")
		{
			PromeniFontZaTai();
		}
		else if(ProveriJezikZaFont(JezikPrefs))
		{
			VratiSpecijalniFont();
		}
		else if(JezikPrefs != "Tajlandski")
		{
			VartiObicanFont();
		}

		for(int brojac=0;brojac<brojkeZaTekstove.Length;brojac++)
		{
			if (Tekstovi[brojac] != null)
			{
				Tekstovi [brojac].text = rootNode.ChildNodes [brojkeZaTekstove [brojac]].InnerText;
			}

			// The first attribute of each node is the scale, parsed with the invariant culture, so
			// "0.8" gives localScale (0.8, 0.8, 0.8) on any device locale. This parse runs even
			// when the label slot is null.
			velicinaTeksta = float.Parse (rootNode.ChildNodes[brojkeZaTekstove[brojac]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

			noviScale.x = velicinaTeksta;
			noviScale.y = velicinaTeksta;
			noviScale.z = velicinaTeksta;

			if (Tekstovi[brojac] != null)
			{
				Tekstovi [brojac].transform.localScale = noviScale;
			}
			
		}

		if(JezikPrefs == "Arapski")
		{
			SrediArapskiObicni();
		}
		
	}

	private void VratiSpecijalniFont ()
	{

		// Loops over all of Tekstovi, while the Thai and ordinary font loops cover only the first
		// brojkeZaTekstove.Length entries.
		for(int brojac=0;brojac<Tekstovi.Length;brojac++)
		{
			if (Tekstovi[brojac] != null)
			{
			
				Tekstovi[brojac].font = specijalniFont;
				Tekstovi[brojac].GetComponent<Renderer>().material = specijalniFontMaterijal;
			}
		}


	}
	
	private void PromeniFontZaTai ()
	{

		for(int brojac=0;brojac<brojkeZaTekstove.Length;brojac++)
		{
			if (Tekstovi[brojac] != null)
			{
			
			
				Tekstovi[brojac].font = taiFont;
				Tekstovi[brojac].GetComponent<Renderer>().material = taiMaterijal;
			}
		}

	}
	
	private void VartiObicanFont ()
	{

		for(int brojac=0;brojac<brojkeZaTekstove.Length;brojac++)
		{
			if (Tekstovi[brojac] != null)
			{
			
				Tekstovi[brojac].font = ObicanFont;
				Tekstovi[brojac].GetComponent<Renderer>().material = ObicanFontMaterijal;
			}
		}

	}

	private void SrediArapskiObicni ()
	{
		for(int brojac=0;brojac<brojkeZaTekstove.Length;brojac++)
		{
			if (Tekstovi[brojac] != null)
			{

				// Runs after the texts are set, so it reshapes the freshly loaded strings.
				Tekstovi[brojac].text = ArabicFixer.Fix(Tekstovi[brojac].text);
			}
		}

	}

}
