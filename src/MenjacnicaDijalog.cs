/*
 * Runs a trade dialog. On enable it sets the global dialog flag and fills the message with the
 * missing coin count and the diamond price; on disable it clears the flag. Update turns a mouse
 * press and release over the same HUD collider into a click. Buy hands the purchase to the
 * interface of the first active room and then closes all dialogs through the flow controller.
 */
using UnityEngine;
using ArabicSupport;
using UnityEngine.UI;

public class MenjacnicaDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public Text tradeText;
	public Text diamondsText;

	public GameObject dressUpSoba;
	public GameObject dnevnaSoba;
	public GameObject kuhinjaSoba;
	public GameObject kupatiloSoba;
	public GameObject spavacaSoba;


	public xmlParserKojiVracaTekst xmlParser;

	private string pom = string.Empty;

	private void OnEnable()
	{
		Konstante.dialogActive = true;

		tradeText.text = xmlParser.VratiMiTekstInterfejs(305);
		Debug.Log("Broj koina koji fale do cene: " + Konstante.brojKoinaKojiFaleDoCene);
		
		// Arabic text uses the bare placeholder "number", while every other language replaces
		// "{number}". With no stored language the default "Engleski" takes the second branch.
		if(PlayerPrefs.GetString("jezik", "Engleski") == "Arapski")
		{
			string s = tradeText.text.Replace("number", Konstante.brojKoinaKojiFaleDoCene.ToString());
			
			tradeText.text = s;
		}
		else
		{
			string s = tradeText.text.Replace("{number}",Konstante.brojKoinaKojiFaleDoCene.ToString());
			
			tradeText.text = s;
		}
		
		
		diamondsText.text = Konstante.brojDijamantaZaTrade.ToString();
	}

	private void OnDisable()
	{
		Konstante.dialogActive = false;
	}

	// Use this for initialization
	private void Start () 
	{
	}

	private void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// When Konstante.Chartboost is set, Escape only asks the Komunikacija object, if
			// present, to dismiss the overlay. Otherwise it clears shopIzFrizidera and closes the
			// dialogs.
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

			AnimacijaDugmeta(rez2dKamera, 0); // malo uvecacamo dugme

		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rezmn = RaycastFunct2DCamera(Input.mousePosition);

			// A click counts only when press and release resolve to the same object name. Two
			// empty results also match, but KlikNa2DObjekat ignores the empty name.
			if(rez2dKamera == rezmn) 
			{
				//imamo klik, obradimo sta je klikato
				
				KlikNa2DObjekat(rezmn);

			}

			AnimacijaDugmeta(rez2dKamera, 1); // vratimo dugme na staru vel.
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeMenjacnica")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
		else if(imeObjekta == "BuyDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

			// Rooms are checked in this order and only the first active one gets BuyItem. The
			// dialogs close even when no room is active.
			if(dressUpSoba.activeInHierarchy)
			{
				dressUpSoba.GetComponent<DressUpSoba>().BuyItem();
			}
			else if(dnevnaSoba.activeInHierarchy)
			{
				dnevnaSoba.GetComponent<DecorDnevnaInterfejs>().BuyItem();
			}
			else if(kuhinjaSoba.activeInHierarchy)
			{
				kuhinjaSoba.GetComponent<DecorKuhinjaInterfejs>().BuyItem();
			}
			else if(kupatiloSoba.activeInHierarchy)
			{
				kupatiloSoba.GetComponent<DecorKupatiloInterfejs>().BuyItem();
			}
			else if(spavacaSoba.activeInHierarchy)
			{
				spavacaSoba.GetComponent<DecorSpavacaInterfejs>().BuyItem();
			}

			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
	}

	/// <summary>
	/// On press (on == 0) the name is kept in pom, so the release (any other value) resets that
	/// same button even if the pointer moved off it.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Casts from the HUD camera up to 30 units and returns the hit transform's name, or an
		// empty string when nothing is hit.
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
