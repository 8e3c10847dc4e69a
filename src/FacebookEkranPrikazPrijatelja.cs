/*
 * Shows one Facebook friend's profile, chosen by Konstante.idPrikazanogPrijatelja: the picture
 * loaded from a cached PNG, the name, the level, like and dislike counts, and a coin pickup. On
 * each enable it reads per-friend timestamps from PlayerPrefs to decide whether voting and coin
 * collection are locked, and the player's own profile is locked for both. Liking or disliking
 * writes a new timestamp, bumps the on-screen count, updates the matching entries in
 * Konstante.listaSkorova and sends both counts to Firebase. Collecting coins writes its own
 * timestamp and awards 5 to 14 coins. Closing, or Escape when no Chartboost is showing, returns to
 * the dress-up room or the previous room depending on izDressUp.
 */
using System.IO;
using System;
using UnityEngine;
using UnityEngine.UI;

public class FacebookEkranPrikazPrijatelja : MonoBehaviour {

    public Camera HudCamera;

    string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public CoinsKontroler kontrolaNovcica;

    public GameObject novciciZaSakupljanje;

    /// <summary>
    /// True when like and dislike clicks are locked; likes and dislikes share one timestamp key, so
    /// either vote locks both.
    /// </summary>
    bool ugasiKlik;
    /// <summary>
    /// True when the coin pickup is locked; it also hides novciciZaSakupljanje.
    /// </summary>
    bool ugasiNovice;

    public TextMesh brojLajkovaText;
    public TextMesh brojDislajkovaText;


    public GameObject dugmeLikeNekativno;

    public GameObject slikaPrikazanog;
    public Text levelPrikazanog;
    public Text imePrikazanog;

    /// <summary>
    /// When true, close and Escape go to the dress-up room instead of the previous room; being
    /// static, it is shared by all instances.
    /// </summary>
    public static bool izDressUp = false;

    string pom = string.Empty;
    Texture2D ucitanaTekstura;
    Sprite ucitaniSprite;
    void OnEnable()
    {
        if (Konstante.idPrikazanogPrijatelja == FacebookSve.mojFBuserID)
        {
            ugasiKlik = true;
            ugasiNovice = true;
        }
        else
        {
            if (!PlayerPrefs.HasKey("vremeZadnjeLajka" + Konstante.idPrikazanogPrijatelja.ToString()))
            {
                ugasiKlik = false;
            }
            else
            {

                DateTime vremeDanas = DateTime.Now;
                // The stored value is DateTime.ToBinary written as a string; the current-time
                // default is only a fallback, since the key was checked to exist.
                long dataLajka = Convert.ToInt64(PlayerPrefs.GetString("vremeZadnjeLajka" + Konstante.idPrikazanogPrijatelja.ToString(), DateTime.Now.ToBinary().ToString()));
                DateTime dtData = DateTime.FromBinary(dataLajka);
                TimeSpan vremeRazlike = vremeDanas.Subtract(dtData);

                // Casting truncates, so the lock lifts only once 24 whole hours have passed: 23.9
                // hours gives 23, which is not above 23 and keeps voting locked, while 24.0 gives
                // 24 and unlocks it.
                int razlikaSati = (int)vremeRazlike.TotalHours;

                int zakasnjenje = 23;
 

                if(razlikaSati > zakasnjenje)
                {

                    ugasiKlik = false;
                }
                else
                {
                    ugasiKlik = true;

                }
            }


            if (!PlayerPrefs.HasKey("vremeZadnjegUzimanjaNovcica" + Konstante.idPrikazanogPrijatelja.ToString()))
            {
                ugasiNovice = false;
            }
            else
            {

                DateTime vremeDanas = DateTime.Now;
                // Same decoding and 24-hour rule as the vote timestamp, applied to the coin pickup
                // key.
                long dataLajka = Convert.ToInt64(PlayerPrefs.GetString("vremeZadnjegUzimanjaNovcica" + Konstante.idPrikazanogPrijatelja.ToString(), DateTime.Now.ToBinary().ToString()));
                DateTime dtData = DateTime.FromBinary(dataLajka);
                TimeSpan vremeRazlike = vremeDanas.Subtract(dtData);

                int razlikaSati = (int)vremeRazlike.TotalHours;

                int zakasnjenje = 23;


                if (razlikaSati > zakasnjenje)
                {

                    ugasiNovice = false;
                }
                else
                {
                    ugasiNovice = true;
                    
                }
            }


        }

        if (ugasiNovice)
        {
            novciciZaSakupljanje.SetActive(false);
        }
        else
        {
            novciciZaSakupljanje.SetActive(true);
        }
        // Both run after the locks are known, since PodesiDugmice shows its button from ugasiKlik.
        PodesiDugmice();
        PodesiSlikuiLevel();
    }

	// Use this for initialization
	void Start () {
		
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
                if (izDressUp)
                {
                    kontrolaProtoka.UpaliDressUpSobu();
                }
                else
                {
                    kontrolaProtoka.UpaliPrethodnuSobu();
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
            if (rez2dKamera == hint2d)
            {
                KlikNa2DObjekat(hint2d);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    void KlikNa2DObjekat(string imeObjekta)
    {
        // The interface sound plays on every release over the same object, including names that
        // match no button and the empty name of a miss.
        kojiZvuk.PustiZvukInterface(0);
        if (imeObjekta == "CloseDuggme")
        {
            if (izDressUp)
            {
                kontrolaProtoka.UpaliDressUpSobu();
            }
            else
            {
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
        }
        else if (imeObjekta == "LikeDugme")
        {
            if (!ugasiKlik)
            {
                Lajkovao();
            }
        }
        else if (imeObjekta == "DislikeDugme")
        {
            if (!ugasiKlik)
            {
                Dislajkovao();
            }
        }
        else if (imeObjekta == "PokupiNovciceDugme")
        {
            if (!ugasiNovice)
            {
                PokupiNovcice();
            }
        }

        
    }

    void PokupiNovcice()
    {
        PlayerPrefs.SetString("vremeZadnjegUzimanjaNovcica" + Konstante.idPrikazanogPrijatelja.ToString(), DateTime.Now.ToBinary().ToString());

        // Unity's integer Random.Range excludes the maximum, so the award is 5 to 14 coins.
        int brojNovcica = UnityEngine.Random.Range(5, 15);

        // The coinsShop flag is raised before the reward dialog is set up with the same amount,
        // and the coins are added to the balance straight away.
        Konstante.coinsShop = true;
        kontrolaProtoka.PodesiRewardDijalog(brojNovcica);
        kontrolaNovcica.PovecajBrojKoina(brojNovcica);

        ugasiNovice = true;
        novciciZaSakupljanje.SetActive(false);
    }

    void Lajkovao()
    {
        PlayerPrefs.SetString("vremeZadnjeLajka" + Konstante.idPrikazanogPrijatelja.ToString(), DateTime.Now.ToBinary().ToString());
        // int.Parse requires both labels to hold plain integers; otherwise it throws after the
        // timestamp has already been written.
        int povecanLike = int.Parse(brojLajkovaText.text);
        int dislike = int.Parse(brojDislajkovaText.text);

        povecanLike++;
        brojLajkovaText.text = povecanLike.ToString();

        // Every score entry with the shown friend's id gets the new count, so duplicate entries
        // stay in step.
        for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            if (Konstante.listaSkorova[i].id == Konstante.idPrikazanogPrijatelja)
            {
                Konstante.listaSkorova[i].likes = povecanLike.ToString();
            }
        }

        ugasiKlik = true;
        PodesiDugmice();

        // Both counts are sent, with the dislike count passed through unchanged.
        FirebaseSve.firebaseSve.PosaljiLajkoveNaFirebase(Konstante.idPrikazanogPrijatelja, povecanLike.ToString(), dislike.ToString());
    }

    void Dislajkovao()
    {
        PlayerPrefs.SetString("vremeZadnjeLajka" + Konstante.idPrikazanogPrijatelja.ToString(), DateTime.Now.ToBinary().ToString());
        int likes = int.Parse(brojLajkovaText.text);
        int povecanoDislike = int.Parse(brojDislajkovaText.text);

        povecanoDislike++;
        brojDislajkovaText.text = povecanoDislike.ToString();

        for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            if (Konstante.listaSkorova[i].id == Konstante.idPrikazanogPrijatelja)
            {
                Konstante.listaSkorova[i].dislikes = povecanoDislike.ToString();
            }
        }

        ugasiKlik = true;
        PodesiDugmice();

        // Both counts are sent, with the like count passed through unchanged.
        FirebaseSve.firebaseSve.PosaljiLajkoveNaFirebase(Konstante.idPrikazanogPrijatelja, likes.ToString(), povecanoDislike.ToString());
    }

    void PodesiDugmice()
    {
        // The negative like button is active exactly when voting is locked.
        dugmeLikeNekativno.SetActive(ugasiKlik);

    }

    void PodesiSlikuiLevel()
    {
        byte[] fileData;

        // The picture is read from persistentDataPath/SlikeSaFacebooka/<friend id>.png; if the
        // file is absent, the renderer keeps its previous sprite and enabled state.
        string fileName = Application.persistentDataPath + "/SlikeSaFacebooka/" + Konstante.idPrikazanogPrijatelja.ToString()+".png";

        Debug.Log("prikazuje prijatelja: " + Konstante.idPrikazanogPrijatelja);

        if (File.Exists(fileName))
        {
            fileData = File.ReadAllBytes(fileName);
            // The previous sprite and texture are destroyed before new ones are made, so
            // re-enabling the screen for other friends does not pile up textures.
            if (ucitaniSprite != null) Destroy(ucitaniSprite);
            if (ucitanaTekstura != null) Destroy(ucitanaTekstura);
            Texture2D tex = new Texture2D(120, 120);
            // LoadImage replaces the 120x120 starting size with the decoded image's size, while
            // the sprite always takes the rect from 0,0 to 120,120 with a centre pivot.
            tex.LoadImage(fileData);
            ucitanaTekstura = tex;
            ucitaniSprite = Sprite.Create(tex, new Rect(0, 0, 120, 120), new Vector2(0.5f, 0.5f));

            slikaPrikazanog.GetComponent<SpriteRenderer>().sprite = ucitaniSprite;
            slikaPrikazanog.GetComponent<SpriteRenderer>().enabled = true;
        }

        // The player's own level comes from Konstante.level; a friend's level comes from
        // FacebookSve as a string.
        if (Konstante.idPrikazanogPrijatelja == FacebookSve.mojFBuserID)
        {
            imePrikazanog.text = FacebookSve.facebooksve.VratiImePrijatelja(Konstante.idPrikazanogPrijatelja);
            levelPrikazanog.text = Konstante.level.ToString();
        }
        else
        {
            imePrikazanog.text = FacebookSve.facebooksve.VratiImePrijatelja(Konstante.idPrikazanogPrijatelja);
            levelPrikazanog.text = FacebookSve.facebooksve.VratiLevelPrijatelja(Konstante.idPrikazanogPrijatelja);
        }


    }

    void AnimacijaDugmeta(string arg, int on)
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

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Hits farther than 30 units along the ray are ignored, and a miss returns an empty
        // string.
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
