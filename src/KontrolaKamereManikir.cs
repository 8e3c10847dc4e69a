/*
 * Drives the hand's pose animators and lets the player orbit the camera by dragging while a
 * photoshoot pose is active. SetState is the one place that maps a hand state to the two Animator
 * integers and to whether dragging may rotate; painting states also reset the camera rig. Each
 * frame Update checks shortcut keys, then handles a press, release or drag. A press raycasts the
 * HUD and main cameras, and a press off the HUD starts rotation when allowed, while a press on the
 * HUD animates that button. A release counts as a click only on the object hit at the press.
 */
using UnityEngine;
using UnityEngine.UI;
public class KontrolaKamereManikir : MonoBehaviour 
{
	public Camera HudCamera;
	public Camera MainCamera;

	/// <summary>
	/// Set only by SetState, and true exactly in the three photoshoot states.
	/// </summary>
	private bool canRotateCamera = false;
	private bool rotateStarted = false;
	private Vector3 novaRazlika = Vector3.zero;
	private Vector3 worldTrenutna = Vector3.zero;
	
	/// <summary>
	/// Names hit at the last press, or empty on a miss; they persist until the next press, so
	/// release compares against them.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	
	private Vector3 PozicijaMisPocetna = Vector3.zero;
	private Vector3 pocetnaRotacija = Vector3.zero;
	private Vector3 pocetnaRotacija2 = Vector3.zero;

	/// <summary>
	/// Name of the last pressed button; release un-presses this one, whatever the release ray hit.
	/// </summary>
	private string pom=string.Empty;

	/// <summary>
	/// Parallel arrays indexed by pose: aktivni[i] is shown when pose i is chosen and neaktivni[i]
	/// otherwise, so neaktivni must be at least as long as aktivni.
	/// </summary>
	public GameObject[] aktivni;
	public GameObject[] neaktivni;

	public Transform		cameraRotateTrans;
	public Transform		cameraRotateTrans2;
	public Animator			rukaAnim;
	public Animator			rukaHolderAnim;

	void Start()
	{
		
	}

	public void UpalioPoziranje()
	{
		 PostaviStanjePoziranje(0);
	}

	public void UgasioPoziranje()
	{
		// Only the inner rig is zeroed here; the Idle state then also zeroes cameraRotateTrans.
		cameraRotateTrans2.localEulerAngles = Vector3.zero;
		SetState(StateOfHand.Idle);
	}

	public void PostaviStanjePoziranje(int stanje)
	{
		// For stanje 1: aktivni[1] on and neaktivni[1] off, while indices 0 and 2 get the reverse.
		for (int i=0; i<aktivni.Length; i++) 
		{
			if(i==stanje)
			{
				aktivni[i].SetActive(true);
				neaktivni[i].SetActive(false);
			}
			else
			{
				aktivni[i].SetActive(false);
				neaktivni[i].SetActive(true);
			}
		}
		
		// Values outside 0–2 still switch every button to its inactive object but leave the hand
		// state unchanged.
		if(stanje==0)
		{
			SetState(StateOfHand.PhotoshootIdle0);
		}
		else if(stanje==1)
		{
			SetState(StateOfHand.PhotoshootIdle1);
		}
		else if(stanje==2)
		{
			SetState(StateOfHand.PhotoshootIdle2);
		}
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.W))
		{
			SetState(StateOfHand.Idle);
		}
		if(Input.GetKeyUp(KeyCode.A))
		{
			SetState(StateOfHand.PaintingFinger1);
		}
		if(Input.GetKeyUp(KeyCode.S))
		{
			SetState(StateOfHand.PaintingFinger2);
		}
		if(Input.GetKeyUp(KeyCode.D))
		{
			SetState(StateOfHand.PaintingFinger3);
		}
		if(Input.GetKeyUp(KeyCode.F))
		{
			SetState(StateOfHand.PaintingFinger4);
		}
		if(Input.GetKeyUp(KeyCode.G))
		{
			SetState(StateOfHand.PaintingFinger5);
		}
		if(Input.GetKeyUp(KeyCode.R))
		{
			// The integer overload excludes the upper bound, so the pose is 0, 1 or 2 with equal
			// chance.
			int random = Random.Range(0,3);
			if(random == 0)
			{
				SetState(StateOfHand.PhotoshootIdle0);
			}
			else if(random == 1)
			{
				SetState(StateOfHand.PhotoshootIdle1);
			}
			else if(random == 2)
			{
				SetState(StateOfHand.PhotoshootIdle2);
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// A HUD hit takes priority; the main-camera name is kept only for comparison at
			// release.
			if(rez2dKamera == string.Empty)
			{
				if(canRotateCamera)
				{
					pocetnaRotacija = cameraRotateTrans.eulerAngles;
					pocetnaRotacija2 = cameraRotateTrans2.eulerAngles;
					rotateStarted = true;
				}
			}
			else
			{
				AnimacijaDugmeta(rez2dKamera,0);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string tachDole2d = RaycastFunct2DCamera(Input.mousePosition);
			string tachDole3d = RaycastFunct3DCamera(Input.mousePosition);
			// The branch depends on where the press started, not on what the release hits.
			if(rez2dKamera == string.Empty)
			{
				if(rotateStarted)
				{
					rotateStarted = false;
				}
				else
				{
					// A click needs the same name under the pointer at press and at release; two
					// misses also match and pass an empty name.
					if(rez3dKamera == tachDole3d)
					{
						KlikNa3DObjekat(tachDole3d);
					}
				}
			}
			else
			{
				if(rez2dKamera == tachDole2d)
				{
					KlikNa2DObjekat(tachDole2d);
				}	
				AnimacijaDugmeta(rez2dKamera,1);
			}
		}
		else if(rotateStarted)
		{
			Vector2 diffVectorRotationPom;
			Vector3 tachPom = Input.mousePosition;
			
			novaRazlika = worldTrenutna-HudCamera.ScreenToWorldPoint(tachPom);
			worldTrenutna = HudCamera.ScreenToWorldPoint(tachPom);
			
			// Offsets are measured from the press point each frame rather than added up, so the
			// rig follows the total drag. If the pointer has moved 0.5 HUD world units right of
			// the press, x is 0.5×30 = −15 after negation: pocetniWorld.x − worldTrenutna.x =
			// −0.5, scaled to −15, so the yaw becomes start + 15 degrees.
			Vector3 pocetniWorld = HudCamera.ScreenToWorldPoint(PozicijaMisPocetna);
			diffVectorRotationPom = new Vector2((pocetniWorld.x - worldTrenutna.x)*30, (pocetniWorld.y-worldTrenutna.y)*10);
			Vector3 diffVectorRotation = new Vector3(Mathf.Clamp(pocetnaRotacija.x+diffVectorRotationPom.y,-30,30), pocetnaRotacija.y, pocetnaRotacija.z);
			Vector3 diffVectorRotation2 = new Vector3(pocetnaRotacija2.x, pocetnaRotacija2.y - diffVectorRotationPom.x, pocetnaRotacija2.z);
			// Only the yaw of cameraRotateTrans2 changes; its other angles stay as they were at
			// the press.
			cameraRotateTrans2.localEulerAngles = new Vector3(diffVectorRotation2.x, diffVectorRotation2.y, diffVectorRotation2.z);
		}	
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
	}
	
	void KlikNa3DObjekat(string imeObjekta)
	{
	}

	/// <summary>
	/// Painting states set "StanjeRuka" to 3 and "StanjeFingers" to the finger number, and reset
	/// the rig. Photoshoot states set "StanjeRuka" to the pose number and "StanjeFingers" to 0,
	/// leaving the rig where it is.
	/// </summary>
	void SetState(StateOfHand state)
	{
		if(state == StateOfHand.Idle)
		{
			rukaAnim.SetInteger("StanjeRuka",0);
			rukaHolderAnim.SetInteger("StanjeFingers",0);
			canRotateCamera = false;
			cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
		}
		else if(state == StateOfHand.PaintingFinger1)
		{
			rukaAnim.SetInteger("StanjeRuka",3);
			rukaHolderAnim.SetInteger("StanjeFingers",1);
			canRotateCamera = false;
			cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
		}
		else if(state == StateOfHand.PaintingFinger2)
		{
			rukaAnim.SetInteger("StanjeRuka",3);
			rukaHolderAnim.SetInteger("StanjeFingers",2);
			canRotateCamera = false;
			cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
		}
		else if(state == StateOfHand.PaintingFinger3)
		{
			rukaAnim.SetInteger("StanjeRuka",3);
			rukaHolderAnim.SetInteger("StanjeFingers",3);
			canRotateCamera = false;
			cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
		}
		else if(state == StateOfHand.PaintingFinger4)
		{
			rukaAnim.SetInteger("StanjeRuka",3);
			rukaHolderAnim.SetInteger("StanjeFingers",4);
			canRotateCamera = false;
			cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
		}
		else if(state == StateOfHand.PaintingFinger5)
		{
			rukaAnim.SetInteger("StanjeRuka",3);
			rukaHolderAnim.SetInteger("StanjeFingers",5);
			canRotateCamera = false;	
			cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
		}
		else if(state == StateOfHand.PhotoshootIdle0)
		{
			rukaAnim.SetInteger("StanjeRuka",0);
			rukaHolderAnim.SetInteger("StanjeFingers",0);
			canRotateCamera = true;
		}	
		else if(state == StateOfHand.PhotoshootIdle1)
		{
			rukaAnim.SetInteger("StanjeRuka",1);
			rukaHolderAnim.SetInteger("StanjeFingers",0);
			canRotateCamera = true;
		}	
		else if(state == StateOfHand.PhotoshootIdle2)
		{
			rukaAnim.SetInteger("StanjeRuka",2);
			rukaHolderAnim.SetInteger("StanjeFingers",0);
			canRotateCamera = true;
		}
	}

	void AnimacijaDugmeta(string arg, int on)
	{
		// on=0 pritisnuo dugme
		// on=1 otpustio dugme

		if(on == 0)
		{
			pom = arg;
			// GameObject.Find returns an active object by name, so button names should be unique.
			// The button needs an Animator with a bool "dugmePritisnuto"; otherwise nothing
			// happens.
			if(GameObject.Find(pom) != null && GameObject.Find(pom).gameObject.GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).gameObject.GetComponent<Animator>().SetBool("dugmePritisnuto",true);			
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).gameObject.GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).gameObject.GetComponent<Animator>().SetBool("dugmePritisnuto",false);			
			}
		}
		
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Casts up to 30 units from the HUD camera through the pointer and returns the name of the
		// first collider hit, or an empty string.
		Ray raycast = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(raycast, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray raycast = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(raycast, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// The three photoshoot states are the only ones that allow camera rotation.
	/// </summary>
	public enum StateOfHand{Idle,PaintingFinger1,PaintingFinger2,
		PaintingFinger3,PaintingFinger4,PaintingFinger5,PhotoshootIdle0,PhotoshootIdle1,PhotoshootIdle2};
}
