/*
 * Drives the Draw lines pause menu. The countdown stops while this object is enabled and restarts
 * when it is disabled, so every path that hides the menu also resumes the timer. Buttons use the
 * same press-and-release name match as the end screen. Resume restores time scale and the HUD,
 * Restart and Exit clear the static round state, and the sound button toggles through the shared
 * instance.
 */
using UnityEngine;
using System;

public class PauseDrawLines : MonoBehaviour
{

    public AudioSource KlikZvuk;
    String rez;
    public GameObject HUD;
    public Camera HUDCamera;
    public GameObject loader;
    public UIEvents eventsSkripta;
    String pom = string.Empty;

    void OnEnable()
    {
        // NoviTajmer.Update checks this flag, so the countdown freezes through it alone.
        NoviTajmer.tajmerUpaljen = false;
    }

    void OnDisable()
    {
        NoviTajmer.tajmerUpaljen = true;
    }

    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape works like Resume. Time scale goes back to 1, the HUD is shown and the resume
            // event is raised. Deactivating this object then fires OnDisable, which restarts the
            // timer. When the Konstante flag is set, Escape only messages Komunikacija instead.
            if (Konstante.Chartboost == false)
            {
                Time.timeScale = 1f;
                HUD.SetActive(true);
                eventsSkripta.ResumeGameButtonEvent();
                gameObject.SetActive(false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
                AnimacijaDugmeta(rez, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string rezMisPuce = RaycastFunct(Input.mousePosition);
                if (rez == rezMisPuce)
                {
                    if (rezMisPuce == "RestartDugme")
                    {
                        KlikZvuk.Play();
                        // The statics are reset before the reload because they survive it. The HUD
                        // then redraws its coins and points from the zeroed values.
                        NoviTajmer.sekundeDoKraja = 13f;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;

                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiNovcice();
                        }
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiPoene();
                        }

                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rezMisPuce == "ExitDugme")
                    {
                        // Restores normal time scale and clears the same state as Restart, then
                        // shows the loader instead of reloading.
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        NoviTajmer.sekundeDoKraja = 13f;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;

                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiNovcice();
                        }
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiPoene();
                        }

                        loader.SetActive(true);
                    }
                    else if (rezMisPuce == "ResumeDugme")
                    {
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        HUD.SetActive(true);
                        eventsSkripta.ResumeGameButtonEvent();
                        gameObject.SetActive(false);
                    }

                    else if (rezMisPuce == "ResumeDugme1")
                    {
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        HUD.SetActive(true);
                        eventsSkripta.ResumeGameButtonEvent();
                        gameObject.SetActive(false);
                    }

                    else if (rezMisPuce == "SoundOnOffDugme")
                    {
                        // Toggles only when the shared instance exists and has a
                        // MiniGamesSoundButton. The click sound plays afterwards either way.
                        if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null)
                        {
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
						}
                        KlikZvuk.Play();
                    }

                }
            }
            AnimacijaDugmeta(rez, 1);
        }



    }

    /// <summary>
    /// On press, stores the name in pom and sets dugmePritisnuto to true. On release, ignores arg
    /// and clears the flag on pom.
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
    /// Returns the name of the first collider hit within 30 units along the HUD camera ray, or an
    /// empty string.
    /// </summary>
    String RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray myRay = HUDCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(myRay, out hit, 30))
        {
            return hit.transform.name;
        }
        return String.Empty;
    }
}
