/*
 * Shows a full-screen native ad in one of two dialog layouts, each fed by its own
 * NativeInterstitialData asset. Enabling the object mutes audio and picks a layout whose data has
 * an ad with a big image ready, with a coin flip when both do. It then fills that layout's texts
 * and loads the logo and big image from files under persistentDataPath. Clicks are found by
 * raycasting from the HUD camera and matched by GameObject name. Every way of closing, including
 * having no ad ready, runs OnDisable, which restores audio, reports to Komunikacija and asks for a
 * new ad for the layout that was shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class NativeInterstitialController : MonoBehaviour {
  public Camera HudCamera;
  /// <summary>
  /// Name hit on mouse press; a click counts only if the release hits the same name.
  /// </summary>
  private string rez2dKamera;
  [Header("NativeObjectsDijalog1")]
  public Image slikaNative;
  public Image slikaBigNative;
  public Text callToActionTXT;
  public Text titleTXT;
  public Text descriptionTXT;
  public GameObject closeDugme;

  [Header("NativeObjectsDijalog2")]
  public Image slikaNative2;
  public Image slikaBigNative2;
  public Text callToActionTXTd2;
  public Text titleTXTd2;
  public Text descriptionTXTd2;
  public GameObject closeDugmed2;
  public GameObject[] dijalozi;
  /// <summary>
  /// Stays 0 until a layout is chosen, then holds 1 or 2; OnDisable uses it to pick which data to
  /// mark used and which ad to reload.
  /// </summary>
  private int prikazanDijalog;
  /// <summary>
  /// Box the first layout's big image is fitted into: 923 wide by 512 high by default, a ratio of
  /// about 1.80. A value set in the inspector overrides these defaults.
  /// </summary>
  [SerializeField]
  private float visinaBigImage = 512; //ovu iscitavaj iz unitya
  [SerializeField]
  private float sirinaBigImage = 923; //ovu iscitavaj iz unitya

  /// <summary>
  /// Same box for the second layout: 1536 by 642, a ratio of about 2.39.
  /// </summary>
  [SerializeField]
  private float visinaBigImage2 = 642; //ovu iscitavaj iz unitya
  [SerializeField]
  private float sirinaBigImage2 = 1536; //ovu iscitavaj iz unitya

  private bool vratiZvuk;
  /// <summary>
  /// Volume saved in OnEnable before muting and written back in OnDisable.
  /// </summary>
  private float prethodniVolume;

  public NativeInterstitialData dijalogData1;

  public NativeInterstitialData dijalogData2;

  private bool ponovi = true;
  private string pom = string.Empty;
  /// <summary>
  /// Sprites created so far. Slots 0 and 1 hold layout 1's logo and big image, and slots 2 and 3
  /// hold layout 2's.
  /// </summary>
  private Sprite[] napravljeniSpriteovi = new Sprite[4];

  private static void TestirajImplementaciju() {
  }

  /// <summary>
  /// Before a slot is filled again, its previous sprite and that sprite's texture are destroyed, so
  /// repeated showings don't keep old textures alive. The new sprite covers the whole texture and
  /// has a centred pivot.
  /// </summary>
  private Sprite NapraviSprite(int indeks, Texture2D tex) {
    if (napravljeniSpriteovi[indeks] != null) {
      Destroy(napravljeniSpriteovi[indeks].texture);
      Destroy(napravljeniSpriteovi[indeks]);
    }
    napravljeniSpriteovi[indeks] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
    return napravljeniSpriteovi[indeks];
  }

  /// <summary>
  /// Order matters here. The volume is saved before it is set to 0, and prikazanDijalog is reset
  /// before a layout is chosen, so OnDisable never acts on a previous showing.
  /// </summary>
  private void OnEnable() {
    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UgasiBanerBojanke("TurnOffBanner");
    }
    UkljuciX();
    prethodniVolume = AudioListener.volume;
    AudioListener.volume = 0;
    ponovi = true;
    TestirajImplementaciju();
    prikazanDijalog = 0;
    UpaliOdgovarajuciDijalog();
  }

  /// <summary>
  /// If neither data asset is ready, the object deactivates itself at once, which runs OnDisable.
  /// Because prikazanDijalog is still 0, no new ad is requested there.
  /// </summary>
  private void UpaliOdgovarajuciDijalog() {
    if (dijalogData1.SpremnaReklamaSaSlikom() && dijalogData2.SpremnaReklamaSaSlikom()) {
      UpaliRandomDijalog();
    } else if (dijalogData1.SpremnaReklamaSaSlikom()) {
      PodesiDijalog1();
    } else if (dijalogData2.SpremnaReklamaSaSlikom()) {
      PodesiDijalog2();
    } else {
      Debug.Log("reklama se prikazala pa ugasila");
      gameObject.SetActive(false);
    }
  }

  private void UpaliRandomDijalog() {
    Debug.Log("nativeInterstitial bira jedan od dva sa slikom");
    // Range(0, 100) gives 0 to 99, so the values 0 to 49 pick layout 1, an even split.
    int rez = UnityEngine.Random.Range(0, 100);
    if (rez < 50) {
      PodesiDijalog1();
    } else {
      PodesiDijalog2();
    }
  }

  private void PodesiDijalog1() {
    prikazanDijalog = 1;
    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "IMPR_NATIVE_INTERSTITIAL_SA_SL");
    }
    // Sets the global flag that the Physics wrapper reads to make raycasts miss. This class calls
    // UnityEngine.Physics directly, so its own buttons still respond.
    Konstante.Chartboost = true;

    titleTXT.text = dijalogData1.adtitleFaceInterstitial;
    callToActionTXT.text = dijalogData1.adCalltoActionFaceInterstitial;
    descriptionTXT.text = dijalogData1.adDescriptionInterstitial;
    byte[] arr;
    // da mi ne puca games serviisi na all slikama, koristi System.IO
    string putanjaDoLogoa = Application.persistentDataPath + dijalogData1.putanjaDoLogoaInterstitial;
    if (System.IO.File.Exists(putanjaDoLogoa)) {
      arr = System.IO.File.ReadAllBytes(putanjaDoLogoa);
      // LoadImage replaces the 2x2 size with the size of the decoded image.
      Texture2D texLogo = new Texture2D(2, 2, TextureFormat.ARGB32, false);
      texLogo.LoadImage(arr);
      slikaNative.sprite = NapraviSprite(0, texLogo);
    }
    string putanjaDoBigImage = Application.persistentDataPath + dijalogData1.putanjaDoBigImageInterstitial;
    if (System.IO.File.Exists(putanjaDoBigImage)) {
      arr = System.IO.File.ReadAllBytes(putanjaDoBigImage);
      Texture2D texBigImage = new Texture2D(2, 2, TextureFormat.ARGB32, false);
      texBigImage.LoadImage(arr);

      // Fits the image inside the box and keeps its aspect ratio. A texture wider than the box
      // ratio takes the full width; a narrower one takes the full height. For example, a 1200x628
      // texture has a ratio of 1.911, above 1.80, so it gets 923 wide and (int)(923/1.911) = 483
      // high. A 500x500 texture has a ratio of 1, so it gets 512 by 512.
      float ddd = sirinaBigImage / visinaBigImage;
      float ttt = ((float)texBigImage.width) / ((float)texBigImage.height);
      Debug.Log("textureOdnos : " + ttt);
      slikaBigNative.sprite = NapraviSprite(1, texBigImage);
      if (ttt < ddd) {
        int tagetWidth = (int)(visinaBigImage * ttt);
        slikaBigNative.GetComponent<RectTransform>().sizeDelta = new Vector2(tagetWidth, visinaBigImage);
      } else {
        int tagetWidth = (int)(sirinaBigImage / ttt);
        slikaBigNative.GetComponent<RectTransform>().sizeDelta = new Vector2(sirinaBigImage, tagetWidth);
      }
    }

    // Only the chosen layout is switched on; UgasiDijaloge turns both off again when the object is
    // disabled.
    dijalozi[0].SetActive(true);
  }

  /// <summary>
  /// Mirrors PodesiDijalog1 for the second layout. It uses dijalogData2, the second box size,
  /// sprite slots 2 and 3, and its own impression event name.
  /// </summary>
  private void PodesiDijalog2() {
    prikazanDijalog = 2;
    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "IMPR_NATIVE_INTERSTITIAL_FULL");
    }
    Konstante.Chartboost = true;

    titleTXTd2.text = dijalogData2.adtitleFaceInterstitial;
    callToActionTXTd2.text = dijalogData2.adCalltoActionFaceInterstitial;
    descriptionTXTd2.text = dijalogData2.adDescriptionInterstitial;
    byte[] arr;
    // da mi ne puca games serviisi na all slikama, koristi System.IO
    string putanjaDoLogoa = Application.persistentDataPath + dijalogData2.putanjaDoLogoaInterstitial;
    if (System.IO.File.Exists(putanjaDoLogoa)) {
      arr = System.IO.File.ReadAllBytes(putanjaDoLogoa);
      Texture2D texLogo = new Texture2D(2, 2, TextureFormat.ARGB32, false);
      texLogo.LoadImage(arr);
      slikaNative2.sprite = NapraviSprite(2, texLogo);
    }
    string putanjaDoBigImage = Application.persistentDataPath + dijalogData2.putanjaDoBigImageInterstitial;
    if (System.IO.File.Exists(putanjaDoBigImage)) {
      arr = System.IO.File.ReadAllBytes(putanjaDoBigImage);
      Texture2D texBigImage = new Texture2D(2, 2, TextureFormat.ARGB32, false);
      texBigImage.LoadImage(arr);

      float ddd = sirinaBigImage2 / visinaBigImage2;
      float ttt = ((float)texBigImage.width) / ((float)texBigImage.height);
      Debug.Log("textureOdnos : " + ttt);
      slikaBigNative2.sprite = NapraviSprite(3, texBigImage);
      if (ttt < ddd) {
        int tagetWidth = (int)(visinaBigImage2 * ttt);
        slikaBigNative2.GetComponent<RectTransform>().sizeDelta = new Vector2(tagetWidth, visinaBigImage2);
      } else {
        int tagetWidth = (int)(sirinaBigImage2 / ttt);
        slikaBigNative2.GetComponent<RectTransform>().sizeDelta = new Vector2(sirinaBigImage2, tagetWidth);
      }
    }

    dijalozi[1].SetActive(true);
  }

  private void UkljuciX() {
    closeDugme.SetActive(true);
    closeDugmed2.SetActive(true);
  }

  private void UgasiDijaloge() {
    dijalozi[0].SetActive(false);
    dijalozi[1].SetActive(false);
  }

  /// <summary>
  /// Runs on every close path. Clearing imaVelikuSlikuNativeIntersititial makes
  /// SpremnaReklamaSaSlikom false for that asset, so the next enable skips that layout until the
  /// flag is set again.
  /// </summary>
  private void OnDisable() {
    AudioListener.volume = prethodniVolume;
    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ZakasniChartboost();
    }
    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PrikazaoInterstitialReklamu("aa");
    }
    if (prikazanDijalog == 1) {
      dijalogData1.imaVelikuSlikuNativeIntersititial = false;
      if (GameObject.Find("Komunikacija") != null) {
        GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNoviNativeInterstitialAd();
      }
    } else if (prikazanDijalog == 2) {
      dijalogData2.imaVelikuSlikuNativeIntersititial = false;
      if (GameObject.Find("Komunikacija") != null) {
        GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNoviNativeInterstitialAd2();
      }
    }
    UgasiDijaloge();
  }

  /// <summary>
  /// A click is a press and a release that hit the same object name. The press animation starts on
  /// press and is stopped on release either way.
  /// </summary>
  private void Update() {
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
  /// Names must match the GameObject names of the colliders in the scene. Any other name, including
  /// the empty string from a miss, does nothing beyond the log.
  /// </summary>
  private void KlikNa2DObjekat(string imeObjekta) {
    Debug.Log("KlikNa2DObjekat native ad: " + imeObjekta);
    if (imeObjekta.Equals("xDugmeNativeInterstitial")) {
      Debug.Log("zatvara native ad");
      this.gameObject.SetActive(false);
    } else if (imeObjekta.Equals("Install1Dugme")) {
      OtvoriNativeAd();
    } else if (imeObjekta.Equals("Install2Dugme")) {
      OtvoriNativeAd2();
    } else if (imeObjekta.Equals("adchoicesDugme")) {
      Debug.Log("otvara adchoices");
      Application.OpenURL(dijalogData1.adAdChoiceUrlInterstitial);
    }
  }

  //closeDugme------------------------------
  public void ZatvoriSve() {
    // Does the same as the x button branch; deactivating the object runs OnDisable.
    Debug.Log("zatvara native ad");
    this.gameObject.SetActive(false);
  }

  //adchoicesDugme------------------------------
  public void KlikNaAdchoice() {
    Debug.Log("otvara adchoices1");
    Application.OpenURL(dijalogData1.adAdChoiceUrlInterstitial);
  }

  public void KlikNaAdchoice2() {
    Debug.Log("otvara adchoices2");
    Application.OpenURL(dijalogData2.adAdChoiceUrlInterstitial);
  }

  //Install1Dugme------------------------------
  public void OtvoriNativeAd() {
    // Logs two events, asks Komunikacija to open the ad, then closes. Closing runs OnDisable,
    // which marks layout 1's data used and requests a replacement. Each Komunikacija step is
    // skipped if no object of that name exists.
    Debug.Log("OtvoriNativeAd");
    ponovi = false;
    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "otvorio_native_interstitial");
    }
    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KLIK_NATIVE_INTERSTITIAL_SA_SL");
    }
    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeInterstitialAd();
    }
    Debug.Log("klik na native ad");
    this.gameObject.SetActive(false);
  }

  //Install2Dugme------------------------------
  public void OtvoriNativeAd2() {
    // Same flow for layout 2, with its own click event and open call.
    Debug.Log("OtvoriNativeAd2");
    ponovi = false;
    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "otvorio_native_interstitial");
    }
    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KLIK_NATIVE_INTERSTITIAL_FULLSCREEN");
    }

    if (GameObject.Find("Komunikacija") != null) {
      GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeInterstitialAd2();
    }
    Debug.Log("klik na native ad2");
    this.gameObject.SetActive(false);
  }

  /// <summary>
  /// An on value of 0 means press; any other value means release. The pressed name is kept in pom,
  /// so the release resets the same object's animator flag even if the pointer has moved elsewhere.
  /// </summary>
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

  /// <summary>
  /// Returns the name of the first collider within 30 units along the ray through the pointer, or
  /// an empty string on a miss.
  /// </summary>
  private string RaycastFunct2DCamera(Vector3 tach) {
    RaycastHit hit;
    Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
    if (UnityEngine.Physics.Raycast(ray, out hit, 30f)) {
      return hit.transform.name;
    }
    return string.Empty;
  }


}
