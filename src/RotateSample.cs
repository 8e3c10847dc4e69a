using UnityEngine;

public class RotateSample : MonoBehaviour {
	
	/**************************
	 * Start
	 *
	 * Called when the scene
	 * starts.
	 **************************/
	 
	void Start () 
	{
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
