/*
 * Localizes the mini-game texts from Resources/Lokalizacija/MiniIgrice/<language>.xml, using the
 * "jezik" preference and defaulting to "Engleski". It picks a font set per language, then fills
 * each Tekstovi[i] from the XML child node at index brojkeZaTekstove[i], scaled by that node's
 * first attribute. Arabic text is reshaped afterwards by ArabicFixer.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class XMLWatchOut : MonoBehaviour {
		
	public Font specijalniFont;
	public Material specijalniFontMaterijal;

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;
	public TextMesh[] Tekstovi;

	private TextAsset aset;

	private int brojPom=0;

	/// <summary>
	/// XML child indices paired by position with Tekstovi, so Tekstovi needs at least these 14
	/// entries.
	/// </summary>
	private int[] brojkeZaTekstove = {
		0,//	"Play"	            tekst:Play
		1,//	"Home"	            tekst:Home
		2,//	"Retry"	    tekst:Retry
		3,//	"Score"	        tekst:Score
		16,//"Coins"	tekst:Coins
		17,
		18,
		15,
		68,
		27,
		54,
		70,
		71,
		28
	};


	private string[] ImenaLok = 
	{
		"Engleski",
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
		"Rumunski"
	};

	void Update () 
	{
	}

	// Use this for initialization
	void Start () 
	{
		
		PromeniJezik();
	}

// ---------------------------------------
// Da li je za specijalne karaktere
	private bool ProveriJezikZaFont(string trenutni)
	{
		// Returns false for six languages, which then take ObicanFont; all others return true and
		// take specijalniFont.
		if(trenutni=="Arapski")
		{
			return false;
		}
		else if(trenutni=="Japanski")
		{
			return false;
		}
		else if(trenutni=="Kineski")
		{
			return false;
		}
		else if(trenutni=="Koreanski")
		{
			return false;
		}
		else if(trenutni=="Ruski")
		{
			return false;
		}
		else if(trenutni=="Vijetnamski")
		{
			return false;
		}
		
		return true;
	}	

	// ----------------------------------------------
	// Promena teksta u zavisnosti od jezika i velicine teksta ukoliko je djame
	public void PromeniJezik () 
	{
		string LokalizacioniJezik = PlayerPrefs.GetString ("jezik", "Engleski");

		Debug.Log("Jezik je "+LokalizacioniJezik);

		float velicinaDa=1;
		Vector3 scaleTeksta = new Vector3(1,1,1);

		aset = (TextAsset) Resources.Load ("Lokalizacija/MiniIgrice/" + LokalizacioniJezik);
		XmlDocument doc = new XmlDocument ();
		// LoadXml parses the asset's text; a missing resource leaves aset null.
		doc.LoadXml (aset.ToString ());

		// FirstChild is the node whose children are indexed below.
		XmlNode Lokalizacija = doc.FirstChild;
		
		// ---------------------------------------
		// Promena fonta u zavisnosti od jezika

		if(LokalizacioniJezik=="Tajlandski")
		{
			PromeniFontZaTai();
		}
		else if (ProveriJezikZaFont(LokalizacioniJezik)) 
		{
			VratiSpecijalniFont();
		}
				
		else {
			VartiObicanFont();
		}

		for(int i=0;i<brojkeZaTekstove.Length;i++)
		{
			
			Tekstovi[i].text = Lokalizacija.ChildNodes [brojkeZaTekstove[i]].InnerText;

			// Invariant culture makes "1.2" parse as 1.2 on any device locale, giving localScale
			// (1.2, 1.2, 1.2).
			velicinaDa=float.Parse(Lokalizacija.ChildNodes [brojkeZaTekstove[i]].Attributes[0].Value+"", System.Globalization.CultureInfo.InvariantCulture);			

			scaleTeksta.x=velicinaDa;
			scaleTeksta.y=velicinaDa;
			scaleTeksta.z=velicinaDa;			
			
			Tekstovi[i].transform.localScale=scaleTeksta;
		}
		
		// -----------------------------------------
		// Arapski
		if(LokalizacioniJezik=="Arapski")
		{
			// Runs after the texts are set, so it reshapes the loaded Arabic strings.
			SrediArapskiObicni();
		}
	}

	private void VratiSpecijalniFont()
	{
		// Covers every entry in Tekstovi, while the other font loops cover only the first
		// brojkeZaTekstove.Length entries.
		for(int i=0;i<Tekstovi.Length;i++)
		{
			Tekstovi[i].font=specijalniFont;
			Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
		}
	}

	private void PromeniFontZaTai()
	{
		for(int i=0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}

	private void VartiObicanFont()
	{
		for(int i=0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	private void SrediArapskiObicni()
	{
		for(int i=0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].text=ArabicFixer.Fix(Tekstovi[i].text);
		}
	}


}
