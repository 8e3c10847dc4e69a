/*
 * Fills nine shop labels each time the object is enabled, taking template texts from xmlStickers
 * and putting a quantity into each one. The saved language setting decides which text gets
 * replaced.
 */
using UnityEngine;
using UnityEngine.UI;

public class StickersShopMain : MonoBehaviour 
{
	public Text[] shopTexts;
	public xmlParserStickers xmlStickers;

	void OnEnable()
	{
		// 10,11,12,13,14 je number koji se menja da odgovara onome u xml
		if(PlayerPrefs.GetString("jezik","Engleski") != "Arapski")
		{
			// Outside the "Arapski" setting, the templates carry bracket placeholders. One
			// template can fill several slots: entry 12 becomes slot 2 with "3", slot 5 with "9"
			// and slot 8 with "30".
			shopTexts[0].text = xmlStickers.VratiMiTekst(10).Replace("[1]","1");
			shopTexts[1].text = xmlStickers.VratiMiTekst(11).Replace("[1]","1");
			shopTexts[2].text = xmlStickers.VratiMiTekst(12).Replace("[3]","3");
			shopTexts[3].text = xmlStickers.VratiMiTekst(13).Replace("[3]","3");
			shopTexts[4].text = xmlStickers.VratiMiTekst(14).Replace("[3]","3");
			
			shopTexts[5].text = xmlStickers.VratiMiTekst(12).Replace("[3]","9");
			shopTexts[6].text = xmlStickers.VratiMiTekst(13).Replace("[3]","10");
			shopTexts[7].text = xmlStickers.VratiMiTekst(14).Replace("[3]","10");
			
			shopTexts[8].text = xmlStickers.VratiMiTekst(12).Replace("[3]","30");
		} 
		else 
		{
			// When the saved value is "Arapski", the bare digit is replaced instead of a bracketed
			// placeholder. For example, entry 12 yields slot 5 with each "3" turned into "9", and
			// slot 8 with each "3" turned into "30".
			shopTexts[0].text = xmlStickers.VratiMiTekst(10).Replace("1","1");
			shopTexts[1].text = xmlStickers.VratiMiTekst(11).Replace("1","1");
			shopTexts[2].text = xmlStickers.VratiMiTekst(12).Replace("3","3");
			shopTexts[3].text = xmlStickers.VratiMiTekst(13).Replace("3","3");
			shopTexts[4].text = xmlStickers.VratiMiTekst(14).Replace("3","3");
			
			shopTexts[5].text = xmlStickers.VratiMiTekst(12).Replace("3","9");
			shopTexts[6].text = xmlStickers.VratiMiTekst(13).Replace("3","10");
			shopTexts[7].text = xmlStickers.VratiMiTekst(14).Replace("3","10");
			
			shopTexts[8].text = xmlStickers.VratiMiTekst(12).Replace("3","30");
		}
		
	}
}
