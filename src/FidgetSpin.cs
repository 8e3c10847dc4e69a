using UnityEngine;

public class FidgetSpin : MonoBehaviour {

    Rigidbody rigid;
    public float speed;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
