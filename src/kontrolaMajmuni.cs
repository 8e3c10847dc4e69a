/*
 * Catch the Cake's round (object "GamePlay"). A tap throws the loaded projectile from bacac toward
 * the tapped point; one is in the air at a time. A cake on a monkey scores (the upper, farther
 * monkey 2 points, the lower 1) and earns a coin; a miss ends the round. From 5 points the next
 * projectile may be a lit bomb, which must miss both monkeys (a pass earns a point) and ends the
 * round on a monkey; from 10 points it may be a potion that shrinks the monkey it hits. Every 10
 * points the monkeys speed up; from 30 they also stop at random. The round reports its play and
 * each coin to the missions. The flags are static because the movers, cakes and screens read them.
 */
using UnityEngine;

public class kontrolaMajmuni : MonoBehaviour {

	public static bool KretanjeMajmuna, gamePlay, pauza, krajIgre, tutorijal, restart, animacijaZaKrajIgre;
	public static bool aktivnaBomba, aktivnoSmanjivanje, StartStopNivo, zastaniStartStop, prviUdario;
	public static int scoreBroj, coinsBroj;

	public Camera HudCamera;
	public kontrolaEkrana ekrani;
	public kontrolaZvukaMajmuni zvuci;
	/// <summary>Projectile objects: 0 cake, 1 bomb, 2 potion; each carries KretanjeBanana.</summary>
	public GameObject[] metci;
	public Transform bacac;
	public TextMesh scoreTXT, coinsTXT;
	public GameObject shakeEfekat;
	GameObject metak;
	bool zaustavljen;

	void Start(){
		pauza = krajIgre = animacijaZaKrajIgre = aktivnaBomba = aktivnoSmanjivanje = StartStopNivo = zastaniStartStop = false;
		scoreBroj = coinsBroj = 0;
		kretanjeMajmunaDole.brzinaMajmunaDole = kretanjeMajmunaGore.brzinaMajmunaGore = 1;
		gamePlay = KretanjeMajmuna = true;
		// A restart goes straight to play; a new game opens with the tutorial.
		ekrani.UpaliEkran(restart ? 3 : 0);
		restart = false;
		shakeEfekat.SetActive(false);
		zvuci.PustiLoop(0);
		Osvezi();
		if(MisijeGlavnaKontrola.kontrolaMisija != null)
		{
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission25_Play_Catch_the_Cake_game_10_times, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission41_Play_Catch_the_Cake_game_20_times, 1, 0);
		}
	}

	void Update(){
		// The pause and the tutorial close on Escape's key-down, maybe earlier in this same frame:
		// the pause opens on a key-down only when the last frame was play too.
		bool bioZaustavljen = zaustavljen;
		zaustavljen = !gamePlay || pauza || krajIgre || tutorijal;
		if(zaustavljen){
			return;
		}
		if(Input.GetKeyDown(KeyCode.Escape) && !bioZaustavljen){
			ekrani.UpaliEkran(2);
		}
		else if(Input.GetMouseButtonDown(0) && metak == null){
			RaycastHit hit;
			if(Physics.Raycast(HudCamera.ScreenPointToRay(Input.mousePosition + Vector3.forward * 4.71f), out hit, 30) && hit.transform.name == "PauzaDugme"){
				zvuci.PustiZvuk(1);
				ekrani.UpaliEkran(2);
				return;
			}
			Vector3 cilj = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector3 start = bacac.position;
			metak = Instantiate(metci[aktivnaBomba ? 1 : aktivnoSmanjivanje ? 2 : 0], start, Quaternion.identity) as GameObject;
			metak.SendMessage("KreciSe", Mathf.Atan2(cilj.y - start.y, cilj.x - start.x) * Mathf.Rad2Deg);
		}
	}

	public void PogodjenMajmun(string ime){
		prviUdario = true;
		if(aktivnaBomba){
			// The bomb goes off on the monkey; the cake's script then ends the round.
			GameObject.Find(ime).SendMessageUpwards("PodesiSkinBombu", null, SendMessageOptions.DontRequireReceiver);
			zvuci.ZaustaviZvuk(7);
			return;
		}
		scoreBroj += ime.Contains("Gore") ? 2 : 1;
		coinsBroj++;
		if(MisijeGlavnaKontrola.kontrolaMisija != null)
		{
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission12_Earn_100_coins_in_Catch_the_Cake_game, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission54_Earn_200_coins_in_Catch_the_Cake_game, 1, 0);
		}
		Ubrzaj();
	}

	public void SmanjiMajmuna(string ime){
		GameObject.Find(ime).SendMessageUpwards(ime.Contains("Gore") ? "PodesiBrzinuGore" : "PodesiBrzinuDole", "smanji", SendMessageOptions.DontRequireReceiver);
	}

	public void PogodjenaGranicaBombom(){
		scoreBroj++;
		Ubrzaj();
	}

	/// <summary>Loads the next projectile once the last one is gone, while the round goes on.</summary>
	public void ProveriKojiJeSledeciMetak(){
		if(!gamePlay){
			return;
		}
		int r = Random.Range(0, 100);
		aktivnaBomba = scoreBroj >= 5 && r < 15;
		aktivnoSmanjivanje = !aktivnaBomba && scoreBroj >= 10 && r < 25;
		shakeEfekat.SetActive(aktivnaBomba);
		if(aktivnaBomba){
			zvuci.PustiZvuk(7);
		}
		else {
			zvuci.ZaustaviZvuk(7);
		}
	}

	void Ubrzaj(){
		kretanjeMajmunaDole.brzinaMajmunaDole = kretanjeMajmunaGore.brzinaMajmunaGore = 1f + scoreBroj / 10 * 0.2f;
		StartStopNivo = scoreBroj >= 30;
		Osvezi();
	}

	void Osvezi(){
		scoreTXT.text = scoreBroj.ToString();
		coinsTXT.text = coinsBroj.ToString();
	}
}
