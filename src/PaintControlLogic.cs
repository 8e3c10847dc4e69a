/*
 * Sets the page to paint on the paint plane: the chosen page's blank picture when opened from the
 * library, otherwise the page as the player last left it if it was kept.
 */
using UnityEngine;
using System.IO;

public class PaintControlLogic : MonoBehaviour {

	public Material paintMat;

	public void SetUpPaintPlane(string odakle){
		Texture2D slika = Resources.Load<Texture2D>((CommunicationColoringPages.smallScreen ? "ResourcesColoring/SmallImages/" : "ResourcesColoring/Images/") + ScreensControl.textureNum);
		string sacuvana = Application.persistentDataPath + "/ProgressSticker/Photo" + ScreensControl.textureNum + ".png";
		if(odakle != "library" && File.Exists(sacuvana)){
			slika.LoadImage(File.ReadAllBytes(sacuvana));
		}
		paintMat.mainTexture = slika;
	}
}
