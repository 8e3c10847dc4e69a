/*
 * Runs the tutorial living room. Each frame, Escape either sends SkloniChartboost to Komunikacija
 * when Konstante.Chartboost is set, or skips the tutorial when no dialog is active. A press is
 * raycast against the HUD camera first, and only when no HUD object is hit against the main
 * camera, where StomakKol or GlavaKol starts petting. A release ends petting, or clicks the HUD
 * object if the same one was hit on press. OnEnable prepares the model and shows the room button,
 * and OnDisable hides it.
 */
using UnityEngine;
using System.Collections;

public class DnevnaSobaTut : MonoBehaviour {
	
	public PodesavanjeModela podModela;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public KontrolaEnergijaTut energije;
	public KontrolaAnimacijaTut animacije;
	public GameObject AktivnoDugmeZaSobu;
	/// <summary>
	/// When true, Update ignores presses and releases; OnEnable resets it to false.
	/// </summary>
	bool OnemoguciKlik = false;
	bool drziPristisnuto;
	bool PoceoStomak;
	bool PoceoSwipePrazno;
	bool pratiGlavom;
	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;
	string rez2dKamera;
	string rez3dKamera;
	/// <summary>
	/// Screen width captured in Start, used as the base of the swipe threshold on both axes.
	/// </summary>
	float Sirina;
	public GameObject BubbleMazenja;
	float poceoGolicanje, zavrsioGolicanje;

	string pom = string.Empty;

	bool pauza = true;

	//___________________________________________ 01.
	void Start () {
		Sirina = Screen.width;

		pauza = true;

		animacije.PustiIdle("dnevnaTut");
	}

	//___________________________________________ 02.
	void OnEnable(){
		PodesiModel();
		OnemoguciKlik = false;
		RenderSettings.ambientLight = Color.white;    

		// The room button stays visible only while this screen is enabled; OnDisable hides it.
		AktivnoDugmeZaSobu.SetActive(true);
	}

	void PodesiSlikuNaPlatnu(){
		string putanjaGotovaSlika = PlayerPrefs.GetString("PutanjaSlikeZaKonzolu");
		
		Texture2D teksture = new Texture2D(512, 512, TextureFormat.ARGB32, false);
		
		// An empty stored path falls back to the resource texture. A stored path whose file is
		// missing leaves the blank 512x512 texture.
		if (!string.IsNullOrEmpty (putanjaGotovaSlika)) {
			
			if(System.IO.File.Exists(putanjaGotovaSlika))
			{
				byte[] fileData = System.IO.File.ReadAllBytes(putanjaGotovaSlika);
				teksture.LoadImage(fileData);
			}
		}
		else{
			Debug.Log("******************* Jos uvek nije shreovao sliku *****************************");
			teksture = Resources.Load ("ResourcesColoring/" + "Default/" + "0") as Texture2D;
		}
	}

	void PodesiModel(){
		podModela.PodesiModel();
		RenderSettings.ambientLight = Color.white;    

	}

	//___________________________________________ 03.
	void OnDisable(){
		if (AktivnoDugmeZaSobu != null){
			if (AktivnoDugmeZaSobu.activeInHierarchy){
				AktivnoDugmeZaSobu.SetActive(false);
			}
		}
	}
	//___________________________________________ 04.
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)){
			if (Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else
			{
				if (!Konstante.dialogActive) {
					kontrolaProtokaKrozEkrane.PreskociTutorijal ();
				}
			}
		}
		//_______________________________________
		if (Input.GetMouseButtonDown(0) && !OnemoguciKlik){
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// HUD hits win over 3D hits; the belly and the head both start the same petting.
			if (rez2dKamera == string.Empty){
				if (rez3dKamera == "StomakKol"){
					PoceoStomakGolicanje();
				}
				else if (rez3dKamera == "GlavaKol"){
					PoceoStomakGolicanje();
				}
			}else{
				AnimacijaDugmeta(rez2dKamera, 0);
			}

		}else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik){
			PozicijaMisKrajnja = Input.mousePosition;
			string pomRez = RaycastFunct2DCamera(Input.mousePosition);
			string rezPomRaz3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;
			// The release branches on the press result, so a touch that began on the character
			// ends petting wherever it is lifted.
			if (rez2dKamera == string.Empty){
				if (PoceoStomak){
					ZavrsiStomakGolicanje();
					
				}else if (rez3dKamera == rezPomRaz3dKamera){
					KlikNa3DObjekat(rezPomRaz3dKamera);
				}
			}else{
				if (rez2dKamera == pomRez){
					
					KlikNa2DObjekat(pomRez);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
		
	}

	IEnumerator ProveriSwipeStomaka(){
		// After the delay it re-reads the pointer and starts petting only if the pointer stayed
		// within the swipe threshold and is still held.
		yield return new WaitForSeconds(0.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa()){
		}else if (drziPristisnuto){
			PoceoStomakGolicanje();
		}
	}

	IEnumerator ProveriSwipeGlave(){
		yield return new WaitForSeconds(0.2f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa()){
		}else if (drziPristisnuto){
			PoceoStomakGolicanje();
		}
	}
	
	void PoceoStomakGolicanje(){
		// At 100 energy or more nothing happens and PoceoStomak stays false, so the release takes
		// the 3D click branch.
		if (energije.VratiEnergijuDnevna() < 100f){
			kontrolaProtokaKrozEkrane.StopirajKorutinuMazenjeDnevna();
			Debug.Log("Poceo stomak ili glava mazenje");
			PoceoStomak = true;
			animacije.PoceoGolicanje();
			energije.Mazenje();
			BubbleMazenja.SetActive(false);
		}
	}

	void ZavrsiStomakGolicanje(){
		Debug.Log("Zavrshio stomak ili glava mazenje");
		PoceoStomak = false;
		animacije.ZavrshioGolicanje();
	}

	//___________________________________________ 05.
	void KlikNa3DObjekat(string imeObjekta){
		if (!Konstante.zabranaKlika){
			if (imeObjekta == "StomakKol"){
				
			}
			else if (imeObjekta == "GlavaKol"){
			}
		}
		
	}

	//___________________________________________ 06.
	void KlikNa2DObjekat(string imeObjekta){
		// The click sound plays for every matched HUD name, even one that matches no branch.
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
		if (imeObjekta == "KuhinjaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		}
		else if (imeObjekta == "SkipDugme")
		{
			if(GameObject.Find("Komunikacija") != null){
				// Logs the skip event through Komunikacija when it exists, then skips the tutorial
				// regardless.
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "skip_tutorijal_dnevna");
			}
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}

	}	

	//___________________________________________ 07.
	void OnApplicationPause(bool isPaused){
		if (pauza){
			if (isPaused){
			}
			if (!isPaused){
			}
		}
	}

	//___________________________________________ 08.
	bool IspitivanjeSvajpa(){
		// Uses a fifth of the screen width on both axes. Example: at width 1080 the threshold is
		// 216 px, so a 250 px vertical drag counts as a swipe.
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
			return true;
		}else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5){
			return true;
		}else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5){
			return true;
		}
		return false;
	}

	//___________________________________________ 09.
	void AnimacijaDugmeta(string arg, int on){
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

	//___________________________________________ 10.
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray;
		
		ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30.0f)) {
			return hit.transform.name;
		}
		else{
			return string.Empty;
		}
	}

	//___________________________________________ 11.
	string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray;
		
		// Same 30-unit cast as the HUD ray, but from MainCamera, so it finds the character's
		// StomakKol and GlavaKol colliders.
		ray = MainCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30.0f)) {
			return hit.transform.name;
		}
		else{
			return string.Empty;
		}
	}
}	
