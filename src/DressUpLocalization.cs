/*
 * Reads localized item strings and sizes from an XML TextAsset under Resources/Lokalizacija/Items,
 * chosen by the saved "jezik" preference with "Engleski" as the default. Every call reloads and
 * reparses the file, then picks a child of the root by position, so arg must be a valid child
 * index.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;




	public class DressUpLocalization : MonoBehaviour {


		private TextAsset aset;



	public string VratiMiTekst (int arg)
	{
			string language = PlayerPrefs.GetString("jezik", "Engleski");
		
		
			aset = (TextAsset)Resources.Load ("Lokalizacija/Items/" + language);



		XmlDocument doc = new XmlDocument();
		// A null resolver keeps the parser from fetching external DTDs or entities.
		doc.XmlResolver = null;

		doc.LoadXml( aset.ToString() );

		XmlNode root = doc.FirstChild;

		string jezikCeoTekst = root.ChildNodes[arg].InnerText;

		if (language == "Arapski") {
			jezikCeoTekst = ArabicFixer.Fix(jezikCeoTekst);
		}

		return jezikCeoTekst;
	}



	public string VratiMiTekstBezEntera (int arg)
	{
		
		string language = PlayerPrefs.GetString("jezik", "Engleski");
		
		aset = (TextAsset)Resources.Load ("Lokalizacija/Items/" + language);
		
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		
		doc.LoadXml( aset.ToString() );
		
		XmlNode root = doc.FirstChild;
		
		string jezikCeoTekst = root.ChildNodes[arg].InnerText;

		if (language == "Arapski") {
			jezikCeoTekst = ArabicFixer.Fix(jezikCeoTekst);
		}

		// Flattens a multi-line entry to one line, e.g. "Red\nDress" becomes "Red Dress".
		jezikCeoTekst = jezikCeoTekst.Replace("\n", " ");
		
		return jezikCeoTekst;
	}




		public float VratiVelicinu(int arg)
	{
		
		float jSize = 1;
		
		string language = PlayerPrefs.GetString ("jezik", "Engleski");
		
		aset = (TextAsset)Resources.Load ("Lokalizacija/Items/" + language);
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		
		doc.LoadXml( aset.ToString() );
		
		XmlNode root = doc.FirstChild;
		
		// The entry's first attribute is the size; invariant culture makes "1.5" parse the same on
		// devices whose locale uses a comma as the decimal separator.
		jSize = float.Parse( root.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture );

		string tekstRoot = root.ChildNodes[arg].InnerText;
		Debug.Log ("Tekst je " + tekstRoot);

		return jSize;
	}







	}
