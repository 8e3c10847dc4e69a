/*
 * Test helper that turns HUD taps into level and energy actions. A press records and animates the
 * object hit, and a release on that same object counts as a click. "TestLevelUpDugme" asks
 * LevelKontroler to raise the level, and "TestXPDugme" adds level-dependent energy through
 * KontrolaEnergija.
 */
using UnityEngine;

public class TestLevelUp : MonoBehaviour {

    public Camera HudCamera;

    string rez2dKamera;
    string pom = string.Empty;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            AnimacijaDugmeta(rez2dKamera, 0); 
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez4dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // Dragging off a button before release cancels the click, since the two hit names then
            // differ.
            if (rez2dKamera == rez4dKamera)
            {

                KlikNa2DObjekat(rez4dKamera);
            }

            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta=="TestLevelUpDugme")
        {
            GameObject.Find("LevelKontroler").SendMessage("PovecavaLevelPosleTutoriala");
        }

        // Energy steps by Konstante.level: below 2 gives 20, below 6 gives 40, below 16 gives 70,
        // below 22 gives 110, otherwise 230. For example, level 5 yields 40.
        if (imeObjekta=="TestXPDugme") {
            int energija=20;
            if (Konstante.level < 2)
            {
                energija = 20;
            }
            else if (Konstante.level < 6)
            {
                energija = 40;
            }
            else if (Konstante.level < 16)
            {
                energija = 70;
            }
            else if (Konstante.level < 22)
            {
                energija = 110;
            }
            else
            {
                energija = 230;
            }

            GameObject.Find("KontrolaEnergija").SendMessage("DodajEnergijuDnevna", energija);
        }
    }

    /// <summary>
    /// pom keeps the pressed name, so the release clears "dugmePritisnuto" on the same object;
    /// missing objects or animators are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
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
        else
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

    /// <summary>
    /// Returns the first hit's name within 30 units, or an empty string. Two misses compare equal,
    /// so empty-space taps reach KlikNa2DObjekat and match no button.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit2d;
        Ray ray2d;

        ray2d = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray2d, out hit2d, 30))
        {
            string transformName = hit2d.transform.name;

            return transformName;
        }

        return string.Empty;
    }
}
