/*
 * Builds a scene for a new player whose language is Arabic and checks how the game behaves there.
 * The scene holds a drawer with a settings screen, an energy control with four room buttons and a
 * notification control, and a quit dialog. The settings screen must show the Arabic language name
 * and a size label shaped by ArabicFixer. Tapping Yes on the quit dialog must record an Arabic
 * notification call on the Android bridge and set Application.Quitted. The static state read by
 * the asserts (Application.Quitted, AndroidJavaObject.Calls, KontrolaEnergija.ubioIgru) is shared
 * across tests, so the last step sets ubioIgru back to false.
 */
using System.Linq;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Nov igrac kome Android aplikacija podesi arapski: fioka i dijalog za izlaz citaju Arapski.xml.</summary>
public class ArapskiTest : GlavnaScena
{
	/// <summary>
	/// Used on the drawer and on the settings screen's facebookEkran and misijeNotif objects; each
	/// gets both parser components, each with a new, empty text list.
	/// </summary>
	static void Xml(GameObject go)
	{
		go.AddComponent<xmlParser>().texts = new xmlParser.TextElementList();
		go.AddComponent<xmlParserUIText>().texts = new xmlParserUIText.TextElementList();
	}

	[Fact]
	public void FiokaIIzlazNaArapskom()
	{
		SettingsScreenController podesavanja = null;
		Glavna(() =>
		{
			// fioka pod dugmetom za nivo
			GameObject drzac = Go("LevelHolder");
			drzac.AddComponent<Animator>();
			GameObject fioka = Go("Drawer", Go("DrawerRoditelj", drzac.transform).transform, false);
			Go("LevelDugme", drzac.transform);
			Drawer d = fioka.AddComponent<Drawer>();
			d.canvasScroll = Go("canvasScroll", fioka.transform).AddComponent<Canvas>().gameObject;
			Popuni(d);
			podesavanja = fioka.AddComponent<SettingsScreenController>();
			podesavanja.zastaveDrzava = Enumerable.Range(0, 26).Select(i => Go("zastava" + i, fioka.transform)).ToArray();
			Popuni(podesavanja);
			Xml(fioka); Xml(podesavanja.facebookEkran); Xml(podesavanja.misijeNotif);

			// energije sa notifikacijama, i dijalog za izlaz (12)
			KontrolaEnergija e = Go("KontrolaEnergija").AddComponent<KontrolaEnergija>();
			e.dugmiciSoba = Enumerable.Range(0, 4).Select(i =>
			{
				DugmeSoba s = Go("DugmeSoba" + i).AddComponent<DugmeSoba>();
				s.progressGame = Go("progressGame" + i, s.transform).AddComponent<Image>().transform;
				s.gradColor = new Gradient();
				return s;
			}).ToArray();
			GameObject n = Go("KontrolaNotifikacija");
			n.AddComponent<Emojis>();
			KontrolaNotifikacija notif = e.kontrolaNotifikacija = n.AddComponent<KontrolaNotifikacija>();
			notif.kontrolEnergija = e;
			GameObject dekor = Go("Dekor", null, false);
			notif.livingControll = NivoTest.Prazni(dekor.AddComponent<DecorDnevna>());
			notif.kitchenControll = NivoTest.Prazni(dekor.AddComponent<DecorKuhinja>());
			notif.bathroomControll = NivoTest.Prazni(dekor.AddComponent<DecorKupatilo>());
			notif.bedroomControll = NivoTest.Prazni(dekor.AddComponent<DecorSpavaca>());
			notif.characterControll = NivoTest.Prazni(dekor.AddComponent<DressCharacter>());
			QuitDijalog quit = dijalozi[12].AddComponent<QuitDijalog>();
			quit.energije = e;
			Popuni(quit);
			Dugme("YesDugme", quit.transform);
		}, "Arapski");
		// The second argument to Glavna is "Arapski", and this checks that the same value is what
		// ends up stored under the jezik key.
		Assert.Equal("Arapski", PlayerPrefs.GetString("jezik"));

		// fioka: velicina ljubimca iz Interfejs/Arapski, oblikovana zdesna nalevo
		tok.UpaliSettings();
		Assert.Equal("العربية", podesavanja.imeJezika.text);
		// The expected text is built with ArabicFixer.Fix on the plain string, so this check
		// follows the fixer's own shaping rather than a fixed run of glyphs.
		Assert.Equal(ArabicFixer.Fix("حجم الحيوان الأليف: صغير جدا"), podesavanja.modelSizeTextMesh.text);
		Assert.Contains('\uFEDF', podesavanja.modelSizeTextMesh.text); // pocetni oblik slova lam

		// Yes na dijalogu za izlaz: notifikacije na arapskom su zakazane i igra je ugasena
		tok.UpaliQuitDijalog();
		Tapni("YesDugme");
		Assert.True(Application.Quitted);
		// The expected entry has the exact form that AndroidJavaObject.Call records, method(arg,
		// arg…), with each argument converted using the invariant culture. Any change in the text,
		// an emoji or a number makes it fail.
		Assert.Contains("NotifikacijaStandardna(\U0001F49B " + ArabicFixer.Fix("حيوانك الأليف يشتاق إليك! عد والعب معه.") + " \u2764\uFE0F, 101, 864000, 0)", AndroidJavaObject.Calls);
		// ubioIgru is static and would carry into later tests in the same process. It is reset
		// only when every assert above passes, because a failing Assert throws before this line.
		KontrolaEnergija.ubioIgru = false;
	}
}
