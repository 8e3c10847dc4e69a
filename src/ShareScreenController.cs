/*
 * Runs a gallery of saved photos stored as numbered PNG files under the persistent data path, with
 * indices from 0 up to the PlayerPrefs value brojka. Two picture objects take turns: the next
 * photo loads into the hidden one's material, then prikazanPrimarni flips and both animators slide
 * the same way. Taps through the HUD camera move left or right, close the screen, open a delete
 * dialog, or pass the current photo's path to the Komunikacija object for sharing. Deleting also
 * goes through PomeriLevo, and the screen returns to the previous room once no photo is left.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ShareScreenController : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;


	/// <summary>
	/// brojka is the highest photo index searched; indices 0 to brojka are checked and missing
	/// files are skipped.
	/// </summary>
	int brojka;
	public Material matGlavni1;
	public Material matGlavni2;
	public Animator anim1Slika;
	public Animator anim2Slika;

	public GameObject slika1;
	public GameObject slika2;

	/// <summary>
	/// trenutnoPrikazan is the index that sharing, deleting and navigation act on.
	/// </summary>
	int trenutnoPrikazan;
	public GameObject StrelicaLevo;
	public GameObject StrelicaDesno;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;

	Komunikacija kom;

	/// <summary>
	/// prikazanPrimarni says which picture object is showing; new images always load into the other
	/// one.
	/// </summary>
	bool prikazanPrimarni=true;

	string putanjaZaSerovanje=string.Empty;
	string pom=string.Empty;
	Texture2D ucitana1;
	Texture2D ucitana2;

	public void ObrisiSliku(){
		// The name is "Photo0" followed by the index, so index 12 gives Photo012.png. PomeriLevo
		// then moves to a remaining photo, because its existence checks no longer see the deleted
		// file.
		File.Delete(Application.persistentDataPath + "/MyPregnantEmma/Photo0"+trenutnoPrikazan.ToString()+".png");
		PomeriLevo();

		
	}

	void Start () {

	}

	void OnDisable(){
	}

	void OnEnable () {
		if(GameObject.Find("Komunikacija")!=null){
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		prikazanPrimarni=true;
		// PlayerPrefs.GetInt gives 0 for an unset key. With brojka 0 the search below starts at
		// -1, so nothing loads and both arrows are hidden.
		brojka=PlayerPrefs.GetInt("brojka");
		// trenutnoPrikazan keeps the value brojka here; the search below only chooses which file
		// is loaded.
		trenutnoPrikazan=brojka;

		int mozdaSam = brojka;
		string putanjaDoPronadjene = string.Empty;
		
		int natrag = brojka-1;
		Debug.Log("I: "+natrag);
		bool primarnaJeSet = false;



		// Walks down from brojka-1 and stops at the first existing file; for example, brojka 5
		// with files 1 and 3 loads Photo03.png.
		while (!primarnaJeSet &&  natrag > -1) {
			string putanjaSlike = Application.persistentDataPath + "/MyPregnantEmma/Photo0"+natrag.ToString()+".png";
			if (File.Exists(putanjaSlike))
			{
				primarnaJeSet= true;
				mozdaSam = natrag;
				putanjaDoPronadjene=putanjaSlike;
				Debug.Log("Nasao sliku sa brojem: "+mozdaSam);
			}else{

				Debug.Log("NIJE Nasao sliku sa brojem: "+mozdaSam);
			}
			
			natrag--;
		}
		if(primarnaJeSet)
		{ 
			PromeniMaterijal(putanjaDoPronadjene,false);
			StrelicaLevo.SetActive(true);
			StrelicaDesno.SetActive(true);
		}else{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}




	}

	/// <summary>
	/// Counts existing files from brojka down to 0. Fewer than two hides the arrows because there
	/// is nothing to switch to, and none at all leaves the screen.
	/// </summary>
	void ProveriKolikoSlikaIma(){
		int brojka=PlayerPrefs.GetInt("brojka");
		int brojSlika=0;
		for(int mozdaSam=brojka;mozdaSam>-1;mozdaSam--){
			string putanjaSlike = Application.persistentDataPath + "/MyPregnantEmma/Photo0"+mozdaSam.ToString()+".png";
			if (File.Exists(putanjaSlike))
			{
				brojSlika++;
			}
		}
		if(brojSlika<2){
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
		if(brojSlika==0){
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
	}



	void PromeniMaterijal(string putanjaNew, bool primarni){
		Debug.Log("Putanja do slike: "+putanjaNew);
		Texture2D helperTexture=null;
		byte[] fileData = File.ReadAllBytes(putanjaNew);
		// LoadImage resizes the 2x2 placeholder to the PNG's real size, and a new texture is made
		// on every call.
		helperTexture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		helperTexture.LoadImage(fileData);
		int imageWidth = helperTexture.width;
		int imageHeight = helperTexture.height;
		float odnossss = (float)imageWidth / (float)imageHeight;
		if(primarni){
			// The width follows ScreenShotKontroler.odnosShareSlika against a fixed height of 6,
			// so the shown shape does not depend on the file's pixel size.
			slika1.transform.localScale=new Vector3(6*ScreenShotKontroler.odnosShareSlika,6,0.1f);
			matGlavni1.mainTexture = helperTexture;
			if(ucitana1!=null) Destroy(ucitana1);
			ucitana1=helperTexture;
		}else{
			slika2.transform.localScale=new Vector3(6*ScreenShotKontroler.odnosShareSlika,6,0.1f);
			matGlavni2.mainTexture = helperTexture;
			if(ucitana2!=null) Destroy(ucitana2);
			ucitana2=helperTexture;
		}
	}


	void PomeriLevo() {
		int mozdaSam = trenutnoPrikazan;
		string putanjaDoPronadjene = string.Empty;
		
		int natrag = trenutnoPrikazan-1;
		
		bool primarnaJeSet = false;
		
		// First looks for the nearest lower index that has a file.
		while (!primarnaJeSet &&  natrag >-1) {
			string putanjaSlike = Application.persistentDataPath + "/MyPregnantEmma/Photo0"+natrag.ToString()+".png";
			if (File.Exists(putanjaSlike))
			{
				primarnaJeSet= true;
				mozdaSam = natrag;
				putanjaDoPronadjene=putanjaSlike;
			}
			
			natrag--;
		}
		if(primarnaJeSet)
		{
			trenutnoPrikazan=mozdaSam;
			PromeniMaterijal(putanjaDoPronadjene,!prikazanPrimarni);
		}else{

			// If nothing lies lower, it wraps by searching down from brojka and skipping the
			// current index. With brojka 5, files 1, 3 and 5, and current 1, index 0 is missing,
			// so the wrap loads 5.
			int mozdaSam1 = brojka;
			string putanjaDoPronadjene1 = string.Empty;
			
			int natrag1 = brojka;
			
			bool primarnaJeSet1 = false;
			
			while (!primarnaJeSet1 &&  natrag1 >-1) {
				string putanjaSlike = Application.persistentDataPath + "/MyPregnantEmma/Photo0"+natrag1.ToString()+".png";
				if (File.Exists(putanjaSlike)&& natrag1!=trenutnoPrikazan)
				{
					primarnaJeSet1= true;
					mozdaSam1 = natrag1;
					putanjaDoPronadjene1=putanjaSlike;	
				}

				natrag1--;
			}
			
			if(primarnaJeSet1)
			{
				primarnaJeSet=true;
				trenutnoPrikazan=mozdaSam1;
				PromeniMaterijal(putanjaDoPronadjene1,!prikazanPrimarni);
			}else{
				// Only the current photo, or none, is left, so the arrows are hidden and no slide
				// is triggered.
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}

			
			

		}
		// The flag flips only when a photo was loaded, so the object that just got the texture
		// becomes the shown one as both pictures slide.
		if(primarnaJeSet){
		prikazanPrimarni=!prikazanPrimarni;
		anim1Slika.SetTrigger("idiLevo");
		anim2Slika.SetTrigger("idiLevo");
		
		}
		// Runs after every move, including the one from ObrisiSliku, so the arrows hide or the
		// screen closes when photos run out.
		ProveriKolikoSlikaIma();
	}

	void PomeriDesno() {

		int mozdaSam = trenutnoPrikazan;
		string putanjaDoPronadjene = string.Empty;
		
		int natrag = trenutnoPrikazan+1;
		
		bool primarnaJeSet = false;
		
		// Mirrors PomeriLevo upward, bounded by brojka.
		while (!primarnaJeSet &&  natrag <brojka+1) {
			string putanjaSlike = Application.persistentDataPath + "/MyPregnantEmma/Photo0"+natrag.ToString()+".png";
			if (File.Exists(putanjaSlike))
			{
				primarnaJeSet= true;
				mozdaSam = natrag;
				putanjaDoPronadjene=putanjaSlike;
			}
			
			natrag++;
		}
		if(primarnaJeSet)
		{
			trenutnoPrikazan=mozdaSam;
			PromeniMaterijal(putanjaDoPronadjene,!prikazanPrimarni);
		}else{

			int mozdaSam1 = 0;
			string putanjaDoPronadjene1 = string.Empty;
			
			// Wraps to the low end. With current 5, brojka 5, and files 1, 3 and 5, nothing lies
			// above, so the search from 0 finds 1.
			int natrag1 = 0;
			
			bool primarnaJeSet1 = false;
			
			while (!primarnaJeSet1 &&  natrag1 <brojka+1) {
				string putanjaSlike = Application.persistentDataPath + "/MyPregnantEmma/Photo0"+natrag1.ToString()+".png";
				if (File.Exists(putanjaSlike)&& natrag1!=trenutnoPrikazan)
				{
					primarnaJeSet1= true;
					mozdaSam1 = natrag1;
					putanjaDoPronadjene1=putanjaSlike;	
				}
				
				natrag1++;
			}
			
			if(primarnaJeSet1)
			{
				primarnaJeSet=true;
				trenutnoPrikazan=mozdaSam1;
				PromeniMaterijal(putanjaDoPronadjene1,!prikazanPrimarni);
			}else{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
			
			

		}
		if(primarnaJeSet){
		prikazanPrimarni=!prikazanPrimarni;
		anim1Slika.SetTrigger("idiDesno");
		anim2Slika.SetTrigger("idiDesno");

		}
		ProveriKolikoSlikaIma();
	}

	// Update is called once per frame
	void Update () {
		// Escape either sends a message to the Komunikacija object or returns to the previous
		// room, depending on a flag in Konstante.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}


		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rez2=RaycastFunct2DCamera(Input.mousePosition);
			// Same press-and-release rule as in the update dialog: a click needs both to hit the
			// same named collider.
			if(rez2dKamera==rez2){
				KlikNa2DObjekat(rez2);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta== "StrelicaLevoDugme"){
			kontrolaZvuka.PustiZvukInterface(3);
			PomeriLevo();
		}else if(imeObjekta== "StrelicaDesnoDugme"){
			kontrolaZvuka.PustiZvukInterface(3);
			PomeriDesno();
		}else if(imeObjekta== "xDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliPrethodnuSobu();
		}else if(imeObjekta== "DeleteDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			// This only opens a confirmation dialog; the file is removed later by ObrisiSliku.
			kontrolaProtoka.UpaliDeletePhotoDijalog();
		}else if(imeObjekta== "InstagramDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			StartCoroutine("ShareSlikeStaroInstagram");
		}else if(imeObjekta== "TwitterDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			StartCoroutine("ShareSlikeStaroTwitter");
		}else if(imeObjekta== "FaceDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			StartCoroutine("ShareSlikeStaroFace");
		}else if(imeObjekta== "TumblrDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			StartCoroutine("ShareSlikeStaroTumbrl");
		}else if(imeObjekta== "DefaultDugme"){
			kontrolaZvuka.PustiZvukInterface(0);
			StartCoroutine("ShareSlikeStaroDefault");
		}
	}

	void PodesiTipShare(){
		// Scene index 3 chooses a different share-text key from every other scene.
		if(Application.loadedLevel==3){
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare","bojanaka");
			}
		}else{
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare","shareSlike");
			}
		}
	}

	IEnumerator ShareSlikeStaroInstagram(){
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString()+".png";

		string putanjaZaPoklapanje = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString()+".igo";

		// A copy with the .igo extension is made once next to the photo and then kept; the message
		// below still carries the .png path.
		if(!File.Exists(putanjaZaPoklapanje)){
		
			File.Copy(putanjaPrikazane,putanjaZaPoklapanje);

		}
		putanjaZaSerovanje=putanjaPrikazane;
		PodesiTipShare();

		// The share text is set first and the share request follows half a second later, always in
		// that order.
		yield return new WaitForSeconds(0.5f);
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike",putanjaZaSerovanje);
		}

	}

	IEnumerator ShareSlikeStaroTwitter(){
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString()+".png";
		
		putanjaZaSerovanje=putanjaPrikazane;
		PodesiTipShare();

		yield return new WaitForSeconds(0.5f);
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike",putanjaZaSerovanje);
		}		
	}

	IEnumerator ShareSlikeStaroFace(){
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString()+".png";
		
		putanjaZaSerovanje=putanjaPrikazane;
		PodesiTipShare();

		yield return new WaitForSeconds(0.5f);
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("FaceShareSlike",putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroTumbrl(){
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString()+".png";
		
		putanjaZaSerovanje=putanjaPrikazane;
		PodesiTipShare();

		yield return new WaitForSeconds(0.5f);
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike",putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroDefault(){
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString()+".png";
		PodesiTipShare();
		putanjaZaSerovanje=putanjaPrikazane;
		yield return new WaitForSeconds(0.5f);
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike",putanjaZaSerovanje);
		}		
	}

	void AnimacijaDugmeta(string arg,int on){
		if(on==0){
			// pom remembers the pressed object, so the release clears the pressed state on that
			// same object.
			pom=arg;
			if(GameObject.Find(pom)!=null)
			if(GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward * 4.71F);
		// Rays reach 30 units. A miss returns an empty string, which matches no button name.
		if (Physics.Raycast (ray, out hit, 30F)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
