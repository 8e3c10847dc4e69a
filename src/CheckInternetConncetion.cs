/*
 * Handles the no-internet notice on the HUD. A press and a release over the same named object
 * count as a click: the pressed object's Animator flag dugmePritisnuto is set on press and cleared
 * on release. The xDugme and OKDugme buttons both close every dialog through the variant that
 * skips the closing animation.
 */
using UnityEngine;

public class CheckInternetConncetion : MonoBehaviour 
{
	public	Camera HudCamera;
	
	private	string rez2dKamera;
	
	public	KontrolaProtokaKrozEkrane kontrolaProtoka;

	private string pom = string.Empty;

	void Start ()
	{
		
	}
	
	private void OnEnable ()
	{
	}
	
	private void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = this.RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0))
		{

			string res = this.RaycastFunct2DCamera (Input.mousePosition);

			if (rez2dKamera == res)
			{
				KlikNa2DObjekat(res);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		
		if(imeObjekta == "xDugme")
		{
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
		else if(imeObjekta == "OKDugme")
		{
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
	}
	
	private void AnimacijaDugmeta (string arg, int on)
	{
		
		
		if(on == 0)
		{
			pom = arg;
			
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	/// <summary>
	/// Only the first hit within 30 units counts, and its transform name is returned. A miss
	/// returns an empty string, which the click check compares like any other name.
	/// </summary>
	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit raycastHit;
		Ray ray = this.HudCamera.ScreenPointToRay (tach+(Vector3.forward*4.71f));
		
		if (Physics.Raycast (ray, out raycastHit, 30f))
		{	
			return raycastHit.transform.name;
		}
		
		return string.Empty;
	}
}
