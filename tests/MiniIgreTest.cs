using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>What the mini-games' scenes hold: a camera seeing the buttons, screens, named button colliders.</summary>
static class MiniScena
{
	public static Camera Kamera()
	{
		Camera c = new GameObject("Kamera").AddComponent<Camera>();
		c.orthographic = true; c.gameObject.tag = "MainCamera"; c.transform.position = new Vector3(0, 0, -10);
		return c;
	}
	public static GameObject Ekran(string ime) { GameObject e = new GameObject(ime); e.SetActive(false); return e; }
	public static GameObject Dugme(string ime, GameObject ekran, float x, float y)
	{
		GameObject d = new GameObject(ime);
		d.transform.SetParent(ekran.transform);
		d.transform.position = new Vector3(x, y, 0);
		d.AddComponent<BoxCollider>();
		return d;
	}
}

public class MajmuniTest : Igra
{
	[Fact]
	public void TortaPogadjaMajmunaPauzaIPonudaDuplihNovcica()
	{
		kontrolaMajmuni igra = null; kontrolaZvukaMajmuni zvuci = null; GameObject majmun = null; TextMesh bonus = null;
		GameObject[] ekrani = new GameObject[6];
		Host.Scene(() =>
		{
			Camera cam = MiniScena.Kamera();
			zvuci = new GameObject("Zvuci").AddComponent<kontrolaZvukaMajmuni>();
			zvuci.Zvuci = Enumerable.Range(0, 8).Select(i => new GameObject("zvuk" + i)).ToArray();
			foreach (GameObject z in zvuci.Zvuci) z.AddComponent<AudioSource>();
			kontrolaEkrana ekr = new GameObject("EkraniMajmuni").AddComponent<kontrolaEkrana>();
			ekr.ekraniSvi = ekrani;
			GameObject tresenje = new GameObject("Shake");
			for (int i = 0; i < 6; i++) ekrani[i] = MiniScena.Ekran("Ekran" + i);
			TutorijalEkran tut = ekrani[0].AddComponent<TutorijalEkran>();
			tut.HudCamera = cam; tut.upaliEkran = ekr; tut.pustiZvuk = zvuci;
			MiniScena.Dugme("xDugmeTutEkran", ekrani[0], 0, -3);
			foreach (int i in new[] { 1, 4 })
			{
				ReviveEkranMajmuni r = ekrani[i].AddComponent<ReviveEkranMajmuni>();
				r.prviEkran = i == 1; r.missingBonus = ekrani[4]; r.HudCamera = cam; r.ekrani = ekr; r.pustiZvuk = zvuci; r.shakeEfekat = tresenje;
				r.brojKoinaBonus = bonus = MiniScena.Dugme("Bonus", ekrani[i], 9, 9).AddComponent<TextMesh>();
				MiniScena.Dugme("NoDugme", ekrani[i], 2, -3);
			}
			PauzaEkranMajmuni p = ekrani[2].AddComponent<PauzaEkranMajmuni>();
			p.HudCamera = cam; p.upaliEkran = ekr; p.zvuci = zvuci; p.shakeEfekat = tresenje; p.Loader = new GameObject("Loader");
			MiniScena.Dugme("ResumeDugme1", ekrani[2], 0, 0);
			MiniScena.Dugme("PauzaDugme", ekrani[3], 3, 7);
			igra = new GameObject("GamePlay").AddComponent<kontrolaMajmuni>();
			igra.HudCamera = cam; igra.ekrani = ekr; igra.zvuci = zvuci; igra.shakeEfekat = tresenje;
			igra.bacac = new GameObject("Bacac").transform; igra.bacac.position = new Vector3(0, -6, 0);
			GameObject torta = new GameObject("Torta");
			igra.metci = new[] { torta, torta, torta };
			igra.scoreTXT = new GameObject("Score").AddComponent<TextMesh>(); igra.coinsTXT = new GameObject("Coins").AddComponent<TextMesh>();
			majmun = new GameObject("MajmunDole");
			kretanjeMajmunaDole m = majmun.AddComponent<kretanjeMajmunaDole>();
			m.majmun = majmun; m.bomba = majmun.AddComponent<SpriteRenderer>(); m.kolMajmun = majmun.AddComponent<BoxCollider2D>();
		});
		Host.Frame();
		Assert.True(ekrani[0].activeSelf);
		Host.ClickAt(new Vector3(0, -3, 0));
		Assert.True(ekrani[3].activeSelf);
		float x = majmun.transform.position.x;
		Host.Run(1f);
		Assert.True(majmun.transform.position.x > x);

		Host.ClickAt(new Vector3(0, 4, 0));
		GameObject bacena = GameObject.Find("Torta(Clone)");
		Assert.NotNull(bacena);
		// The cake's trigger on the upper monkey, as KretanjeBanana answers it (physics is not simulated).
		igra.PogodjenMajmun("MajmunGore");
		UnityEngine.Object.Destroy(bacena);
		igra.ProveriKojiJeSledeciMetak();
		Host.Frame();
		Assert.Equal("2", igra.scoreTXT.text);
		Assert.Equal("1", igra.coinsTXT.text);

		Host.ClickAt(new Vector3(3, 7, 0));
		Assert.True(ekrani[2].activeSelf);
		Assert.False(zvuci.Zvuci[0].GetComponent<AudioSource>().isPlaying);
		x = majmun.transform.position.x;
		Host.Run(1f);
		Assert.Equal(x, majmun.transform.position.x);
		Host.ClickAt(Vector3.zero);
		Assert.True(ekrani[3].activeSelf);
		Assert.True(zvuci.Zvuci[0].GetComponent<AudioSource>().isPlaying);

		// A cake past both monkeys ends the round: the double-coins offer, then the bonus it would miss.
		GameObject.Find("EkraniMajmuni").GetComponent<kontrolaEkrana>().UpaliNoviEkran(1);
		Host.Frame();
		Assert.True(ekrani[1].activeSelf);
		Host.ClickAt(new Vector3(2, -3, 0));
		Assert.True(ekrani[4].activeSelf);
		Assert.Equal("+2", bonus.text);
		GameObject.Find("EkraniMajmuni").SendMessage("OdgledaoVideoMajmuni");
		Assert.Equal(2, kontrolaMajmuni.coinsBroj);
		Assert.True(ekrani[5].activeSelf);
	}
}

public class DrawLinesTest : Igra
{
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
				int a = p.helpPath[Math.Max(i - 1, 0)], b = p.helpPath[i];
				Assert.Equal(i > 0 ? 1 : 0, Math.Abs(a / kolone - b / kolone) + Math.Abs(a % kolone - b % kolone));
			}
		}
		Assert.All(pokriveno, c => Assert.Equal(1, c));
	}

	[Fact]
	public void NivoPunTajmerIsticeUPonuduPaVideoDoKraja()
	{
		NoviTajmer.sekundeDoKraja = 13f; NoviTajmer.tajmerUpaljen = false;
		SelectLevelManualy.brojOsvojenihNovcica = 3; SelectLevelManualy.odgledaoVideoDrawLines = false;
		GameManager igra = null; UIEvents ui = null; GameObject hud = null, pocetni = null, revive = null, kraj = null, pauza = null;
		Host.Scene(() =>
		{
			Camera cam = MiniScena.Kamera();
			hud = new GameObject("HUD");
			HudKontrola h = hud.AddComponent<HudKontrola>();
			h.novciciTxt = new GameObject("Novcici").AddComponent<Text>(); h.poeniTxt = new GameObject("Poeni").AddComponent<Text>();
			new GameObject("tajmerTXT").AddComponent<TextMesh>();
			new GameObject("LoaderSkale");
			igra = new GameObject("GameManager").AddComponent<GameManager>();
			NoviTajmer t = new GameObject("Tajmer").AddComponent<NoviTajmer>();
			t.pocetniObjekat = pocetni = new GameObject("TapToStart");
			t.revievEkran = revive = MiniScena.Ekran("Revive"); t.krajEkran = kraj = MiniScena.Ekran("Kraj");
			t.poginuoZvuk = t.gameObject.AddComponent<AudioSource>();
			SelectLevelManualy s = new GameObject("SelectLevelManualy").AddComponent<SelectLevelManualy>();
			s.reviveEkrani = new[] { revive }; s.krajEkran = kraj;
			ui = new GameObject("UIEvents").AddComponent<UIEvents>();
			ui.HUD = hud; ui.pauza = pauza = MiniScena.Ekran("Pauza");
			PauseDrawLines p = pauza.AddComponent<PauseDrawLines>();
			p.KlikZvuk = pauza.AddComponent<AudioSource>(); p.HUD = hud; p.HUDCamera = cam; p.loader = new GameObject("Loader"); p.eventsSkripta = ui;
			MiniScena.Dugme("ResumeDugme", pauza, 0, 0);
		});
		Host.Frame();
		ProveriMrezu(igra.level, 5, 5);
		Assert.Equal("3", hud.GetComponent<HudKontrola>().novciciTxt.text);
		TextMesh tajmer = GameObject.Find("tajmerTXT").GetComponent<TextMesh>();
		Assert.Equal("15", tajmer.text);
		Host.Click(new Vector3(100, 100, 0));
		Assert.False(pocetni.activeSelf);
		Host.Run(5f);
		string prePauze = tajmer.text;
		ui.PauseGameButtonEvent();
		Assert.Equal(0f, Time.timeScale);
		for (int i = 0; i < 150; i++) Host.Frame(); // Host.Run counts game time, which stands still now
		Assert.Equal(prePauze, tajmer.text);
		Host.ClickAt(Vector3.zero);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(hud.activeSelf);
		Assert.True(GameManager.isRunning);

		Host.Run(11f);
		Assert.True(revive.activeSelf);
		Assert.False(hud.activeSelf);
		Assert.False(GameManager.isRunning);
		GameObject.Find("SelectLevelManualy").SendMessage("OdgledaoVideoDrawLines");
		Assert.False(revive.activeSelf);
		Assert.True(kraj.activeSelf);
		Assert.True(SelectLevelManualy.odgledaoVideoDrawLines);
	}

	[Fact]
	public void GeneratorUvekPokrivaSvakoPoljeTacnoJednimPutem()
	{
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
	GameObject hud, pauza, loader, tutorijal;

	void Gradi()
	{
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
		PodesiNaPocetkuTapTheColor kobe = new GameObject("kobeGlavni").AddComponent<PodesiNaPocetkuTapTheColor>();
		kobe.HUD = hud; kobe.pauza = pauza;
		new GameObject("HolderTapTheColor").AddComponent<PodesiNaPocetkuTapTheColor>().tutorijal = tutorijal = MiniScena.Ekran("Tutorijal");
	}

	[Fact]
	public void PauzaNastavakZvukRestartIIzlaz()
	{
		PodesiNaPocetkuTapTheColor.prikazaoTut = false;
		Host.RegisterScene(8, "8.TapTheColor", Gradi);
		SceneManager.LoadScene(8);
		Host.Frame(); Host.Frame();
		Assert.True(tutorijal.activeSelf);
		Vector3 pauzaDugme = new Vector3(3, 7, 0);
		Host.ClickAt(pauzaDugme);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pauza.activeSelf);
		Assert.False(hud.activeSelf);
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
		Host.ClickAt(new Vector3(0, -2, 0));
		Host.Frame();
		Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
		Assert.False(tutorijal.activeSelf);
		Host.ClickAt(pauzaDugme);
		Host.ClickAt(new Vector3(0, -4, 0));
		Assert.True(loader.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}
}

public class BojankeTest : Igra
{
	[Fact]
	public void StranaIzBibliotekeKupovinaDeljenjeISlikaUSobi()
	{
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
			ekrani.paintControl = new GameObject("PaintPlane").AddComponent<PaintControlLogic>();
			ekrani.paintControl.paintMat = platno;
			PaintScreen ps = s[1].AddComponent<PaintScreen>();
			ps.HudCamera = cam; ps.screenControl = ekrani; ps.paintMat = platno;
			MiniScena.Dugme("DoneButton", s[1], 4, 7);
			ShareScreen sh = s[2].AddComponent<ShareScreen>();
			sh.HudCamera = cam; sh.sharePlaneMat = deljenje; sh.screenControl = ekrani;
			sh.Buttons = new[] { "BackButton", "FaceShareButton", "TwitterShareButton", "InstagramButton", "SaveShareButton" }
				.Select(ime => MiniScena.Dugme(ime, s[2], 0, 0).transform).ToArray();
			nazad = sh.Buttons[0]; fejsbuk = sh.Buttons[1];
			ZaRoomDecorEkran z = s[3].AddComponent<ZaRoomDecorEkran>();
			z.HudCamera = cam; z.paintScreen = ps;
			MiniScena.Dugme("CeloDugmeButton", s[3], 0, 0); MiniScena.Dugme("tapToContinue", s[3], 0, -5);
			CommunicationColoringPages c = new GameObject("CommunicationColoringPages").AddComponent<CommunicationColoringPages>();
			c.redosledSlika = new[] { 0, 1, 2 }; c.screensControl = ekrani;
		});
		Host.Frame();
		Assert.True(s[0].activeSelf);
		Assert.Equal("500", koini.text);

		// The library's locked page 2, bought for 300 coins and opened.
		ScreensControl.textureNum = 2;
		Assert.True(ekrani.BuyWithCoins(300));
		Assert.False(ekrani.BuyWithCoins(300));
		Assert.Equal("200", koini.text);
		Assert.Equal(200, PlayerPrefs.GetInt("brojKoina"));
		ekrani.OpenImageFromLibrary();
		Assert.True(s[1].activeSelf);
		Assert.Equal("2", platno.mainTexture.name);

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

		Host.ClickAt(new Vector3(4, 7, 0));
		Host.ClickAt(Vector3.zero);
		Assert.Equal(slika, PlayerPrefs.GetString("PutanjaSlikeZaKonzolu").Replace('/', Path.DirectorySeparatorChar));
		Assert.Equal(2, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}
}
