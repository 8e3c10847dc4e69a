/*
 * Slides a picture between the centre and positions 7.5 units to either side. The public methods
 * only pick a state, and Update eases localPosition toward that state's target each frame;
 * disabling puts it back at its Awake position.
 */
using UnityEngine;

public class MenjanjeSlika : MonoBehaviour {
	private int stanje;
	private float brzina=3f;

	private Vector3 pocetnapoz;

	void Awake(){
		pocetnapoz=transform.localPosition;
	}

	void OnDisable(){
		stanje=0;
		transform.localPosition=pocetnapoz;
	}

	// Use this for initialization
	void Start () {



	}
	
	// Update is called once per frame
	void Update () {
		if(stanje==1){
			// Lerp by Time.deltaTime*brzina covers a share of the remaining gap each frame, about
			// 5 percent at 60 fps, so the picture slows down near -7.5.
			transform.localPosition= Vector3.Lerp(transform.localPosition,new Vector3(-7.5f,0,0),Time.deltaTime*brzina);
		}else if(stanje==2){
			transform.localPosition= Vector3.Lerp(transform.localPosition,new Vector3(7.5f,0,0),Time.deltaTime*brzina);
		}else if(stanje==3){
			transform.localPosition=Vector3.Lerp(transform.localPosition,new Vector3(0,0,0),Time.deltaTime*brzina);
		}else if(stanje==4){
			transform.localPosition=Vector3.Lerp(transform.localPosition,new Vector3(0,0,0),Time.deltaTime*brzina);
		}
	}

	public void IdleStanje(){
		stanje=0;
	}


	public void ODSredineNaLevo(){
		stanje=1;
	}

	public void ODSredineNaDesno(){
		stanje=2;
	}

	public void ODLevoNaSredinu(){
		// It snaps off screen first, so states 3 and 4 ease to the centre from opposite sides.
		transform.localPosition= new Vector3(-7.5f,0,0);
		stanje=3;
	}

	public void ODDesnoNaSredinu(){
		transform.localPosition= new Vector3(7.5f,0,0);
		stanje=4;
	}
}
