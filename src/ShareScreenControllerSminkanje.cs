/*
 * Shows saved PNG photos one at a time in a swipe-style viewer and hands the displayed one to
 * sharing handlers. Photos live under persistentDataPath as numbered files, and the PlayerPrefs
 * value "brojka" is the highest index searched. Two materials act as alternating slots: each move
 * loads the next photo into the hidden slot, flips prikazanPrimarni and fires the same trigger on
 * both animators. Update raycasts through HudCamera on press and release and acts only when both
 * hit the same object. Share buttons start coroutines that send the current photo's path to the
 * "Komunikacija" object after half a second.
 */
using System.IO;
using UnityEngine;
using System.Collections;
using Facebook.Unity;

public class ShareScreenControllerSminkanje : MonoBehaviour
{
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on press, compared on release so a drag from one button to another
	/// does not count as a click.
	/// </summary>
	private string rez2dKamera;

	private int brojka;
	public Material matGlavni1;
	public Material matGlavni2;

	public Animator anim1Slika;
	public Animator anim2Slika;
	public GameObject slika1;
	public GameObject slika2;
	/// <summary>
	/// A move loads into slot !prikazanPrimarni and only then flips this flag, so the incoming
	/// photo never replaces the one on screen before the slide animation.
	/// </summary>
	private bool prikazanPrimarni = true;
	private int trenutnoPrikazan;
	/// <summary>
	/// Kept so the previous texture in a slot can be destroyed when that slot is reloaded.
	/// </summary>
	private Texture2D texGlavni1;
	private Texture2D texGlavni2;
	public GameObject StrelicaLevo;
	public GameObject StrelicaDesno;
	public GameObject deleteDijalog;

	public KontrolaZvuka kontrolaZvuka;

	private Komunikacija kom = null;

	public GameObject sminkanjeSve;


	private string putanjaZaSerovanje = string.Empty;

	/// <summary>
	/// Deletes the file for the current index, then PomeriLevo picks the previous or wrapped-around
	/// photo and ProveriKolikoSlikaIma hides the arrows or closes the screen if too few files
	/// remain.
	/// </summary>
	public void ObrisiSliku()
	{
		File.Delete(Application.persistentDataPath + "/MyPregnantEmma" + "/Photo0" + trenutnoPrikazan + ".png");
		PomeriLevo();
	}

	void Start()
	{
	}

	/// <summary>
	/// Undoes the hiding done in OnEnable.
	/// </summary>
	void OnDisable()
	{
		if (sminkanjeSve != null)
		{
			sminkanjeSve.SetActive(true);
		}
	}



	void OnEnable()
	{
		if (sminkanjeSve != null)
		{
			sminkanjeSve.SetActive(false);
		}
		if (GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		prikazanPrimarni = true;
		brojka = PlayerPrefs.GetInt("brojka");
		trenutnoPrikazan = brojka;
		int noviBrojZaIzbor = brojka;
		string putanjaZaSliku = string.Empty;
		// The search starts one below brojka and stops at the first file found, because tacno ends
		// the loop condition; with brojka 5 and only Photo03 present, i tries 4, then finds 3.
		int i = brojka - 1;
		Debug.Log("I: " + i);
		bool tacno = false;
		for (; (tacno == false) && (i > -1); i--)
		{
			string putanjaNew = Application.persistentDataPath + "/MyPregnantEmma"
				+ "/Photo0" + i + ".png";
			if (File.Exists(putanjaNew))
			{
				tacno = true;
				noviBrojZaIzbor = i;
				putanjaZaSliku = putanjaNew;
				Debug.Log("Nasao sliku sa brojem: " + noviBrojZaIzbor);
			}
			else
			{
				Debug.Log("NIJE Nasao sliku sa brojem: " + noviBrojZaIzbor);
			}
		}
		if (tacno)
		{
			PromeniMaterijal(putanjaZaSliku, false);
			StrelicaLevo.SetActive(true);
			StrelicaDesno.SetActive(true);
		}
		else
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
	}


	/// <summary>
	/// Counts existing files from brojka down to 0, inclusive. With one photo the arrows are hidden
	/// since there is nothing to switch to; with none the whole screen deactivates, which triggers
	/// OnDisable.
	/// </summary>
	void ProveriKolikoSlikaIma()
	{
		int top = PlayerPrefs.GetInt("brojka");
		int brojac = 0;
		for (int i = top; i > -1; i--)
		{
			string putanjaNew = Application.persistentDataPath + "/MyPregnantEmma"
				+ "/Photo0" + i + ".png";
			if (File.Exists(putanjaNew))
			{
				brojac++;
			}
		}
		if (brojac < 2)
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
		if (brojac == 0)
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// LoadImage replaces the 2x2 placeholder with the decoded image at its real size; Texture2D
	/// objects are not freed by garbage collection, so the slot's old texture is destroyed here
	/// before the reference is replaced.
	/// </summary>
	void PromeniMaterijal(string putanjaNew, bool primarni)
	{
		Debug.Log("Putanja do slike: " + putanjaNew);
		Texture2D tex = null;
		byte[] fileData;
		fileData = File.ReadAllBytes(putanjaNew);
		tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		tex.LoadImage(fileData);
		int wid = tex.width;
		int hei = tex.height;
		float odnosSlike = 1.0f * wid / hei;
		if (ScreenShotKontroler.odnosShareSlika == 0)
		{
			// Falls back to the screen aspect when none was stored; on 1920x1080 this gives about
			// 1.78, so the quad becomes about 10.67 by 6.
			ScreenShotKontroler.odnosShareSlika = 1.0f * Screen.width / Screen.height;
		}
		if (primarni)
		{
			slika1.transform.localScale = new Vector3(6 * ScreenShotKontroler.odnosShareSlika, 6, 0.1f);
			if (texGlavni1 != null)
			{
				Destroy(texGlavni1);
			}
			texGlavni1 = tex;
			matGlavni1.mainTexture = tex;
		}
		else
		{
			slika2.transform.localScale = new Vector3(6 * ScreenShotKontroler.odnosShareSlika, 6, 0.1f);
			if (texGlavni2 != null)
			{
				Destroy(texGlavni2);
			}
			texGlavni2 = tex;
			matGlavni2.mainTexture = tex;
		}
	}

	/// <summary>
	/// Searches downward from the current index for the nearest existing file; if none is below, it
	/// wraps and searches down from brojka, skipping the current index. Example: brojka 4, current
	/// 0, files 0, 2 and 4: the first loop never runs and the wrap finds 4.
	/// </summary>
	void PomeriLevo()
	{
		int noviBrojZaIzbor = trenutnoPrikazan;
		string putanjaZaSliku = string.Empty;
		int i = trenutnoPrikazan - 1;

		bool tacno = false;
		for (; (tacno == false) && (i > -1); i--)
		{
			string putanjaNew = Application.persistentDataPath + "/MyPregnantEmma"
				+ "/Photo0" + i + ".png";
			if (File.Exists(putanjaNew))
			{
				tacno = true;
				noviBrojZaIzbor = i;
				putanjaZaSliku = putanjaNew;
			}
		}
		if (tacno)
		{
			trenutnoPrikazan = noviBrojZaIzbor;
			PromeniMaterijal(putanjaZaSliku, !prikazanPrimarni);
		}
		else
		{
			

			int noviBrojZaIzbor2 = brojka;
			string putanjaZaSliku2 = string.Empty;
			int i2 = brojka;


			bool tacno2 = false;
			for (; (tacno2 == false) && (i2 > -1); i2--)
			{
				string putanjaNew = Application.persistentDataPath + "/MyPregnantEmma"
					+ "/Photo0" + i2 + ".png";
				if (File.Exists(putanjaNew))
				{
					if (i2 != trenutnoPrikazan)
					{
						tacno2 = true;
						noviBrojZaIzbor2 = i2;
						putanjaZaSliku2 = putanjaNew;
					}
				}
			}
			if (tacno2)
			{
				tacno = true;
				trenutnoPrikazan = noviBrojZaIzbor2;
				PromeniMaterijal(putanjaZaSliku2, !prikazanPrimarni);
			}
			else
			{
				
				// Only the current photo exists, so no slot change and no animation happen.
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		// The slot flag flips and both animators move only after a new photo was actually loaded.
		if (tacno)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiLevo");
			anim2Slika.SetTrigger("idiLevo");
		}
		ProveriKolikoSlikaIma();
	}

	/// <summary>
	/// Mirror of PomeriLevo: searches upward to brojka, then wraps to search up from 0, skipping
	/// the current index.
	/// </summary>
	void PomeriDesno()
	{

		int noviBrojZaIzbor = trenutnoPrikazan;
		string putanjaZaSliku = string.Empty;
		int i = trenutnoPrikazan + 1;

		bool tacno = false;
		for (; (tacno == false) && (i < brojka + 1); i++)
		{
			string putanjaNew = Application.persistentDataPath + "/MyPregnantEmma"
				+ "/Photo0" + i + ".png";
			if (File.Exists(putanjaNew))
			{
				tacno = true;
				noviBrojZaIzbor = i;
				putanjaZaSliku = putanjaNew;
			}
		}
		if (tacno)
		{
			trenutnoPrikazan = noviBrojZaIzbor;
			PromeniMaterijal(putanjaZaSliku, !prikazanPrimarni);
		}
		else
		{
			

			int noviBrojZaIzbor2 = 0;
			string putanjaZaSliku2 = string.Empty;
			int i2 = 0;


			bool tacno2 = false;
			for (; (tacno2 == false) && (i2 < brojka + 1); i2++)
			{
				string putanjaNew = Application.persistentDataPath + "/MyPregnantEmma"
					+ "/Photo0" + i2 + ".png";
				if (File.Exists(putanjaNew))
				{
					if (i2 != trenutnoPrikazan)
					{
						tacno2 = true;
						noviBrojZaIzbor2 = i2;
						putanjaZaSliku2 = putanjaNew;
					}
				}
			}
			if (tacno2)
			{
				tacno = true;
				trenutnoPrikazan = noviBrojZaIzbor2;
				PromeniMaterijal(putanjaZaSliku2, !prikazanPrimarni);
			}
			else
			{
				
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		if (tacno)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiDesno");
			anim2Slika.SetTrigger("idiDesno");
		}
		ProveriKolikoSlikaIma();
	}

	// Update is called once per frame
	void Update()
	{
		// The delete dialog blocks both the back key and taps. With Konstante.Chartboost set, the
		// back key sends "SkloniChartboost" instead of closing this screen.
		if (Input.GetKeyUp(KeyCode.Escape) && !deleteDijalog.activeInHierarchy)
		{
			if (Konstante.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				gameObject.SetActive(false);
			}

		}
		if (Input.GetMouseButtonDown(0) && !deleteDijalog.activeInHierarchy)
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0) && !deleteDijalog.activeInHierarchy)
		{
			string rez2DTempMouseUp = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == rez2DTempMouseUp)
			{
				// The release animation runs for the pressed button whether or not the click
				// counted.
				KlikNa2DObjekat(rez2DTempMouseUp);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}


	/// <summary>
	/// Maps the hit object's name to an action; arrows play interface sound 3, every other button
	/// plays 0. The delete button only opens the dialog, and the file is removed later through
	/// ObrisiSliku.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "StrelicaLevoDugme")
		{
			kontrolaZvuka.PustiZvukInterface(3);
			PomeriLevo();
		}
		else if (imeObjekta == "StrelicaDesnoDugme")
		{
			kontrolaZvuka.PustiZvukInterface(3);
			PomeriDesno();
		}
		else if (imeObjekta == "xDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			gameObject.SetActive(false);
		}
		else if (imeObjekta == "DeleteDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			deleteDijalog.SetActive(true);
			Debug.Log("Delete Photo Trenutno Ne radi");
		}
		else if (imeObjekta == "InstagramDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			StartCoroutine("ShareSlikeStaroInstagram");
		}
		else if (imeObjekta == "TwitterDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			StartCoroutine("ShareSlikeStaroTwitter");
		}
		else if (imeObjekta == "FaceDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			StartCoroutine("ShareSlikeStaroFace");
		}
		else if (imeObjekta == "TumblrDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			StartCoroutine("ShareSlikeStaroTumbrl");
		}
		else if (imeObjekta == "DefaultDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			StartCoroutine("ShareSlikeStaroDefault");
		}
	}



	void PodesiTipShare()
	{
		// Level index 3 selects the "bojanaka" share text, any other level "shareSlike".
		if (Application.loadedLevel == 3)
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare", "bojanaka");
			}
		}
		else
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare", "shareSlike");
			}
		}
	}

	IEnumerator ShareSlikeStaroInstagram()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma"
			+ "/Photo0" + trenutnoPrikazan + ".png";

		string putanjaKonacnaZaOvaj = Application.persistentDataPath + "/MyPregnantEmma"
			+ "/Photo0" + trenutnoPrikazan + ".igo";
		// File.Copy throws if the target exists, so the copy is made only once per photo; the
		// message below still carries the .png path.
		if (!File.Exists(putanjaKonacnaZaOvaj))
		{
			File.Copy(putanjaPrikazane, putanjaKonacnaZaOvaj);
		}
		putanjaZaSerovanje = putanjaPrikazane;
		PodesiTipShare();
		// putanjaZaSerovanje is a shared field, so a second share started during this wait
		// overwrites the path before the first coroutine sends it.
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			
			GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike", putanjaZaSerovanje);
		}
	}
	IEnumerator ShareSlikeStaroTwitter()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma"
			+ "/Photo0" + trenutnoPrikazan + ".png";
		putanjaZaSerovanje = putanjaPrikazane;
		PodesiTipShare();
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			
			GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike", putanjaZaSerovanje);
		}
	}
	IEnumerator ShareSlikeStaroFace()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma"
			+ "/Photo0" + trenutnoPrikazan + ".png";
		putanjaZaSerovanje = putanjaPrikazane;
		PodesiTipShare();
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			
			GameObject.Find("Komunikacija").SendMessage("FaceShareSlike", putanjaZaSerovanje);
		}
	}
	IEnumerator ShareSlikeStaroTumbrl()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma"
			+ "/Photo0" + trenutnoPrikazan + ".png";
		putanjaZaSerovanje = putanjaPrikazane;
		PodesiTipShare();
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			
			GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike", putanjaZaSerovanje);
		}
	}
	IEnumerator ShareSlikeStaroDefault()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma"
			+ "/Photo0" + trenutnoPrikazan + ".png";
		PodesiTipShare();
		putanjaZaSerovanje = putanjaPrikazane;
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			
			GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike", putanjaZaSerovanje);
		}
	}

	/// <summary>
	/// Remembers the pressed button so the release resets that same object even if the pointer has
	/// moved off it.
	/// </summary>
	private string pom = string.Empty;

	/// <summary>
	/// Na udaranja dugmeta animira dugme, preko parametra on se odredjuje da li je klik ili je otpust dugmeta
	/// </summary>
	/// <param name="arg"></param>
	/// <param name="on"></param>
	private void AnimacijaDugmeta(string arg, int on)
	{
		// Any value other than 0 is treated as release.
		if (on == 0)//klik
		{
			pom = arg;
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}
		else //otpust
		{
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		RaycastHit hit;
		// Hits beyond 30 units are ignored; a miss returns an empty string, which matches no
		// button name in KlikNa2DObjekat.
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

}
