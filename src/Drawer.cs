/*
 * Runs a drawer panel that shows a name input and closes either through its own buttons or the
 * Escape key. OnEnable registers the panel as the static instance, fills the input from
 * PlayerPrefs and blocks clicks for one animation length. Update raycasts through the HUD camera
 * when the mouse is pressed and again when it is released. A press and release on the same named
 * object counts as a click, which is routed by name. Exit saves the name and runs the closing
 * animation on the grandparent's Animator, then deactivates the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Drawer : MonoBehaviour
{
	public static Drawer drawerInstance; 


	public Camera HUDCamera;

	public GameObject promoCodes;
	public GameObject promoCodesText;

	/// <summary>
	/// False while the panel is opening or closing; buttons and the Escape exit are ignored until
	/// Update sets it.
	/// </summary>
	private bool OmogucenKlik;

	/// <summary>
	/// Time at which clicks become enabled.
	/// </summary>
	float vreme;
	/// <summary>
	/// Used both as the click lock after opening and as the wait before deactivation in
	/// ExitCoroutine.
	/// </summary>
	float trajanjeAnimacije = 0.5f;
	public GameObject canvasScroll;

	public InputField input;


	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private string rez2dKamera;
	/// <summary>
	/// Remembers which button was pressed, so the release can reset that same button's animator.
	/// </summary>
	private string pom = string.Empty;

	public static Drawer returnInstance(){
		return drawerInstance;
	}

	void OnEnable ()
	{
		Konstante.drawerActive = true;
		// Reassigned on every enable, so returnInstance gives the most recently enabled drawer.
		drawerInstance = this;

		if (canvasScroll != null) {
			canvasScroll.GetComponent<Canvas> ().worldCamera = HUDCamera;
		}
		OmogucenKlik = false;
		// For example, enabled at time 10.0 means clicks unlock at the first frame after 10.5.
		vreme = Time.time + trajanjeAnimacije;

		// Falls back to "Emma" when no name has been saved yet.
		input.text = PlayerPrefs.GetString ("imeAvatara", "Emma");
	}

	void OnDisable ()
	{
		Konstante.drawerActive = false;
	}
		
	
	// Update is called once per frame
	void Update ()
	{
		// Runs once per opening; clearing rez2dKamera stops a press that began during the
		// animation from completing as a click.
		if (!OmogucenKlik && vreme < Time.time) {
			vreme = Time.time + trajanjeAnimacije;
			rez2dKamera = string.Empty;
			OmogucenKlik = true;
		}

		// If the Chartboost flag is set, Escape asks Komunikacija to dismiss it; otherwise it
		// closes the drawer, but only when no dialog is open and clicks are enabled.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");

				}
			} else if (!Konstante.dialogActive && OmogucenKlik) {
					Exit ();
			}
		}


		if (Input.GetMouseButtonDown (0)) {
			PozicijaMisPocetna = Input.mousePosition;

			// Nadjemo na koji objekat je pritisnuto		
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition); // Treba samo jednom 

			if (rez2dKamera == string.Empty) {
				// ako je pritisnuto na prazno mesto
			} else { //ovo je 2d kamera
				if (OmogucenKlik) {
					// A value of 0 puts the button into its pressed state.
					AnimacijaDugmeta (rez2dKamera, 0); 
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {

			PozicijaMisKrajnja = Input.mousePosition;

			string rezUp2d = RaycastFunct2DCamera (Input.mousePosition);

			if (rez2dKamera == string.Empty) {

			} else {
				if (OmogucenKlik) {
					// The click fires only if the pointer is on the same object at press and at
					// release; the button's pressed animation is reset either way.
					if (rez2dKamera == rezUp2d) {
						KlikNa2DObjekat (rezUp2d);
					}
					AnimacijaDugmeta (rez2dKamera, 1); 
				} 
			}

		}
	}

	#region Pomocne funkcije
	public void Restart(){

	}

	/// <summary>
	/// Handles the names listed here itself and forwards every other name to the
	/// SettingsScreenController on the same object.
	/// </summary>
	void KlikNa2DObjekat (string imeObjekta)
	{
		if (imeObjekta == "IspredGlavneKamere") {
			Exit ();
		} else if (imeObjekta == "ChangeNameButton") {
			Debug.Log ("ChangeNameButton");
		} else if (imeObjekta == "xButton") {
			Exit ();
			Debug.Log ("xButton");
		} else {
			transform.GetComponent<SettingsScreenController> ().KlikNa2DObjekat (imeObjekta);
		}
	}

	public void PaliDrawer(){
		gameObject.SetActive(true);
	
	}

	public void UgasiDrawer(){
		
		Exit ();
	}

	void CheckCode (string code)
	{
		if (code == "otkljucajsve") {
			Konstante.level = 100;
			GameObject.Find ("ItemsContoller").GetComponent<ItemsControllScript> ().UnlockAllElementsForTesting ();
		} else if (code == "dajpare") {
			GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojKoina (10000);
			GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojDijamanata (10000);
		}
	}

	void Exit ()
	{

	
		// The closing idle is requested before the name is saved and the close sequence starts.
		GameObject.Find ("AnimationKontroler").SendMessage ("PustiIdle", "fbClose");
		PlayerPrefs.SetString ("imeAvatara", input.text.ToString());
		// Stopping by name first means a repeated Exit restarts the close sequence instead of
		// running two at once.
		StopCoroutine ("ExitCoroutine");
		StartCoroutine ("ExitCoroutine");
	}

	IEnumerator ExitCoroutine ()
	{
		// Blocks further clicks while the panel is closing.
		OmogucenKlik = false;

		// Requires an Animator on the grandparent; param 2 plays the close state and is reset to 0
		// once trajanjeAnimacije has passed.
		transform.parent.parent.GetComponent<Animator> ().SetInteger ("param", 2);
		yield return new WaitForSeconds (trajanjeAnimacije);
		transform.parent.parent.GetComponent<Animator> ().SetInteger ("param", 0);
		// Deactivating triggers OnDisable, which clears Konstante.drawerActive.
		gameObject.SetActive (false);
	}
		
	/// <summary>
	/// An on value of 0 stores arg and sets dugmePritisnuto; any other value clears it on the
	/// stored name, ignoring arg.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			} 


		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			} 
		}
	}

	string RaycastFunct2DCamera (Vector3 tach)
	{

		Ray ray = HUDCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		RaycastHit hit;
		// Returns the name of the first collider hit within 30 units of the HUD camera, or an
		// empty string when nothing is hit.
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
	#endregion
}
