/*
 * Builds each mini-game's scene by hand from MiniScena's pieces and plays a round through taps,
 * keys and the messages that the physics engine or Komunikacija would send. MiniScena gives an
 * orthographic main camera at z -10, screens that start off, and box-collider buttons placed in
 * world space so that Host.ClickAt hits them by position. Each test class wires the game's scripts
 * as the scene would before Awake, runs frames or seconds of game time, and checks screens, texts,
 * the time scale and the coins and scores saved in PlayerPrefs. Static fields the games keep are
 * reset before or after a test that changes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>What the mini-games' scenes hold: a camera seeing the buttons, screens, named button colliders.</summary>
static class MiniScena
{
	/// <summary>
	/// Tagged MainCamera so Camera.main finds it; being orthographic at z -10 with no rotation, a
	/// button at world x,y is tapped at that same x,y.
	/// </summary>
	public static Camera Kamera()
	{
		Camera c = new GameObject("Kamera").AddComponent<Camera>();
		c.orthographic = true; c.gameObject.tag = "MainCamera"; c.transform.position = new Vector3(0, 0, -10);
		return c;
	}
	/// <summary>
	/// Screens start inactive; the game's scripts turn them on.
	/// </summary>
	public static GameObject Ekran(string ime) { GameObject e = new GameObject(ime); e.SetActive(false); return e; }
	/// <summary>
	/// The button is parented to its screen so it hides with it, and its world position is set
	/// after parenting, so x and y stay world coordinates; the BoxCollider is what a tap hits.
	/// </summary>
	public static GameObject Dugme(string ime, GameObject ekran, float x, float y)
	{
		GameObject d = new GameObject(ime);
		d.transform.SetParent(ekran.transform);
		d.transform.position = new Vector3(x, y, 0);
		d.AddComponent<BoxCollider>();
		return d;
	}
	public static TextMesh Tekst(string ime) { GameObject t = new GameObject(ime); t.AddComponent<MeshRenderer>(); return t.AddComponent<TextMesh>(); }
}

public class MajmuniTest : Igra
{
	/// <summary>Catch the Cake's scene: the round, its screens (0 tutorial, 1 and 4 the offers, 2 pause, 3 play, 5 end), the monkeys and the edge.</summary>
	internal static kontrolaMajmuni Scena()
	{
		// The screen array is given to kontrolaEkrana before it is filled; the loop below fills
		// that same array object.
		GameObject[] ekrani = new GameObject[6];
		Camera cam = MiniScena.Kamera();
		kontrolaZvukaMajmuni zvuci = new GameObject("Zvuci").AddComponent<kontrolaZvukaMajmuni>();
		// Eight sound objects, each with its own AudioSource; the test checks that sound 0 stops
		// on pause and plays again on resume.
		zvuci.Zvuci = Enumerable.Range(0, 8).Select(i => new GameObject("zvuk" + i)).ToArray();
		foreach (GameObject z in zvuci.Zvuci) z.AddComponent<AudioSource>();
		kontrolaEkrana ekr = new GameObject("EkraniMajmuni").AddComponent<kontrolaEkrana>();
		ekr.ekraniSvi = ekrani;
		GameObject tresenje = new GameObject("Shake");
		for (int i = 0; i < 6; i++) ekrani[i] = MiniScena.Ekran("Ekran" + i);
		TutorijalEkran tut = ekrani[0].AddComponent<TutorijalEkran>();
		tut.HudCamera = cam; tut.upaliEkran = ekr; tut.pustiZvuk = zvuci;
		MiniScena.Dugme("xDugmeTutEkran", ekrani[0], 0, -3);
		// Screens 1 and 4 share one script: prviEkran marks screen 1 as the first offer, both
		// point at screen 4 as the missed-bonus screen, and each gets a Bonus text and a NoDugme
		// at 2,-3.
		foreach (int i in new[] { 1, 4 })
		{
			ReviveEkranMajmuni r = ekrani[i].AddComponent<ReviveEkranMajmuni>();
			r.prviEkran = i == 1; r.missingBonus = ekrani[4]; r.HudCamera = cam; r.ekrani = ekr; r.pustiZvuk = zvuci; r.shakeEfekat = tresenje;
			r.brojKoinaBonus = MiniScena.Dugme("Bonus", ekrani[i], 9, 9).AddComponent<TextMesh>();
			MiniScena.Dugme("NoDugme", ekrani[i], 2, -3);
		}
		PauzaEkranMajmuni p = ekrani[2].AddComponent<PauzaEkranMajmuni>();
		p.HudCamera = cam; p.upaliEkran = ekr; p.zvuci = zvuci; p.shakeEfekat = tresenje; p.Loader = new GameObject("Loader");
		MiniScena.Dugme("ResumeDugme1", ekrani[2], 0, 0);
		MiniScena.Dugme("PauzaDugme", ekrani[3], 3, 7);
		kontrolaMajmuni igra = new GameObject("GamePlay").AddComponent<kontrolaMajmuni>();
		igra.HudCamera = cam; igra.ekrani = ekr; igra.zvuci = zvuci; igra.shakeEfekat = tresenje;
		// The thrower sits at y -6, and all three bullet entries are the same Torta object, so the
		// test finds a thrown cake as Torta(Clone).
		igra.bacac = new GameObject("Bacac").transform; igra.bacac.position = new Vector3(0, -6, 0);
		GameObject torta = new GameObject("Torta");
		torta.AddComponent<KretanjeBanana>();
		igra.metci = new[] { torta, torta, torta };
		// MajmunGore and Granica are found by name in the test, which passes their colliders to
		// the cake's trigger.
		new GameObject("MajmunGore").AddComponent<BoxCollider2D>(); new GameObject("Granica").AddComponent<BoxCollider2D>();
		KrajIgreEkran k = ekrani[5].AddComponent<KrajIgreEkran>();
		k.HudCamera = cam; k.pustiZvuk = zvuci; k.loader = p.Loader;
		k.lastScoreTXT = MiniScena.Tekst("Poslednji"); k.highScoreTXT = MiniScena.Tekst("Najbolji"); k.CoinsScoreTXT = MiniScena.Tekst("KoiniKraj");
		igra.scoreTXT = new GameObject("Score").AddComponent<TextMesh>(); igra.coinsTXT = new GameObject("Coins").AddComponent<TextMesh>();
		GameObject majmun = new GameObject("MajmunDole");
		kretanjeMajmunaDole m = majmun.AddComponent<kretanjeMajmunaDole>();
		// The lower monkey's object serves as its majmun, its bomb sprite and its collider.
		m.majmun = majmun; m.bomba = majmun.AddComponent<SpriteRenderer>(); m.kolMajmun = majmun.AddComponent<BoxCollider2D>();
		return igra;
	}

	[Fact]
	public void TortaPogadjaMajmunaPauzaPonudaIKrajDodajeNovcice()
	{
		kontrolaMajmuni igra = null;
		Host.Scene(() => igra = Scena());
		GameObject[] ekrani = igra.ekrani.ekraniSvi; kontrolaZvukaMajmuni zvuci = igra.zvuci;
		GameObject majmun = GameObject.Find("MajmunDole"); TextMesh bonus = ekrani[4].GetComponent<ReviveEkranMajmuni>().brojKoinaBonus;
		// After the first frame the tutorial is on; its x button at 0,-3 starts play on screen 3,
		// and within a second the lower monkey has moved right.
		Host.Frame();
		Assert.True(ekrani[0].activeSelf);
		Host.ClickAt(new Vector3(0, -3, 0));
		Assert.True(ekrani[3].activeSelf);
		float x = majmun.transform.position.x;
		Host.Run(1f);
		Assert.True(majmun.transform.position.x > x);

		// A tap at 0,4 throws a cake, and one frame later the clone has risen above the thrower's
		// -6.
		Host.ClickAt(new Vector3(0, 4, 0));
		GameObject bacena = GameObject.Find("Torta(Clone)");
		Host.Frame();
		Assert.True(bacena.transform.position.y > -6);
		// The physics engine's part: the flying cake's trigger meets the upper monkey.
		bacena.SendMessage("OnTriggerEnter2D", GameObject.Find("MajmunGore").GetComponent<Collider2D>());
		// One frame after the hit the clone is gone, and the texts show 2 points and 1 coin.
		Host.Frame();
		Assert.Null(GameObject.Find("Torta(Clone)"));
		Assert.Equal("2", igra.scoreTXT.text);
		Assert.Equal("1", igra.coinsTXT.text);

		// The pause button at 3,7 opens screen 2, stops sound 0 and keeps the monkey still through
		// a second of game time; Resume at the origin brings play and sound back.
		Host.ClickAt(new Vector3(3, 7, 0));
		Assert.True(ekrani[2].activeSelf);
		Assert.False(zvuci.Zvuci[0].GetComponent<AudioSource>().isPlaying);
		x = majmun.transform.position.x;
		Host.Run(1f);
		Assert.Equal(x, majmun.transform.position.x);
		Host.ClickAt(Vector3.zero);
		Assert.True(ekrani[3].activeSelf);
		Assert.True(zvuci.Zvuci[0].GetComponent<AudioSource>().isPlaying);
		// Escape opens the pause, and one more Escape closes it: the round goes on.
		Host.Key(KeyCode.Escape);
		Assert.True(ekrani[2].activeSelf);
		// The frame after the second Escape comes before the checks of the play screen and the
		// static pauza flag.
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.True(ekrani[3].activeSelf);
		Assert.False(kontrolaMajmuni.pauza);

		// A cake past both monkeys ends the round: the double-coins offer, then the bonus it would miss.
		Host.ClickAt(new Vector3(0, 4, 0));
		GameObject.Find("Torta(Clone)").SendMessage("OnTriggerEnter2D", GameObject.Find("Granica").GetComponent<Collider2D>());
		Host.Frame();
		Assert.True(ekrani[1].activeSelf);
		// NoDugme at 2,-3 on the first offer opens screen 4 with the +2 it would miss; the video
		// report sent to EkraniMajmuni goes on to the end screen, which shows 2 coins and saves 2
		// coins and a score of 2.
		Host.ClickAt(new Vector3(2, -3, 0));
		Assert.True(ekrani[4].activeSelf);
		Assert.Equal("+2", bonus.text);
		GameObject.Find("EkraniMajmuni").SendMessage("OdgledaoVideoMajmuni");
		Assert.True(ekrani[5].activeSelf);
		Assert.Equal("2", ekrani[5].GetComponent<KrajIgreEkran>().CoinsScoreTXT.text);
		Assert.Equal(2, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2, PlayerPrefs.GetInt("ScoreMajmuni"));
	}
}

public class DrawLinesTest : Igra
{
	/// <summary>
	/// Checks that a level is a full solution on a grid of kolone columns: each pair's path starts
	/// on its first element and ends on its second, each step moves to a neighbouring cell (index /
	/// kolone is the row, index % kolone the column), and every cell is covered exactly once.
	/// </summary>
	static void ProveriMrezu(Level level, int redovi, int kolone)
	{
		int[] pokriveno = new int[redovi * kolone];
		foreach (Level.ElementsPair p in level.elementsPairs)
		{
			Assert.Equal(p.firstElement.index, p.helpPath[0]);
			Assert.Equal(p.secondElement.index, p.helpPath[p.helpPath.Count - 1]);
			for (int i = 0; i < p.helpPath.Count; i++)
			{
				pokriveno[p.helpPath[i]]++;
				// For i = 0 the previous index is clamped to the same cell, so the distance must
				// be 0; after that it must be 1. With 5 columns, 7 to 12 is row 1 to row 2 in
				// column 2: distance 1.
				int a = p.helpPath[Math.Max(i - 1, 0)], b = p.helpPath[i];
				Assert.Equal(i > 0 ? 1 : 0, Math.Abs(a / kolone - b / kolone) + Math.Abs(a % kolone - b % kolone));
			}
		}
		Assert.All(pokriveno, c => Assert.Equal(1, c));
	}

	/// <summary>A finger draws each pair of the level along the cells that join it; gives the pairs drawn.</summary>
	internal static List<Level.ElementsPair> Nacrtaj(GameManager igra)
	{
		// Cells are found as GameManager children named Polje plus the index, and their world
		// positions are turned into screen points by the main camera.
		Func<int, Vector3> polje = i => Camera.main.WorldToScreenPoint(igra.transform.Find("Polje" + i).position);
		// The pairs are copied first, so the loop and the returned list keep the pairs drawn even
		// after the level lays out new ones.
		var parovi = igra.level.elementsPairs.ToList();
		foreach (Level.ElementsPair p in parovi)
		{
			// Down on the first cell, a move over each inner cell and up on the last; a two-cell
			// path gets no moves at all.
			Host.MouseDown(polje(p.helpPath[0]));
			foreach (int i in p.helpPath.Skip(1).SkipLast(1)) Host.MouseMove(polje(i));
			Host.MouseUp(polje(p.helpPath.Last()));
		}
		return parovi;
	}

	[Fact]
	public void NacrtanNivoDajePoeneINovcicePaTajmerIsticeUPonuduIVideoDoKraja()
	{
		// Statics carried between runs are set first: the timer's seconds and running flag, and
		// SelectLevelManualy's coins, points, round count and video flag.
		NoviTajmer.sekundeDoKraja = 13f; NoviTajmer.tajmerUpaljen = false;
		SelectLevelManualy.brojOsvojenihNovcica = SelectLevelManualy.brojOsvojenihPoena = SelectLevelManualy.partijaPoRedu = 0; SelectLevelManualy.odgledaoVideoDrawLines = false;
		GameManager igra = null; UIEvents ui = null; GameObject hud = null, pocetni = null, revive = null, kraj = null, pauza = null;
		Host.Scene(() =>
		{
			Camera cam = MiniScena.Kamera();
			hud = new GameObject("HUD");
			HudKontrola h = hud.AddComponent<HudKontrola>();
			h.novciciTxt = new GameObject("Novcici").AddComponent<Text>(); h.poeniTxt = new GameObject("Poeni").AddComponent<Text>();
			// tajmerTXT and LoaderSkale are bare named objects; the test itself finds tajmerTXT by
			// name.
			new GameObject("tajmerTXT").AddComponent<TextMesh>();
			new GameObject("LoaderSkale");
			igra = new GameObject("GameManager").AddComponent<GameManager>();
			NoviTajmer t = new GameObject("Tajmer").AddComponent<NoviTajmer>();
			t.pocetniObjekat = pocetni = new GameObject("TapToStart");
			t.revievEkran = revive = MiniScena.Ekran("Revive"); t.krajEkran = kraj = MiniScena.Ekran("Kraj");
			t.poginuoZvuk = t.gameObject.AddComponent<AudioSource>();
			SelectLevelManualy s = new GameObject("SelectLevelManualy").AddComponent<SelectLevelManualy>();
			s.reviveEkrani = new[] { revive }; s.krajEkran = kraj;
			KrajIgriceDrawLines k = kraj.AddComponent<KrajIgriceDrawLines>();
			k.hudCamera = cam; k.KlikZvuk = t.poginuoZvuk; k.loader = new GameObject("Loader");
			k.novcicTxt = MiniScena.Tekst("KoiniKraj"); k.scoreTxt = MiniScena.Tekst("ScoreKraj"); k.highscoreTxt = MiniScena.Tekst("Najbolji");
			k.pauseDugme = new GameObject("PauseDugme"); k.pauseDugme.AddComponent<Button>();
			ui = new GameObject("UIEvents").AddComponent<UIEvents>();
			ui.HUD = hud; ui.pauza = pauza = MiniScena.Ekran("Pauza");
			PauseDrawLines p = pauza.AddComponent<PauseDrawLines>();
			p.KlikZvuk = pauza.AddComponent<AudioSource>(); p.HUD = hud; p.HUDCamera = cam; p.loader = new GameObject("Loader"); p.eventsSkripta = ui;
			MiniScena.Dugme("ResumeDugme", pauza, 0, 0);
		});
		Host.Frame();
		// The first frame lays out a 5×5 level that is a full grid; the timer text reads 15, and a
		// tap anywhere hides TapToStart.
		ProveriMrezu(igra.level, 5, 5);
		TextMesh tajmer = GameObject.Find("tajmerTXT").GetComponent<TextMesh>();
		Assert.Equal("15", tajmer.text);
		Host.Click(new Vector3(100, 100, 0));
		Assert.False(pocetni.activeSelf);

		// Each pair drawn: the level gives a point and a coin a pair, and the next one is laid out.
		var parovi = Nacrtaj(igra);
		// One full drawing gives one point and one coin per pair, counts one round, shows the
		// points in the HUD and lays out a new level that is again a full grid.
		Assert.Equal(parovi.Count, SelectLevelManualy.brojOsvojenihPoena);
		Assert.Equal(parovi.Count, SelectLevelManualy.brojOsvojenihNovcica);
		Assert.Equal(1, SelectLevelManualy.partijaPoRedu);
		Assert.Equal(parovi.Count.ToString(), hud.GetComponent<HudKontrola>().poeniTxt.text);
		Assert.DoesNotContain(parovi[0], igra.level.elementsPairs);
		ProveriMrezu(igra.level, 5, 5);
		// After 5 s the pause sets the time scale to 0; since Host.Run counts game time, plain
		// frames are used, and the timer text must not change.
		Host.Run(5f);
		string prePauze = tajmer.text;
		ui.PauseGameButtonEvent();
		Assert.Equal(0f, Time.timeScale);
		for (int i = 0; i < 150; i++) Host.Frame(); // Host.Run counts game time, which stands still now
		Assert.Equal(prePauze, tajmer.text);
		// Resume at the origin restores time scale 1, the HUD and GameManager.isRunning.
		Host.ClickAt(Vector3.zero);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(hud.activeSelf);
		Assert.True(GameManager.isRunning);

		// 11 more seconds run out the timer: the revive offer shows, the HUD hides and the game
		// stops.
		Host.Run(11f);
		Assert.True(revive.activeSelf);
		Assert.False(hud.activeSelf);
		Assert.False(GameManager.isRunning);
		// The video report reaches SelectLevelManualy by message and moves from the offer to the
		// end screen; one frame later it shows and saves doubled coins and the points as score,
		// and the video flag is clear. With 4 pairs drawn that is 8 coins and a score of 4.
		GameObject.Find("SelectLevelManualy").SendMessage("OdgledaoVideoDrawLines");
		Assert.False(revive.activeSelf);
		Assert.True(kraj.activeSelf);
		Host.Frame();
		Assert.Equal((2 * parovi.Count).ToString(), kraj.GetComponent<KrajIgriceDrawLines>().novcicTxt.text);
		Assert.Equal(2 * parovi.Count, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(parovi.Count, PlayerPrefs.GetInt("scoreDrawLines"));
		Assert.False(SelectLevelManualy.odgledaoVideoDrawLines);
		// Cleared again so that the next test starts from zero.
		SelectLevelManualy.brojOsvojenihNovcica = SelectLevelManualy.brojOsvojenihPoena = SelectLevelManualy.partijaPoRedu = 0;
	}

	[Fact]
	public void GeneratorUvekPokrivaSvakoPoljeTacnoJednimPutem()
	{
		// Thirty levels cycle rows 4 to 7 (4 + n % 4) and columns 3 to 7 (3 + n % 5); the pattern
		// repeats every 20, so all 20 sizes appear. For n = 9 that is 5 rows by 7 columns.
		for (int n = 0; n < 30; n++)
		{
			Level level = new Level();
			LevelsManager m = new LevelsManager { numberOfRows = 4 + n % 4, numberOfCols = 3 + n % 5 };
			RandomLevelGenerator.Generate(level, m);
			ProveriMrezu(level, m.numberOfRows, m.numberOfCols);
		}
	}
}

public class TapTheColorTest : Igra
{
	GameObject hud, pauza, loader, tutorijal, ponuda, kraj;

	void Gradi()
	{
		// Builds scene 8: a pause screen with Resume, Restart, Exit and a sound toggle whose Off
		// child is its off label; a HUD with the pause button at 3,7; and two
		// PodesiNaPocetkuTapTheColor objects, one holding the HUD and pause, the other the
		// tutorial, the double-coins offer and the end screen with its own Restart at 2,-6.
		MiniScena.Kamera();
		pauza = MiniScena.Ekran("Pauza");
		PauseScript p = pauza.AddComponent<PauseScript>();
		p.KlikZvuk = pauza.AddComponent<AudioSource>(); p.loader = loader = MiniScena.Ekran("Loader");
		MiniScena.Dugme("ResumeDugme", pauza, 0, 0); MiniScena.Dugme("RestartDugme", pauza, 0, -2); MiniScena.Dugme("ExitDugme", pauza, 0, -4);
		GameObject zvuk = MiniScena.Dugme("SoundOnOffDugme", pauza, 0, 2);
		new GameObject("On").transform.SetParent(zvuk.transform);
		GameObject off = new GameObject("Off"); off.transform.SetParent(zvuk.transform);
		zvuk.AddComponent<MiniGamesSoundButton>().SoundOFFLabel = off;
		hud = new GameObject("HUD");
		hud.AddComponent<HudSkripta>().dugme = hud.AddComponent<AudioSource>();
		MiniScena.Dugme("PauzaDugme", hud, 3, 7);
		p.HUD = hud;
		// Each PodesiNaPocetkuTapTheColor object gets only the fields for its part; the test sends
		// the video report to HolderTapTheColor by name.
		PodesiNaPocetkuTapTheColor kobe = new GameObject("kobeGlavni").AddComponent<PodesiNaPocetkuTapTheColor>();
		kobe.HUD = hud; kobe.pauza = pauza;
		PodesiNaPocetkuTapTheColor holder = new GameObject("HolderTapTheColor").AddComponent<PodesiNaPocetkuTapTheColor>();
		holder.tutorijal = tutorijal = MiniScena.Ekran("Tutorijal");
		holder.reviveEkrani = new[] { ponuda = MiniScena.Ekran("Ponuda") };
		KrajIgrice k = (holder.krajEkran = kraj = MiniScena.Ekran("Kraj")).AddComponent<KrajIgrice>();
		k.KlikZvuk = p.KlikZvuk; k.loader = loader;
		MiniScena.Dugme("RestartDugme", kraj, 2, -6);
	}

	[Fact]
	public void PauzaNastavakZvukRestartIIzlaz()
	{
		// prikazaoTut is cleared so the tutorial shows on this first load; registering scene 8
		// with Gradi lets a Restart reload build the scene again.
		PodesiNaPocetkuTapTheColor.prikazaoTut = false;
		Host.RegisterScene(8, "8.TapTheColor", Gradi);
		SceneManager.LoadScene(8);
		Host.Frame(); Host.Frame();
		Assert.True(tutorijal.activeSelf);
		Vector3 pauzaDugme = new Vector3(3, 7, 0);
		// The pause button sets the time scale to 0 and swaps the HUD for the pause screen.
		Host.ClickAt(pauzaDugme);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pauza.activeSelf);
		Assert.False(hud.activeSelf);
		// The sound toggle at 0,2 flips MuzikaOn between 2 with listener volume 0 and 1 with
		// volume 1.
		Host.ClickAt(new Vector3(0, 2, 0));
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Host.ClickAt(new Vector3(0, 2, 0));
		Assert.Equal(1, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(1f, AudioListener.volume);
		Host.ClickAt(Vector3.zero);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(hud.activeSelf);
		Assert.False(pauza.activeSelf);

		// Escape closes the pause screen without touching the time scale: Odpauziraj lets time run.
		Host.ClickAt(pauzaDugme);
		Host.Key(KeyCode.Escape);
		Assert.False(pauza.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		Host.ClickAt(pauzaDugme);
		// Restart at 0,-2 reloads scene 8, and the tutorial does not come back after the first
		// load.
		Host.ClickAt(new Vector3(0, -2, 0));
		Host.Frame();
		Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
		Assert.False(tutorijal.activeSelf);

		// The round ends on the double-coins offer; the watched video skips to the end screen, whose Restart plays again.
		Konstante.brojacPartijaMiniGames = 0;
		ponuda.SetActive(true);
		GameObject.Find("HolderTapTheColor").SendMessage("OdgledaoTapTheColorVideo");
		Host.Frame();
		Assert.False(ponuda.activeSelf);
		Assert.Equal(1, Konstante.brojacPartijaMiniGames);
		// The end screen's Restart at 2,-6 reloads the scene; Exit at 0,-4 from the pause then
		// turns on the loader with the time scale back at 1.
		Host.ClickAt(new Vector3(2, -6, 0));
		Host.Frame();
		Assert.False(kraj.activeSelf);
		Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
		Host.ClickAt(pauzaDugme);
		Host.ClickAt(new Vector3(0, -4, 0));
		Assert.True(loader.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}
}

public class BojankeTest : Igra
{
	[Fact]
	public void StranaIzBibliotekeDeljenjeISlikaUSobi()
	{
		// The 500 saved coins show on the coin text after the first frame; textureNum and
		// nextImage are ScreensControl statics reset first.
		PlayerPrefs.SetInt("brojKoina", 500);
		ScreensControl.textureNum = 0; ScreensControl.nextImage = false;
		ScreensControl ekrani = null; TextMesh koini = null; Transform nazad = null, fejsbuk = null;
		GameObject[] s = new GameObject[5];
		Material platno = new Material((Shader)null), deljenje = new Material((Shader)null);
		Host.Scene(() =>
		{
			Camera cam = MiniScena.Kamera();
			SoundControl zvuci = new GameObject("Sounds").AddComponent<SoundControl>();
			zvuci.zvuci = Enumerable.Range(0, 5).Select(i => zvuci.gameObject.AddComponent<AudioSource>()).ToArray();
			for (int i = 0; i < 5; i++) s[i] = MiniScena.Ekran("Ekran" + i);
			ekrani = new GameObject("ScreensControl").AddComponent<ScreensControl>();
			ekrani.screens = s; ekrani.mainCam = cam; ekrani.rtMat = new Material((Shader)null);
			ekrani.bigRT = new RenderTexture(8, 8, 0); ekrani.smallRT = new RenderTexture(4, 4, 0);
			ekrani.coinsNum = new[] { koini = new GameObject("Koini").AddComponent<TextMesh>() }; ekrani.coinsNumUI = new Text[0];
			// The library holds a single page button at -3,0 with price 0; a tap on it opens the
			// paint screen with the texture named 2 on the canvas material.
			PodesiPaintBox k = MiniScena.Dugme("Strana2", s[0], -3, 0).AddComponent<PodesiPaintBox>();
			k.pozadinaObjekat = k.cenaObjekat = k.levelObjekat = new GameObject("Oznake"); k.glavnaSlika = k.gameObject.AddComponent<RawImage>();
			ekrani.kutije = new[] { k }; ekrani.cene = new[] { 0 }; ekrani.HudCamera = cam;
			ekrani.paintControl = new GameObject("PaintPlane").AddComponent<PaintControlLogic>();
			ekrani.paintControl.paintMat = platno;
			PaintScreen ps = s[1].AddComponent<PaintScreen>();
			ps.HudCamera = cam; ps.screenControl = ekrani; ps.paintMat = platno;
			MiniScena.Dugme("DoneButton", s[1], 4, 7);
			ShareScreen sh = s[2].AddComponent<ShareScreen>();
			sh.HudCamera = cam; sh.sharePlaneMat = deljenje; sh.screenControl = ekrani;
			// All share buttons sit at the origin, so Back is tapped by its own position, and for
			// Facebook only its hidden state is checked.
			sh.Buttons = new[] { "BackButton", "FaceShareButton", "TwitterShareButton", "InstagramButton", "SaveShareButton" }
				.Select(ime => MiniScena.Dugme(ime, s[2], 0, 0).transform).ToArray();
			nazad = sh.Buttons[0]; fejsbuk = sh.Buttons[1];
			ZaRoomDecorEkran z = s[3].AddComponent<ZaRoomDecorEkran>();
			z.HudCamera = cam; z.paintScreen = ps;
			MiniScena.Dugme("CeloDugmeButton", s[3], 0, 0); MiniScena.Dugme("tapToContinue", s[3], 0, -5);
			CommunicationColoringPages c = new GameObject("CommunicationColoringPages").AddComponent<CommunicationColoringPages>();
			c.redosledSlika = new[] { 2, 0, 1 }; c.screensControl = ekrani;
		});
		Host.Frame();
		Assert.True(s[0].activeSelf);
		Assert.Equal("500", koini.text);

		// The library's free page 2, opened by a tap.
		Host.ClickAt(new Vector3(-3, 0, 0));
		Assert.True(s[1].activeSelf);
		Assert.Equal("2", platno.mainTexture.name);

		// Done at 4,7 saves the picture as Finished/Photo2.png under the test folder and opens
		// screen 3; tap to continue at 0,-5 then opens the share screen with the picture on its
		// plane and Facebook hidden.
		Host.ClickAt(new Vector3(4, 7, 0));
		Assert.True(s[3].activeSelf);
		string slika = Path.Combine(folder, "Finished", "Photo2.png");
		Assert.True(File.Exists(slika));
		Host.ClickAt(new Vector3(0, -5, 0));
		Assert.True(s[2].activeSelf);
		Assert.NotNull(deljenje.mainTexture);
		Assert.False(fejsbuk.gameObject.activeSelf);
		Host.ClickAt(nazad.position);
		Assert.True(s[1].activeSelf);

		// From the paint screen again, Done then the whole-screen button at the origin save the
		// picture's path for the console, set the loader's next scene to 2 and load scene 1;
		// Replace lets the saved forward slashes match Path.Combine on any OS.
		Host.ClickAt(new Vector3(4, 7, 0));
		Host.ClickAt(Vector3.zero);
		Assert.Equal(slika, PlayerPrefs.GetString("PutanjaSlikeZaKonzolu").Replace('/', Path.DirectorySeparatorChar));
		Assert.Equal(2, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}
}

public class MiniIgriceMeniTest : Igra
{
	[Fact]
	public void IgraPaliSvojuScenuAUmornomLjubimcuIzlaziDijalog()
	{
		// With umoranJe set, the game button opens the tired dialog instead of loading the game's
		// scene.
		Konstante.umoranJe = true;
		GameObject umoran = null; Text ime = null;
		Host.Scene(() =>
		{
			Camera cam = MiniScena.Kamera();
			KontrolaZvuka zvuk = new GameObject("Zvuk").AddComponent<KontrolaZvuka>();
			zvuk.sviZvuci = new[] { new KontrolaZvuka.Zvuci() };
			// The main scene's flow and pet animations, disabled: their Start sets up the whole main scene.
			KontrolaProtokaKrozEkrane protok = new GameObject("KontrolaProtokaKrozEkrane").AddComponent<KontrolaProtokaKrozEkrane>();
			KontrolaAnimacija anim = protok.animacije = new GameObject("Animacije").AddComponent<KontrolaAnimacija>();
			protok.enabled = anim.enabled = false;
			anim.pustiZvuk = protok.kojiZvuk = zvuk; anim.objekatZaSlushanje = new GameObject("Slusanje");
			protok.dijalozi = new GameObject("Dijalozi").AddComponent<KontrolaDijaloga>();
			// Ten dialogs, the tired one at index 9, with its close button at 4,6.
			protok.dijalozi.dijalozi = Enumerable.Range(0, 10).Select(i => MiniScena.Ekran("Dijalog" + i)).ToArray();
			umoran = protok.dijalozi.dijalozi[9];
			ToTiredDijalog t = umoran.AddComponent<ToTiredDijalog>();
			t.HudCamera = cam; t.kontrolaZvuka = zvuk; t.kontrolaProtoka = protok;
			MiniScena.Dugme("xDugmeToTired", umoran, 4, 6);
			GameObject meni = new GameObject("MiniGames");
			MiniGamesScreenController m = meni.AddComponent<MiniGamesScreenController>();
			m.HudCamera = cam; m.kontrolaZvuka = zvuk; m.kontrolaProtoka = protok;
			m.xmlparser = meni.AddComponent<xmlParserKojiVracaTekst>();
			m.canvasScroll = new GameObject("Scroll"); m.canvasScroll.AddComponent<Canvas>();
			// One game entry, scene 6 with text number 5; after the first frame its name reads
			// Interface text 5.
			m.sveIgre = new[] { new MiniGamesScreenController.SveIgrePodesavanje { kojaScena = 6, xmlBroj = 5,
				ikonica = meni.AddComponent<Image>(), imeIgreLok = ime = new GameObject("Ime").AddComponent<Text>() } };
			MiniScena.Dugme("MiniGamesDugme1", meni, 0, 0);
		});
		Host.Frame();
		Assert.Equal("Interface text 5", ime.text);
		// With the pet tired, the tap opens dialog 9 and sets dialogActive while scene 0 stays;
		// closing it clears the flag. Once the pet is not tired, the same tap loads scene 6 and
		// sets izMiniIgrica.
		Host.ClickAt(Vector3.zero);
		Host.Run(0.2f);
		Assert.True(umoran.activeSelf);
		Assert.True(Konstante.dialogActive);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Host.ClickAt(new Vector3(4, 6, 0));
		Assert.False(umoran.activeSelf);
		Assert.False(Konstante.dialogActive);

		Konstante.umoranJe = false;
		Host.ClickAt(Vector3.zero);
		Host.Run(0.2f);
		Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
		Assert.True(Konstante.izMiniIgrica);
		// Both flags are cleared so that later tests do not start as if coming from a mini-game.
		Konstante.izMiniIgrica = Konstante.odigraoMiniIgricu = false;
	}
}

public class ClashOfPetsTest : Igra
{
	[Fact]
	public void SkokPreskaceUdaracZavrsavaRekordIDupliNovcici()
	{
		// Video ads are marked available and the mini-game round counter is zeroed before the
		// scene loads.
		Konstante.imaVideoReklame = true; Konstante.brojacPartijaMiniGames = 0;
		KontrolaWatchOut k = null; Komunikacija kom = null; XMLWatchOut xml = null;
		GameObject[] d = new GameObject[4];
		GameObject tut = null, hud = null, pauza = null, revive = null, revive2 = null, kraj = null;
		Host.RegisterScene(6, "6.WatchOut", () =>
		{
			Camera cam = MiniScena.Kamera();
			kom = new GameObject("Komunikacija").AddComponent<Komunikacija>();
			kom.enabled = false; // the native side's bridge: its Start talks to the app
			kom.gplaySkripta = new GameObject("GooglePlay").AddComponent<GPlaySkripta>();
			// Kontrola starts off; the explanation object holds it in its Kontrola field.
			GameObject kontrola = new GameObject("Kontrola"); kontrola.SetActive(false);
			k = kontrola.AddComponent<KontrolaWatchOut>();
			k.NovcicSound = k.GameOver = k.Jump = k.dugme = kontrola.AddComponent<AudioSource>();
			k.Brojka = MiniScena.Tekst("Brojka"); k.BrojkaCoins = MiniScena.Tekst("Koini"); k.BrojkaCoinsFinal = MiniScena.Tekst("KoiniKraj");
			k.ScoreText = MiniScena.Tekst("Score"); k.HighscoreText = MiniScena.Tekst("Highscore");
			k.Levo = new GameObject("Levo").transform;
			k.Desno = new GameObject("Desno").transform;
			k.Desno.SetParent(new GameObject("DesnaStrana").transform);
			k.Desno.parent.rotation = Quaternion.Euler(0, 180, 0); // runs in from the right
			// Four runners, big and small on each side: the left pair under Levo, the right pair
			// under the turned Desno; the small ones (odd indices) carry TriggerMali with its
			// effect.
			string[] imena = { "LevoVeliki", "LevoMali", "DesnoVeliki", "DesnoMali" };
			for (int i = 0; i < 4; i++)
			{
				d[i] = new GameObject(imena[i]);
				d[i].transform.SetParent(i < 2 ? k.Levo : k.Desno);
				d[i].AddComponent<Animation>(); d[i].AddComponent<BoxCollider>(); d[i].AddComponent<ZavrshioSkok>();
				if (i % 2 == 1) d[i].AddComponent<TriggerMali>().Efekat = new GameObject("Efekat");
			}
			k.Delovi = d; k.Levo1 = d[0]; k.Levo2 = d[1]; k.Desno1 = d[2]; k.Desno2 = d[3];
			k.leviAnimatorVeliki = d[0].AddComponent<Animator>(); k.leviAnimatorMali = d[1].AddComponent<Animator>();
			k.desniAnimatorVeliki = d[2].AddComponent<Animator>(); k.desniAnimatorMali = d[3].AddComponent<Animator>();
			k.novcic = new GameObject("Novcic"); new GameObject("Zvezda").transform.SetParent(k.novcic.transform);
			k.zvezdice = new GameObject("HolderZaZvezdiceWatchOut");
			new GameObject("Eksplozija").transform.SetParent(new GameObject("PustiEfekat").AddComponent<PustiEfekat>().transform);
			k.HUD = hud = new GameObject("HUD");
			MiniScena.Dugme("PauzaDugme", hud, 3, 7);
			k.PauzaEkran = pauza = MiniScena.Ekran("Pauza");
			PauseScript p = pauza.AddComponent<PauseScript>();
			p.HUD = hud; p.KlikZvuk = k.dugme; p.loader = new GameObject("Loader");
			MiniScena.Dugme("ResumeDugme", pauza, 0, 0);
			k.KrajEkran = kraj = MiniScena.Ekran("Kraj");
			k.revivveEkran = revive = MiniScena.Ekran("Revive");
			k.revivveEkran2 = revive2 = MiniScena.Ekran("Revive2");
			ReviveEkranWatchOut r = revive.AddComponent<ReviveEkranWatchOut>();
			r.HudCamera = cam; r.kontrola = k; r.missingBonus = revive2;
			MiniScena.Dugme("NoDugme", revive, 2, -3);
			ReviveEkranWatchOut2 r2 = revive2.AddComponent<ReviveEkranWatchOut2>();
			r2.HudCamera = cam; r2.kontrola = k; r2.krajIgreEkran = kraj; r2.brojKoinaBonus = MiniScena.Tekst("Bonus");
			MiniScena.Dugme("YesDugme", revive2, -2, -3);
			tut = new GameObject("Objasnjenje");
			ObjasnjenjeWatch o = tut.AddComponent<ObjasnjenjeWatch>();
			o.Kontrola = kontrola; o.Sredina = new GameObject("Sredina");
			o.Levo = MiniScena.Ekran("TutLevo"); o.Desno = MiniScena.Ekran("TutDesno"); o.Tap = MiniScena.Ekran("TutTap");
			xml = new GameObject("XML").AddComponent<XMLWatchOut>();
			xml.Tekstovi = Enumerable.Range(0, 14).Select(i => MiniScena.Tekst("Tekst" + i)).ToArray();
		});
		SceneManager.LoadScene(6);
		Host.Frame(); Host.Frame();
		// After two frames the 14 texts are filled, and text 3 reads Score.
		Assert.Equal("Score", xml.Tekstovi[3].text);
		for (int i = 0; i < 4; i++) Host.Click(Vector3.zero); // the first game's explanation, tap by tap
		Assert.False(tut.activeSelf);
		Host.Frame();
		// The test follows whichever left runner is active in this round.
		GameObject levi = d[0].activeSelf ? d[0] : d[1];

		// The pause button stops the runners until Resume.
		Host.ClickAt(new Vector3(3, 7, 0));
		Assert.True(pauza.activeSelf);
		Assert.False(hud.activeSelf);
		float x = levi.transform.position.x;
		Host.Run(1f);
		Assert.Equal(x, levi.transform.position.x);
		Host.ClickAt(Vector3.zero);
		Assert.True(hud.activeSelf);

		// A tap on the left half just before they meet: the left one jumps over, 2 points.
		Host.Run(3f);
		Host.ClickAt(new Vector3(-3, -3, 0));
		// The tap on the left half plays Skok on the left runner; 0.6 s later it is past the right
		// runner and the count shows 2. Hop is called by hand in place of the animation event that
		// ends the jump.
		Assert.Equal("Skok", levi.GetComponent<Animation>().LastPlayed);
		Host.Run(0.6f);
		Assert.True(levi.transform.position.x > (d[2].activeSelf ? d[2] : d[3]).transform.position.x);
		Assert.Equal("2", k.Brojka.text);
		levi.GetComponent<ZavrshioSkok>().Hop(); // the jump's animation event
		Host.Run(0.6f);

		// No tap: when they meet, the small one's trigger meets the big one and the round ends.
		Host.Run(3.3f);
		GameObject mali = d[1].activeSelf ? d[1] : d[3];
		// The trigger message ends the round: the HUD hides, score, coins and high score of 2 are
		// saved, and the revive offer shows. No at 2,-3 opens the bonus screen showing 4, Yes at
		// -2,-3 asks the app for a video, and the report through Komunikacija opens the end screen
		// with coins doubled to 4.
		mali.SendMessage("OnTriggerEnter", (d[0].activeSelf ? d[0] : d[2]).GetComponent<Collider>());
		Assert.False(hud.activeSelf);
		Assert.Equal("2", k.ScoreText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2, PlayerPrefs.GetInt("HighScoreWatch"));
		Assert.True(revive.activeSelf);
		Host.ClickAt(new Vector3(2, -3, 0));
		Assert.True(revive2.activeSelf);
		Assert.Equal("4", revive2.GetComponent<ReviveEkranWatchOut2>().brojKoinaBonus.text);
		Host.ClickAt(new Vector3(-2, -3, 0));
		Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("PustiVideoReklame"));
		kom.OdgledaoVideoReklame("");
		Assert.True(kraj.activeSelf);
		Assert.Equal("4", k.BrojkaCoinsFinal.text);
		Assert.Equal(4, PlayerPrefs.GetInt("brojKoina"));
		// The statics that the video path changed are put back.
		Konstante.pustenVideoIzMiniIgrica = false; Konstante.moguNotifikacije = true;
	}
}

public class ConnectTest : Igra
{
	[Fact]
	public void KrajPrikazujePoeneIDodajeNovciceUzVideoDupli()
	{
		// 10 coins are saved before the round, and the end screen adds to them.
		PlayerPrefs.SetInt("brojKoina", 10);
		LevelManager igra = null; xmlParserConnect xml = null; GameObject kraj = null, loader = null; KrajIgriceConnect k = null;
		Host.Scene(() =>
		{
			Camera cam = MiniScena.Kamera();
			igra = new GameObject("LevelManager").AddComponent<LevelManager>();
			xml = new GameObject("XML").AddComponent<xmlParserConnect>();
			xml.Tekstovi = Enumerable.Range(0, 12).Select(i => MiniScena.Tekst("Tekst" + i)).ToArray();
			k = (kraj = MiniScena.Ekran("MenuFailed")).AddComponent<KrajIgriceConnect>();
			k.smashCamera = cam; k.KlikZvuk = kraj.AddComponent<AudioSource>(); k.loader = loader = MiniScena.Ekran("Loader");
			k.brojKoina = MiniScena.Tekst("Koini"); k.score = MiniScena.Tekst("Score"); k.highScore = MiniScena.Tekst("Najbolji");
			MiniScena.Dugme("QuitDugme", kraj, 0, -4);
		});
		// The first frame fills the eight goal descriptions and the mini-game texts.
		Host.Frame();
		Assert.Equal("Juicy Splash goal 1", igra.targetDiscriptions[0]);
		Assert.Equal("Juicy Splash goal 8", igra.targetDiscriptions[7]);
		Assert.Equal("Mini-game text 75", xml.Tekstovi[0].text);

		// The round is lost with 120 points and 5 coins won: the board brings up its end screen.
		LevelManager.GlobalScore = 120; igra.CoinsWon = 5;
		kraj.SetActive(true);
		Host.Frame();
		Assert.Equal("120", k.score.text);
		Assert.Equal("120", k.highScore.text);
		Assert.Equal("5", k.brojKoina.text);
		Assert.Equal(15, PlayerPrefs.GetInt("brojKoina"));
		kraj.SendMessage("OdgledaoVideoConncet"); // Komunikacija, after the double-coins video in scene 4
		Assert.Equal("10", k.brojKoina.text);
		Assert.Equal(20, PlayerPrefs.GetInt("brojKoina"));
		// Quit at 0,-4 turns on the loader, and hiding the end screen sets the static GlobalScore
		// back to 0.
		Host.ClickAt(new Vector3(0, -4, 0));
		Assert.True(loader.activeSelf);
		kraj.SetActive(false);
		Assert.Equal(0, LevelManager.GlobalScore);
	}
}
