/*
 * Runs the level-up dialog. On enable it shows the new level, sets up a level-up item drop, plays
 * a star animation and offers a rewarded video. While it is open, a box collider sits in front of
 * every camera; the set is rebuilt if the camera count changes and removed when the dialog closes.
 * Taps are resolved by raycasting through HUDCamera, and a button fires only when press and
 * release land on the same object. Closing reports progress on three missions and may open a
 * follow-up dialog once the level passes the maximum.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NoviLevelUp : MonoBehaviour {

    public static string levelText;
    public static string levelNumberText;

    [Header("Animacije")]
    public Transform originalStar;
    public GameObject star;
    
    [Header("Rewards")]
    public LevelKontroler levelKontrola;
    public ItemsControllScript itemsControll;

    public GameObject[] watchVideoButtons;
    public GameObject rewardVideoText;
    public UnityEngine.UI.Text brojLevela;

    public static int brojNagrada = 1;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public GameObject LevelUpDijalogAnim;

    private int duzinaKamera;

    private Transform tempTransform;
    public Camera HUDCamera;
    private string rez2dKamera;

    private List<BoxCollider> kolajderi = new List<BoxCollider>();
    private bool odgledaoVideo;

    private string pom = string.Empty;
	void OnEnable()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			// Komunikacija is asked about video ads on every opening, and only if that object
			// exists.
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
		}

		// The camera count is remembered so Update can notice cameras appearing or disappearing.
		duzinaKamera = Camera.allCameras.Length;

		DodajKolajdereNaKamere();

		brojLevela.text = Konstante.level.ToString();

        itemsControll.SetNewLevelUpDrop();

        StartCoroutine("LevelUpAnimation");
	}

    private IEnumerator LevelUpAnimation()
    {
        // Timeline: the dialog and the original star hide, and a copy of the star plays at the
        // original's pose for 1.5 s. The dialog then shows, and after 1.6 s more the original star
        // reappears, 3.1 s in all.
        LevelUpDijalogAnim.SetActive(false);

        originalStar.gameObject.SetActive(false);

        star.transform.position = originalStar.position;
        star.transform.rotation = originalStar.rotation;

        star.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        star.SetActive(false);

        originalStar.gameObject.SetActive(false);
        LevelUpDijalogAnim.SetActive(true);

        yield return new WaitForSeconds(1.6f);

        originalStar.gameObject.SetActive(true);
    }

    void DodajKolajdereNaKamere()
	{
	   for(int i = 0; i < Camera.allCameras.Length; i++)
	   {
		  // Each call adds new BoxCollider components, each a 20×20 box 0.2 units thick, centred
		  // 0.2 units along the camera's forward axis.
		  BoxCollider temp = Camera.allCameras[i].gameObject.AddComponent<BoxCollider>();
		  kolajderi.Add(temp);
		  
		  temp.center = new Vector3(0,0, 0.2f);
		  temp.size = new Vector3(20, 20, 0.2f);
		  
		  temp.enabled = true;
	   }
	}

	void SkloniKolajdereSaKamera()
	{
		// Walks backwards so RemoveAt does not shift items still to be visited.
		for(int i = kolajderi.Count - 1; i > -1 ; i--)
		{
			kolajderi[i].enabled = false;
			Destroy(kolajderi[i]);
			kolajderi.RemoveAt(i);
		}
	}

	void Update()
	{
	   // Any change in camera count drops all tracked colliders and adds a fresh set to the
	   // current cameras.
	   if(duzinaKamera != Camera.allCameras.Length)
	   {
		 duzinaKamera = Camera.allCameras.Length;
		 SkloniKolajdereSaKamera();
		 DodajKolajdereNaKamere();
	   }
	   
	   if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string imeObjekta = RaycastFunct2DCamera(Input.mousePosition);
	
			if(rez2dKamera == imeObjekta)
			{
				KlikNa2DObjekat(imeObjekta);
			}
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		// The reward video is requested with the reward tag and the dialog stays open; closing it
		// is left to OdgledaoVideoReward.
		if(imeObjekta == "DoubleCoinsAndDiamondsVideoDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("reward");
			}
		}
		else if(imeObjekta == "xDugmeNoviDialogLevelUp")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

			if(GameObject.Find("Komunikacija") != null)
			{
				// The level_up ad is requested before the dialog closes.
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().Reklame("level_up");
			}

			UgasiLevelUp();
		}
	}
	
	void OnDisable()
	{
		// Clearing the flag here covers every way of closing, including OdgledaoVideoReward.
		Konstante.levelUpAktivan = false;

        originalStar.gameObject.SetActive(true);

		SkloniKolajdereSaKamera();

        // Each close counts one step toward three missions; nothing is reported when no mission
        // controller exists.
        if (MisijeGlavnaKontrola.kontrolaMisija != null) {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission3_Level_up_3_times, 1, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission0_Go_through_the_tutorial, 1, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission13_Level_up_5_times, 1, 0);
        }
        
    }
	
	public void OdgledaoVideoReward()
	{
		this.gameObject.SetActive(false);
	}
	
	public void UgasiLevelUp()
	{
		// Levels up to maksimalniLevel close directly. With a maximum of 10, level 10 closes here
		// and level 11 goes to the else branch.
		if(Konstante.level < Konstante.maksimalniLevel + 1)
		{
			this.gameObject.SetActive(false);
		}
		else
		{
            // The follow-up dialog opens only after the outro has been watched and while
            // prikazanDijalogPosleOutroa is unset.
            if (PlayerPrefs.HasKey("odgledaoOutro") && !PlayerPrefs.HasKey("prikazanDijalogPosleOutroa"))
            {
                kontrolaProtoka.UpaliDijalogDaCePonovoDaZatrudni();
            }
            
		    this.gameObject.SetActive(false);
		}
	}

    private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;

			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			// Release unpresses the object saved in pom at press time.
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	/// <summary>
	/// Metoda prolazi kroz kameru i hvata ono sto pogodimo i vraca mi string sa imenom nase pogodjene 2d slike
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		// Only colliders within 30 units of HUDCamera's ray count, and the hit object's name
		// serves as the button id.
		Ray ray = HUDCamera.ScreenPointToRay( tach + (Vector3.forward * 4.71f));
		
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
