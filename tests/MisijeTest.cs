using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using M = MisijeGlavnaKontrola;

public class MisijeTest : Igra
{
	static M.Zadaci Misija(M.imeZadatka id, int xml, int broj, M.tipNagradeZaMisije tip, int nagrada)
	{
		return new M.Zadaci { ime_zadatka = id.ToString(), idZadatka = id, xmlBrojZaImeMisije = xml, viseIstihZadataka = true,
			brojMisijaKojeTrebaIzvrsiti = broj, tipNagrade = tip, kolicinaNagrade = nagrada };
	}

	/// <summary>A mission row of the screen with every graphic and text it sets; its collect button is a collider.</summary>
	static PodesiDugmeZaMisije Red(int i)
	{
		var red = new GameObject("Red" + i).AddComponent<PodesiDugmeZaMisije>();
		foreach (FieldInfo f in typeof(PodesiDugmeZaMisije).GetFields())
		{
			var go = new GameObject(f.Name);
			go.transform.SetParent(red.transform);
			if (f.FieldType == typeof(GameObject)) f.SetValue(red, go);
			else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(red, go.GetComponent(f.FieldType) ?? go.AddComponent(f.FieldType));
		}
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
		Assert.Equal(3, Debug.Log_.Count(l => l == "Google Play: IncrementAchievement achievement_0 1 (not signed in)"));

		int koini = Konstante.brojKoina;
		Vector3 collect = hud.WorldToScreenPoint(redovi[1].collectDugme.transform.position);
		Host.Click(collect);
		Assert.Equal(koini + 100, Konstante.brojKoina);
		// the next mission takes the row; its reward is not there to collect yet
		Assert.Equal("Earn 20 coins in Draw lines game", redovi[1].imeMisije2TXT.text);
		Assert.Equal("x2", redovi[1].brojDijamanataTXT.text);
		Host.Click(collect);
		Assert.Equal(koini + 100, Konstante.brojKoina);
		Assert.Equal(0, PlayerPrefs.GetInt("brojKesicaIzShopa", 0));
	}
}
