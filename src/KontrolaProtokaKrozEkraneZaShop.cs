/*
 * Shows and hides the shop's panels: the share and follow offer dialogs, the reward dialog, and
 * the wheel and shop screens, which replace each other. Other controllers call these methods, and
 * the object keeps no state beyond its scene references.
 */
using UnityEngine;
using UnityEngine.UI;

public class KontrolaProtokaKrozEkraneZaShop : MonoBehaviour {
  public GameObject sharePonudeDijalog;
  public GameObject followPonudeDijalog;
  public GameObject rewardDijalog;
  public GameObject wheelDijalog;
  public GameObject shopEkran;
  public Text rewardText;

  void Start() {
  }

  public void UgasiSveDijalogeBezPustanjeAnimcije() {
    sharePonudeDijalog.SetActive(false);
    followPonudeDijalog.SetActive(false);
    rewardDijalog.SetActive(false);
  }

  /// <summary>
  /// Shows the amount with a plus sign, so 50 becomes "+50", then opens the reward dialog, which
  /// hides both offer dialogs.
  /// </summary>
  public void PodesiRewardDijalog(int vrednost) {
    rewardText.text = "+" + vrednost.ToString();
    UpaliRewardDijalog();
  }

  public void UpaliRewardDijalog() {
    rewardDijalog.SetActive(true);

    //gasimo ostale dijaloge
    sharePonudeDijalog.SetActive(false);
    followPonudeDijalog.SetActive(false);
  }

  public void UpaliSharePonude() {
    sharePonudeDijalog.SetActive(true);
  }

  public void UpaliFollowPonude() {
    followPonudeDijalog.SetActive(true);
  }

  public void UpaliWheelOfFortuneEkran() {
    wheelDijalog.SetActive(true);
    shopEkran.SetActive(false);
  }

  public void UpaliShop() {
    shopEkran.SetActive(true);
    wheelDijalog.SetActive(false);
  }
}
