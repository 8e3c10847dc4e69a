/*
 * Runs the cloud save and load dialog. While the dialog is enabled, input fields are blocked and
 * Konstante.dialogActive is set. Clicks found by raycasting from HudCamera are forwarded by
 * SendMessage to the GooglePlay object. The load button's active and inactive versions follow
 * Konstante.imaSaveGame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SaveLoadDijalog : MonoBehaviour {

	
	
	public Camera HudCamera;	
	string rez2dKamera;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	private string pom=string.Empty;
	


	public GameObject loadDugme;
	public GameObject loadDugmeNeAktivno;



	public GameObject loaderCekanje;


		
	void Start () {

	
	}

	void OnEnable()
	{
		ProveriGoogle ();
		kontrolaProtoka.ZabraniKlikNaInputField(true);
		Konstante.dialogActive = true;

	}

	void OnDisable()
	{
		kontrolaProtoka.ZabraniKlikNaInputField(false);
		Konstante.dialogActive = false;
	}

	
	void Update()
	{
		
		// When Konstante.Chartboost is set, Escape sends SkloniChartboost to Komunikacija;
		// otherwise it closes every dialog.
		if(Input.GetKeyUp(KeyCode.Escape) == true)
		{
			
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			}
			
		}
		
		
	
		
		if(Input.GetMouseButtonDown(0))
		{                                      	
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			
			
			AnimacijaDugmeta(rez2dKamera,0);

		}
		else if(Input.GetMouseButtonUp(0))
		{                                     	
			string   rez1 = RaycastFunct2DCamera(Input.mousePosition);
			// Any release over the object that was under the pointer at press counts as a click,
			// with no time limit.
			if(rez2dKamera == rez1)
			{
				KlikNa2DObjekat(rez1);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
		}

	
		
		
	}

	public void SkloniLoader()
	{
		loaderCekanje.SetActive (false);
	}

	/// <summary>
	/// The waiting indicator shown by the save button is hidden when the app resumes or when
	/// SkloniLoader is called.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(!paused)
		{
			SkloniLoader();
	
		}
	}
	private void KlikNa2DObjekat(string imeObjekta)
	{
		
		if(imeObjekta == "xDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}

	else if(imeObjekta == "SaveDugme")
		{
			// When signed in, the waiting indicator is shown and a cloud save is requested;
			// otherwise the indicator is shown and a sign-in is requested with true.
			if(Konstante.prijavljenNaGoogle)
			{
				loaderCekanje.SetActive(true);
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
				if(GameObject.Find("GooglePlay") != null)
				{
				   GameObject.Find("GooglePlay").SendMessage("_SaveToCloud");
				}
				
			}
			else
			{

				loaderCekanje.SetActive(true);
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
				if(GameObject.Find("GooglePlay") != null)
				{
					GameObject.Find("GooglePlay").SendMessage("LogujSe",true);
				}
			}
		
		}
		
		else if(imeObjekta == "LoadDugme")
		{
			
			
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);


			if(GameObject.Find("GooglePlay") != null)
			{
				GameObject.Find("GooglePlay").SendMessage("_LoadFromCloud");
			}
			
			
		}

		
	}



	/// <summary>
	/// Stores the flag and shows exactly one of the two load buttons: the active one when ima is
	/// true.
	/// </summary>
	public void ImaSaveove(bool ima)
	{


				Konstante.imaSaveGame=ima;
		
				loadDugme.SetActive(ima);
				loadDugmeNeAktivno.SetActive(!ima);


	}
	/// <summary>
	/// Asks GPlaySkripta to run its settings check when the GooglePlay object exists, then applies
	/// the flag value held at that moment.
	/// </summary>
	void ProveriGoogle()
	{
		if(GameObject.Find("GooglePlay") != null)
		{
			GPlaySkripta gplay=GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>();
			gplay.SettingsProvera();

		}


		ImaSaveove (Konstante.imaSaveGame);

	}


	public void OsveziPosleSnimanja()
	{
		ImaSaveove (Konstante.imaSaveGame);
	}


		private  void AnimacijaDugmeta(string arg,int on)
	{
		if(on ==0)
		{
			pom =arg;
			
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true );
			
			
		}
		else
		{
			
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false );	
			
			
		}
		
	}//anim
	
	private  string RaycastFunct2DCamera(Vector3 tach )
	{
		RaycastHit hit;
		Ray raydd5= HudCamera.ScreenPointToRay(tach + Vector3.forward*4.7100f );
		if (Physics.Raycast (raydd5 ,out hit  , 30)) 
		{
			return hit.transform.name;
			
		}
		return String.Empty;
	}
	

}
