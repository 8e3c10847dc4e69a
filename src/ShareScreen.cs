/*
 * Shows the finished coloring on a share screen and routes taps to share, save, back, home and
 * next actions. OnEnable looks up the CommunicationColoringPages and Sounds objects by name, lays
 * out the visible share buttons, puts the saved picture on sharePlaneMat and asks com for an
 * interstitial and a banner. Update turns a press and release on the same HUD collider into
 * ClickOn, animating the pressed button in between. sharePath, set in SetUpShareImage, is the file
 * every share action passes on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
public class ShareScreen : MonoBehaviour {
	public Camera HudCamera;
	public Material sharePlaneMat;
	//postovanje
	public ScreensControl screenControl;
	private CommunicationColoringPages com;
	public DialogsControl dialogCon;
	private SoundControl soundCtrl;
	private Transform[] buttonsArray;
	public Transform[] Buttons;
	private int numberOfActiveButtons;
	private string rez2dKamera=string.Empty;
	private string sharePath=string.Empty;
	private string pom=string.Empty;
	//funkcije
	void OnEnable () {
		PlayerPrefs.SetInt("EnergijaSobaIgra",100);
		//postovanje
		if (GameObject.Find("CommunicationColoringPages")!=null){
			com=GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
		if (GameObject.Find ("Sounds")!=null) {
				soundCtrl = GameObject.Find ("Sounds").GetComponent<SoundControl>();
		}
		AddButtonsToArray();
		SetUpShareImage();
		if (com!=null){com.InterstitialAds("MiniIgrica");}
		if (com!=null){com.TurnOnBanner();}
	}
	void SetUpShareImage(){
        Texture2D iezPap;//Slika u pozadini
        if (CommunicationColoringPages.smallScreen==false){
			iezPap = Resources.Load("ResourcesColoring/Images/"+ScreensControl.textureNum) as Texture2D;
		}else{
			iezPap = Resources.Load("ResourcesColoring/SmallImages/"+ScreensControl.textureNum) as Texture2D;
		}

		// The resource texture for textureNum is loaded first, then its pixels are replaced by the
		// saved PNG for ImageNumForShare (0 when unset). If that file does not exist the material
		// keeps its previous texture, but sharePath is still set for the share actions.
		int brojSlikeZaShare= PlayerPrefs.GetInt("ImageNumForShare");
		sharePath=Application.persistentDataPath+"/Finished"+"/Photo"+brojSlikeZaShare+".png";
		if (File.Exists(sharePath)){
			byte[] pom = File.ReadAllBytes(sharePath);
			iezPap.LoadImage(pom);//Ucitava sacuvanu obojenu sliku
			sharePlaneMat.mainTexture=iezPap;
		}
	}

	// Update is called once per frame
	void Update () {
		//2d kamera raycast
		if (Input.GetKeyUp(KeyCode.Escape)){
			//Chartboost
			if (Konstante.Chartboost){
				// When Konstante.Chartboost is set, Escape only sends SkloniChartboost to
				// Komunikacija; otherwise it goes back to screen 1 unless a dialog is open.
				if (GameObject.Find("Komunikacija")!=null){
					GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				//Nazad iz ovog ekrana
					if (DialogsControl.dialogActive==false){
					screenControl.EnableScreen(1);
				}
			}
		}
		
		// The name hit at press is kept in rez2dKamera; a click fires only if the release hits the
		// same name, while the press animation is reset on every release.
		if ( Input.GetMouseButtonDown(0)){//Klik na dole meni.
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			ButtonAnim(rez2dKamera,0);
		}else if ( Input.GetMouseButtonUp(0)){
			string rez2d=RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera==rez2d){
				ClickOn(rez2d);
			}
			ButtonAnim(rez2dKamera,1);
		}
	}
	void ClickOn (string boxName){
		// Any name containing Button plays sound 0, even one that matches no action below; the
		// actions then use exact names and need com.
		if (boxName.Contains("Button")){
			if (soundCtrl!=null){soundCtrl.PustiZvuk(0);}
		}
		if (boxName=="BackButton"){
		 screenControl.EnableScreen(1);
		}else if (boxName=="HomeButton"){
			SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		}else if (boxName=="FaceShareButton"){//Facebook Deljenje
			if (com!=null){com.FaceImageShare(sharePath);}
		}else if (boxName=="TwitterShareButton"){//Twitter Deljenje
			if (com!=null){com.TwitterImageShare(sharePath);}
		}else if (boxName=="VKShareButton"){//VK Deljenje
			if (com!=null){com.VKImageShare(sharePath);}
		}else if (boxName=="SaveShareButton"){//Save na galeriju
			if (com!=null){com.SaveImage(sharePath);}
		}else if (boxName=="InstagramButton"){//Instagram Deljenje
			if (com!=null){com.InstagramImageShare(sharePath);}
		}else if (boxName=="DefaultShareButton"){//Default Deljenje
			if (com!=null){com.DefaultImageShare(sharePath);}
		}else if (boxName=="NextButton"){
			//Flurry analytics
			if (com!=null){com.LogFlurryEvent("Klik: NextDugme");}
			// nextImage is static, so it survives the reload and makes
			// ScreensControl.SetUPScreensStart open the next image in the arranged order.
			ScreensControl.nextImage=true;
			SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		}else if (boxName=="SetAsRoomDecorButton"){
		}
	}
	//Za Instagram FREE SHARE
	IEnumerator ShareSlikeStaroInstagram(){
		// Copies the shared file once to a .igo path named after textureNum, waits half a second,
		// then shares the original sharePath rather than the copy.
		string putanjaPrikazane=sharePath;
		string konacna = Application.persistentDataPath+"/Photo0"+ScreensControl.textureNum+".igo";
		if (File.Exists(konacna)==false){
			File.Copy(putanjaPrikazane,konacna);
		}
		string putanjaZaSerovanje=putanjaPrikazane;
		yield return new WaitForSeconds(0.5f);
		if (com!=null){com.InstagramImageShare(putanjaZaSerovanje);}
	}
	private void SetUpButtons(){
		//HomeButtonPositions
		float xL=0f, xR=0f;
		// Landscape limits the row to a centered square as wide as the screen height; for
		// 2048x1536 it spans screen x 256 to 1792. Portrait uses the full width inset by 0.15
		// world units on each side.
		if (Screen.width>Screen.height){ //Za iPad Landascape
			xL=HudCamera.ScreenToWorldPoint(new Vector3(Screen.width/2-Screen.height/2,0f,0f)).x;
			xR=HudCamera.ScreenToWorldPoint(new Vector3(Screen.width/2+Screen.height/2,0f,0f)).x;
		}else{//Vertical
			xL=HudCamera.ScreenToWorldPoint(new Vector3(0f,0f,0f)).x+0.15f;
			xR=HudCamera.ScreenToWorldPoint(new Vector3(Screen.width,0f,0f)).x-0.15f;
		}
		//////Buttons setup
		float razmak=0f;
		// Buttons sit at the centers of equal slots: with xL -3, xR 3 and four buttons, razmak is
		// 1.5 and x is -2.25, -0.75, 0.75 and 2.25.
		razmak=(xR-xL)/buttonsArray.Length;
		for (int i=0;i<buttonsArray.Length;i++){
			buttonsArray[i].position=new Vector3(xL+razmak/2+i*razmak,buttonsArray[i].position.y,buttonsArray[i].position.z);
		}
	}
	private void AddButtonsToArray(){ 
		for (int i=0; i<Buttons.Length; i++){
			// Every button first goes to y -1.25; SetUpButtons later changes only x.
			Buttons[i].position=new Vector3(0f,-1.25f,0f);
		}
		//Moraju se proveriti da li je endabled socialMA
		numberOfActiveButtons=0;
		//Facebook
		if (PlayerPrefs.HasKey("ImaFacebook")){
			numberOfActiveButtons++;
			Buttons[1].gameObject.SetActive(true);
		}else{
			Buttons[1].gameObject.SetActive(false);
		}
		//Twitter
		if (PlayerPrefs.HasKey("ImaTwitter")){
			numberOfActiveButtons++;
			Buttons[2].gameObject.SetActive(true);
		}else{
			Buttons[2].gameObject.SetActive(false);
		}
		//Instagram
		if (PlayerPrefs.HasKey("ImaInstagram")){
			numberOfActiveButtons++;
			Buttons[3].gameObject.SetActive(true);
		}else{
			Buttons[3].gameObject.SetActive(false);
		}
		/////////////////////
                numberOfActiveButtons=numberOfActiveButtons+2;
		buttonsArray=new Transform[numberOfActiveButtons];
	 
		int nizArrIndex=0;
		// Active buttons are copied in Buttons order, which sets their left-to-right order.
		for (int i=0; i < Buttons.Length; i++) {
			if (Buttons[i].gameObject.activeInHierarchy){
				buttonsArray[nizArrIndex]=Buttons[i];
				nizArrIndex++;
			}
		}
		SetUpButtons();
	}
	//Funkcije pomocne
	private void ButtonAnim(string arg,int on){
		if (on==0){
			// pom keeps the pressed name, so the release step resets the same button even if the
			// finger moved.
			pom=arg;
			if (GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{
			if (GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	private string RaycastFunct2DCamera(Vector3 tach){//Raycast za 2d kameru
		RaycastHit RaycastObjekat2d;
		// z 4.71 is the distance from the HUD camera; returns the hit transform's name, or an
		// empty string when nothing lies within 30 units.
		Ray Ray2dKamera = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if (Physics.Raycast (Ray2dKamera,out RaycastObjekat2d,30f)){
				return RaycastObjekat2d.transform.name;
		}
		return string.Empty;
	}
}
