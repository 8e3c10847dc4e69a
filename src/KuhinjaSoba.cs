/*
 * Runs the kitchen screen. Each frame it reads pointer input and raycasts through the HUD camera
 * and the main camera to get the names of the objects under the pointer. A press and its release
 * are then routed to one of three handlers: dragging a food item, tapping or swiping the pet's
 * head, or a HUD button that usually opens another screen or plays a sound. While food is dragged,
 * the avatar's head follows it. On release, the distance to the mouth and the energy values decide
 * whether the food is eaten, which adds energy or applies a potion. Press-time results are kept in
 * fields and read again at release, and OnEnable and OnDisable set up and tear down the room
 * state.
 */
using UnityEngine;
using System.Collections;

public class KuhinjaSoba : MonoBehaviour {

	public KuhinjaSoba(){}

	public PodesavanjeModela podModela;

	/// <summary>
	/// Names of the objects hit at press time; an empty string means nothing was hit. At release
	/// they are compared with the names under the release point, so a click counts only when press
	/// and release land on the same object.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;

	public DugmeSoba stanjeDugmeta;
	public GameObject[] dugmiciZaGasenjePriscreenShootu;

	public KontrolaAnimacija animacije;
	public Camera HudCamera;
	public Camera MainCamera;
	public GameObject efekatHrana;

	public DecorKuhinja logicKuhinja;
	public KontrolaEnergija energije;
	public KontrolaZvuka kontrolaZvuka;
	public KontrolaHraneNova kontrolaHrane;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public FrizideriSvi frizideri;
	public ScreenShotKontroler screenShootKontroler;

	public Animator[] tanjiriAnim;

	/// <summary>
	/// Press-mode flags set on mouse down and cleared by the matching release handler.
	/// </summary>
	private bool PoceoSwipe;
	private bool PoceoSwipePrazno;
	private bool PoceoGlava;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	/// <summary>
	/// Screen width taken once in Start. A fifth of it is the swipe threshold on both axes; on a
	/// 1080-pixel-wide screen that is 216 pixels.
	/// </summary>
	private float Sirina;

	/// <summary>
	/// True only while food is being dragged; hranaJedna is the dragged transform and
	/// pocetnaPozHrana is where it returns to.
	/// </summary>
	private bool poceoHrana;
	private Vector3 pocetnaPozHrana;
	/// <summary>
	/// Distance in HUD world units from the mouth anchor to the pointer, refreshed every drag frame
	/// and tested against 0.95 on release.
	/// </summary>
	private float razdaljinaOdUsta;
	private Transform hranaJedna;
	/// <summary>
	/// Indexed by the stored model size minus one. Size 1 (the default, and what the baby potion
	/// writes) and size 6 (what the adult potion writes) must both be in range.
	/// </summary>
	public float[] vrednostiPozicijeUsta;
	public Transform pozicijaUsta;
	public Animator avatarAnim;

	/// <summary>
	/// Static so other scripts can read it; set in OnEnable and cleared in OnDisable.
	/// </summary>
	public static bool trenutnoJeUKuhinji = false;

	private bool neceDaJede;
	private bool prekoGranice;
	private float brzinaKretanja;
	public GameObject friziderDugme;
	private float vremeZaMerenjeKlika;

	private int brojacHambureg;

	private float granica = 1;
	/// <summary>
	/// Remembers the pressed object's name, so the release call clears the pressed state on that
	/// same button even if the pointer has moved.
	/// </summary>
	private string pom = string.Empty;

	/// <summary>
	/// Horizontal look value that the arrow buttons set to -7 or 7; Update eases it back to zero
	/// while lerpujPogled is true.
	/// </summary>
	private float PozicijaPogledaHranaTanjir;
	private bool lerpujPogled;

	public GameObject rukaZaHranu;

	/// <summary>
	/// Applies the kitchen model setup, then moves the mouth anchor to suit the stored size.
	/// </summary>
	private void PodesiModel()
	{
		podModela.PodesiModelKuhinja ();
		PodesiPozicijuUsta ();
	}

	private void PodesiPozicijuUsta()
	{
		// A missing key yields 1, which reads element 0.
		int _velModela=PlayerPrefs.GetInt ("velicinaModela",1);
		pozicijaUsta.localPosition = new Vector3 (pozicijaUsta.localPosition.x, vrednostiPozicijeUsta [_velModela-1], pozicijaUsta.localPosition.z);
	}

	private void OnEnable()
	{
		trenutnoJeUKuhinji = true;
		RenderSettings.ambientLight = Color.white;
		stanjeDugmeta.PodesiStanjeDugmeta (true);
		logicKuhinja.SetNewElementsBadgeMainInterface ();

		PodesiModel ();

		// Only the first pending flag in this order is handled and cleared on each enable. If both
		// outfit and decor flags are set, the decor flag stays set until a later enable.
		if (Konstante.promenioOutFit) 
		{
			Konstante.promenioOutFit = false;
			animacije.PromenioOutFit ();
		} 
		else if (Konstante.promenioDecorSobe) 
		{
			Konstante.promenioDecorSobe = false;
			animacije.PromenioDekorSobe ();
		} 
		else if (Konstante.posleLevelUp) 
		{
			// After a level up the flag is only cleared; no animation is started here.
			Konstante.posleLevelUp = false;
		} 
		else 
		{
			animacije.PustiIdle ("promenaSobe");
		}
		
		// Shows the hand hint, subject to the hunger and food-count check in PaliGasiTutorijal.
		PaliGasiTutorijal (true);
	}

	//=======================
	private void OnDisable()
	{
		// When this static is set, none of the cleanup below runs, so trenutnoJeUKuhinji stays
		// true.
		if (KontrolaEnergija.ubioIgru)
			return;

		trenutnoJeUKuhinji = false;
		stanjeDugmeta.PodesiStanjeDugmeta (false);

		PlayerPrefs.Save ();
		
		// Food dragged at the moment the screen is disabled is put back at its start position.
		if (poceoHrana) {
			poceoHrana = false;
			hranaJedna.position = pocetnaPozHrana;
		}
		// String-based StopCoroutine only stops coroutines started by the same name on this
		// behaviour.
		StopCoroutine ("ZvukNaHranu");
		StopCoroutine ("IspitajDaLiJeKlik");
		kontrolaZvuka.ZaustaviSveZvuke ();
		energije.UgasiSveEfekteKadIzadjeIzKuhinje ();
	}
	//=======================
	// Use this for initialization
	void Start ()
	{
		logicKuhinja.GetActiveData();
		Sirina=Screen.width;
	}
	//=======================
	void Update ()
	{
		// Na level up ne ide nista dok animacija traje
		if (Konstante.levelUpAktivan) 
		{
			// While a level up is active, only Escape is handled and the rest of Update is
			// skipped.
			if (Input.GetKeyUp(KeyCode.Escape)) 
			{
				if (Konstante.Chartboost && GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			return;
		}

		if (lerpujPogled)
		{
			// Eases the value 20% toward zero each frame: 7 becomes 5.6, then 4.48, and drops
			// below 0.12 after 19 frames, at which point head tracking ends and idle resumes. The
			// rate depends on frame rate.
			PozicijaPogledaHranaTanjir=Mathf.Lerp(PozicijaPogledaHranaTanjir,0,0.2f);
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",PozicijaPogledaHranaTanjir/-1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno",-0.5f/1);
			if (Mathf.Abs(PozicijaPogledaHranaTanjir)<0.12f)
			{
				lerpujPogled=false;
				animacije.PustiIdle("pratiTanjire");
			}
		}


		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if (!Konstante.dialogActive && !Konstante.drawerActive)
			{
				Debug.Log("ugasi igricu iz Kuhinje");
				kontrolaProtokaKrozEkrane.UpaliQuitDijalog ();
			}
		}

		//================================
		// Na klik misa
		if (Input.GetMouseButtonDown (0)) 
		{
			// Any press hides the hand hint and stops the listening animation.
			PaliGasiTutorijal(false);
			animacije.UgasiSlushanje();

			PozicijaMisPocetna=Input.mousePosition;
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);
			// Marks the pressed HUD object as pressed and stores its name in pom.
			AnimacijaDugmeta(rez2dKamera,0);
			// HUD hits take priority; the 3D result matters only when nothing on the HUD was hit.
			if (rez2dKamera==string.Empty)
			{
				if (rez3dKamera=="GlavaKol")
				{
					PoceoGlava=true;
				}
				else if (rez3dKamera=="GlavaKol")
				{
					PoceoSwipe=true;
				}
				else if (rez3dKamera==string.Empty)
				{
					PoceoSwipePrazno=true;
					
				}
			}
			else if (rez2dKamera.Contains("Hrana"))
			{
				vremeZaMerenjeKlika=Time.time;
				hranaJedna=GameObject.Find(rez2dKamera).transform;
				pocetnaPozHrana=hranaJedna.position;
				poceoHrana=true;
				PoceoJeHranu();
			}
		}
		//=====================================================
		if (poceoHrana) 
		{
			Vector3 _stara=hranaJedna.position;
			// A depth of 10 places the food 10 units in front of the HUD camera.
			hranaJedna.position=HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));

			
			Vector2 _zaProv= new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector3 _fms=HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 _mouse=new Vector2(_fms.x,_fms.y);
			// Pointer-minus-mouth offsets on x and y only, divided by 1.5 for the head blend
			// values. A pointer 1.5 units right of the mouth gives a horizontal value of -1.
			float _x=_mouse.x - _zaProv.x;
			float _y=_mouse.y - _zaProv.y;
			razdaljinaOdUsta=Vector2.Distance(_zaProv,_mouse);
		
			
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",_x/-1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno",_y/1.5f);
		}
		//========================

		// Na pustanje misa
		if (Input.GetMouseButtonUp (0)) 
		{
			PozicijaMisKrajnja=Input.mousePosition;
			string rez2d=RaycastFunct2DCamera(Input.mousePosition);
			string rez3d=RaycastFunct3DCamera(Input.mousePosition);

			// A food drag always ends in ZavrshioJeHranu, wherever the pointer is released.
			if (poceoHrana)
			{
				ZavrshioJeHranu();
				poceoHrana=false;
			}
			else if (rez2dKamera==string.Empty && !Konstante.animacijaLevelUpUToku)
			{
				if (PoceoSwipe)
				{
					ZavrshiSwipe();
				}
				else if (PoceoSwipePrazno)
				{
					ZavrshiSwipePrazno();
				}
				else if (PoceoGlava) 
				{
					Glava();
				}
				else if (rez3dKamera==rez3d)
				{
					KlikNa3DObjekat(rez3d);
				}
			}
			else if (rez2dKamera==rez2d)
			{
				KlikNa2DObjekat(rez2d);
			}
			// The pressed look is always cleared on release.
			AnimacijaDugmeta(rez2dKamera,1);
		}
		//========================
	}

	/// <summary>
	/// Refuses regular food when kitchen energy is 100 or more, or when bathroom energy is 5 or
	/// less; potions always pass. At kitchen energy 100, a burger is refused but HranaPotions1 is
	/// allowed. hranaJedna must already be set.
	/// </summary>
	private bool ProveriDaLiHoceiMozeDaJede()
	{
		if (energije.VratiEnergijuKuhinja()>=100 && !hranaJedna.name.Contains("HranaPotions"))
		{
			Debug.Log("ProveriDaLiHoceiMozeDaJede: false1");
			return false;
		}
		else if (energije.VratiEnergijuKupatilo()<=5 && !hranaJedna.name.Contains("HranaPotions"))
		{
			Debug.Log("ProveriDaLiHoceiMozeDaJede: false2");
			return false;
		}
		else
		{
			Debug.Log("ProveriDaLiHoceiMozeDaJede: true");
			return true;
		}
	}

	//============
	
	private void ZavrshiSwipePrazno()
	{
		// Clears the empty-press flag and records the release position before testing for a swipe.
		PoceoSwipePrazno=false;
		PozicijaMisKrajnja=Input.mousePosition;
		if (IspitivanjeSvajpa())
		{
			if ((PozicijaMisPocetna.x-PozicijaMisKrajnja.x) > (Sirina/5))
			{
			}
			else if ((PozicijaMisPocetna.x-PozicijaMisKrajnja.x) < (-Sirina/5))
			{
			}			
		}
	}

	//============
	
	private void PoceoJeHranu()
	{		
		animacije.ZaustaviCekanje(0);
		animacije.PodigaoHranu();
		if (Konstante.pishkiMuSe && !hranaJedna.name.Contains("HranaPotions"))
		{
			animacije.KadNeZeliNestoDaRadi();
		}
		else
		{
			if (ProveriDaLiHoceiMozeDaJede())
			{
				avatarAnim.SetInteger("BrojAnimacije",500);
			}
			else
			{
				kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(131,0.2f);
				avatarAnim.SetInteger("BrojAnimacije",400);
			}
		}

		hranaJedna=GameObject.Find(rez2dKamera).transform;
		kontrolaHrane.AktivirajSenku(hranaJedna.gameObject,false);		
		pocetnaPozHrana=hranaJedna.position;

	}

	//========================
	private void ZavrshioJeHranu()
	{		
		if (razdaljinaOdUsta < 0.95f && ProveriDaLiHoceiMozeDaJede())
		{
			// The effect is applied first, then the item is hidden and reported to kontrolaHrane
			// so a replacement can be generated.
			if (hranaJedna.name.Contains("HranaPotions"))// Ako je potion bez obzira da li je gladan ili ne, ispali potion
			{
				PojeoHranuSaImenom(hranaJedna.name);						
				hranaJedna.position=pocetnaPozHrana;
				animacije.JedeKrace();		
				Debug.Log("PojeoJeHranu generishi drugu ako ima");
				hranaJedna.gameObject.SetActive(false);					
				kontrolaHrane.PojeoHranu(hranaJedna.name);
			}
			else if (energije.VratiEnergijuKuhinja()<100 && energije.VratiEnergijuKupatilo()>5) // Ako je gladan
			{
				PojeoHranuSaImenom(hranaJedna.name);						
				hranaJedna.position=pocetnaPozHrana;
				animacije.JedeKrace();
				Debug.Log("PojeoJeHranu generishi drugu ako ima "+pocetnaPozHrana);
				efekatHrana.SetActive(true);
				efekatHrana.transform.position=pocetnaPozHrana;
				
				hranaJedna.gameObject.SetActive(false);					
				kontrolaHrane.PojeoHranu(hranaJedna.name);
				
				energije.SmanjiEnergijuKupatilo(16);
				energije.SmanjiEnergijuCistoceZuba(8);
				energije.SmanjiEnergijuCistoce(8);
			}
			else
			{
				Debug.Log("nije gladan");
			}				
		}
		else
		{
			animacije.PrekinuoHranu();
			
			hranaJedna.position=pocetnaPozHrana;
			kontrolaHrane.AktivirajSenku(hranaJedna.gameObject,true);			
			Debug.Log("NijePojeoHranu");
		}
		
		neceDaJede=false;
	}
	
	/// <summary>
	/// Pojeo hranu sa imenom.
	/// </summary>
	/// <param name="ime">Ime.</param>
	//HranaDrinks
	//HranaFast
	//HranaFruits
	//HranaMeals
	//HranaSweet
	//HranaVeggies
	private void PojeoHranuSaImenom(string ime)
	{
		Debug.Log ("PojeoHranuSaImenom "+ime);
		if (ime.Contains ("HranaDrinks") || ime.Contains ("HranaFast") || ime.Contains ("HranaFruits") || ime.Contains ("HranaMeals") || ime.Contains ("HranaSweet") || ime.Contains ("HranaVeggies")) 
		{
			int _redBroj = 0;
			int _brojHrane = 0;
			if (ime.Contains("HranaDrinks"))
			{
				_redBroj = 0;
				_brojHrane=int.Parse(ime.Substring(11));
			}
			else if (ime.Contains("HranaFast"))
			{
				_redBroj = 1;
				_brojHrane=int.Parse(ime.Substring(9));
			}
			else if (ime.Contains("HranaFruits"))
			{
				_redBroj = 2;
				_brojHrane=int.Parse(ime.Substring(11));
			}
			else if (ime.Contains("HranaMeals"))
			{
				_redBroj=3;
				_brojHrane=int.Parse(ime.Substring(10));
			}
			else if (ime.Contains("HranaSweet"))
			{
				_redBroj=4;
				_brojHrane=int.Parse(ime.Substring(10));
			}
			else if (ime.Contains("HranaVeggies"))
			{
				_redBroj=5;
				_brojHrane=int.Parse(ime.Substring(12));
			}			
			
			// The energy value comes from the fridge data for that row and index and is added to
			// kitchen energy.
			int _e=frizideri.VratiEnergijuTrenutneHrane(_redBroj,_brojHrane);
			
			energije.DodajEnergijuKuhinja(_e); 
		} 
		else if (ime=="HranaPotions0")// Crveni potion 
		{
			if (MisijeGlavnaKontrola.kontrolaMisija!=null)
			{
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission29_Use_each_potion_once,1,0);
			}
			kontrolaZvuka.PustiZvukInterface(194);
			energije.PopioPotionHungry();
		} 
		else if (ime=="HranaPotions1")//Plavi potion
		{
			if (MisijeGlavnaKontrola.kontrolaMisija!=null)
			{
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission29_Use_each_potion_once,1,1);	
			}

			// Popio baby potion
			Debug.Log("Popio baby potion");
			SmanjiModelNaBaby();
		
		} 
		else if (ime=="HranaPotions2") // Beli potion
		{
			// Povecavanje modela na adult
			PovecajModelnaAdult();
			
			if (MisijeGlavnaKontrola.kontrolaMisija!=null)
			{
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission29_Use_each_potion_once,1,2);
			}
			Debug.Log("Popio adult potion");
		}
		
		if (Konstante.ImaNet)
		{
		}
	}
	
	/// <summary>
	/// Smanjis the model nababy.
	/// </summary>
	private void SmanjiModelNaBaby()
	{
		int _velModela=PlayerPrefs.GetInt("velicinaModela",1);
		PlayerPrefs.SetInt("velicinaModela",1);
		PlayerPrefs.SetInt("prethodnoSmanjenaNaLevel",Konstante.level);
		energije.PopioPotionBaby();
		kontrolaZvuka.PustiZvukInterface(192);
		podModela.LerpujVelicinuModela(_velModela);
		PodesiPozicijuUsta();
	}
	
	/// <summary>
	/// Povecavas the model na adult.
	/// </summary>
	private void PovecajModelnaAdult()
	{
		// Povecavas model
		int _velModela=PlayerPrefs.GetInt("velicinaModela",1);
		PlayerPrefs.SetInt ("velicinaModela", 6);
		PlayerPrefs.SetInt ("prethodnoSmanjenaNaLevel",Konstante.level);
		energije.PopioPotionAdult();
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(191);

		podModela.LerpujVelicinuModela(_velModela);
		PlayerPrefs.SetString("PopioJednomAdult","ssss");
		PodesiPozicijuUsta();
	}

	/// <summary>
	/// Ucitava scenu za dedu.
	/// </summary>
	/// <returns>The scene for dad.</returns>
	IEnumerator UcitajScenuZaDedu()
	{
		yield return new WaitForSeconds (2.3f);
	}

	/// <summary>
	/// A head hit plays only the hit animation; the other matched names only log.
	/// </summary>
	private void KlikNa3DObjekat(string imeObjekta)
	{
		
		Debug.Log("Kuhinja Soba klika na : "+imeObjekta);
		if (imeObjekta==("GlavaKol"))
		{
			animacije.SamoUdaracUGlavu();			
		}
		else if (imeObjekta.Contains("Frizider"))
		{
			Debug.Log("Pusti neki zvuk za frizider");
		}
		else if (imeObjekta.Contains("Komoda"))
		{
			Debug.Log("Pusti neki zvuk za komodicu");
		}
	}

	/// <summary>
	/// Dispatches a HUD click by exact name, with two containment checks. Any name containing
	/// "Strelica" also plays sound 3 before the chain runs. Names containing "Prazno" open the
	/// fridge only after all exact names fail. SettingsDugme and LevelDugme both open level info.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta.Contains("Strelica"))
		{
			kontrolaZvuka.PustiZvukInterface(3);
		}
		if (imeObjekta=="DnevnaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if (imeObjekta=="KuhinjaSobaDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if (imeObjekta=="KupatiloSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if (imeObjekta=="SpavacaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if (imeObjekta=="PregledSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliPregled();
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if (imeObjekta=="StikeriSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuStikeri();
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if (imeObjekta=="LevelDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
		}
		else if (imeObjekta=="ScreenshotDugme")
		{
			if (MisijeGlavnaKontrola.kontrolaMisija != null)
			{
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission61_Take_a_picture_of_your_pet_in_every_room,1,1);
			}
			kontrolaZvuka.PustiZvukInterface(1);
			screenShootKontroler.Slikaj();
		}
		else if (imeObjekta=="SlikajSeDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
		}
		else if (imeObjekta=="CoinsHolderDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}
		else if (imeObjekta=="DiamondsHolderDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliShopZaDijamante();
		}
		else if (imeObjekta=="SettingsDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);	
			kontrolaProtokaKrozEkrane.UpaliLevelInfo ();
		}
		else if (imeObjekta=="DressUpDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu ();
		}
		else if (imeObjekta=="DecorDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtokaKrozEkrane.UpaliDecorSobuKuhinju ();
		}
		else if (imeObjekta=="WatchVideosDugme") // Iz dialoga
		{
			
			animacije.UgasiSlushanje();
		}
		else if (imeObjekta=="FreeShopDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliShopZaDijamante ();
		}
		else if (imeObjekta=="RecordVideosDugme")
		{
			animacije.UgasiSlushanje();
			animacije.PustiIdle("everyPlayRecord");		
		}
		else if (imeObjekta=="FriziderDugme")
		{
			friziderDugme.GetComponent<Animator>().SetBool("treperiDugme",false);
			frizideri.PodesiPrviEkran(0);
			kontrolaProtokaKrozEkrane.UpaliFrizider ();
		}
		else if (imeObjekta=="StrelicaLevoDugme")
		{
			PomeriLevo();
		}
		else if (imeObjekta=="StrelicaDesnoDugme")
		{
			PomeriDesno();
		}
		else if (imeObjekta=="DiscountDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
		}
		else if (imeObjekta=="OptionsDugme")
		{
			kontrolaProtokaKrozEkrane.UgasiSveBubblove();
			kontrolaProtokaKrozEkrane.UgasiSveBubbloveZaSpavacu();

			// Flips the options panel to the opposite of its current state.
			if (GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState()) 
			{
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
			}
			else
			{
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
			}
		}
		else if (imeObjekta=="GalleryDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);	
			screenShootKontroler.Galerija();
		}
		else if (imeObjekta=="PranjeZubaDugme")
		{
			Debug.Log("Otvara pranje zuba sobu");
			kontrolaProtokaKrozEkrane.PranjeZubaSoba();
		}
		else if (imeObjekta=="KupanjeDugme")
		{
			// Asks the energy object to recheck bathroom energy before the flags are read. Needing
			// the toilet takes priority over being dirty; with neither flag set, nothing opens.
			GameObject.Find("KontrolaEnergija").SendMessage("ProveriEnergijuKupatilo");
			if (Konstante.pishkiMuSe)
			{
				kontrolaProtokaKrozEkrane.UpaliSobuGdePisa();
			}
			else if (Konstante.prljavJe)
			{
			 	kontrolaProtokaKrozEkrane.UpaliKupanjeSobu ();
			}
		}
		else if (imeObjekta=="BojankaDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtokaKrozEkrane.UpaliBojanke();
		}
		else if (imeObjekta=="MiniGamesDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtokaKrozEkrane.UpaliMiniGames();
		}
		else if (imeObjekta=="MisijeDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtokaKrozEkrane.UpaliMisijeEkran();
		}
		else if (imeObjekta=="FacebookEkranDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtokaKrozEkrane.UpaliFacebookEkran();
		}
		else if (imeObjekta=="MisijeNotifikacija")
		{
			kontrolaProtokaKrozEkrane.UpaliMisijeEkran();
		}
		else if (imeObjekta.Contains("Prazno"))
		{
			frizideri.PodesiPrviEkran(0);
			kontrolaProtokaKrozEkrane.UpaliFrizider ();
		}
		else if (imeObjekta=="emmaDugme")
		{
			OtvoriExternuIgru("com.mycatemma.virtualpet","prazno");
		}
		else if (imeObjekta=="dog2Dugme")
		{
			OtvoriExternuIgru("com.myvirtualpetgames.mytalkingdog2","prazno");		
		}
		else if (imeObjekta=="mashaDugme")
		{
			OtvoriExternuIgru("com.mashathedog.myvirtualpet","prazno");		
		}
		else if (imeObjekta=="ladyDogDugme")
		{
			OtvoriExternuIgru("com.kimmysuperstarcat.virtualpet","prazno");		
		}
	}

	/// <summary>
	/// Launches the app when a Komunikacija object exists and reports it installed. Otherwise it
	/// opens a store page URL built from the id.
	/// </summary>
	private void OtvoriExternuIgru(string arg, string linkIOS)
	{
		if (GameObject.Find("Komunikacija") != null) 
		{
			if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg))
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
			}
			else
			{				
				Application.OpenURL("https://play.google.com/store/apps/details?id="+arg);
			}
		}
		else
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id="+arg);
		}

	}

	/// <summary>
	/// Triggers every plate animator and shifts the food list. It then sets the look value to -7 so
	/// Update eases the head back; any tired, hungry or bored flag picks animation 300 instead of
	/// 200.
	/// </summary>
	private void PomeriLevo()
	{
		for (int i=0;i<tanjiriAnim.Length;i++)
		{
			tanjiriAnim[i].SetTrigger("idiLevo");
		}
		kontrolaHrane.StrelicaLevo();
		PozicijaPogledaHranaTanjir=-7;
		if (Konstante.smorenJe || Konstante.gladanJe || Konstante.umoranJe)
		{
			avatarAnim.SetInteger("BrojAnimacije",300);
		}
		else
		{
			avatarAnim.SetInteger("BrojAnimacije",200);			
		}
		lerpujPogled=true;
	}
	
	/// <summary>
	/// Mirror of PomeriLevo with +7 and the right-hand trigger.
	/// </summary>
	private void PomeriDesno()
	{
		for (int i=0;i<tanjiriAnim.Length;i++)
		{
			tanjiriAnim[i].SetTrigger("idiDesno");
		}
		kontrolaHrane.StrelicaDesno();
		PozicijaPogledaHranaTanjir=7;
		if (Konstante.smorenJe || Konstante.gladanJe || Konstante.umoranJe)
		{
			avatarAnim.SetInteger("BrojAnimacije",300);
		}
		else
		{
			avatarAnim.SetInteger("BrojAnimacije",200);			
		}
		lerpujPogled=true;
	}
	
	// Glava ili neki svajp
	
	public void Glava()
	{
		if (IspitivanjeSvajpa ())
		{
			if ((PozicijaMisPocetna.x-PozicijaMisKrajnja.x) > (Sirina/5))
			{
				animacije.KlikNaGlavu ();
			}
			else if ((PozicijaMisPocetna.x-PozicijaMisKrajnja.x) < (-Sirina/5))
			{
				animacije.KlikNaGlavu ();
			}
		}
		else
		{
			animacije.KlikNaGlavu ();
		}
		
		PoceoGlava=false;	
	}
	
	// Neki svajp pocetak
	
	public void ZavrshiSwipe()
	{
		PozicijaMisKrajnja=Input.mousePosition;
		PoceoSwipe=false;
		if ((PozicijaMisPocetna.x-PozicijaMisKrajnja.x) > (Sirina/5))//Swipe LEVO
		{
			if (rez3dKamera=="GlavaKol"){
				
				animacije.KlikNaGlavu();
			}
			else
			{
				Debug.Log("Animacija:SwipeLevo");
			}
		}
		else if ((PozicijaMisPocetna.x-PozicijaMisKrajnja.x) <	(-Sirina/5)) //Swipe Desno
		{
			if (rez3dKamera=="GlavaKol"){
				
				animacije.KlikNaGlavu();
			}
			else
			{
				Debug.Log("Animacija:SwipeDesno");
			}		
		}
		else if ((PozicijaMisPocetna.y-PozicijaMisKrajnja.y) > (Sirina/5))
		{
			Debug.Log("SWIPE DOLE");
		}
		else if ((PozicijaMisPocetna.y-PozicijaMisKrajnja.y) < (-Sirina/5))
		{
			Debug.Log("SWIPE GORE");
		}
	}

	//here you give animation to button that you press
	private void AnimacijaDugmeta(string arg,int on)
	{
		if (on==0)
		{
			pom=arg;
			if (GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{				
			if (GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}


	/// <summary>
	/// Casts up to 30 units with 3D physics and returns the name of the nearest hit transform, or
	/// an empty string when nothing is hit. HUD items therefore need 3D colliders.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray=HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray=MainCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	//funkcija da li je swipe
	private bool IspitivanjeSvajpa()
	{
		if ((PozicijaMisPocetna.x-PozicijaMisKrajnja.x) > (Sirina/5))
		{
			return true;
		}
		else if ((PozicijaMisPocetna.x-PozicijaMisKrajnja.x) <	(-Sirina/5))
		{
			return true;
		}		
		else if ((PozicijaMisPocetna.y-PozicijaMisKrajnja.y) > (Sirina/5))
		{
			return true;
		}
		else if ((PozicijaMisPocetna.y-PozicijaMisKrajnja.y) < (-Sirina/5))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Showing the hint requires hunger and no food available; hiding it is unconditional.
	/// </summary>
	private void PaliGasiTutorijal(bool arg)
	{
		if (arg) 
		{
			if (Konstante.gladanJe && kontrolaHrane.VratiBrojHrana()<1)
			{
				rukaZaHranu.SetActive(arg);
			}
		} 
		else
		{
			rukaZaHranu.SetActive(arg);
		}
	}
}
