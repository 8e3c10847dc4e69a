/*
 * Runs the second rating dialog, which inserts a per-language character name into a template text
 * and offers three rating choices. On enable it raises Konstante.dialogActive and loads the
 * template from the XML parser. It then picks the name from the stored jezik preference, replaces
 * the placeholder and wraps the result with WrapText before showing it in textIgre. A click counts
 * only when press and release raycast to the same object. Five stars sends the RateUS request to
 * the Komunikacija object and closes dialogs; four-or-less opens the TellUsWhy dialog; the decline
 * button closes. Escape closes, or messages Komunikacija when the Chartboost flag is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rate2Dijalog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public xmlParserKojiVracaTekst xmlParser;
	public TextMesh textIgre;
	
	private string pom = string.Empty;

	private static Dictionary<string, int> sd;

	private void Start () {
		
	}

	private void OnEnable(){

		Konstante.dialogActive = true;

		string imeKaraktera = string.Empty;

		imeKaraktera = "Emma";
		
		textIgre.text = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(334);
		
		string noviTekst = string.Empty;

		string pomJezik = PlayerPrefs.GetString("jezik", "Engleski");

		// Languages not listed, including the default Engleski, fall through to Emma. Hrvatski and
		// Srpski share one spelling.
		switch(pomJezik){

		case "Japanski":
			imeKaraktera = "エマ";
			break;
		case "Kineski":
			imeKaraktera = "玛";
			break;
		case "Vijetnamski":
			imeKaraktera = "Mèo";
			break;
		case "Tajlandski":
			imeKaraktera = "เอมม่";
			break;
		case "Hrvatski":
			imeKaraktera = "Ema";
			break;
		case "Srpski":
			imeKaraktera = "Ema";
			break;
		case "Ruski":
			imeKaraktera = "Эмма";
			break;
		case "Arapski":
			imeKaraktera = "القطة";
			break;
		default:
			imeKaraktera = "Emma";
			break;

		}

		// Only Arabic looks for the placeholder without brackets. For example, with jezik = Ruski
		// the template's "[CHARACTER NAME]" becomes the Russian form, while a template lacking the
		// bracketed form is left as it is.
		if(pomJezik == "Arapski"){
			noviTekst = textIgre.text.ToString().Replace("CHARACTER NAME", imeKaraktera);
		}else{
			noviTekst = textIgre.text.ToString().Replace("[CHARACTER NAME]", imeKaraktera);
		}
		
		Debug.Log("text : " + textIgre.text + " a noviTekst : " + imeKaraktera);
		
		textIgre.text = noviTekst;

		textIgre.text = xmlParser.GetComponent<WrapText>().SrediDuzinuTekstaCookie(textIgre.text.ToString());
		
	}

	private void OnDisable(){

		Konstante.dialogActive = false;		
		
	}

	private void Update(){
		
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UgasiSveDijaloge();
			}
		}

		if(Input.GetMouseButtonDown (0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}else if(Input.GetMouseButtonUp (0)){
			string pomeraj = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == pomeraj){
				KlikNa2DObjekat(pomeraj);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta){
		
		kojiZvuk.PustiZvukInterface (0);
		
		if(imeObjekta == "5Stars_Button"){ //5 zvezdica dugme

			// The rating request is sent by message to the Komunikacija object only if that object
			// exists; the dialogs close either way.
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
			}
			
			kontrolaProtoka.UgasiSveDijaloge();
			
		}else if(imeObjekta == "4OrLess_Button"){ //4 ili manje dugme
			
			kontrolaProtoka.UpaliTellUsWhyDijalog();
			
		}else if(imeObjekta == "iDontWantToSay_Button"){ //Ne zelim da kazem dugme
			
			kontrolaProtoka.UgasiSveDijaloge();
			
		}
		
	}
	
	private void AnimacijaDugmeta(string arg, int on){
		
		if(on == 0){
			pom = arg;
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
		
	}
	
	private string RaycastFunct2DCamera(Vector3 tach){
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		RaycastHit hit;
		
		if(Physics.Raycast(ray,out hit, 30f)){
			
			return hit.transform.name;
			
		}else{
			
			return string.Empty;
			
		}
	}

}
