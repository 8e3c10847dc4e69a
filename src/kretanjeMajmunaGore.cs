/*
 * Does the same sideways movement, boundary reversal and bomb fade as the lower mover, with
 * different collider offsets. It also clears kontrolaMajmuni.prviUdario while near x = 0. When
 * kontrolaMajmuni.StartStopNivo is set, each touch of the left boundary can pause every mover for
 * a short time. It does this by starting a random delay, then a 10% roll that raises the shared
 * zastaniStartStop flag and clears it 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class kretanjeMajmunaGore : MonoBehaviour {

	public static float brzinaMajmunaGore = 1;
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
	int smer=1;
	bool smanjen;

	float korigovanjeBrzine =1;

	private static int aktivnihPauza;


	void Awake(){
		pozY = transform.position.y;
	}
	
	// Use this for initialization
	void Start () {
		bombaPogodak = false;
		alpha = 0;

		bomba.color = new Color(bomba.color.r,bomba.color.g,bomba.color.b,0);

		if(levo && !desno){
			smer = -1;
		}
		else if (desno && !levo){
			smer = 1;
		}
	}

	void FixedUpdate (){
		transform.position = new Vector3(transform.position.x,pozY,0);

		if(kontrolaMajmuni.KretanjeMajmuna  && !kontrolaMajmuni.krajIgre && !kontrolaMajmuni.pauza && kontrolaMajmuni.gamePlay && !stani && !kontrolaMajmuni.zastaniStartStop){
			majmun.transform.Translate(Vector3.right*smer*brzinaMajmunaGore*korigovanjeBrzine* Time.deltaTime);
		}
		if(kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre){
			majmun.transform.Translate(Vector3.right*smer*6* Time.deltaTime);
		}

		// Within 0.1 units of x = 0, this runs on every fixed step the object stays in range.
		if(gameObject.transform.position.x > -0.1f && gameObject.transform.position.x < 0.1f){
			kontrolaMajmuni.prviUdario = false;
		}

		
		if(bombaPogodak){
			alpha += Time.deltaTime;
			if(alpha >1){
				alpha = 1;
			}
			bomba.color = new Color(bomba.color.r, bomba.color.g, bomba.color.b, alpha); 
		}

		

	}

	public void PodesiBrzinuGore(string arg){
	
		if(!DrugaVarijanta){
			if(arg == "smanji"){
				kolMajmun.size = new Vector2(0.9f,0.35f);
				kolMajmun.offset = new Vector2(0.12f,0f);
				korigovanjeBrzine = 1.1590909f;
				smanjen = true;
			}
			else {
				kolMajmun.size = new Vector2(1.6f,0.64f);
				kolMajmun.offset = new Vector2(0.12f,1f);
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
			// Only left-boundary hits can start a pause, so a pause can begin at most once per
			// round trip.
			if(kontrolaMajmuni.StartStopNivo){
				StartCoroutine(Zaustavi ());
			}
		}
		else if(collider.gameObject.name.Contains("KolGranicaDesno")){
			smer=-1;
			if(smanjen){
				korigovanjeBrzine = 1.1590909f;
			}

		}
	}

	IEnumerator Zaustavi(){
		// A float Random.Range is inclusive, so the roll happens 0.4 to 1 seconds after the hit.
		var rand = Random.Range(0.4f,1f);
		yield return new WaitForSeconds(rand);
		StartStopSistem();
	}
	void StartStopSistem(){
		// An integer Random.Range excludes the upper bound, giving 0 to 99, so brojNum < 10 is a
		// 10% chance.
		int brojNum =  Random.Range(0,100);

		if(brojNum < 10){
			// Both mover scripts check this static flag in FixedUpdate, so all of them freeze
			// until NastaviKretanje clears it.
			kontrolaMajmuni.zastaniStartStop = true;
			aktivnihPauza++;
			StartCoroutine(NastaviKretanje ());
		}
		else{
			// A failed roll clears the flag only when no earlier pause's timer is still running.
			if(aktivnihPauza == 0){
				kontrolaMajmuni.zastaniStartStop = false;
			}
		}
	}
	IEnumerator NastaviKretanje(){
		float rand = 1.5f;
		yield return new WaitForSeconds(rand);
		if(aktivnihPauza > 0){
			aktivnihPauza--;
		}
		kontrolaMajmuni.zastaniStartStop = false;
	}

	public void PodesiSkinBombu(){
		bombaPogodak = true;
	}
}
