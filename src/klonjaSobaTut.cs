/*
 * Runs the toilet step of a tutorial and lets the player swing a door by dragging. Enabling resets
 * the door, stops all sounds and starts Pisanje. That timed sequence poses the model, plays the
 * door and peeing animations and updates energy, then after about 8 s moves to the second bathroom
 * screen. Meanwhile Update turns a drag that began on Vrata1 into a door angle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class klonjaSobaTut : MonoBehaviour
{
	public Camera MainCamera;

	public PodesavanjeModela podModela;
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtoka;
	public KontrolaAnimacijaTut animacije;

    public GameObject senkaModela;

	string rez3dKamera = string.Empty;

	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private Vector3 PozicijaMisTrenutna;
	private bool uhvatioVrata;

	private bool blokirajOtvaranjeVrata;

	public Transform vrataPivot;
	private float pocRotVrata;

	public Animator vrataWCAnimator;

	public GameObject hoklica;

	void OnEnable()
    {
        senkaModela.SetActive(false);
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();

		blokirajOtvaranjeVrata = false;
		ResetujPozicjuVrata();

		RenderSettings.ambientLight = Color.white;
        StartCoroutine("Pisanje");
    }

    void OnDisable()
    {
        StopCoroutine("Pisanje");
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
    }
    // Update is called once per frame
    void Update()
    {
		if(blokirajOtvaranjeVrata){
			return;
		}

		if (Input.GetMouseButtonDown(0))
		{
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

			if (rez3dKamera == "Vrata1")
			{
				pocRotVrata = vrataPivot.localEulerAngles.y;
				PozicijaMisPocetna = Input.mousePosition;
				PozicijaMisTrenutna = Input.mousePosition;
				uhvatioVrata = true;
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			uhvatioVrata = false;
			PozicijaMisKrajnja = Input.mousePosition;
		}
		else if (uhvatioVrata)
		{
			// The angle follows pointer distance from the press point: half of it is subtracted
			// when the pointer is right of the start and added otherwise. For example, starting at
			// 300°, 40 px to the right gives 280°, clamped to 271–359.
			PozicijaMisTrenutna = Input.mousePosition;
			float pomeraj = Vector3.Distance(PozicijaMisPocetna, PozicijaMisTrenutna);

			float pomerajSrednji;
			if (PozicijaMisTrenutna.x > PozicijaMisPocetna.x)
			{
				pomerajSrednji = (-pomeraj / 2.0f);
			}
			else
			{
				pomerajSrednji = (pomeraj / 2.0f);
			}

			float rotVrata = pocRotVrata + pomerajSrednji;

			rotVrata = Mathf.Clamp(rotVrata, 271, 359);

			vrataPivot.localEulerAngles = new Vector3(0, rotVrata, 0);
		}
	}

	void ResetujPozicjuVrata(){
		uhvatioVrata = false;
		// 270 lies just below the drag clamp's lower bound, so the first drag moves the door to at
		// least 271.
		vrataPivot.localEulerAngles = new Vector3(0, 270, 0);
	}

	/// <summary>
	/// Sets BrojAnimacije to 2 after 0.5 s and back to 0 after another 4.2 s.
	/// </summary>
	IEnumerator VrataWcAnimacija(){

		yield return new WaitForSeconds(0.5f);

		vrataWCAnimator.SetInteger("BrojAnimacije", 2);

		yield return new WaitForSeconds(4.2f);

		vrataWCAnimator.SetInteger("BrojAnimacije", 0);
	}


    IEnumerator Pisanje()
    {
		PodesiModel(true);

		PodesiVidljivostHoklice(false);

        Konstante.pishkiMuSe = false;

		StartCoroutine("VrataWcAnimacija");

		yield return new WaitForSeconds(1f);
        animacije.Pisanje();
        energije.Pishkio();

		yield return new WaitForSeconds(4f);

		podModela.PodesiModelPosleNuzde();

		animacije.OlaksaoSe();

        Konstante.pishkiMuSe = false;

		yield return new WaitForSeconds(3.1f);

		kontrolaProtoka.UpaliSobuKupatiloDrugiPut();
	}

	void PodesiVidljivostHoklice(bool vidljiva)
	{
		// Visibility follows the saved velicinaModela alone: below 4 (default 1), the stool shows.
		int trenutnoGodiste = PlayerPrefs.GetInt("velicinaModela", 1);

		if (trenutnoGodiste < 4)
		{
			hoklica.SetActive(true);
		}
		else
		{
			hoklica.SetActive(false);
		}
	}

	void PodesiModel(bool malaNuzda)
	{
		// true selects the peeing pose and false the other one, both sized by the saved
		// velicinaModela.
		int trenutnoGodiste = PlayerPrefs.GetInt("velicinaModela", 1);

		if (malaNuzda){
			podModela.PodesiModelPisanje(trenutnoGodiste);
		}else{
			podModela.PodesiModelSranje(trenutnoGodiste);
		}
	}

	string RaycastFunct3DCamera(Vector3 tach)
	{
		Ray raySc = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		RaycastHit hit;
		if (Physics.Raycast(raySc, out hit, 30f))
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}
}
