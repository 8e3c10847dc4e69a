/*
 * Drives a Facebook friends drawer on the HUD: PrikaziEkran and ZatvoriEkran open and close it
 * through the drawer animator and the shared Konstante.drawerActive flag. Each frame, touches
 * become clicks by raycasting from HudCamera. A click counts only when press and release hit the
 * same named object and aktivanSlajder is clear. AktivanSlajder and the OdblokirajKlik coroutine
 * keep that flag, holding clicks back until 0.1 seconds after it is switched off. Clicked names
 * select closing, opening a friend's view, inviting friends, or stepping the friend list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FacebookEkran : MonoBehaviour {
    public Camera HudCamera;

    string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public Animator drawerAnim;
    /// <summary>
    /// True between PrikaziEkran and ZatvoriEkran; Escape closes the drawer only while it is set.
    /// </summary>
    bool prikazanEkran;

    public ScrollRect scroll;

    /// <summary>
    /// Blocks clicks while set; it is cleared 0.1 seconds after AktivanSlajder(false).
    /// </summary>
    bool aktivanSlajder;

    string pom = string.Empty;

	// Use this for initialization
	void Start () {
		
	}

    public void PrikaziEkran()
    {
        prikazanEkran = true;
        drawerAnim.SetInteger("param", 1);
        aktivanSlajder = false;
        Konstante.drawerActive = true;
    }

    public void ZatvoriEkran()
    {
        GameObject.Find("AnimationKontroler").SendMessage("PustiIdle", "fbClose");
        prikazanEkran = false;
        Konstante.drawerActive = false;
        drawerAnim.SetInteger("param", 2);
    }

    public void AktivanSlajder(bool arg)
    {
        if (arg)
        {
            aktivanSlajder = arg;
        }
        else
        {
            // Stopping the pending coroutine first restarts the 0.1 second delay, so repeated
            // false calls unblock clicks only 0.1 seconds after the last one; a true call takes
            // effect at once.
            StopCoroutine("OdblokirajKlik");
            StartCoroutine("OdblokirajKlik");
        }
    }

    IEnumerator OdblokirajKlik()
    {
        yield return new WaitForSeconds(0.1f);
        aktivanSlajder = false;
    }

	
	// Update is called once per frame
	void Update ()
    {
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
                if (prikazanEkran)
                {
                    ZatvoriEkran();
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string hint2d = RaycastFunct2DCamera(Input.mousePosition);
            // A release is ignored while aktivanSlajder is set, even over the same object as the
            // press, but the pressed animation is still cleared below.
            if (rez2dKamera == hint2d && !aktivanSlajder)
            {
                KlikNa2DObjekat(hint2d);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "xButtonFacebook" || imeObjekta == "IspredGlavneKamereFB")
        {
            ZatvoriEkran();
        }
        else if (imeObjekta.Contains("DugmeFacebook"))
        {
            // The prefix "DugmeFacebook" has 13 characters, so a name like "DugmeFacebook12345"
            // yields the id "12345", which becomes the shown friend before the friend view opens
            // and the drawer closes.
            string idport = imeObjekta.Substring(13);
            Konstante.idPrikazanogPrijatelja = idport;
            FacebookSve.facebooksve.PodesiStanjeModelaZaFbId(idport);

            kontrolaProtoka.UpaliFacebookEkranPrikazModela();
            ZatvoriEkran();

        }
        else if (imeObjekta == "DugmeInvite")
        {
            Debug.Log("pozovi invite");

            FacebookSve.facebooksve.InviteFriends();
        }
        else if (imeObjekta == "StrelicaFriendsGoreDugme")
        {
            // Each arrow shifts the list content by 100 units on y: the up arrow subtracts 100 and
            // the down arrow adds 100.
            scroll.content.anchoredPosition = new Vector2(scroll.content.anchoredPosition.x, scroll.content.anchoredPosition.y - 100);
        }
        else if (imeObjekta == "StrelicaFriendsDoleDugme")
        {
            scroll.content.anchoredPosition = new Vector2(scroll.content.anchoredPosition.x, scroll.content.anchoredPosition.y + 100);
        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // Release reuses the name saved here rather than its own argument.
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

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
