/*
 * Slides an update dialog down when the object is enabled, then reads taps through the HUD camera
 * to close it or to send the Komunikacija object a rating request. A tap counts only when press
 * and release hit the same named collider. Either button slides the dialog up, and a second later
 * kontrolaProtoka switches all dialogs off.
 */
using UnityEngine;
using System.Collections;

public class SoftwareCheck : MonoBehaviour {
	public static bool proverioSad = false;
	public Camera HudCamera;
	private string rez2dKamera;

	public Animator dijalogSlideAnim;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	private string pom=string.Empty;

	void OnEnable(){
		ImaUpdate();

	}

	void ImaUpdate(){
		dijalogSlideAnim.SetBool("DijalogSpusten",true);
	}

	void Update(){
		if (Input.GetMouseButtonDown (0)) {
			// The press result is kept in rez2dKamera so the release can be compared with it;
			// releasing over another object, or over nothing, gives no click.
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rez2=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==rez2){
				KlikNa2DObjekat(rez2);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}

	}
	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta== "xDugmeUpdate"){
			dijalogSlideAnim.SetBool("DijalogSpusten", false);
			// The one-second wait lets the slide-up animation run before the dialogs are switched
			// off without their own animation.
			StartCoroutine("UgasiDijalog");
		}
		else if(imeObjekta== "DugmeUpdateGame"){
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","RateUS");
			}
			dijalogSlideAnim.SetBool("DijalogSpusten", false);
			StartCoroutine("UgasiDijalog");
		}
	}

	IEnumerator UgasiDijalog(){
		yield return new WaitForSeconds(1f);
		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
	}

	void AnimacijaDugmeta(string arg,int on){
		if(on==0){
			// pom remembers the pressed object, so the release branch clears the pressed look on
			// that object even if the pointer has moved off it.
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
		if (Physics.Raycast (ray, out hit, 30F)) {
			return hit.transform.name;
		}
		return string.Empty;
	}

	string RaycastFunct3DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward * 4.71F);
		if (Physics.Raycast (ray, out hit, 30F)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
