/*
 * Drives saving, loading, cloud save and mini-game leaderboards through simulated clicks. Each
 * test builds a scene whose flow controller holds 30 dialog objects picked by index, opens screens
 * with the controller's Upali methods, and clicks screen points that the orthographic HUD camera
 * projects from button positions at z=5. Vrati runs before and after every test. It resets the
 * sign-in flag, the Konstante flags, level, counters, the static drawer and the monkey game's
 * counters, so those values start the same in each test.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Save slots, cloud save through Google Play, mini-game leaderboards.</summary>
public class SnimanjeIgreTest : Igra, IDisposable
{
	/// <summary>
	/// Reassigned by every scene build; tests use it to turn button world positions into click
	/// points.
	/// </summary>
	Camera hud;
	/// <summary>
	/// Built by Scena; tests open the save, load and cloud screens through it.
	/// </summary>
	KontrolaProtokaKrozEkrane protok;

	/// <summary>
	/// xUnit creates a fresh instance per test, so this reset runs before each one.
	/// </summary>
	public SnimanjeIgreTest() { Vrati(); }
	/// <summary>
	/// Static state is reset before the base cleanup runs.
	/// </summary>
	void IDisposable.Dispose() { Vrati(); Dispose(); }

	static void Vrati()
	{
		PlayGamesPlatform.StandIn.SignedIn = false;
		// Signed out, no save game, no open dialog and no mini-game played is the baseline that
		// the first assertions of each test rely on.
		Konstante.prijavljenNaGoogle = Konstante.imaSaveGame = Konstante.dialogActive = Konstante.odigraoMiniIgricu = false;
		Konstante.brojacPartijaMiniGames = 0;
		Konstante.level = 1;
		// Cleared so that only the drawer created by the next scene build is reachable through the
		// static.
		Drawer.drawerInstance = null;
		kontrolaMajmuni.scoreBroj = kontrolaMajmuni.coinsBroj = 0;
	}

	/// <summary>
	/// A BoxCollider at (x, 0, 5) makes the object clickable; a new camera sits at the origin
	/// looking along +z, so z=5 is in view. Tests place first buttons at x=0 and second buttons at
	/// x=3.
	/// </summary>
	static GameObject Dugme(string ime, Transform roditelj, float x)
	{
		var go = new GameObject(ime);
		go.transform.SetParent(roditelj);
		go.AddComponent<BoxCollider>();
		go.transform.position = new Vector3(x, 0, 5);
		return go;
	}

	static Text[] Tekstovi()
	{
		// Two texts, one per slot, matching the two-slot screens.
		return Enumerable.Range(0, 2).Select(i => new GameObject("t").AddComponent<Text>()).ToArray();
	}

	/// <summary>The main scene's part these jobs go through: SaveLoadControll on Komunikacija, Google Play, and the flow
	/// controller with what showing a dialog touches (pet animation, sounds, the drawer's name field, dialogs by index).</summary>
	void Scena(Action<GameObject[]> dijalozi)
	{
		Host.Scene(() =>
		{
			hud = new GameObject("HudCamera").AddComponent<Camera>();
			hud.orthographic = true;
			new GameObject("Komunikacija").AddComponent<SaveLoadControll>();
			new GameObject("GooglePlay").AddComponent<GPlaySkripta>();
			var zvuk = new GameObject("KontrolaZvuka").AddComponent<KontrolaZvuka>();
			// Seventy empty sound entries, so any sound index below 70 that the controllers play
			// exists in the array.
			zvuk.sviZvuci = Enumerable.Range(0, 70).Select(i => new KontrolaZvuka.Zvuci()).ToArray();
			protok = new GameObject("KontrolaProtokaKrozEkrane").AddComponent<KontrolaProtokaKrozEkrane>();
			protok.enabled = false; // otvaranje glavne scene nije deo ovih poslova
			protok.kojiZvuk = zvuk;
			protok.animacije = new GameObject("Avatar").AddComponent<KontrolaAnimacija>();
			// Only its fields are wired; disabling keeps its own per-frame logic out of these
			// flows.
			protok.animacije.enabled = false;
			protok.animacije.pustiZvuk = zvuk;
			protok.animacije.objekatZaSlushanje = new GameObject("slusanje");
			Drawer.drawerInstance = new GameObject("Drawer").AddComponent<Drawer>();
			Drawer.drawerInstance.enabled = false;
			Drawer.drawerInstance.input = new GameObject("ime").AddComponent<InputField>();
			protok.dijalozi = new GameObject("Dijalozi").AddComponent<KontrolaDijaloga>();
			// Dialogs are named by their index. Tests use 23 (confirm load), 25 (check network or
			// sign-in), 26 (saved), 28 (save screen) and 29 (load screen).
			var d = Enumerable.Range(0, 30).Select(i => new GameObject(i.ToString())).ToArray();
			// Dialog 26's OK button is at x=0, the same screen point as the first slot, so one
			// click point both saves and then dismisses the confirmation.
			var uspeh = d[26].AddComponent<SuccsefulSave>();
			uspeh.HudCamera = hud;
			uspeh.kontrolaProtoka = protok;
			uspeh.kojiZvuk = zvuk;
			Dugme("OKDugme", d[26].transform, 0);
			// The test's own dialogs are added before everything is deactivated and handed to the
			// controller, so every dialog starts hidden.
			dijalozi(d);
			foreach (GameObject g in d) g.SetActive(false);
			protok.dijalozi.dijalozi = d;
		});
	}

	[Fact]
	public void SnimiUSlotPaUcitajPosleProvere()
	{
		SlotoviScena(out SaveGameEkran save, out LoadGameEkran load);
		// The first slot, dialog 26's OK button and the Yes button all sit at (0,0,5), so this one
		// point serves every click here.
		Vector3 prvi = hud.WorldToScreenPoint(new Vector3(0, 0, 5));
		Konstante.brojKoina = 777;
		Konstante.level = 4;
		PlayerPrefs.SetString("imeAvatara", "Rex");

		protok.UpaliSaveGameEkran();
		// With no save yet, only the first slot is offered.
		Assert.True(save.Slotovi[0].activeSelf);
		Assert.False(save.Slotovi[1].activeSelf);
		Host.Click(prvi);
		Assert.True(File.Exists(Path.Combine(folder, "playerInfo1.dat")));
		Assert.Equal("777", save.brojKoina[0].text);
		Assert.Equal("4", save.level[0].text);
		Assert.True(save.Slotovi[1].activeSelf);
		Assert.False(save.gameObject.activeSelf);
		Assert.True(protok.dijalozi.dijalozi[26].activeSelf); // "sacuvano"
		Host.Click(prvi);
		Assert.False(protok.dijalozi.dijalozi[26].activeSelf);

		// Changing the name after saving makes the restore on load observable.
		PlayerPrefs.SetString("imeAvatara", "Max");
		protok.UpaliLoadGameEkran();
		Assert.Equal("777", load.brojKoina[0].text);
		// Only one slot has been saved, so the load screen hides the second.
		Assert.False(load.Slotovi[1].activeSelf);
		Host.Click(prvi);
		Assert.True(protok.dijalozi.dijalozi[23].activeSelf); // "da li si siguran"
		// Confirming alone has not loaded anything yet; the restore is checked after Host.Run(1).
		Assert.Equal("Max", PlayerPrefs.GetString("imeAvatara"));
		Host.Click(prvi);
		Host.Run(1);
		Assert.Equal("Rex", PlayerPrefs.GetString("imeAvatara"));
		Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void SnimanjeNaClaudTraziPrijavuPaVracaIgru()
	{
		SaveLoadDijalog dijalog = null;
		Scena(d =>
		{
			d[17].name = "17.SaveLoadDijalog";
			dijalog = d[17].AddComponent<SaveLoadDijalog>();
			dijalog.HudCamera = hud;
			dijalog.kontrolaProtoka = protok;
			dijalog.loadDugme = Dugme("LoadDugme", d[17].transform, 3);
			dijalog.loadDugmeNeAktivno = new GameObject("LoadNeAktivno");
			dijalog.loaderCekanje = new GameObject("loader");
			Dugme("SaveDugme", d[17].transform, 0);
		});
		// The save button is at x=0 and the load button at x=3 on the dialog.
		Vector3 snimi = hud.WorldToScreenPoint(new Vector3(0, 0, 5)), ucitaj = hud.WorldToScreenPoint(new Vector3(3, 0, 5));

		protok.UpaliSaveLoadDijalog();
		// Before any cloud save the load button stays hidden.
		Assert.False(dijalog.loadDugme.activeSelf);
		Host.Click(snimi);
		Assert.True(protok.dijalozi.dijalozi[25].activeSelf); // proveri net ili prijavu
		Assert.False(dijalog.loaderCekanje.activeSelf);

		PlayGamesPlatform.StandIn.SignedIn = true;
		PlayerPrefs.SetString("imeAvatara", "Rex");
		protok.UpaliSaveLoadDijalog();
		Host.Click(snimi);
		Assert.True(protok.dijalozi.dijalozi[26].activeSelf);
		// Renaming after the cloud save lets the load prove the name came back.
		PlayerPrefs.SetString("imeAvatara", "Max");
		protok.UpaliSaveLoadDijalog();
		Assert.True(dijalog.loadDugme.activeSelf);
		Host.Click(ucitaj);
		Host.Run(1);
		Assert.Equal("Rex", PlayerPrefs.GetString("imeAvatara"));
	}

	[Fact]
	public void RezultatMiniIgreIdeNaRangListu()
	{
		// Set before the scene is built, so the end screen reads 42 when it fills its texts.
		kontrolaMajmuni.scoreBroj = 42;
		KrajIgreEkran kraj = null;
		Host.Scene(() =>
		{
			hud = new GameObject("HudCamera").AddComponent<Camera>();
			hud.orthographic = true;
			var k = new GameObject("Komunikacija").AddComponent<Komunikacija>();
			k.enabled = false; // pokretanje igre nije deo ovog posla
			k.gplaySkripta = new GameObject("GooglePlay").AddComponent<GPlaySkripta>();
			kraj = new GameObject("KrajIgre").AddComponent<KrajIgreEkran>();
			kraj.HudCamera = hud;
			kraj.lastScoreTXT = new GameObject("last").AddComponent<TextMesh>();
			kraj.highScoreTXT = new GameObject("high").AddComponent<TextMesh>();
			kraj.CoinsScoreTXT = new GameObject("coins").AddComponent<TextMesh>();
			// Game number 3 selects leaderboard_3, as seen in the captured Google Play log lines.
			kraj.KojaIgrica = 3;
			Dugme("LeaderboardDugme", kraj.transform, 0);
		});
		Host.Frame();
		Assert.Equal("42 PT", kraj.highScoreTXT.text);
		// Debug.Log_ holds the captured log lines; reporting while signed out is still logged.
		Assert.Contains("Google Play: ReportScore leaderboard_3 42 (not signed in)", Debug.Log_);

		Vector3 lista = hud.WorldToScreenPoint(new Vector3(0, 0, 5));
		Host.Click(lista);
		Assert.Contains("Google Play: Authenticate (not signed in)", Debug.Log_);
		PlayGamesPlatform.StandIn.SignedIn = true;
		Host.Click(lista);
		Assert.Contains("Google Play: ShowLeaderboardUI leaderboard_3", Debug.Log_);
	}

	/// <summary>The save (28) and load (29) screens of two slots, and the "are you sure" dialog (23) of the load.</summary>
	void SlotoviScena(out SaveGameEkran save, out LoadGameEkran load)
	{
		// Locals are needed because a lambda cannot assign out parameters; they are copied out
		// after the scene is built.
		SaveGameEkran s = null;
		LoadGameEkran l = null;
		Scena(d =>
		{
			d[28].name = "28.SaveGameEkran";
			s = d[28].AddComponent<SaveGameEkran>();
			s.HudCamera = hud;
			// The two slot buttons are at x=0 and x=3, the same points the tests name prvi and
			// drugi.
			s.Slotovi = new[] { Dugme("Dugme1", d[28].transform, 0), Dugme("Dugme2", d[28].transform, 3) };
			s.imenaUredjaja = Tekstovi(); s.level = Tekstovi(); s.brojKoina = Tekstovi(); s.brojDijamanata = Tekstovi(); s.vreme = Tekstovi();
			l = d[29].AddComponent<LoadGameEkran>();
			l.HudCamera = hud;
			l.kontrolaProtoka = protok;
			l.Slotovi = new[] { Dugme("Dugme1", d[29].transform, 0), Dugme("Dugme2", d[29].transform, 3) };
			l.imenaUredjaja = Tekstovi(); l.level = Tekstovi(); l.brojKoina = Tekstovi(); l.brojDijamanata = Tekstovi(); l.vreme = Tekstovi();
			var siguran = d[23].AddComponent<AreYouSureToLoad>();
			siguran.HudCamera = hud;
			siguran.kontrolaProtoka = protok;
			// The confirmation dialog reaches the load screen through this field when Yes is
			// clicked.
			siguran.LoadGameSkripta = l;
			// The Yes button is at x=0, so the first slot's click point also confirms.
			Dugme("YesDugme", d[23].transform, 0);
		});
		save = s;
		load = l;
	}

	[Fact]
	public void PosleUcitavanjaObaEkranaPokazujuSveSlotove()
	{
		SlotoviScena(out SaveGameEkran save, out LoadGameEkran load);
		Vector3 prvi = hud.WorldToScreenPoint(new Vector3(0, 0, 5)), drugi = hud.WorldToScreenPoint(new Vector3(3, 0, 5));
		Konstante.brojKoina = 100;
		protok.UpaliSaveGameEkran();
		Host.Click(prvi);
		Host.Click(prvi); // "sacuvano" OK
		Konstante.brojKoina = 200;
		protok.UpaliSaveGameEkran();
		// The second slot is clicked, then the first point dismisses the saved dialog.
		Host.Click(drugi);
		Host.Click(prvi);
		protok.UpaliLoadGameEkran();
		Host.Click(prvi);
		Host.Click(prvi); // "da li si siguran": da
		Host.Run(1);

		SlotoviScena(out save, out load); // the main scene again
		protok.UpaliSaveGameEkran();
		Assert.True(save.Slotovi[1].activeSelf);
		Assert.Equal(new[] { "100", "200" }, save.brojKoina.Select(t => t.text));
		protok.UpaliLoadGameEkran();
		Assert.True(load.Slotovi[1].activeSelf);
		Assert.Equal(new[] { "100", "200" }, load.brojKoina.Select(t => t.text));
	}
}
