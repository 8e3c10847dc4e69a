/*
 * The wheel of the wheel-of-fortune screen ("13.TocakSreceEkran"); the prize logic is
 * tocakSrecePosebanShop. The wheel turns from the moment the screen opens. The stop button (Zaustavi)
 * brakes it: each field that passes the pointer ticks, and where it comes to rest the prize logic
 * reads the winning field from the pivot's angle (StaoJeTocak). "Spin again" asks Komunikacija for
 * a rewarded video; when it has been watched, Komunikacija calls OdgledaoJeVideo and the prize logic
 * refills the fields and the wheel turns again.
 */
using UnityEngine;

public class wheeloffortunePosebanShop : MonoBehaviour
{
	public tocakSrecePosebanShop logikaNagrada;

	/// <summary>Degrees per second while the wheel turns freely.</summary>
	public float brzina = 540f;
	/// <summary>Degrees per second lost each second once stop is pressed.</summary>
	public float usporavanje = 360f;

	private float trenutnaBrzina;
	private bool koci;

	void OnEnable()
	{
		Zavrti();
	}

	void Zavrti()
	{
		trenutnaBrzina = brzina;
		koci = false;
	}

	public void Zaustavi()
	{
		if (!koci && trenutnaBrzina > 0f)
		{
			koci = true;
			logikaNagrada.PustiZvukOkidanje();
			logikaNagrada.KliknuoStop();
		}
	}

	void Update()
	{
		if (trenutnaBrzina <= 0f)
		{
			return;
		}
		if (koci)
		{
			trenutnaBrzina = Mathf.Max(0f, trenutnaBrzina - usporavanje * Time.deltaTime);
		}
		Transform pivot = logikaNagrada.pivotTocak;
		float ugao = pivot.localEulerAngles.z;
		float noviUgao = Mathf.Repeat(ugao + trenutnaBrzina * Time.deltaTime, 360f);
		pivot.localEulerAngles = new Vector3(0f, 0f, noviUgao);
		if ((int)(noviUgao / 45f) != (int)(ugao / 45f))
		{
			logikaNagrada.ZvukZaPokazivac();
		}
		if (trenutnaBrzina <= 0f)
		{
			logikaNagrada.StaoJeTocak();
		}
	}

	public void PustiVideo()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("tocakSrece");
		}
	}

	public void OdgledaoJeVideo()
	{
		logikaNagrada.OdgledaoJeVideo();
		Zavrti();
	}
}
