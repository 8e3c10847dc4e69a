/*
 * Shows a chest and lets the player tap a box to request a video ad. On enable it hides the chest
 * and polls three times: it asks the Komunikacija object to check for video ads, waits a second,
 * then shows the chest only if Konstante.imaVideoReklame is set. Tapping the Box_animacija object
 * through the main camera plays the box click animation and a delayed sound. 1.2 s later it asks
 * Komunikacija to play an ad tagged kutija.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;



	public class NoveVideoReklame : MonoBehaviour
	{

		public	Camera 					mainCam;
		public	GameObject 				kovceg;

		 		string				 	rez3dKamera = string.Empty;
		public	KutijaKontrola			kutija;
		public 	KontrolaProtokaKrozEkrane kontrolaProtoka;
		public	KontrolaZvuka			kojiZvuk;
		/// <summary>
		/// Set by a valid box tap and cleared when PustiVideo's delay ends, so repeated taps in
		/// between cannot start a second request.
		/// </summary>
		private	bool					blokirajKlik;
		
		private void OnEnable ()
		{
			this.kovceg.SetActive (false);
			this.blokirajKlik = false;
			this.ProveriVideoZaKovceg ();
		}
		
		private void Update ()
		{
			// All taps are ignored while Konstante.levelUpAktivan is set.
			if(Konstante.levelUpAktivan)
			{
				return;
			}

			if(Input.GetMouseButtonDown(0))
			{
				rez3dKamera = this.RaycastFunct3DCamera (Input.mousePosition);
			}
			else if (Input.GetMouseButtonUp(0))
			{

				string res = this.RaycastFunct3DCamera (Input.mousePosition);

				if (rez3dKamera == res)
				{
					// A tap counts when no dialog is active, or when Konstante.spavaAvatar is set
					// even with a dialog open. Both branches do the same work.
					if(rez3dKamera == "Box_animacija" && !this.blokirajKlik && !Konstante.dialogActive)
					{
						this.blokirajKlik = true;

						kojiZvuk.PustiZvukSaKasnjenjemFunkcija(19,0.3f);
						
						base.StartCoroutine("PustiVideo");
					}
					else if(rez3dKamera == "Box_animacija" && !this.blokirajKlik && Konstante.spavaAvatar)
					{
						this.blokirajKlik = true;

						kojiZvuk.PustiZvukSaKasnjenjemFunkcija(19,0.3f);
						
						base.StartCoroutine("PustiVideo");
					}
				}
				
			}
		}
		
		private string RaycastFunct3DCamera (Vector3 tach)
		{

			RaycastHit raycastHit;

			Ray ray = this.mainCam.ScreenPointToRay (tach+(Vector3.forward*4.71f));

			if (Physics.Raycast (ray, out raycastHit, 30f))
			{

				return raycastHit.transform.name;
			}
			
			return string.Empty;
		}

		private IEnumerator PustiVideo()
		{
			this.kutija.KliknuoNaKutiju ();

			yield return new WaitForSeconds (1.2f);

			this.blokirajKlik = false;

			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("kutija");
			}
		}
		
		private void ProveriVideoZaKovceg ()
		{
			base.StartCoroutine ("ProveriZaKovceg");
		}
		
		/// <summary>
		/// Checks run 1 s, 4 s and 7 s after starting, and the chest is updated 1 s after each
		/// check, the last time at 8 s.
		/// </summary>
		private IEnumerator ProveriZaKovceg ()
		{
			bool test = false;

			yield return new WaitForSeconds (1.0f);
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo");
			}
			yield return new WaitForSeconds (1.0f);
			if (Konstante.imaVideoReklame || test)
			{
				this.kovceg.SetActive (true);
			}
			else
			{
				this.kovceg.SetActive (false);
			}
			yield return new WaitForSeconds (2.0f);
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo");
			}
			yield return new WaitForSeconds (1.0f);
			if (Konstante.imaVideoReklame || test)
			{
				this.kovceg.SetActive (true);
			}
			else
			{
				this.kovceg.SetActive (false);
			}
			yield return new WaitForSeconds (2.0f);
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo");
			}
			yield return new WaitForSeconds (1.0f);
			if (Konstante.imaVideoReklame || test)
			{
				this.kovceg.SetActive (true);
			}
			else
			{
				this.kovceg.SetActive (false);
			}
		}
		
		public void ProveriBrojPrikazanihKovcega ()
		{
		}
		
	}
