/*
 * Handles a yes/no prompt for a video ad. No, or Escape when the Konstante flag is clear, replaces
 * this object with the end screen. Yes asks Komunikacija to play a video with "minigames" and
 * leaves the prompt up. A click needs press and release on the same collider name.
 */
using UnityEngine;
using System;

public class RevievEkranDrugi : MonoBehaviour {

    // ovaj skript je samo za kad nece da gleda reklamu
    public Camera HudCamera;
    public GameObject krajEkran;
    private string rez2dKamera = string.Empty;
    String pom = string.Empty;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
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
                krajEkran.SetActive(true);
                this.gameObject.SetActive(false);
            }
        }

        // pop-upov
		if (Input.GetMouseButtonDown(0))
		{
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			// Only names containing "Dugme" get the pressed animation. The release still compares
			// names for any result, and KlikNa2DObjekat ignores names it does not match.
			if(rez2dKamera.Contains("Dugme"))
				AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rezMisPuce2 = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera.Contains("Dugme"))
				AnimacijaDugmeta(rez2dKamera,1);
			
			if(rez2dKamera == rezMisPuce2)
			{
                KlikNa2DObjekat(rezMisPuce2);
            }
        }


    }

    void KlikNa2DObjekat(String imeObjekta)
    {

        if (imeObjekta == "NoDugme")
        {
            krajEkran.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else if (imeObjekta == "YesDugme")
        {

            // The prompt stays active after Yes; nothing here hides it or shows the end screen.
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
            }

        }

        
    }

    /// <summary>
    /// On release, uses the name stored in pom at press time, not arg.
    /// </summary>
    void AnimacijaDugmeta(String arg, int on)
    {

        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {

                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);

            }
        }
        else
        {

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {

                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);

            }
        }
    }

    /// <summary>
    /// Returns the first collider name within 30 units along the HUD camera ray, or an empty string
    /// on a miss.
    /// </summary>
    String RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray myRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(myRay, out hit, 30))
        {
            return hit.transform.name;
        }
        return String.Empty;
    }







}
