/*
 * The coloring book's link to the app around it (object "CommunicationColoringPages"): the order of
 * the pages, whether the device takes the small pictures, and shares, gallery saves, ads and
 * analytics passed on to Komunikacija. On Start it sets up the scene's screens.
 */
using UnityEngine;

public class CommunicationColoringPages : MonoBehaviour {

	public static int[] imagesArrangeArray = new int[0];
	public static int numOfImages;
	public static bool smallScreen;
	/// <summary>Page numbers in the order the library shows them.</summary>
	public int[] redosledSlika;
	public ScreensControl screensControl;

	void Awake(){
		imagesArrangeArray = redosledSlika;
		numOfImages = redosledSlika.Length;
		smallScreen = Mathf.Max(Screen.width, Screen.height) < 1000;
	}
	void Start(){
		screensControl.SetUPScreensStart();
	}

	void Posalji(string poruka, string arg){
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage(poruka, arg);
		}
	}
	public void FaceImageShare(string path){ Posalji("FaceShareSlike", path); }
	public void TwitterImageShare(string path){ Posalji("TwitterShareSlike", path); }
	public void InstagramImageShare(string path){ Posalji("InstagramShareSlike", path); }
	public void VKImageShare(string path){ Posalji("DefaultShareSlike", path); }
	public void DefaultImageShare(string path){ Posalji("DefaultShareSlike", path); }
	public void SaveImage(string path){ Posalji("OsveziGaleriju", path); }
	public void InterstitialAds(string mesto){ Posalji("Reklame", mesto); }
	public void TurnOnBanner(){ Posalji("UpaliBanerBojanke", ""); }
	public void LogFlurryEvent(string dogadjaj){ Posalji("LogujFlurryDogadjaj", dogadjaj); }
}
