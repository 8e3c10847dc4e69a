/*
 * Reads one localized string at a time from XML text assets under Resources, choosing the file by
 * the language name stored in PlayerPrefs under "jezik" (default "Engleski"). Every call loads and
 * parses the whole asset again, then indexes the root's child nodes by position, so argument n
 * means the n-th entry. Interface, item, mission and letter texts each come from their own folder.
 * Arabic texts are passed through ArabicFixer.Fix before they are returned.
 */
using System;
using System.Xml;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class xmlParserText : MonoBehaviour 
{
	/// <summary>
	/// Holds the asset from the most recent load; every method overwrites it, and nothing else
	/// reads it.
	/// </summary>
	TextAsset			aset;

	static string		pathToLocalizationFile = "Lokalizacija/Interfejs/";
	static string		pathToLocalizationFile2 = "Lokalizacija/Items/";
	static string		pathToLocalizationFile3 = "Lokalizacija/Misije/";
	static string		pathToLocalizationFile4 = "Lokalizacija/DearSanta/";

	public float VratiVelicinu(int arg)
	{
		float tekstVelicina = 1;
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		aset = Resources.Load(pathToLocalizationFile+jezik) as TextAsset;

		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(aset.ToString());

		// FirstChild is the first node of the document, so the asset must begin with the container
		// element rather than an XML declaration or a comment.
		XmlNode node = xmlDocument.FirstChild;

		// The entry's first attribute, whatever its name, is parsed as the size; the entry's text
		// is only logged.
		tekstVelicina = float.Parse(node.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		string tekst = node.ChildNodes[arg].InnerText;

		Debug.Log("Tekst je "+tekst);
		return tekstVelicina;
	}

	public string VratiMiTekst(int arg)
	{
		float tekstVelicina = 1;
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		aset = Resources.Load(pathToLocalizationFile+jezik) as TextAsset;

		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(aset.ToString());

		XmlNode node = xmlDocument.FirstChild;

		string tekst = node.ChildNodes[arg].InnerText;
		// Shaping is chosen only by the exact language name "Arapski"; any other name returns the
		// raw text.
		if(jezik == "Arapski")
		{
			tekst = ArabicSupport.ArabicFixer.Fix(tekst);
		}
		return tekst;
	}

	public string VratiMiTekstItems(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		aset = Resources.Load(pathToLocalizationFile2+jezik) as TextAsset;

		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(aset.ToString());

		XmlNode node = xmlDocument.FirstChild;

		string tekst = node.ChildNodes[arg].InnerText;
		if(jezik=="Arapski")
		{
			tekst = ArabicSupport.ArabicFixer.Fix(tekst);
		}
		return tekst;
	}
	
	public string VratiMiTekstMisije(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		aset = Resources.Load(pathToLocalizationFile3+jezik) as TextAsset;

		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(aset.ToString());

		XmlNode node = xmlDocument.FirstChild;

		string tekst = node.ChildNodes[arg].InnerText;
		if(jezik == "Arapski")
		{
			tekst = ArabicSupport.ArabicFixer.Fix(tekst);
		}
		return tekst;
	}
	
	public string VratiMiTekstMisijeBezEntera(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		aset = Resources.Load(pathToLocalizationFile3+jezik) as TextAsset;

		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(aset.ToString());

		XmlNode node = xmlDocument.FirstChild;

		string tekst = node.ChildNodes[arg].InnerText;
		if(jezik=="Arapski")
		{
			tekst = ArabicSupport.ArabicFixer.Fix(tekst);
		}
		// Line breaks become spaces so a mission text reads as one line; this runs after Arabic
		// shaping.
		tekst = tekst.Replace("\n"," ");
		return tekst;
	}
	
	public string VratiMiTekstPitanjeZaNaughty(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		// The same indexing applies to the DearSanta folder; arg picks the entry by its position.
		aset = Resources.Load(pathToLocalizationFile4+jezik) as TextAsset;

		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(aset.ToString());

		XmlNode node = xmlDocument.FirstChild;

		string tekst = node.ChildNodes[arg].InnerText;
		if(jezik=="Arapski")
		{
			tekst = ArabicSupport.ArabicFixer.Fix(tekst);
		}
		return tekst;
	}
}
