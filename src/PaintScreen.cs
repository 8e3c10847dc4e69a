/*
 * The painting screen's way out. Done keeps the painted page under Finished/Photo<page>.png for
 * sharing and asks whether it goes in the room (ZaRoomDecorEkran, screen 3); from there the page
 * hangs on the living room's canvas or the share screen (2) follows. Screens: 0 library, 1 painting.
 * A tap on a colour button picks its colour, a tap on the page (paintControl's plane) fills there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;

public class PaintScreen : MonoBehaviour {

	public Camera HudCamera;
	public ScreensControl screenControl;
	public Material paintMat;
	string rez = string.Empty;
	RaycastHit pogodak;

	void Update(){
		if(Input.GetMouseButtonDown(0)){
			rez = Raycast();
			if(rez.StartsWith("ColorButton")){
				screenControl.paintControl.boja = pogodak.transform.GetComponent<Renderer>().material.color;
			}else if(rez == screenControl.paintControl.name){
				screenControl.paintControl.Oboji(pogodak.textureCoord);
			}
		}
		else if(Input.GetMouseButtonUp(0) && rez == "DoneButton" && Raycast() == rez){
			Zavrsi();
		}
	}
	void Zavrsi(){
		Directory.CreateDirectory(Application.persistentDataPath + "/Finished");
		File.WriteAllBytes(Putanja(ScreensControl.textureNum), ((Texture2D)paintMat.mainTexture).EncodeToPNG());
		PlayerPrefs.SetInt("ImageNumForShare", ScreensControl.textureNum);
		screenControl.EnableScreen(3);
	}
	static string Putanja(int slika){
		return Application.persistentDataPath + "/Finished/Photo" + slika + ".png";
	}
	/// <summary>The page goes on the living room's canvas, and the game goes back to the rooms.</summary>
	public void OpenRoomDecor(){
		PlayerPrefs.SetString("PutanjaSlikeZaKonzolu", Putanja(PlayerPrefs.GetInt("ImageNumForShare")));
		MedjuScenaLoader.sceneForLoadMedjuscena = 2;
		SceneManager.LoadScene(1);
	}
	public void ReturnToShareScreen(){
		screenControl.EnableScreen(2);
	}
	string Raycast(){
		if(Physics.Raycast(HudCamera.ScreenPointToRay(Input.mousePosition + Vector3.forward * 4.71f), out pogodak, 30f)){
			return pogodak.transform.name;
		}
		return string.Empty;
	}
}
