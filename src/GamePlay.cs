/*
 * Handles in-game input. Escape logs an end-of-game event named after the current scene and
 * toggles the pause object. A tap on a collider named "Stats" or "Themes" switches menu screens
 * through the object named "GLAVNI". Manager is activated on Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlay : MonoBehaviour {
    string rez;
    public GameObject Manager,pauza,loader;
	void Start () {
        Manager.SetActive(true);
	}
	void Update () {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            int a = SceneManager.GetActiveScene().buildIndex;
            string s = string.Empty;
            // Build indices 4–9 map to event names; any other scene sends an empty string.
            if (a == 4)
                s = "juicy_splash_endgame";
            else if (a == 5)
                s = "tictactoe_endgame";
            else if (a == 6)
                s = "clashofpets_endgame";
            else if (a == 7)
                s = "catchthecake_endgame";
            else if (a == 8)
                s = "colorswitch_endgame";
            else if (a == 9)
                s = "drawlines_endgame";

            // The event is sent only when an object named "Komunikacija" exists.
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", s);

            if (pauza.activeInHierarchy)
                pauza.SetActive(false);
            else
                pauza.SetActive(true);
        }
        if (Input.GetMouseButtonDown(0))
            rez = RaycastFunct(Input.mousePosition);
        // A tap counts only when press and release hit the same object, so dragging off a button
        // cancels it.
        if (Input.GetMouseButtonUp(0) && rez != string.Empty)
        {
            string s2 = RaycastFunct(Input.mousePosition);
            if (rez == s2)
            {
                if (s2 == "Stats")
                    GameObject.Find("GLAVNI").SendMessage("UkljuciEkran", "0");
                else if (s2 == "More")
                { }
                else if (s2 == "Themes")
                    GameObject.Find("GLAVNI").SendMessage("UkljuciEkran", "2");
                else if (s2 == "Share")
                { }
            }
        }
	}
    /// <summary>
    /// Returns the name of the first collider within 30 units along the main camera's ray through
    /// the screen point, or an empty string.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
