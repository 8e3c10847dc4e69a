/*
 * Handles a button press by raycasting at the pointer. On press it remembers the hit object's name
 * and sets that object's Animator flag dugmePritisnuto. On release it clears the flag. If the
 * release hits the same PauzaDugme, it plays the click sound and sends Pauziraj to kobeGlavni.
 */
using UnityEngine;

public class HudSkripta : MonoBehaviour {

	string rez;
	string pom = string.Empty;
	public AudioSource dugme;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty){
				AnimacijaDugmeta(rez,0);
			}
		}
		else if(Input.GetMouseButtonUp(0)){
			if(rez != string.Empty){
				string pom2 = RaycastFunct(Input.mousePosition);
				Debug.Log(pom2);
				if(rez == pom2){
					if(pom2 == "PauzaDugme"){
						dugme.Play();
						GameObject.Find("kobeGlavni").SendMessage("Pauziraj");
					}
				}
			}
			// Runs even after a missed press; pom still holds the name from the last hit, so that
			// button's flag is cleared again.
			AnimacijaDugmeta(rez,1);
		}
	}

	void AnimacijaDugmeta(string arg,int on){
		if(on ==0){
			pom = arg;
			if(GameObject.Find(pom)!= null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else {
			if(GameObject.Find(pom)!= null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
			
		}
	}

	string RaycastFunct(Vector3 tach){

		RaycastHit hitInfo;
		// Casts at most 30 units; an empty string means nothing was hit.
		Ray ray4 = Camera.main.ScreenPointToRay(tach+ Vector3.forward * 4.71f);
		if(Physics.Raycast(ray4, out hitInfo, 30)){
			return hitInfo.transform.name;
		}
		else {
			return string.Empty;
		}
	}

}
