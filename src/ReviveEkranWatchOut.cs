/*
 * Drives the revive prompt. A button counts as clicked only when press and release hit the same
 * object name, and YesDugme asks Komunikacija to play a "minigames" video ad. NoDugme and Escape
 * (when Konstante.Chartboost is off) end the offer. On an even Konstante.brojacPartijaMiniGames
 * they show missingBonus and hide this screen; otherwise they call kontrola.PoginuoSigurno.
 */
using UnityEngine;
using System;

public class ReviveEkranWatchOut : MonoBehaviour {

	public GameObject missingBonus;
	
	// -------------------------------------
	// 2d Kamera i dugmici
	public Camera HudCamera;
	private string rez2dKamera = string.Empty;
	private string pom = string.Empty;

	public KontrolaWatchOut kontrola;

	// -------------------------------------
	void OnEnable()
	{
		
	}

	void OnDisable () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// With Konstante.Chartboost set, Escape only asks Komunikacija to run
			// SkloniChartboost, and the prompt stays open.
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				if(Konstante.brojacPartijaMiniGames %2==0)
				{
					missingBonus.SetActive(true);
					gameObject.SetActive(false);
				}
				else
				{
					kontrola.PoginuoSigurno();
				}
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
 			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

			// Only names containing "Dugme" animate; an empty string from a miss never matches.
			if(rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
		}

		if(Input.GetMouseButtonUp(0))
		{
			string rezPom = RaycastFunct2DCamera(Input.mousePosition);

			if(rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }

            // The release must land on the object pressed, so dragging off a button cancels it.
            if (rez2dKamera == rezPom)
            {
                KlikNa2DObjekat(rezPom);
            }
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="NoDugme")
		{
			if(Konstante.brojacPartijaMiniGames %2==0)
			{
				missingBonus.SetActive(true);
				gameObject.SetActive(false);
			}
			else
			{
				kontrola.PoginuoSigurno();
			}
		}
		else if(imeObjekta=="YesDugme")
		{
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","minigames");

			}
		}
	}

	private void AnimacijaDugmeta(string arg, int on)
    {
        // pocetak dugme
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        // kraj dugme
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

	private string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit Hit;
        // Casts from HudCamera, not the main camera, and returns the hit name or an empty string
        // within 30 units.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out Hit, 30))
        { return Hit.transform.name; }

        return string.Empty;
    }
}
