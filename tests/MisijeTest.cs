/*
 * Exercises the mission controller end to end in a hosted scene. One test counts a mission up to
 * its target, collects its reward by clicking the row's collider, and sees the next mission take
 * over the row. The other test plays a Draw lines level and two Catch the Cake rounds, then reads
 * each watched mission's progress from PlayerPrefs. Misija builds the missions for both tests, and
 * Red builds the rows for the first.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using M = MisijeGlavnaKontrola;

public class MisijeTest : Igra
{
	/// <summary>
	/// Sets viseIstihZadataka on every mission; the first test reports the same task three times to
	/// reach a target of 3.
	/// </summary>
	static M.Zadaci Misija(M.imeZadatka id, int xml, int broj, M.tipNagradeZaMisije tip, int nagrada)
	{
		return new M.Zadaci { ime_zadatka = id.ToString(), idZadatka = id, xmlBrojZaImeMisije = xml, viseIstihZadataka = true,
			brojMisijaKojeTrebaIzvrsiti = broj, tipNagrade = tip, kolicinaNagrade = nagrada };
	}

	/// <summary>A mission row of the screen with every graphic and text it sets; its collect button is a collider.</summary>
	static PodesiDugmeZaMisije Red(int i)
	{
		var red = new GameObject("Red" + i).AddComponent<PodesiDugmeZaMisije>();
		// Reflection gives each public field its own child object. A GameObject field gets the
		// child itself, and a Component field gets a component of that type already on the child,
		// such as its Transform, or a new one added to it.
		foreach (FieldInfo f in typeof(PodesiDugmeZaMisije).GetFields())
		{
			var go = new GameObject(f.Name);
			go.transform.SetParent(red.transform);
			if (f.FieldType == typeof(GameObject)) f.SetValue(red, go);
			else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(red, go.GetComponent(f.FieldType) ?? go.AddComponent(f.FieldType));
		}
		// The collider gives the click a target. Rows sit 3 units apart on x at z 5, so row 0 is
		// at (0, 0, 5) and row 1 at (3, 0, 5).
		red.collectDugme.AddComponent<BoxCollider>();
		red.collectDugme.transform.position = new Vector3(3 * i, 0, 5);
		return red;
	}

	[Fact]
	public void MisijaSeBrojiNagradaSeKupiJednomIDostignuceJavlja()
	{
		PodesiDugmeZaMisije[] redovi = null;
		Camera hud = null;
		Host.Scene(() =>
		{
			var glavna = new GameObject("MisijeGlavnaKontrola").AddComponent<M>();
			glavna.spisakZadataka = new M.ZadaciFinalno();
			// There are three missions but only two rows, so the Earn 20 coins mission has no row
			// until Level up 3 times is collected.
			glavna.spisakZadataka.Add(Misija(M.imeZadatka.Mission0_Go_through_the_tutorial, 0, 1, M.tipNagradeZaMisije.Dijamanti, 5));
			glavna.spisakZadataka.Add(Misija(M.imeZadatka.Mission3_Level_up_3_times, 3, 3, M.tipNagradeZaMisije.Novcici, 100));
			glavna.spisakZadataka.Add(Misija(M.imeZadatka.Mission1_Earn_20_coins_in_Draw_lines_game, 1, 20, M.tipNagradeZaMisije.Kesice, 2));
			new GameObject("GooglePlay").AddComponent<GPlaySkripta>();
			hud = new GameObject("HudCamera").AddComponent<Camera>();
			hud.orthographic = true;
			redovi = new[] { Red(0), Red(1) };
			var zadaci = new GameObject("KontrolaZadatakaMisija").AddComponent<KontrolaZadataka>();
			zadaci.dugmiciMisija = redovi;
			zadaci.xmlParser = zadaci.gameObject.AddComponent<xmlParserKojiVracaTekst>();
			zadaci.HudCamera = hud;
			zadaci.kontrolaNovcica = new GameObject("CoinsKontroler").AddComponent<CoinsKontroler>();
			zadaci.kontrolaNovcica.coinsTexts = zadaci.kontrolaNovcica.diamantsTexts = new TextMesh[0];
			zadaci.kontrolaNovcica.coinsUITexts = zadaci.kontrolaNovcica.diamantsUITexts = new Text[0];
		});
		Host.Frame();
		KontrolaZadataka.kontrolaMisija.PodesiMisije(); // as the main scene's start does
		Assert.Equal("Level up 3 times", redovi[1].imeMisije2TXT.text);
		Assert.Equal("0/3", redovi[1].loaderOdnos2TXT.text);

		for (int i = 0; i < 3; i++) M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission3_Level_up_3_times, 1, 0);
		Assert.Equal("3/3", redovi[1].loaderOdnos2TXT.text);
		Assert.True(redovi[1].grafikaNijeUzetaNagrada.activeSelf);
		// Each report also increments the achievement once, and the Google Play script logs each
		// increment as not signed in, so there are three log lines.
		Assert.Equal(3, Debug.Log_.Count(l => l == "Google Play: IncrementAchievement achievement_0 1 (not signed in)"));

		int koini = Konstante.brojKoina;
		Vector3 collect = hud.WorldToScreenPoint(redovi[1].collectDugme.transform.position);
		Host.Click(collect);
		Assert.Equal(koini + 100, Konstante.brojKoina);
		// the next mission takes the row; its reward is not there to collect yet
		Assert.Equal("Earn 20 coins in Draw lines game", redovi[1].imeMisije2TXT.text);
		Assert.Equal("x2", redovi[1].brojDijamanataTXT.text);
		// The same screen point now falls on the Earn 20 coins mission at 0 of 20, so coins stay
		// at +100 and no sticker packs are added.
		Host.Click(collect);
		Assert.Equal(koini + 100, Konstante.brojKoina);
		Assert.Equal(0, PlayerPrefs.GetInt("brojKesicaIzShopa", 0));
	}

	[Fact]
	public void NivoDrawLinesIPartijaCatchTheCakePomerajuSvojeMisije()
	{
		// SelectLevelManualy's counters are static, so they are zeroed before and after the test
		// to keep other tests from seeing its rounds.
		SelectLevelManualy.brojOsvojenihNovcica = SelectLevelManualy.brojOsvojenihPoena = SelectLevelManualy.partijaPoRedu = 0;
		M.imeZadatka[] misije = { M.imeZadatka.Mission1_Earn_20_coins_in_Draw_lines_game,
			M.imeZadatka.Mission44_Show_us_what_youve_got_Complete_5_rounds_in_a_row_in_the_game_Draw_lines,
			M.imeZadatka.Mission12_Earn_100_coins_in_Catch_the_Cake_game, M.imeZadatka.Mission25_Play_Catch_the_Cake_game_10_times,
			M.imeZadatka.Mission7_Catch_30_cakes_in_a_row_in_Catch_the_Cake_game };
		Host.Scene(() =>
		{
			var glavna = new GameObject("MisijeGlavnaKontrola").AddComponent<M>();
			glavna.spisakZadataka = new M.ZadaciFinalno();
			// every mission, as the game's list holds them, and these picked by the missions screen
			foreach (M.imeZadatka id in System.Enum.GetValues<M.imeZadatka>()) glavna.spisakZadataka.Add(Misija(id, 1, 200, M.tipNagradeZaMisije.Novcici, 10));
			foreach (M.imeZadatka id in misije) glavna.PodesiAktivnuMisiju((int)id);
		});
		Host.RegisterScene(9, "DrawLines", () =>
		{
			MiniScena.Kamera();
			HudKontrola h = new GameObject("HUD").AddComponent<HudKontrola>();
			h.novciciTxt = new GameObject("Novcici").AddComponent<Text>(); h.poeniTxt = new GameObject("Poeni").AddComponent<Text>();
			new GameObject("GameManager").AddComponent<GameManager>();
		});
		Host.RegisterScene(7, "CatchTheCake", () => MajmuniTest.Scena());
		Host.Frame();
		SceneManager.LoadScene(9);
		Host.Frame(); Host.Frame();
		int parovi = DrawLinesTest.Nacrtaj(GameObject.Find("GameManager").GetComponent<GameManager>()).Count;
		// Progress is stored under the mission enum's name. The coin mission must equal the count
		// Nacrtaj returns, while the rounds-in-a-row mission reads 1 after one finished level.
		Assert.Equal(parovi, PlayerPrefs.GetInt(misije[0].ToString()));
		Assert.Equal(1, PlayerPrefs.GetInt(misije[1].ToString()));

		// A cake on each monkey, then a miss.
		SceneManager.LoadScene(7);
		Host.Frame(); Host.Frame();
		Host.ClickAt(new Vector3(0, -3, 0));
		foreach (string cilj in new[] { "MajmunGore", "MajmunDole", "Granica" })
		{
			Host.ClickAt(new Vector3(0, 4, 0));
			// Each cake is dropped by the click above, and its trigger is then fired directly
			// against the target. Both monkeys catch one cake and the third hits Granica, giving 2
			// on the coin mission and 1 game played.
			GameObject.Find("Torta(Clone)").SendMessage("OnTriggerEnter2D", GameObject.Find(cilj).GetComponent<Collider2D>());
			Host.Frame();
		}
		Assert.Equal(2, PlayerPrefs.GetInt(misije[2].ToString()));
		Assert.Equal(1, PlayerPrefs.GetInt(misije[3].ToString()));

		// Thirty cakes in a row on a monkey, each bomb let past them.
		SceneManager.LoadScene(7);
		Host.Frame(); Host.Frame();
		Host.ClickAt(new Vector3(0, -3, 0));
		for (int torte = 0; torte < 30; )
		{
			// aktivnaBomba is read before the click that drops the next object. A bomb is sent to
			// Granica so it passes, and a cake goes to MajmunDole; only cakes count toward 30,
			// which makes one streak.
			bool bomba = kontrolaMajmuni.aktivnaBomba;
			Host.ClickAt(new Vector3(0, 4, 0));
			GameObject.Find("Torta(Clone)").SendMessage("OnTriggerEnter2D", GameObject.Find(bomba ? "Granica" : "MajmunDole").GetComponent<Collider2D>());
			Host.Frame();
			if (!bomba) torte++;
		}
		Assert.Equal(1, PlayerPrefs.GetInt(misije[4].ToString()));
		SelectLevelManualy.brojOsvojenihNovcica = SelectLevelManualy.brojOsvojenihPoena = SelectLevelManualy.partijaPoRedu = 0;
	}
}
