/*
 * Moves majmun sideways while this object's y is held at its starting value, reversing at boundary
 * triggers and fading in the bomba sprite after PodesiSkinBombu. Awake must capture the y before
 * FixedUpdate pins it. Movement runs only while the kontrolaMajmuni flags allow it and stani is
 * false. PodesiBrzinuDole, Stopiraj and NastaviKretnju do nothing when DrugaVarijanta is set.
 */
using UnityEngine;

public class kretanjeMajmunaDole : MonoBehaviour {

	/// <summary>
	/// Static, so changing it changes the speed of every instance at once.
	/// </summary>
	public static float brzinaMajmunaDole = 1;
	public GameObject majmun;
	public bool levo;
	public bool desno = true;

	public bool DrugaVarijanta;

	bool bombaPogodak;
	float alpha;
	public BoxCollider2D kolMajmun;

	public SpriteRenderer bomba;

	private float pozY;

	bool stani;
	bool smanjen;

	/// <summary>
	/// Direction sign in the Translate vector: 1 moves right, -1 moves left.
	/// </summary>
	int smer=1;
	float korigovanjeBrzine =1;


	void Awake(){
		pozY = transform.position.y;
	}
	
	// Use this for initialization
	void Start () {
		bombaPogodak = false;
		alpha = 0;
		bomba.color = new Color(bomba.color.r,bomba.color.g,bomba.color.b,0);
		// If both or neither of levo and desno are set, smer keeps its default of 1.
		if(levo && !desno){
			smer = -1;
		}
		else if (desno && !levo){
			smer = 1;
		}
	}

	void  FixedUpdate (){
		transform.position = new Vector3(transform.position.x,pozY,0);
		if(kontrolaMajmuni.KretanjeMajmuna  && !kontrolaMajmuni.krajIgre && !kontrolaMajmuni.pauza && kontrolaMajmuni.gamePlay && !stani && !kontrolaMajmuni.zastaniStartStop){
			// Example: smer -1, speed 1, multiplier 1 and deltaTime 0.02 move the object 0.02
			// units left per step.
			majmun.transform.Translate(Vector3.right*smer*brzinaMajmunaDole*korigovanjeBrzine* Time.deltaTime );
		}
		if(kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre){
			majmun.transform.Translate(Vector3.right*smer*6* Time.deltaTime);
		}

		
		if(bombaPogodak){
			// The bomb reaches full opacity about one second after the hit and then stays clamped
			// at 1.
			alpha += Time.deltaTime;
			if(alpha >1){
				alpha = 1;
			}
			bomba.color = new Color(bomba.color.r, bomba.color.g, bomba.color.b, alpha); 
		}

		
	}

	public void PodesiBrzinuDole(string arg){

		if(!DrugaVarijanta){
			if(arg == "smanji"){
				kolMajmun.size = new Vector2(0.9f,0.35f);
				kolMajmun.offset = new Vector2(0f,-0.52f);
				korigovanjeBrzine = 1.1590909f;
				smanjen = true;
			}
			else {
				kolMajmun.size = new Vector2(1.6f,0.64f);
				kolMajmun.offset = new Vector2(0f,0.32f);
				korigovanjeBrzine =1;
				smanjen = false;
			}
		}
	}
	public void Stopiraj(){
		if(!DrugaVarijanta){
			stani = true;
		}
		
	}
	public void NastaviKretnju(){
		if(!DrugaVarijanta){
			stani = false;
		}
		
	}
	
	void OnTriggerEnter2D(Collider2D collider){
		if(collider.gameObject.name.Contains("KolGranicaLevo")){
			smer=1;
			if(smanjen){
				korigovanjeBrzine = 1.1590909f;
			}
		}
		else if(collider.gameObject.name.Contains("KolGranicaDesno")){
			smer=-1;
			if(smanjen){
				korigovanjeBrzine = 1.1590909f;
			}
		}
	

	}

	public void PodesiSkinBombu(){
		bombaPogodak = true;
	}
}
