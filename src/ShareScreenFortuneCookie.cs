/*
 * Shows the fortune-cookie picture saved on disk and lets the player share it, save it to the
 * gallery or go back. OnEnable loads the PNG that fortuneCookieScreenShootControler writes at the
 * same path and puts it on matGlavni. Update turns taps into button names by raycasting through
 * HudCamera, and a button acts only when press and release hit the same object. Each share button
 * starts a coroutine that waits half a second and then uses SendMessage to pass the image path to
 * the Komunikacija object, if one exists in the scene.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ShareScreenFortuneCookie : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	private int brojka;

	public Material matGlavni;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;
	private Komunikacija kom;
	private Texture2D ucitanaTekstura;
	private string path,
	putanjaZaSerovanje = string.Empty,
	pom = string.Empty;

	void Start()
	{
	}

	void OnDisable()
	{

	}

	void OnEnable()
	{
		// Must match the path the screenshot script writes to; the gallery save also uses this
		// path.
		path = Application.persistentDataPath + "/FortuneCookie/FortuneCookie.png";

		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		// When the picture is missing, the material keeps whatever texture it had before, and only
		// a log line is written.
		if(System.IO.File.Exists(path))
		{
			byte[] bytes = System.IO.File.ReadAllBytes(path);
			// LoadImage replaces the 2×2 size with the decoded PNG's own dimensions.
			Texture2D texture2D = new Texture2D(2, 2, TextureFormat.ARGB32, false);
			texture2D.LoadImage(bytes);
			
			matGlavni.mainTexture = texture2D;
			if(ucitanaTekstura != null)
			{
				Destroy(ucitanaTekstura);
			}
			ucitanaTekstura = texture2D;
		}
		else
		{
			Debug.Log("Greska nema je slika");
		}
	}

	void Update()
	{
		// With the Chartboost flag in Konstante set, Back closes that overlay through Komunikacija
		// instead of leaving the screen.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			// The name under the pointer at press is kept so release can compare against it; an
			// empty string means nothing was hit.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string imeObjekta = RaycastFunct2DCamera(Input.mousePosition);
			
			// Releasing over a different object, or dragging off the button, cancels the click,
			// but the pressed animation is still released.
			if(rez2dKamera == imeObjekta)
			{
				KlikNa2DObjekat(imeObjekta);
			}
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugme")
		{
			kontrolaZvuka.PustiZvuk(0);
			
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		else if(imeObjekta == "InstagramDugme")
		{
			kontrolaZvuka.PustiZvuk(0);
			
			StartCoroutine("ShareSlikeStaroInstagram");
		}
		else if(imeObjekta == "TwitterDugme")
		{
			kontrolaZvuka.PustiZvuk(0);
			
			StartCoroutine("ShareSlikeStaroTwitter");
		}
		else if(imeObjekta == "FaceDugme")
		{
			kontrolaZvuka.PustiZvuk(0);
			
			StartCoroutine("ShareSlikeStaroFace");
		}
		else if(imeObjekta == "TumblrDugme")
		{
			kontrolaZvuka.PustiZvuk(0);
			
			StartCoroutine("ShareSlikeStaroTumbrl");
		}
		else if(imeObjekta == "DefaultDugme")
		{
			kontrolaZvuka.PustiZvuk(0);
			
			StartCoroutine("ShareSlikeStaroDefault");
		}
		else if(imeObjekta == "SaveDugme")
		{
			kontrolaZvuka.PustiZvuk(0);
			
			if(GameObject.Find("Komunikacija") != null)
			{
				// Hands the PNG path to Komunikacija.OsveziGaleriju; the file is not copied here.
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OsveziGaleriju(path);
			}
		}
	}
	
	/// <summary>
	/// Makes a one-time .igo copy of the picture beside the PNG, but the path sent onward is still
	/// the PNG's. Because the copy is made only when absent, a later new picture does not refresh
	/// it.
	/// </summary>
	private IEnumerator ShareSlikeStaroInstagram()
	{
		string putanjaPrikazane = path;
		
		string konacna = Application.persistentDataPath + "/FortuneCookie/FortuneCookie.igo";
		
		if(!File.Exists(konacna))
		{
			System.IO.File.Copy(putanjaPrikazane, konacna);
		}
		
		putanjaZaSerovanje = putanjaPrikazane;
		
		yield return new WaitForSeconds(0.5f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike", putanjaZaSerovanje);
		}
	}
	
	private IEnumerator ShareSlikeStaroTwitter()
	{
		string putanjaPrikazane = path;

		putanjaZaSerovanje = putanjaPrikazane;
		
		yield return new WaitForSeconds(0.5f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike", putanjaZaSerovanje);
		}
	}
	
	private IEnumerator ShareSlikeStaroFace()
	{
		string putanjaPrikazane = path;
		
		putanjaZaSerovanje = putanjaPrikazane;
		
		yield return new WaitForSeconds(0.5f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("FaceShareSlike", putanjaZaSerovanje);
		}
	}
	
	private IEnumerator ShareSlikeStaroTumbrl()
	{
		string putanjaPrikazane = path;
		
		putanjaZaSerovanje = putanjaPrikazane;
		
		yield return new WaitForSeconds(0.5f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike", putanjaZaSerovanje);
		}
	}
	
	private IEnumerator ShareSlikeStaroDefault()
	{
		string putanjaPrikazane = path;
		
		putanjaZaSerovanje = putanjaPrikazane;
		
		yield return new WaitForSeconds(0.5f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike", putanjaZaSerovanje);
		}
	}
	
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
			// Release ignores arg and unpresses the object remembered in pom at press time, so the
			// same button is released even if the pointer moved.
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	/// <summary>
	/// Metoda prolazi kroz kameru i hvata ono sto pogodimo i vraca mi string sa imenom nase pogodjene 2d slike
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		// Only the HUD camera is used, and hits count only up to 30 units, so buttons need 3D
		// colliders within that range; the returned name is what KlikNa2DObjekat compares against.
		Ray ray = HudCamera.ScreenPointToRay( tach + (Vector3.forward * 4.71f));
		
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
