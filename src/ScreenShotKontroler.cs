using UnityEngine;
using System.Collections;
using System.IO;

// Slikanje modela u sobama glavne scene (i u sceni pranja zuba) i otvaranje galerije.
// Slike su persistentDataPath/MyPregnantEmma/Photo0<brojka>.png, PlayerPrefs "brojka" je broj poslednje.
// Posle slikanja share ekran pokazuje novu sliku na prvoj slici (slika, SlikanaSlika1).
public class ScreenShotKontroler : MonoBehaviour
{
	public GameObject[] dugmiciZaGasenje;	// sakrivaju se dok se slika
	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject ShareScreenZaSlike;	// share ekran scene bez KontrolaProtokaKrozEkrane (pranje zuba)

	// Pranje zuba samo sakrije svoje stvari pre slikanja, pa se posle slikanja sve pale
	public static bool izPranjaZuba = false;
	public static float odnosShareSlika = 0;

	bool mozeSlika = true;
	Texture2D prikazana;	// tekstura poslednje prikazane slike, brise se kad je zameni nova

	void Start()
	{
		if (!Directory.Exists(Application.persistentDataPath + "/MyPregnantEmma"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/MyPregnantEmma");
		}
	}

	string Putanja(int brojka)
	{
		return Application.persistentDataPath + "/MyPregnantEmma/Photo0" + brojka.ToString() + ".png";
	}

	public void Slikaj()
	{
		if (mozeSlika)
		{
			mozeSlika = false;
			StartCoroutine("ScreenShot");
		}
	}

	IEnumerator ScreenShot()
	{
		odnosShareSlika = (float)Screen.width / (float)Screen.height;

		yield return new WaitForEndOfFrame();

		int brojka = PlayerPrefs.GetInt("brojka", 0);
		brojka++;

		bool[] stanjaDugmica = new bool[dugmiciZaGasenje.Length];
		for (int i = 0; i < dugmiciZaGasenje.Length; i++)
		{
			stanjaDugmica[i] = dugmiciZaGasenje[i].activeInHierarchy;
			dugmiciZaGasenje[i].SetActive(false);
		}

		while (File.Exists(Putanja(brojka)))
		{
			brojka++;
		}
		PlayerPrefs.SetInt("brojka", brojka);
		string putanja = Putanja(brojka);

		yield return new WaitForFixedUpdate();

		Application.CaptureScreenshot("/MyPregnantEmma/Photo0" + brojka.ToString() + ".png", 1);

		while (!File.Exists(putanja))
		{
			yield return null;
		}

		yield return new WaitForSeconds(0.3f);

		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", putanja);
		}

		for (int i = 0; i < dugmiciZaGasenje.Length; i++)
		{
			if (stanjaDugmica[i] || izPranjaZuba)
			{
				dugmiciZaGasenje[i].SetActive(true);
			}
		}
		izPranjaZuba = false;

		PrikaziSliku(putanja);
		mozeSlika = true;
		UpaliShareEkran();
	}

	// Galerija pocinje od najnovije slike; ako nema nijedne, prazna galerija
	public void Galerija()
	{
		int brojka = PlayerPrefs.GetInt("brojka", 0);
		while (brojka > -1 && !File.Exists(Putanja(brojka)))
		{
			brojka--;
		}

		if (brojka < 0)
		{
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPraznaGalerijaDijalog");
			}
			return;
		}

		PlayerPrefs.SetInt("brojka", brojka);
		odnosShareSlika = (float)Screen.width / (float)Screen.height;
		PrikaziSliku(Putanja(brojka));
		UpaliShareEkran();
	}

	void PrikaziSliku(string putanja)
	{
		byte[] fileData = File.ReadAllBytes(putanja);
		Texture2D tex = new Texture2D(2, 2, TextureFormat.RGBA32, false);
		tex.LoadImage(fileData);

		slika.transform.localScale = new Vector3(6f * odnosShareSlika, 6f, 0.1f);
		SlikanaSlika1.mainTexture = tex;
		if (prikazana != null) Destroy(prikazana);
		prikazana = tex;
	}

	// U glavnoj sceni share ekran pali KontrolaProtokaKrozEkrane (gasi sobe), inace se pali ovde
	void UpaliShareEkran()
	{
		if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShare");
		}
		else
		{
			ShareScreenZaSlike.SetActive(true);
		}
	}
}
