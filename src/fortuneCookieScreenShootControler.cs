/*
 * Renders a fortune text into the cookie picture, saves it as a PNG and then switches itself off.
 * OnEnable ensures the folder exists, fills the TextMesh with fortune 16 passed through
 * WrapText.SrediDuzinuTekstaCookie, and starts SaveTexture. SaveTexture reads rt after the frame
 * is drawn and writes the file that ShareScreenFortuneCookie loads.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class fortuneCookieScreenShootControler : MonoBehaviour {

	public RenderTexture rt;
	public GameObject xmlParser;
	public TextMesh tekst;

	
	void OnEnable()
	{
		if (!Directory.Exists(Application.persistentDataPath+"/FortuneCookie"))
		{
			Directory.CreateDirectory(Application.persistentDataPath+"/FortuneCookie");
		}

        tekst.text = xmlParser.GetComponent<WrapText>().SrediDuzinuTekstaCookie(xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstFortune(16));


		StartCoroutine("SaveTexture");
	}

	private IEnumerator SaveTexture()
	{
        // Waiting one frame plus end-of-frame lets the new text be drawn into rt before it is
        // read.
        yield return null;

        yield return new WaitForEndOfFrame();

        RenderTexture.active = rt;
        // Reads a fixed 768×1024 region from rt, so rt must be at least that size.
        Texture2D temphitTex = new Texture2D(768, 1024, TextureFormat.ARGB32, false);
        temphitTex.ReadPixels(new Rect(0, 0, 768, 1024), 0, 0);
        temphitTex.Apply();
        RenderTexture.active = null; // added to avoid errors
        byte[] fileData = temphitTex.EncodeToPNG();

        string pathOfImageScreenshot = Application.persistentDataPath + "/FortuneCookie/FortuneCookie.png";

        System.IO.File.WriteAllBytes(pathOfImageScreenshot, fileData); 
        yield return new WaitForEndOfFrame();
        Resources.UnloadUnusedAssets();
        yield return new WaitForEndOfFrame();

        // Turning off means the next OnEnable regenerates the picture and overwrites the file.
        gameObject.SetActive(false);
	}
}
