/*
 * Sets the page to paint on the paint plane: the page as the player last left it if it was kept,
 * otherwise the chosen page's blank picture. Oboji fills the region
 * under a tap with the chosen colour and keeps the page as it now stands.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class PaintControlLogic : MonoBehaviour {

	public Material paintMat;
	/// <summary>The colour a tap fills with: the colour button last tapped.</summary>
	public Color boja;

	public void SetUpPaintPlane(string odakle){
		Texture2D slika = Resources.Load<Texture2D>((CommunicationColoringPages.smallScreen ? "ResourcesColoring/SmallImages/" : "ResourcesColoring/Images/") + ScreensControl.textureNum);
		if(File.Exists(Sacuvana())){
			slika.LoadImage(File.ReadAllBytes(Sacuvana()));
		}
		paintMat.mainTexture = slika;
	}
	static string Sacuvana(){
		return Application.persistentDataPath + "/ProgressSticker/Photo" + ScreensControl.textureNum + ".png";
	}
	/// <summary>Flood fill from the tapped point (uv on the page) over the pixels of the tapped pixel's colour.</summary>
	public void Oboji(Vector2 uv){
		Texture2D slika = (Texture2D)paintMat.mainTexture;
		int w = slika.width, h = slika.height;
		Color32[] pikseli = slika.GetPixels32();
		Color32 nova = boja;
		int pocetak = Mathf.Min((int)(uv.y * h), h - 1) * w + Mathf.Min((int)(uv.x * w), w - 1);
		Color32 stara = pikseli[pocetak];
		if(Ista(stara, nova)){
			return;
		}
		Stack<int> stek = new Stack<int>();
		stek.Push(pocetak);
		while(stek.Count > 0){
			int i = stek.Pop();
			if(!Ista(pikseli[i], stara)){
				continue;
			}
			pikseli[i] = nova;
			if(i % w > 0) stek.Push(i - 1);
			if(i % w < w - 1) stek.Push(i + 1);
			if(i >= w) stek.Push(i - w);
			if(i < w * (h - 1)) stek.Push(i + w);
		}
		slika.SetPixels32(pikseli);
		slika.Apply();
		Directory.CreateDirectory(Application.persistentDataPath + "/ProgressSticker");
		File.WriteAllBytes(Sacuvana(), slika.EncodeToPNG());
	}
	static bool Ista(Color32 a, Color32 b){
		return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
	}
}
