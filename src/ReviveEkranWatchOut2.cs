/*
 * Drives the second revive prompt. On enable it shows twice the coins reported by
 * kontrola.BrojOsvojenihCoina. A button counts as clicked only when press and release hit the same
 * object name. YesDugme asks Komunikacija to play a "minigames" video ad. NoDugme, or Escape when
 * Konstante.Chartboost is off, shows krajIgreEkran and hides this screen. With
 * Konstante.Chartboost set, Escape only sends SkloniChartboost.
 */
using UnityEngine;
using System;

public class ReviveEkranWatchOut2 : MonoBehaviour {

	public TextMesh brojKoinaBonus;

	public GameObject krajIgreEkran;

	// -------------------------------------
	// 2d Kamera i dugmici
	public Camera HudCamera;
	private string rez2dKamera = string.Empty;
	private string pom = string.Empty;

	public KontrolaWatchOut kontrola;

	// -------------------------------------
	void OnEnable()
	{
		// Reads the score each time the screen is shown, so it reflects the run that just ended:
		// broj 7 shows 14.
		brojKoinaBonus.text=(kontrola.BrojOsvojenihCoina()*2).ToString();
	}

	void OnDisable () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				krajIgreEkran.SetActive(true);			
				gameObject.SetActive(false);
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
 			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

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

            // A press on one name and a release on another does nothing, though the button
            // animation is still reset.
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
			krajIgreEkran.SetActive(true);			
			gameObject.SetActive(false);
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
            // The pressed name is kept so the release clears the same Animator.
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
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out Hit, 30))
        { return Hit.transform.name; }

        return string.Empty;
    }
}
