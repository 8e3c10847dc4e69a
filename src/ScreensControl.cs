/*
 * Runs the coloring app's screen flow. Start only sets a flag; the public SetUPScreensStart
 * refreshes coin labels, fills the library boxes, sends the main camera to a render texture and
 * then shows either the library or the next image in the arranged order. In the library, Update
 * turns a press and release on the same box into OdaberiSliku, which buys a locked page with coins
 * and opens the paint screen through paintControl. Unlocks are kept as PlayerPrefs keys "unlocked"
 * plus image number and coins under "brojKoina", while the static textureNum and nextImage carry
 * the choice across scene reloads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.Database;
using ArabicSupport;
using Firebase;
public class ScreensControl : MonoBehaviour {
	public DialogsControl dialogCon; //Za podesavanje Settingsa
	public PaintControlLogic paintControl; // U ovoj skripti se podesava slika koja se oboji, segmenti i split feature za slikanje.
	public GameObject[] screens;
	private int lastOpened=0;
	public static int textureNum=0;
	private SoundControl soundCtrl;
	public static bool nextImage=false; //ako je true onda se ucitava sledeca slika u izabranom redosledu
	public static bool subscribeFromSettings=false;
	public RenderTexture bigRT, smallRT;
	public Material rtMat;
	public Camera mainCam;
	public TextMesh[] coinsNum;//u scenama za da se pisu novcici manji tekst
	public Text[] coinsNumUI;//u scenama za da se pisu novcici manji tekst
	public Camera HudCamera;//tapovi po biblioteci (ekran 0)
	public PodesiPaintBox[] kutije;//stranice biblioteke, redom kao CommunicationColoringPages.imagesArrangeArray
	public int[] cene;//cena svake stranice u novcicima, 0 je besplatna
	int pritisnuta=-1;
	bool pauza = false;
	void Start () {
			// Marks the component as started, so OnApplicationPause only refreshes coin labels
			// after Start has run.
			pauza=true;
	}
	public void SetUPScreensStart(){
		if (GameObject.Find ("Sounds")!=null) {
				soundCtrl = GameObject.Find ("Sounds").GetComponent<SoundControl>();
		}
		OsveziBrojCoina ();
		PodesiBiblioteku ();
	TurnOffAllScreens();
	SetUpMainCam();
	if (nextImage==false){
		EnableScreen(0);
	}else{
		//pronalazak redog broja slike i NEXT slike u tom nizu.
		int replace=0;
		// Finds the position of the current image in the arranged order; if textureNum is not
		// there, replace stays 0 and the second entry opens. Example: order {5,2,9} and textureNum
		// 2 give position 1, so image 9 is next.
		for (int i=0;i<CommunicationColoringPages.imagesArrangeArray.Length;i++){
			if (textureNum==CommunicationColoringPages.imagesArrangeArray[i]){
				replace=i;
				break;
			}
		}
		Debug.Log("Redni Broj Slike ScreenControl "+replace);
		replace++;
		if (replace<CommunicationColoringPages.numOfImages){
			textureNum=CommunicationColoringPages.imagesArrangeArray[replace];
			OpenNextImage();
		}
		else{//Vrati se na pocetak
			textureNum=0;
			nextImage=false;
			SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		}
		Debug.Log("NextSlika: "+textureNum);
	}
	if (soundCtrl!=null){soundCtrl.PustiZvuk(4);}

}
//Resource Screens 
public void EnableScreen(int arg){
	for (int i=0;i<screens.Length;i++){
			if (screens[i]!=null){screens[i].SetActive(false);}
	}
	if (screens[arg]!=null){
		screens[arg].SetActive(true);
	}
}
public void EnableLastScreen(){
	for (int i=0;i<screens.Length;i++){
			if (screens[i]!=null){screens[i].SetActive(false);}
	}
	if (screens[lastOpened]!=null){
		screens[lastOpened].SetActive(true);
	}
}
private void TurnOffAllScreens(){
		for (int i=0;i<screens.Length;i++){
			if (screens[i]!=null){screens[i].SetActive(false);}
	}
}
private void SetUpMainCam(){
	if (CommunicationColoringPages.smallScreen==false){
		mainCam.targetTexture=bigRT;
		rtMat.mainTexture=bigRT;
	}else{
		mainCam.targetTexture=smallRT;
		rtMat.mainTexture=smallRT;
	}
}
public void DestroyInActiveScreens(){
	Destroy(screens[0]);
	Destroy(screens[4]);
	Resources.UnloadUnusedAssets();
}
//Biblioteka: besplatne stranice su otkljucane, zakljucana se kupuje novcicima pa ostaje otkljucana
void PodesiBiblioteku(){
	for (int i=0;i<kutije.Length;i++){
		int slika=CommunicationColoringPages.imagesArrangeArray[i];
		if (cene[i]==0){PlayerPrefs.SetInt("unlocked"+slika,1);}
		kutije[i].PodesiSliku(false,cene[i],PlayerPrefs.HasKey("unlocked"+slika),"");
		kutije[i].PodesiGlavnuSliku(false,slika);
	}
}
void Update(){
	// Taps are read only while the library screen is active; a selection needs the press and the
	// release on the same box.
	if (screens[0]==null || screens[0].activeSelf==false){return;}
	if (Input.GetMouseButtonDown(0)){
		pritisnuta=KutijaPodPrstom();
	}else if (Input.GetMouseButtonUp(0) && pritisnuta>=0 && KutijaPodPrstom()==pritisnuta){
		OdaberiSliku(pritisnuta);
	}
}
int KutijaPodPrstom(){
	RaycastHit hit;
	// The screen point gets z 4.71, its distance along the HUD camera ray, and the ray reaches 30
	// units. Returns -1 when nothing is hit or the hit object is not one of kutije.
	if (Physics.Raycast(HudCamera.ScreenPointToRay(Input.mousePosition+Vector3.forward*4.71f),out hit,30f)){
		return System.Array.IndexOf(kutije,hit.transform.GetComponent<PodesiPaintBox>());
	}
	return -1;
}
void OdaberiSliku(int i){
	int slika=CommunicationColoringPages.imagesArrangeArray[i];
	if (PlayerPrefs.HasKey("unlocked"+slika)==false){
		// A failed purchase leaves the page locked and does not open it.
		if (BuyWithCoins(cene[i])==false){
			return;
		}
		PlayerPrefs.SetInt("unlocked"+slika,1);
		kutije[i].PodesiSliku(false,cene[i],true,"");
	}
	textureNum=slika;
	OpenImageFromLibrary();
}
//linkovi

public void OpenImageFromLibrary(){
	Debug.Log("Otvara sliku bespaltna posle akcije "+textureNum);
		EnableScreen(1);
		paintControl.SetUpPaintPlane("library");
}
public void OpenNextImage(){
	// A locked next image is not bought here; the library is shown instead. nextImage is cleared
	// in both branches, so a later reload starts at the library.
	if (PlayerPrefs.HasKey("unlocked"+textureNum)){
		Debug.Log("Otvara next sliku bespaltna posle akcije "+textureNum);
		EnableScreen(1);
		paintControl.SetUpPaintPlane("library");
		nextImage=false;
	}else{
		EnableScreen(0);
		nextImage=false;
	}
}
public bool BuyWithCoins(int price){
	Debug.Log("Proverava Kupovinu za Cenu "+price);
	// A missing balance counts as 1000. Example: 1000 coins and price 300 store and show 700;
	// price 1200 returns false and changes nothing.
	int amount=PlayerPrefs.GetInt("brojKoina",1000);
	if (amount>=price){
		amount=amount-price;
		PlayerPrefs.SetInt("brojKoina",amount);
		for (int i =0;i<coinsNum.Length;i++){if (coinsNum[i]!=null)coinsNum[i].text=amount.ToString();}
		for (int i =0;i<coinsNumUI.Length;i++){if (coinsNumUI[i]!=null)coinsNumUI[i].text=amount.ToString();}
		return true;
	}
	return false;
}
public void OsveziBrojCoina(){
	int amount=PlayerPrefs.GetInt("brojKoina",1000);
	for (int i =0;i<coinsNum.Length;i++){if (coinsNum[i]!=null)coinsNum[i].text=amount.ToString();}
	for (int i =0;i<coinsNumUI.Length;i++){if (coinsNumUI[i]!=null)coinsNumUI[i].text=amount.ToString();}
}
public static bool InternetStatus(){
	if (Application.internetReachability!=NetworkReachability.NotReachable){
		return true;
	}else{
		return false;
	}
}
private bool FreeImage(){//Provara da je svim socialMediaPostovanjem follovanjima oslobodjen free
	int net=0;
	// Each of the first three checks passes when the action is recorded or the service key is
	// absent. All four must pass and Konstante.imaVideoReklame must be false.
	if (PlayerPrefs.HasKey("LikeCompany") || PlayerPrefs.HasKey("ImaFacebook")==false){
		net++;
	}
	if (PlayerPrefs.HasKey("FollowOnTwitter") || PlayerPrefs.HasKey("ImaTwitter")==false){
		net++;
	}
	if (PlayerPrefs.HasKey("Tweet") || PlayerPrefs.HasKey("ImaTwitter")==false){
		net++;
	}
	if (PlayerPrefs.HasKey("emailSubscribe")){
		net++;
	}
	if (net==4 && Konstante.imaVideoReklame==false){
		return true;
	}else{
		return false;
	}
}
	void OnApplicationPause(bool arg){
		if (pauza==true){
		if (arg==true){//Zaustavlja se
		}
		// On resume the coin labels are read again from PlayerPrefs.
		if (arg==false){//Uspostavlja se
			OsveziBrojCoina();
		}
		}
	}
}
