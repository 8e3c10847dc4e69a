/*
 * A Draw Lines round: lays out a random level on Start and shows its grid, cells of velicinaPolja
 * world units row by row around this object, seen through the main camera: an element in its
 * pair's colour, a drawn line in that colour half seen through. While running, a drag from a pair's
 * element over neighbouring free cells to its other element joins the pair; a drag into another
 * pair's element or line stops. When every pair is joined the level adds a point and a coin a pair
 * (the score is the coins, as in Clash of Pets), counts a round in a row, reports both to the
 * missions, and the next level is laid out. It also keeps the running flag and the round's timer,
 * which is NoviTajmer's countdown (YesButtonReward holds it while its offer is shown).
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static bool isRunning;
	public Level level = new Level();
	public LevelsManager levelsManager = new LevelsManager();
	public Timer timer = new Timer();
	public float velicinaPolja = 1f;
	public Sprite poljeSprite;
	SpriteRenderer[] polja;
	/// <summary>The pair being drawn, and its line so far from the element the drag started on.</summary>
	Level.ElementsPair crtaSe;
	List<int> linija;

	void Start(){
		RandomLevelGenerator.Generate(level, levelsManager);
		polja = new SpriteRenderer[levelsManager.numberOfRows * levelsManager.numberOfCols];
		for(int i = 0; i < polja.Length; i++){
			polja[i] = new GameObject("Polje" + i).AddComponent<SpriteRenderer>();
			polja[i].sprite = poljeSprite;
			polja[i].transform.SetParent(transform);
			polja[i].transform.position = transform.position + new Vector3(i % levelsManager.numberOfCols - (levelsManager.numberOfCols - 1) / 2f,
				(levelsManager.numberOfRows - 1) / 2f - i / levelsManager.numberOfCols, 0f) * velicinaPolja;
		}
		Oboji();
		isRunning = true;
	}

	void Update(){
		if(!isRunning){
			return;
		}
		int polje = Polje();
		if(Input.GetMouseButtonDown(0)){
			crtaSe = level.elementsPairs.Find(p => p.firstElement.index == polje || p.secondElement.index == polje);
			if(crtaSe != null){
				crtaSe.drawnPath.Clear();
				linija = new List<int> { polje };
			}
		}
		else if(crtaSe != null && polje != -1 && GridUtil.Neighbours(linija[linija.Count - 1], polje, levelsManager.numberOfRows, levelsManager.numberOfCols)){
			Produzi(polje);
		}
		if(!Input.GetMouseButton(0)){
			crtaSe = null;
		}
		Oboji();
	}

	void Produzi(int polje){
		if(polje == (linija[0] == crtaSe.firstElement.index ? crtaSe.secondElement.index : crtaSe.firstElement.index)){
			linija.Add(polje);
			crtaSe.drawnPath = linija;
			crtaSe = null;
			if(level.elementsPairs.TrueForAll(p => p.drawnPath.Count > 0)){
				ZavrsenNivo();
			}
		}
		else if(!GridUtil.CellDrawn(level.elementsPairs, polje) && !linija.Contains(polje)){
			linija.Add(polje);
		}
		else {
			crtaSe = null;
		}
	}

	void ZavrsenNivo(){
		SelectLevelManualy.brojOsvojenihPoena += level.elementsPairs.Count;
		SelectLevelManualy.brojOsvojenihNovcica += level.elementsPairs.Count;
		SelectLevelManualy.partijaPoRedu++;
		if(MisijeGlavnaKontrola.kontrolaMisija != null)
		{
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission1_Earn_20_coins_in_Draw_lines_game, level.elementsPairs.Count, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission11_Keep_yourself_busy_Earn_50_coins_in_Draw_lines_game, level.elementsPairs.Count, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission20_Its_time_for_some_brain_exercise_Earn_70_coins_in_the_game_Draw_lines, level.elementsPairs.Count, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission32_Earn_100_coins_in_Draw_lines_game, level.elementsPairs.Count, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission44_Show_us_what_youve_got_Complete_5_rounds_in_a_row_in_the_game_Draw_lines, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission59_Are_you_up_for_the_challenge_Complete_10_rounds_in_a_row_in_the_game_Draw_lines, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission64_Complete_15_rounds_in_a_row_in_the_game_Draw_lines, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission70_Complete_20_rounds_in_a_row_in_the_game_Draw_lines, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission76_Complete_30_rounds_in_a_row_in_the_game_Draw_Lines, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission81_Complete_40_rounds_in_a_row_in_the_game_Draw_Lines, 1, 0);
		}
		HudKontrola.hudKontrola.PodesiNovcice();
		HudKontrola.hudKontrola.PodesiPoene();
		RandomLevelGenerator.Generate(level, levelsManager);
	}

	/// <summary>The cell under the pointer, -1 off the grid.</summary>
	int Polje(){
		Vector3 t = (Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position) / velicinaPolja;
		int kolona = Mathf.RoundToInt(t.x + (levelsManager.numberOfCols - 1) / 2f), red = Mathf.RoundToInt((levelsManager.numberOfRows - 1) / 2f - t.y);
		if(kolona < 0 || kolona >= levelsManager.numberOfCols || red < 0 || red >= levelsManager.numberOfRows){
			return -1;
		}
		return red * levelsManager.numberOfCols + kolona;
	}

	void Oboji(){
		foreach(SpriteRenderer p in polja){
			p.color = Color.white;
		}
		foreach(Level.ElementsPair p in level.elementsPairs){
			foreach(int i in p == crtaSe ? linija : p.drawnPath){
				polja[i].color = new Color(p.color.r, p.color.g, p.color.b, 0.5f);
			}
			polja[p.firstElement.index].color = polja[p.secondElement.index].color = p.color;
		}
	}

	public class Timer {
		bool radio;
		public void Pause(){
			radio = NoviTajmer.tajmerUpaljen;
			NoviTajmer.tajmerUpaljen = false;
		}
		/// <summary>The countdown goes on only if it was running when paused.</summary>
		public void Resume(){
			NoviTajmer.tajmerUpaljen = radio;
		}
	}
}
