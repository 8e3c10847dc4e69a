/*
 * Drives the shop's reward dialog. It shows a coin or diamond icon, and its x and OK buttons and
 * the Escape key either close it or replace it with a pending share or follow offer through
 * KontrolaProtokaKrozEkraneZaShop. Clicks are raycast from the HUD camera through the Physics
 * wrapper, so they hit nothing while Konstante.Chartboost is set. The static flags hold the
 * follow-up offer to open when the dialog closes.
 */
using UnityEngine;

public class RewardDijalogControllerZaShop : MonoBehaviour {
  public KontrolaZvuka kontrolaZvuka;
  public KontrolaProtokaKrozEkraneZaShop kontrolaProtoka;
  public Camera HudCamera;
  private string rez2dKamera;

  /// <summary>
  /// These are static, so they outlive this instance. Each close path clears both flags before
  /// opening one offer, and share wins when both are set.
  /// </summary>
  public static bool upaliSharePonudePosle = false;
  public static bool upaliFollowPonudePosle = false;

  public GameObject icoCoin;
  public GameObject icoDiam;

  void Start() {

  }

  /// <summary>
  /// Coins are shown unless only diamondsShop is set, because coinsShop is checked first and the
  /// fallback also shows coins.
  /// </summary>
  void OnEnable() {
    Konstante.dialogActive = true;
    if (Konstante.coinsShop) {
      icoCoin.SetActive(true);
      icoDiam.SetActive(false);
    } else if (Konstante.diamondsShop) {
      icoCoin.SetActive(false);
      icoDiam.SetActive(true);
    } else {
      icoCoin.SetActive(true);
      icoDiam.SetActive(false);
    }
  }

  /// <summary>
  /// Restores normal time scale and clears the dialog flag on any deactivation.
  /// </summary>
  void OnDisable() {
    //for ads
    Time.timeScale = 1;
    Konstante.dialogActive = false;
  }


  // Update is called once per frame
  void Update() {
    // If its flag is set, Escape first dismisses the Chartboost flow; otherwise it does what the x
    // button does.
    if (Input.GetKeyUp(KeyCode.Escape)) {
      if (Konstante.Chartboost) {
        //ugasi chartboost protok
        if (GameObject.Find("Komunikacija") != null) {
          GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
        }
      } else if (upaliSharePonudePosle || upaliFollowPonudePosle) {
        // The flags are copied and then cleared before the call. With both true, for example, only
        // the share offer opens and the follow request is dropped.
        bool tempShare = upaliSharePonudePosle;
        bool tempFollow = upaliFollowPonudePosle;
        upaliSharePonudePosle = false;
        upaliFollowPonudePosle = false;
        if (tempShare) {
          kontrolaProtoka.UpaliSharePonude();
        } else if (tempFollow) {
          kontrolaProtoka.UpaliFollowPonude();
        }
      } else {
        kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
      }
    }

    if (Input.GetMouseButtonDown(0)) {
      rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
      AnimacijaDugmeta(rez2dKamera, 0);
    } else if (Input.GetMouseButtonUp(0)) {
      string rez = RaycastFunct2DCamera(Input.mousePosition);
      if (rez2dKamera == rez) {
        KlikNa2DObjekat(rez);
      }
      AnimacijaDugmeta(rez2dKamera, 1);
    }

  }

  /// <summary>
  /// Runs for any release that matches its press, including two misses that both return an empty
  /// string, so the interface sound plays in that case too.
  /// </summary>
  private void KlikNa2DObjekat(string imeObjekta) {
    kontrolaZvuka.PustiZvukInterface(0);
    if (imeObjekta.Equals("xDugmeRewardDijalog")) {
      if (upaliSharePonudePosle || upaliFollowPonudePosle) {
        bool tempShare = upaliSharePonudePosle;
        bool tempFollow = upaliFollowPonudePosle;
        upaliSharePonudePosle = false;
        upaliFollowPonudePosle = false;
        if (tempShare) {
          kontrolaProtoka.UpaliSharePonude();
        } else if (tempFollow) {
          kontrolaProtoka.UpaliFollowPonude();
        }
      } else {
        kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
      }
    } else if (imeObjekta.Equals("OKDugme")) {
      if (upaliSharePonudePosle || upaliFollowPonudePosle) {
        bool tempShare = upaliSharePonudePosle;
        bool tempFollow = upaliFollowPonudePosle;
        upaliSharePonudePosle = false;
        upaliFollowPonudePosle = false;
        if (tempShare) {
          kontrolaProtoka.UpaliSharePonude();
        } else if (tempFollow) {
          kontrolaProtoka.UpaliFollowPonude();
        }
      } else {
        kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
      }
    }
  }


  private string pom = string.Empty;
  private void AnimacijaDugmeta(string arg, int on) {
    if (on == 0) //down
    {
      pom = arg;
      if (GameObject.Find(pom) != null) {
        if (GameObject.Find(pom).GetComponent<Animator>() != null) {
          GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
      }
    } else {
      if (GameObject.Find(pom) != null) {
        if (GameObject.Find(pom).GetComponent<Animator>() != null) {
          GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
      }
    }
  }

  private string RaycastFunct2DCamera(Vector3 tach) {
    RaycastHit hit;
    Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
    // This resolves to the global Physics wrapper, not UnityEngine.Physics, so the method returns
    // an empty string while Konstante.Chartboost is true.
    if (Physics.Raycast(ray, out hit, 30f)) {
      return hit.transform.name;
    }
    return string.Empty;
  }
}
