/*
 * Runs a tap game in which the Levo transform moves toward +x and the Desno transform toward -x
 * each frame, with one side showing its big piece and the other its small piece each round. A tap
 * on the left or right half of the screen makes that side's piece jump, once per side per round.
 * Half a second after a jump, ProveriSkok compares the active left and right objects' x positions
 * and awards two coins when the left one is further right, which also raises the speed. Jump-end
 * calls to KrajJedne schedule the next round through Nova, while Poginuo ends the run, saves coins
 * and highscore, and opens either the revive prompt or the end screen. Kraj and the pause screen's
 * active state gate input, movement and round changes.
 */
using System;
using System.Collections;
using UnityEngine;

public class KontrolaWatchOut : MonoBehaviour
{
    public AudioSource NovcicSound;
	public AudioSource GameOver;
	public AudioSource Jump;
	public AudioSource dugme;

	// -------------------------------

	public SpriteRenderer Belo,Sivo;
	public SpriteRenderer Belo2,Sivo2;
	
	public GameObject PrvaPozadina,DrugaPozadina;
	public Color[] Boje;
	
	public TextMesh Brojka;
    public TextMesh BrojkaCoins;
    public TextMesh BrojkaCoinsFinal;
    /// <summary>
    /// Score of the current run; it is also the number of coins earned, rising by 2 per point.
    /// </summary>
    private int broj=0;

	public Transform Levo;
	public Transform Desno;
	public GameObject[] Delovi;

	/// <summary>
	/// Taps used on each side this round. Update allows at most one per side, and Nova and
	/// PocniOpet reset both to 0.
	/// </summary>
	private int BrojKlikaLevo = 0,BrojKlikaDesno = 0;

	/// <summary>
	/// True means Delovi[0] (left big) and Delovi[3] (right small) are shown; false means Delovi[1]
	/// and Delovi[2]. It picks which piece and animator jump, and which side keeps moving after
	/// death.
	/// </summary>
	private bool LevoVeliki = false;

	/// <summary>
	/// Set by Poginuo and cleared only by PocniOpet; while true, no taps, points or new rounds are
	/// handled.
	/// </summary>
	private bool Kraj=false;
	public GameObject KrajEkran;
	public TextMesh ScoreText;
	public TextMesh HighscoreText;

	/// <summary>
	/// Each frame's step is Brzina*deltaTime*Mnozi: at 60 fps, 0.06*(1/60)*50 = 0.05 units per
	/// frame, or 3 units per second.
	/// </summary>
	private float Mnozi = 50;
	private float Brzina = 0.06f;

	private int BojaPoRedu = 0;
	
	private string rez="";
	// -------------------------------
	// Dugmici

	// pauza
	private bool Pauza = false;
	public GameObject PauzaEkran;
	public GameObject HUD;

	private Komunikacija kom;

    #region animacijaDugmeta

    // ------------------------------------
    // Animacija dugmadi
    private string pom = string.Empty;

    #endregion
    public GameObject revivveEkran,
        revivveEkran2,
        novcic,
        Levo1,
        Levo2,
        Desno1,
        Desno2,
        zvezdice;

	private bool prva=true;

	public Animator leviAnimatorMali,leviAnimatorVeliki;
	public Animator desniAnimatorMali,desniAnimatorVeliki;

	// Use this for initialization
	void Start () 
	{	
		// A 50/50 draw picks which side starts with the big piece.
		if(UnityEngine.Random.Range(0,100)<50)
		{
			PustiLevoVeliki();
		}
		else
		{
			PustiDesnoVeliki();
		}
		
		if(GameObject.Find("Komunikacija")!=null)
		{
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();	
		}

		if(MisijeGlavnaKontrola.kontrolaMisija!=null)
		{
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission5_Play_Clash_of_Pets_game_10_times,1,0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission37_Play_Clash_of_Pets_game_20_times,1,0);
		}
	}

	public void PromeniBoju()
	{
		// The index is advanced before it is read, so the first call uses Boje[1].
		BojaPoRedu++;
		Belo.color=Boje[BojaPoRedu];
	}


	public void Poginuo()
	{
		HUD.SetActive(false);
        Debug.Log("Kraj");
        GameOver.Play();
		Kraj =true;
		
		ScoreText.text = broj.ToString();
		BrojkaCoinsFinal.text=broj.ToString();

		// Adds this run's coins to the stored total; PlayerPrefs.GetInt gives 0 when the key is
		// absent.
		int pom=PlayerPrefs.GetInt("brojKoina");

		int NoviKoini=pom+broj;

		PlayerPrefs.SetInt("brojKoina",NoviKoini);

		// Shows and reports the higher of the stored and current scores; the stored value is only
		// overwritten when strictly beaten or missing.
		if(PlayerPrefs.HasKey("HighScoreWatch"))
		{
			int broj2;
		  	broj2= PlayerPrefs.GetInt("HighScoreWatch");
	    
			if(broj2<broj)
			{
				HighscoreText.text=broj.ToString();
				PlayerPrefs.SetInt("HighScoreWatch",broj);
                if (GameObject.Find("Komunikacija")) GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", broj, SendMessageOptions.DontRequireReceiver);
			}

			else
			{
				HighscoreText.text=broj2.ToString();
                if (GameObject.Find("Komunikacija")) GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", broj2, SendMessageOptions.DontRequireReceiver);
			}
				 
		}
		else
		{
			HighscoreText.text=broj.ToString();
			PlayerPrefs.SetInt("HighScoreWatch",broj);
            if (GameObject.Find("Komunikacija")) GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", broj, SendMessageOptions.DontRequireReceiver);
		}
        // The revive offer needs video ads enabled, no "KupioIgru" key and at least one point;
        // otherwise the end screen opens after 0.35 s.
        if (Konstante.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru") && broj > 0)
        {
            revivveEkran.SetActive(true);
        }
        else
        {
            StartCoroutine("UpaliZadnji");
        }


		if(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)")!=null)
		{
			Destroy(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)"));
		}
	}

	/// <summary>
	/// Used by the revive screens when the offer is declined: hides both prompts and shows the end
	/// screen.
	/// </summary>
	public void PoginuoSigurno()
	{
        revivveEkran.SetActive(false);
        revivveEkran2.SetActive(false);

        KrajEkran.SetActive(true);
	}

	public void OdgledaoVideoWatchOut()
	{
        revivveEkran.SetActive(false);
        revivveEkran2.SetActive(false);
        // Poginuo already credited broj, so crediting it again makes the total gain match the
        // doubled label: broj 6 gives +6 twice, shown as 12.
        PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + broj);
        int brojetime = broj * 2;
        BrojkaCoinsFinal.text = brojetime.ToString();

        KrajEkran.SetActive(true);
	}

	public int BrojOsvojenihCoina()
	{
		return broj;
	}

	private IEnumerator UpaliZadnji()
	{
		

		yield return new WaitForSeconds(.35f);

		KrajEkran.SetActive(true);
	}

	IEnumerator ProveriSkok()
	{
		yield return new WaitForSeconds(.5f);
		
		if(Kraj==false)
		{
			bool poen=false;

			// Levo1 is used if active, else Levo2; likewise Desno1, else Desno2.
			if(Levo1.activeInHierarchy)
			{
				if(Desno1.activeInHierarchy)
				{
					if(Levo1.transform.position.x>Desno1.transform.position.x)
						poen=true;
				}
				else
				{
					if(Levo1.transform.position.x>Desno2.transform.position.x)
						poen=true;
				}
			}
			else
			{
				if(Desno1.activeInHierarchy)
				{
					if(Levo2.transform.position.x>Desno1.transform.position.x)
						poen=true;
				}
				else
				{
					if(Levo2.transform.position.x>Desno2.transform.position.x)
						poen=true;
				}
			}

			if(poen)
			{
				// Turning the coin off and on restarts it even if it is still showing, and
				// restarting Novcic leaves only the newest pending hide.
				novcic.SetActive(false);
				novcic.SetActive(true);

				StopCoroutine("Novcic");
				StartCoroutine("Novcic");

                NovcicSound.Play();

				broj+=2;

				if(MisijeGlavnaKontrola.kontrolaMisija!=null)
				{
					MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission16_Win_30_coins_in_Clash_of_Pets_game,2,0);
					MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission42_Win_80_coins_in_Clash_of_Pets_game,2,0);
					MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission48_Win_150_coins_in_Clash_of_Pets_game,2,0);
				}

				// Speed grows by 0.003 below 10 coins and by 0.002 from then on; the first point
				// (broj 2) takes 0.06 to 0.063.
				if(broj<10)
				{
					Brzina+=.003f;
				}
				else if(broj<20)
				{
					Brzina+=.002f;
				}
				else
				{
					Brzina+=.002f;
				}

				Brojka.text=broj.ToString();
				BrojkaCoins.text=broj.ToString();
			}

			yield return new WaitForSeconds(.5f);
		}
	}

	/// <summary>
	/// After 0.7 s, spawns the star effect at the coin's first child, then hides the coin.
	/// </summary>
	IEnumerator Novcic()
	{
		yield return new WaitForSeconds(.7f);

		GameObject zvez=Instantiate(zvezdice) as GameObject;
		zvez.transform.position=novcic.transform.GetChild(0).transform.position;

		novcic.SetActive(false);
	}


	/// <summary>
	/// When the app is sent to the background mid-run, shows the pause screen unless it is already
	/// open.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(paused)
		{
			if(Kraj==false)
			{
				if(PauzaEkran.activeInHierarchy==false)
				{
				 Debug.Log("pauza");
				 Pauza=true;
				 PauzaEkran.SetActive(true);
				 HUD.SetActive(false);
				}
			}
		}
	}

	
	// Update is called once per frame
	void Update () 
	{
		// Stops a release in the same frame as an already handled press from being processed
		// again.
		bool skokObradjen = false;

		if(Input.GetMouseButtonDown(0))
		{
			// Both sides have jumped this round, so further presses are ignored until Nova resets
			// the counters.
			if(BrojKlikaLevo==1 && BrojKlikaDesno==1)
			{
            }
			else
			{
				if(Kraj==false && PauzaEkran.activeInHierarchy==false)
				{
					skokObradjen = true;

					rez = RaycastFunct(Input.mousePosition);

					// Pressing the pause button only animates it; the pause itself happens on
					// release.
					if(rez=="PauzaDugme"){

						AnimacijaDugmeta(rez, 0);

					}else if(Camera.main.ScreenToWorldPoint(Input.mousePosition).x<0)
					{
						if(BrojKlikaLevo==0)
						{
							Jump.Play();
							

							KlikLevo();


							BrojKlikaLevo++;

							// The pending check is stopped only on a round's first tap, so a tap
							// on the other side starts a second check alongside it.
							if(BrojKlikaDesno+BrojKlikaLevo==1)
							StopCoroutine("ProveriSkok");

							StartCoroutine("ProveriSkok");
						}
					}
					else
					{
						if(BrojKlikaDesno==0)
						{
							Jump.Play();
							KlikDesno();


							BrojKlikaDesno++;

							if(BrojKlikaDesno+BrojKlikaLevo==1)
							StopCoroutine("ProveriSkok");

							StartCoroutine("ProveriSkok");
						}
					}
				}
			}
		}

		if(!skokObradjen && Input.GetMouseButtonUp(0))
		{
			rez = RaycastFunct(Input.mousePosition);

			if(rez=="PauzaDugme"){
								
				Debug.Log("pauza");
				dugme.Play();
				Pauza=true;
				PauzaEkran.SetActive(true);
				HUD.SetActive(false);

			}

			// Releases whatever button was stored at press time, whatever rez is now.
			AnimacijaDugmeta(rez, 1);
		}

		// All movement halts while the pause screen is visible.
		if(PauzaEkran.activeInHierarchy==false)
		{
			// Ukoliko on nije umro

			if(Kraj==false)
			{
			   // Targets at x = ±1000 keep each step at the full MoveTowards distance, giving a
			   // steady speed along x with y unchanged.
			   Levo.position=Vector3.MoveTowards(Levo.position,new Vector3(1000,Levo.position.y,0),Brzina*Time.deltaTime*Mnozi);
		   	   Desno.position=Vector3.MoveTowards(Desno.position,new Vector3(-1000,Desno.position.y,0),Brzina*Time.deltaTime*Mnozi);
			}
			//Ukoliko je umro pomeraj samo jednog
			else
			{
				// After death, only the side flagged by LevoVeliki keeps moving.
				if(LevoVeliki)
					Levo.position=Vector3.MoveTowards(Levo.position,new Vector3(1000,Levo.position.y,0),Brzina*Time.deltaTime*Mnozi);
				else
					Desno.position=Vector3.MoveTowards(Desno.position,new Vector3(-1000,Desno.position.y,0),Brzina*Time.deltaTime*Mnozi);
			}		
		}
	}

	// Pocinje ispocetka
	public void PocniOpet()
	{
		VratiPozicije();
		broj=0;
		Brojka.text="0";

		BrojKlikaLevo=0;
		BrojKlikaDesno=0;

		Kraj=false;

	}

	/// <summary>
	/// Jumps the visible left piece: Delovi[0] with the big animator, or Delovi[1] with the small
	/// one.
	/// </summary>
	public void KlikLevo()
	{
		Debug.Log("KlikLevo");

		if(LevoVeliki)
		{
			Delovi[0].GetComponent<Animation>().Play("Skok");
			leviAnimatorVeliki.SetBool("LevoAnimSkok", true);
		}
		else
		{
			Delovi[1].GetComponent<Animation>().Play("Skok");
			leviAnimatorMali.SetBool("LevoAnimSkok", true);
		}					
	}

	/// <summary>
	/// Reached by SendMessage from ZavrshioSkok and SkriptaOpet. It clears all four jump flags and
	/// restarts Nova, so repeated calls leave one pending round.
	/// </summary>
	public void KrajJedne()
	{
		leviAnimatorMali.SetBool("LevoAnimSkok", false);
		desniAnimatorMali.SetBool("DesnoAnimSkok", false);
		leviAnimatorVeliki.SetBool("LevoAnimSkok", false);
		desniAnimatorVeliki.SetBool("DesnoAnimSkok", false);
		StopCoroutine("Nova");

		if(Kraj==false)
			StartCoroutine("Nova");
	}

	IEnumerator Nova()
	{

		// Delay before the next round: 0.5 s below 5 coins, 0.4 s below 10, 0.3 s below 20, else
		// 0.2 s; broj 6 waits 0.4 s.
		if(broj<5)
		{
			yield return new WaitForSeconds(.5f);	
		}
		else if(broj<10)
		{
			yield return new WaitForSeconds(.4f);
		}
		else if(broj<20)
		{
			yield return new WaitForSeconds(.3f);
		}
		else
		{
			yield return new WaitForSeconds(.2f);
		}

		// Checked again because Poginuo can run during the wait.
		if(Kraj==false)
		{
			BrojKlikaLevo=0;
			BrojKlikaDesno=0;

			if(UnityEngine.Random.Range(0,100)<50)
			{
				PustiLevoVeliki();
			}
			else
			{
				PustiDesnoVeliki();
			}
		}
	}

	public void KlikDesno()
	{
		Debug.Log("KlikDesno");

		// With the left side big, the right side is small: Delovi[3] and the small animator;
		// otherwise Delovi[2] and the big one.
		if(LevoVeliki)
		{
			Delovi[3].GetComponent<Animation>().Play("Skok");
			desniAnimatorMali.SetBool("DesnoAnimSkok", true);
		}
		else
		{
			Delovi[2].GetComponent<Animation>().Play("Skok");
			desniAnimatorVeliki.SetBool("DesnoAnimSkok", true);
		}
	}

	// pomocna funckcija
	public void VratiPozicije()
	{
		// Positions are reset only while the run is active.
		if(Kraj==false)
		{
			Delovi[0].transform.localPosition=new Vector3(-2.55f,0,0);
			Delovi[1].transform.localPosition=new Vector3(-2.55f,0,0);
			Delovi[2].transform.localPosition=new Vector3(2.55f,0,0);
			Delovi[3].transform.localPosition=new Vector3(2.55f,0,0);

			Levo.transform.localPosition=new Vector3(-10f,1.01f,0);
			Desno.transform.localPosition=new Vector3(-10f,1.01f,0);
		}
	}

	/// <summary>
	/// Sets the flag before showing Delovi[1] (left small) and Delovi[2] (right big).
	/// </summary>
	public void PustiDesnoVeliki()
	{
		LevoVeliki=false; 
		VratiPozicije();
		Delovi[0].SetActive(false);
		Delovi[1].SetActive(true);
		Delovi[2].SetActive(true);
		Delovi[3].SetActive(false);
	}

	public void PustiLevoVeliki()
	{
		LevoVeliki=true; 
		VratiPozicije();
		Delovi[0].SetActive(true);
		Delovi[1].SetActive(false);
		Delovi[2].SetActive(false);
		Delovi[3].SetActive(true);
	}

	/// <summary>
	/// on 0 stores the pressed name in pom and sets "dugmePritisnuto"; any other value clears it on
	/// the stored object, not on arg.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
    {
        // pocetak dugme
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        // kraj dugme
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the main camera's ray, or
	/// an empty string.
	/// </summary>
	private string RaycastFunct(Vector3 tach){

		RaycastHit Hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);   

        if (Physics.Raycast(ray, out Hit, 30))
        { return Hit.transform.name; }

        return string.Empty;       
	}
}
