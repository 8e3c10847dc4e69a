/*
 * Shows the character photos saved as numbered PNG files in the MyPregnantEmma folder under
 * persistentDataPath, and lets the player flip through them, delete one or share it. Two quads,
 * slika and slika2, each with its own material, take turns: an arrow move loads the next photo
 * into one of them, triggers the same animation on both Animators and flips prikazanPrimarni.
 * Update raycasts the HUD camera on press and on release, and KlikNa2DObjekat acts only when both
 * hit the same object. After every move, ProveriKolikoSlikaIma recounts the files and hides the
 * arrows or closes the screen. Share buttons start coroutines that wait half a second and then
 * pass the PNG path to the Komunikacija object by SendMessage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class ShareSlikeEkranDrugeScene : MonoBehaviour
{
	public Camera HudCamera;
	/// <summary>
	/// Materials of slika and slika2; PromeniMaterijal puts each loaded photo on one of them.
	/// </summary>
	public Material matGlavni, matGlavni2;
	public Animator anim1Slika, anim2Slika;
	private string rez2dKamera;
	/// <summary>
	/// Arrow moves pass its negation to PromeniMaterijal and flip it only after a photo was
	/// actually loaded.
	/// </summary>
	private bool prikazanPrimarni = true;
	/// <summary>
	/// Copy of PlayerPrefs "brojka", the highest photo index the searches reach. A file name is
	/// "Photo0" plus the index, so index 12 gives Photo012.png.
	/// </summary>
	private int brojka;
	public GameObject slika, slika2;
	/// <summary>
	/// Index used to build the delete and share paths and as the start of both arrow searches.
	/// </summary>
	private int trenutnoPrikazan;
	/// <summary>
	/// Textures created by PromeniMaterijal for matGlavni and matGlavni2.
	/// </summary>
	private Texture2D ucitanaGlavni, ucitanaGlavni2;
	public GameObject StrelicaLevo, StrelicaDesno;
	public KontrolaZvuka kojiZvuk;
	private string putanjaZaSerovanje = string.Empty;
	/// <summary>
	/// Name of the object under the press, kept so the release animation resets that same object.
	/// </summary>
	private string pom = string.Empty;
	private Komunikacija kom;
	public ScreenShotKontrolerDrugeScene screenShotKontorola;

	//___________________________________________ 01.
	void Start(){
	} 

	//___________________________________________ 01.
	void OnEnable ()
	{
		if (GameObject.Find("Komunikacija") != null) {
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		
		prikazanPrimarni = true;
		brojka = PlayerPrefs.GetInt("brojka");
		trenutnoPrikazan = brojka;
		string pomString;
		int pomInt = brojka;
		Debug.Log("I: " + (brojka - 1));
		bool nasao = false;
		string path;
		pomString = string.Empty;
		// Searches downward from one below brojka and stops at the first file that exists.
		// Example: brojka 4 with files 0 and 2 checks 3, then finds 2.
		for (int i = brojka-1; !nasao && i > -1; i--)
		{
			path = Application.persistentDataPath+"/MyPregnantEmma/"+"Photo0" + i.ToString() + ".png";
			if (File.Exists(path)) {
				nasao = true;
				pomInt = i;
				pomString = path;
				Debug.Log("Nasao sliku sa brojem: " + pomInt);
			} else {
				Debug.Log("NIJE Nasao sliku sa brojem: " + pomInt);
			}
		}

		// The arrows show whenever any photo was found; the first move's ProveriKolikoSlikaIma
		// hides them again if fewer than two exist.
		if (nasao) {
			PromeniMaterijal(pomString, false);
			StrelicaLevo.SetActive(true);
			StrelicaDesno.SetActive(true);
		} else {
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
	}

	/// <summary>
	/// Counts files from brojka down to 0 inclusive. Below two both arrows are hidden, and at zero
	/// the screen is closed through screenShotKontorola.
	/// </summary>
	void ProveriKolikoSlikaIma(){
		int pomInt = PlayerPrefs.GetInt("brojka");

		int brojacSlikaNovo = 0;
		for (int i = pomInt; i > -1; i--)
		{
			string path = Application.persistentDataPath+"/MyPregnantEmma/"+"Photo0" + i.ToString() + ".png";
				if (File.Exists(path)){
					brojacSlikaNovo++;
				}
		}
		if (brojacSlikaNovo < 2) {
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}


		if (brojacSlikaNovo == 0) {
			screenShotKontorola.UgasiShareEkran("ddddd");
		}
	}

	//___________________________________________ 02.
	void PromeniMaterijal(string putanjaNew, bool primarni){
		//___________________________________________UCITAVANJE SLIKE
		Debug.Log("Putanja do slike: " + putanjaNew);
		Texture2D pomTexture = null;

		// ReadAllBytes throws if the file is missing, so every caller checks File.Exists first.
		// LoadImage resizes the 2x2 texture to the PNG's own size.
		byte[] fileData = File.ReadAllBytes(putanjaNew);
		pomTexture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		pomTexture.LoadImage(fileData);

		int a = pomTexture.width;
		int b = pomTexture.height;

		float odnos = (float)a / (float)b;

		// Height is fixed at 6 and width follows the shared odnosShareSlika ratio, so 0.75 gives a
		// 4.5 by 6 quad.
		if (primarni) {
			slika.transform.localScale = new Vector3(6f * ScreenShotKontrolerDrugeScene.odnosShareSlika, 6f, 0.1f);
			matGlavni.mainTexture = pomTexture;
			if (ucitanaGlavni != null) {
				Destroy(ucitanaGlavni);
			}
			ucitanaGlavni = pomTexture;
		} else {
			slika2.transform.localScale = new Vector3(6f * ScreenShotKontrolerDrugeScene.odnosShareSlika, 6f, 0.1f);
			matGlavni2.mainTexture = pomTexture;
			if (ucitanaGlavni2 != null) {
				Destroy(ucitanaGlavni2);
			}
			ucitanaGlavni2 = pomTexture;
		}
	}

	//___________________________________________ 03.
	void PomeriLevo(){
		int pomInt = trenutnoPrikazan;

		bool pomNasao = false;
		string pomString;
		pomString = string.Empty;
		// Looks for the nearest existing photo below the current index.
		for (int i = trenutnoPrikazan-1; !pomNasao && i > -1; i--)
		{
			string path =Application.persistentDataPath+"/MyPregnantEmma/"+ "Photo0" + i.ToString() + ".png";
			if (File.Exists(path)) {
				pomNasao = true;
				pomInt = i;
				pomString = path;
			}
		}
		if (pomNasao) {
			trenutnoPrikazan = pomInt;
			PromeniMaterijal(pomString, !prikazanPrimarni);
		} else {
			// Wraps around and scans down from brojka, skipping the current index. Example: files
			// 1, 3 and 5, brojka 5, current 1: nothing lies below 1, so 5 is picked.
			pomInt = brojka;
			pomString = string.Empty;
			bool nasao = false;
			for (int i = brojka; !nasao && i > -1; i--)
			{
				string path = Application.persistentDataPath+"/MyPregnantEmma/"+ "Photo0" + i.ToString() + ".png";
				if (File.Exists(path)  && i != trenutnoPrikazan)
				{
					nasao = true;
					pomInt = i;
					pomString = path;
				}
			}
			
			if (nasao) {
				pomNasao = true;
				trenutnoPrikazan = pomInt;
				PromeniMaterijal(pomString, !prikazanPrimarni);
			} else {
				// Only the current photo, or none, exists, so the arrows are hidden and no
				// animation runs.
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		// The flip and both triggers happen only after a load, which keeps prikazanPrimarni
		// matched to the animator state.
		if (pomNasao){
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiLevo");
			anim2Slika.SetTrigger("idiLevo");
		}
		ProveriKolikoSlikaIma();
	}

	//___________________________________________ 04.
	void PomeriDesno(){
		string pomString;
		int pomInt = trenutnoPrikazan;
		
		bool pomNasao = false;
		string pomString2;
		pomString2 = string.Empty;
		// Mirrors PomeriLevo by scanning upward to brojka inclusive, then wrapping from 0.
		// Example: files 1, 3 and 5 with current 5 wrap to 1.
		for (int i = trenutnoPrikazan+1; !pomNasao && i < brojka+1; i++)
		{
			string path =Application.persistentDataPath + "/MyPregnantEmma/" +"Photo0" + i.ToString() + ".png";
			if (File.Exists(path)) {
				pomNasao = true;
				pomInt = i;
				pomString2 = path;
			}
		}
		if (pomNasao) {
			trenutnoPrikazan = pomInt;
			PromeniMaterijal(pomString2, !prikazanPrimarni);
		} else {
			pomInt = 0;
			pomString = string.Empty;
			bool nasao = false;
			for (int i = 0; !nasao && i < brojka+1; i++)
			{
				string path =Application.persistentDataPath + "/MyPregnantEmma/" +  "Photo0" + i.ToString() + ".png";
				if (File.Exists(path)  && i != trenutnoPrikazan)
				{
					nasao = true;
					pomInt = i;
					pomString = path;
				}
			}
			
			if (nasao) {
				pomNasao = true;
				trenutnoPrikazan = pomInt;
				PromeniMaterijal(pomString, !prikazanPrimarni);
			} else {
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		if (pomNasao){
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiDesno");
			anim2Slika.SetTrigger("idiDesno");
		}
		ProveriKolikoSlikaIma();
	}

	//___________________________________________ 05.
	void Update(){
		// A press stores the hit name and plays the press animation. The release clicks only if
		// the same name is hit again, so sliding off a button cancels it.
		if (Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);

		}else if (Input.GetMouseButtonUp(0)){
			string pomRez = RaycastFunct2DCamera(Input.mousePosition);
			
			if (rez2dKamera == pomRez){
				KlikNa2DObjekat(pomRez);
			}
			// The release animation always runs for the pressed object, even when the click was
			// cancelled.
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	//___________________________________________ 06.
	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "StrelicaLevoDugme"){
			kojiZvuk.PustiZvuk(0);
			PomeriLevo();
		}else if (imeObjekta == "StrelicaDesnoDugme"){
			kojiZvuk.PustiZvuk(0);
			PomeriDesno();
		}else if (imeObjekta == "xDugmeShare"){
			kojiZvuk.PustiZvuk(0);
			screenShotKontorola.UgasiShareEkran("dddd");
		}else if (imeObjekta == "xDugmeManikirShare"){
			if(GameObject.Find("PoziranjeEkran") != null){
				GameObject.Find("PoziranjeEkran").SendMessage("VratiSeNazad");
			}
			// Deactivating the object means OnEnable rescans the folder the next time the screen
			// opens.
			this.gameObject.SetActive(false);

		}else if (imeObjekta == "DeleteDugme"){
			kojiZvuk.PustiZvuk(0);
			// After the file is removed, PomeriLevo shows the nearest lower photo or wraps around.
			// When the last photo is deleted, its ProveriKolikoSlikaIma call closes the screen.
			File.Delete(Application.persistentDataPath +"/MyPregnantEmma/"+ "Photo0" + trenutnoPrikazan.ToString() + ".png");

			PomeriLevo();

		}else if (imeObjekta == "InstagramDugme"){
			kojiZvuk.PustiZvuk(0);
			// The coroutines are started by their name as a string, so these strings must match
			// the method names exactly.
			StartCoroutine("ShareSlikeStaroInstagram");
			
		}
		else if (imeObjekta == "TwitterDugme"){
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("ShareSlikeStaroTwitter");
			
		}
		else if (imeObjekta == "FaceDugme"){
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("ShareSlikeStaroFace");
			
		}
		else if (imeObjekta == "TumblrDugme"){
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("ShareSlikeStaroTumbrl");
			
		}
		else if (imeObjekta == "DefaultDugme"){
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("ShareSlikeStaroDefault");
			
		}

	}

	IEnumerator ShareSlikeStaroInstagram(){
		string putanjaPrikazane = Application.persistentDataPath+"/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString() + ".png";
		// Copies the PNG once to the same name with an .igo extension; the path sent on is still
		// the PNG.
		string konacna = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + trenutnoPrikazan.ToString() + ".igo";
		if (!File.Exists(konacna))
		{
			File.Copy(putanjaPrikazane, konacna);
		}
		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds (0.5f);
		// Komunikacija is looked up after the wait, and nothing is sent if it is absent.
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("InstagramShareSlike", putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroTwitter(){
		string putanjaPrikazane = Application.persistentDataPath+"/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString() + ".png";
		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds (0.5f);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("TwitterShareSlike", putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroFace(){
		string putanjaPrikazane = Application.persistentDataPath+"/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString() + ".png";
		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds (0.5f);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("FaceShareSlike", putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroTumbrl(){
		string putanjaPrikazane = Application.persistentDataPath+"/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString() + ".png";
		putanjaZaSerovanje = putanjaPrikazane;
		
		yield return new WaitForSeconds (0.5f);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("TumbrlShareSlike", putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroDefault(){
		string putanjaPrikazane = Application.persistentDataPath+"/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString() + ".png";
		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds (0.5f);
		if (GameObject.Find ("Komunikacija") != null) {
		GameObject.Find ("Komunikacija").SendMessage ("DefaultShareSlike", putanjaZaSerovanje);
		}
	}

	//___________________________________________ 07.
	void AnimacijaDugmeta(string arg, int on){
		// A press records arg in pom; a release ignores arg and resets the Animator of the
		// recorded object.
		if (on == 0){
			pom = arg;

			if (GameObject.Find(pom) != null){
				if (GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}

		}else{
			if(GameObject.Find(pom) != null){
				if (GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}

	//___________________________________________ 08.
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray;
		
		// Casts up to 30 units from HudCamera and returns the name of the hit transform. It
		// returns an empty string on a miss, which matches no button name.
		ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30.0f)) {
			return hit.transform.name;
		}
		else{
			return string.Empty;
		}
	}
}
