using UnityEngine;

public class MoveSample : MonoBehaviour {
	
	/**************************
	 * OnStart
	 *
	 * Called when the scene
	 * starts.
	 **************************/
	 
	void Start () 
	{		
		iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}
