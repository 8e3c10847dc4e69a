/*
 * Catch the Cake's screens (object "EkraniMajmuni"). ekraniSvi: 0 tutorial, 1 the double-coins
 * offer after a round, 2 pause, 3 play HUD, 4 the missing-bonus offer, 5 end screen. Exactly one is
 * on at a time.
 */
using UnityEngine;

public class kontrolaEkrana : MonoBehaviour {

	public GameObject[] ekraniSvi;

	public void UpaliEkran(int i){
		for(int j = 0; j < ekraniSvi.Length; j++){
			if(j != i){
				ekraniSvi[j].SetActive(false);
			}
		}
		ekraniSvi[i].SetActive(true);
	}

	/// <summary>
	/// The round is over (a miss, or the bomb on a monkey): the monkeys run off and screen i comes
	/// up. The double-coins offer (1) comes only when a video can be shown and coins were won;
	/// otherwise the end screen does.
	/// </summary>
	public void UpaliNoviEkran(int i){
		kontrolaMajmuni.gamePlay = false;
		kontrolaMajmuni.animacijaZaKrajIgre = true;
		if(i == 1 && !(Konstante.imaVideoReklame && kontrolaMajmuni.coinsBroj > 0)){
			KrajIgreMajmuni();
		}
		else {
			UpaliEkran(i);
		}
	}

	public void KrajIgreMajmuni(){
		UpaliEkran(5);
	}

	/// <summary>Komunikacija sends this when the offered video was watched: the round's coins double.</summary>
	void OdgledaoVideoMajmuni(){
		kontrolaMajmuni.coinsBroj *= 2;
		KrajIgreMajmuni();
	}
}
