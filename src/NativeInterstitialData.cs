/*
 * Holds one native ad's texts, image file paths and adchoices URL, plus two flags.
 * SpremnaReklamaSaSlikom is true only when both flags are set, and the controller clears the
 * big-image flag after showing the ad.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "NativeInterstitialData")]
public class NativeInterstitialData : ScriptableObject {
  public bool imaNativeAdInterstitial;
  public bool imaVelikuSlikuNativeIntersititial;

  public string putanjaDoLogoaInterstitial = "/NativeAdImage/logointerstitial.png";
  public string putanjaDoBigImageInterstitial = "/NativeAdImage/bigImageinterstitial.png";

  public string adtitleFaceInterstitial = string.Empty;
  public string adDescriptionInterstitial = string.Empty;
  public string adCalltoActionFaceInterstitial = "Install now";

  public string adAdChoiceUrlInterstitial = string.Empty;

  public bool SpremnaReklamaSaSlikom() {
    if (imaNativeAdInterstitial && imaVelikuSlikuNativeIntersititial) {
      return true;
    }
    return false;
  }
}
