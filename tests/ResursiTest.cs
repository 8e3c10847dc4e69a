/*
 * Checks that localized screens fill their text components from the resource file for the saved
 * language. Each test wires parser components to fresh TextMesh or UI Text objects, either through
 * an xmlIndex entry or through a slot in a Tekstovi array. It then runs one Host frame and
 * compares each text with the x scale that serves as its size. Tm, Tms and Ui build the target
 * objects, Tekst checks a text and its scale together, and AlbumStikera and ProdavnicaStikera wire
 * the sticker album and shop that several tests share. Later tests set PlayerPrefs "jezik" to
 * other languages, expect Arabic output to match ArabicFixer, and expect a re-enabled screen to
 * reload.
 */
using System.Collections.Generic;
using System.Linq;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lokalizacija iz src/Resources: ekrani pune tekstove i velicine iz fajla za sacuvani jezik.</summary>
public class ResursiTest : Igra
{
	/// <summary>
	/// Creates a named object with a MeshRenderer and a TextMesh and returns the TextMesh; the
	/// parsers set its text and localScale.
	/// </summary>
	static TextMesh Tm(string ime)
	{
		var go = new GameObject(ime);
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<TextMesh>();
	}

	/// <summary>
	/// Tms(14)[4] is the same object a parser sees as Tekstovi[4], because the test hands this
	/// array over unchanged.
	/// </summary>
	static TextMesh[] Tms(int n) { return Enumerable.Range(0, n).Select(i => Tm("t" + i)).ToArray(); }

	static Text Ui(string ime) { return new GameObject(ime).AddComponent<Text>(); }

	/// <summary>
	/// Only localScale.x is read as the size, and floats are compared exactly, so 0.8f must come
	/// out as exactly 0.8f.
	/// </summary>
	static void Tekst(string ocekivan, float velicina, TextMesh tm)
	{
		Assert.Equal(ocekivan, tm.text);
		Assert.Equal(velicina, tm.transform.localScale.x);
	}

	/// <summary>
	/// Returns the album parser so the shop can be given the same instance; in English its single
	/// text at xmlIndex 30 reads "Album page 1".
	/// </summary>
	xmlParserStickers AlbumStikera(TextMesh naziv)
	{
		return Objekat<xmlParserStickers>("StickersAlbum", x =>
		{
			x.texts = new xmlParserStickers.TextElementList();
			x.texts.Add(new xmlParserStickers.Texts { textTransform = naziv.transform, xmlIndex = 30 });
		});
	}

	/// <summary>
	/// The array order is the offer order: tests read index 0 as the one-pack offer and index 8 as
	/// the thirty-pack offer.
	/// </summary>
	Text[] ProdavnicaStikera(xmlParserStickers xml)
	{
		Text[] ponude = Enumerable.Range(0, 9).Select(i => Ui("ponuda" + i)).ToArray();
		Objekat<StickersShopMain>("StickersShop", s => { s.shopTexts = ponude; s.xmlStickers = xml; });
		return ponude;
	}

	[Fact]
	public void EkraniInterfejsaPuneTekstoveIVelicineIzFajla()
	{
		TextMesh velicina = Tm("velicina"), manikir = Tm("manikir"), zubi = Tm("zubi"), bojanka = Tm("bojanka");
		Text otkljucaj = Ui("otkljucaj"), savet = Ui("savet");
		Objekat<xmlParser>("Settings", x =>
		{
			x.texts = new xmlParser.TextElementList();
			x.texts.Add(new xmlParser.Texts { textTransform = velicina.transform, xmlIndex = 103 });
		});
		Objekat<xmlParserUIText>("SettingsUI", x =>
		{
			x.texts = new xmlParserUIText.TextElementList();
			x.texts.Add(new xmlParserUIText.Texts { textTransform = otkljucaj.transform, xmlIndex = 355 });
		});
		// Manikir and Bojanka get larger arrays with only slot 0 set; the other slots stay null,
		// and slot 0 is still expected to be filled.
		Objekat<xmlParserManikir>("Manikir", x => { x.Tekstovi = new TextMesh[9]; x.Tekstovi[0] = manikir; });
		Objekat<xmlParserPranjeZuba>("PranjeZuba", x => x.Tekstovi = new[] { zubi });
		Objekat<xmlParserColoringPages2>("Bojanka", x => { x.Tekstovi = new TextMesh[31]; x.Tekstovi[0] = bojanka; });
		Objekat<hintText>("Loader", h => h.hintTXT = savet);
		// Every expectation is checked right after this single frame, so each parser has to fill
		// its texts during its first frame.
		Host.Frame();

		Tekst("Pet size: tiny", 0.8f, velicina);
		Assert.Equal("Unlocks at level [X]. Unlock it now?", otkljucaj.text);
		Tekst("Manicure text 124", 0.9f, manikir);
		Tekst("Salon text 68", 1.1f, zubi);
		Tekst("Coloring pages text 88", 0.7f, bojanka);
		// The test fixes only the "Tip: " prefix of the hint; the rest is not checked.
		Assert.StartsWith("Tip: ", savet.text);
	}

	[Fact]
	public void MiniIgricePuneTekstoveIVelicine()
	{
		TextMesh[] watchOut = Tms(14), iksOks = Tms(5), majmuni = Tms(13);
		Objekat<XMLWatchOut>("WatchOut", x => x.Tekstovi = watchOut);
		Objekat<IksOksXML>("IksOks", x => x.Tekstovi = iksOks);
		Objekat<xmlParserMajmuni>("Majmuni", x => x.Tekstovi = majmuni);
		Host.Frame();

		Tekst("Play", 0.9f, watchOut[0]);
		Tekst("Coins", 1f, watchOut[4]);
		Tekst("Tic Tac Toe text 22", 0.8f, iksOks[0]);
		Tekst("Level", 1.2f, majmuni[9]);
	}

	[Fact]
	public void NaUredjajuSaDecimalnimZarezomVelicineOstaju()
	{
		// The previous culture is restored in finally, so the comma separator does not carry into
		// other tests.
		System.Globalization.CultureInfo pre = System.Globalization.CultureInfo.CurrentCulture;
		// sr-Latn-RS uses a comma as its decimal separator, so a size such as "0.8" read with the
		// current culture would not give 0.8; the exact expectations below require
		// culture-independent parsing.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("sr-Latn-RS");
		try
		{
			TextMesh velicina = Tm("velicina"), naziv = Tm("naziv");
			TextMesh[] majmuni = Tms(13);
			Objekat<xmlParser>("Settings", x =>
			{
				x.texts = new xmlParser.TextElementList();
				x.texts.Add(new xmlParser.Texts { textTransform = velicina.transform, xmlIndex = 103 });
			});
			Objekat<xmlParserMajmuni>("Majmuni", x => x.Tekstovi = majmuni);
			AlbumStikera(naziv);
			Host.Frame();

			Tekst("Pet size: tiny", 0.8f, velicina);
			Tekst("Level", 1.2f, majmuni[9]);
			Tekst("Album page 1", 0.9f, naziv);
		}
		finally { System.Globalization.CultureInfo.CurrentCulture = pre; }
	}

	[Fact]
	public void AlbumIProdavnicaStikeraPuneTekstove()
	{
		TextMesh naziv = Tm("naziv");
		Text prodaja = Ui("prodaja");
		xmlParserStickers xml = AlbumStikera(naziv);
		Objekat<xmlParserStickersUI>("StickersUI", x =>
		{
			x.texts = new xmlParserStickersUI.TextElementList();
			x.texts.Add(new xmlParserStickersUI.Texts { textTransform = prodaja.transform, xmlIndex = 17 });
		});
		Text[] ponude = ProdavnicaStikera(xml);
		Host.Frame();

		Tekst("Album page 1", 0.9f, naziv);
		Assert.Equal("Sell duplicates for [10] coins", prodaja.text);
		Assert.Equal("1 sticker pack", ponude[0].text);
		Assert.Equal("30 sticker packs", ponude[8].text);
	}

	[Fact]
	public void PromenaJezikaPonovoPuniOtvorenEkran()
	{
		TextMesh naziv = Tm("naziv");
		xmlParserStickers album = AlbumStikera(naziv);
		Host.Frame();
		Assert.Equal("Album page 1", naziv.text);

		// The language is switched while the album is inactive. The check runs right after
		// SetActive(true) with no frame in between, so the reload has to happen on enable.
		album.gameObject.SetActive(false);
		PlayerPrefs.SetString("jezik", "Arapski");
		album.gameObject.SetActive(true);
		Assert.Equal(ArabicFixer.Fix("صفحة الألبوم 1"), naziv.text);
	}

	[Fact]
	public void ArapskiTekstProlaziKrozArabicFixer()
	{
		PlayerPrefs.SetString("jezik", "Arapski");
		TextMesh naziv = Tm("naziv");
		Text[] ponude = ProdavnicaStikera(AlbumStikera(naziv));
		Host.Frame();

		// This first check proves ArabicFixer actually changed the raw string.
		Assert.NotEqual("صفحة الألبوم 1", naziv.text);
		Assert.Equal(ArabicFixer.Fix("صفحة الألبوم 1"), naziv.text);
		// The expected offer text fixes the three-pack string first and then swaps "3" for "30",
		// so the count is expected to be substituted after ArabicFixer has run.
		Assert.Equal(ArabicFixer.Fix("3 حزم ملصقات").Replace("3", "30"), ponude[8].text);
	}

	[Fact]
	public void ImenaPredmetaIzFajla()
	{
		TextMesh[] imena = Tms(2);
		Objekat<xmlParserColoringPages3>("BojankaImena", x => x.Tekstovi = imena);
		DressUpLocalization predmeti = Objekat<DressUpLocalization>("DressUp");
		Host.Frame();

		Tekst("Item name 146", 0.8f, imena[0]);
		Assert.Equal("Game Stones", predmeti.VratiMiTekstBezEntera(128));
		Assert.Equal(0.9f, predmeti.VratiVelicinu(128));
	}

	[Fact]
	public void TekstoviNaZahtevCuvajuOznakeKojeKodMenja()
	{
		xmlParserKojiVracaTekst xml = Objekat<xmlParserKojiVracaTekst>("XML");
		xmlParserText tekst = Objekat<xmlParserText>("XMLText");
		// These getters return the text with placeholders such as {number}, [GAME NAME] and [X]
		// still in place, for the caller to replace.
		Assert.Contains("{number}", xml.VratiMiTekstInterfejs(305));
		Assert.Contains("[GAME NAME]", xml.VratiMiTekstInterfejs(333));
		Assert.Contains("[CHARACTER NAME]", xml.VratiMiTekstInterfejs(334));
		Assert.Contains("[X]", xml.VratiMiTekstInterfejsBezEntera(355));
		Assert.Equal("Go through the tutorial", xml.VratiMiTekstMisije(0));
		Assert.Equal("Coins", xml.VratiMiTekst(16));
		Assert.StartsWith("Your fortune", xml.VratiMiTekstFortune(16));
		Assert.Equal("Game Stones", tekst.VratiMiTekstItems(128));
		Assert.Equal("Can you do it", tekst.VratiMiTekstMisijeBezEntera(33));
		Assert.Equal(0.8f, tekst.VratiVelicinu(103));
	}

	[Fact]
	public void LocalizationScriptILogoPoJeziku()
	{
		Text naslov = Ui("naslov");
		SpriteRenderer logo = null;
		PlayerPrefs.SetString("jezik", "Ruski");
		// No frame is run after the scene callback, so the title, the "language" key and the logo
		// sprite have to be set by the time Host.Scene returns.
		Host.Scene(() =>
		{
			var ls = new GameObject("Localization").AddComponent<LocalizationScript>();
			ls.texts = new List<LocalizationScript.Texts> { new LocalizationScript.Texts { textTransform = naslov.transform, xmlIndex = 29 } };
			var go = new GameObject("Logo");
			logo = go.AddComponent<SpriteRenderer>();
			go.AddComponent<LokalizovanLogo>();
		});
		Assert.Equal("Score", naslov.text);
		Assert.Equal("English", PlayerPrefs.GetString("language"));
		Assert.Equal("Ruski", logo.sprite.name);
	}
}
