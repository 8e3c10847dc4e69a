/*
 * Checks the daily reward cycle across two visits on the same day. A last-visit time one day old
 * and a stored day of 4 make the setup call advance to day 5 and raise the reward-screen flag.
 * Four taps then open the chest, reveal three cards (coins, a diamond, an item) and end in the
 * come-back-tomorrow state. Reopening the screen and rerunning setup on that same day credits
 * nothing and leaves the day at 5. A small helper builds every scene object, each under an
 * optional parent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DnevneNagradeTest : Igra
{
	/// <summary>
	/// Returns a component of type T on a new object named ime under roditelj. GetComponent is
	/// tried first because the helper is also asked for Transform, which every GameObject already
	/// has and cannot receive a second time.
	/// </summary>
	static T Novi<T>(string ime, Transform roditelj) where T : Component
	{
		var go = new GameObject(ime);
		go.transform.SetParent(roditelj);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	[Fact]
	public void NoviDanKartePokupiJednomSledeciCekaSutra()
	{
		// Yesterday's time is stored as DateTime.ToBinary text, so the next setup call sees a new
		// day.
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.AddDays(-1).ToBinary().ToString());
		// Day 4 is stored so that the new visit becomes day 5; the assert after setup checks this
		// increment.
		PlayerPrefs.SetInt("kojiDanUsao", 4);
		DialyRewardEkran ekran = null;
		KontrolaDnevnihNagrada nagrade = null;
		Camera hud = null;
		GameObject claim = null;
		Host.Scene(() =>
		{
			hud = Novi<Camera>("HudCamera", null);
			hud.orthographic = true;
			var koini = Novi<CoinsKontroler>("CoinsKontroler", null);
			koini.coinsTexts = koini.diamantsTexts = new TextMesh[0];
			koini.coinsUITexts = koini.diamantsUITexts = new Text[0];
			nagrade = Novi<KontrolaDnevnihNagrada>("KontrolaDnevnihNagrada", null);
			nagrade.kontrolaNovcica = koini;
			nagrade.ikoniceItema = new[] { Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero) };
			nagrade.slajder = Novi<Slider>("slajder", null);
			var protok = Novi<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane", null);
			protok.enabled = false; // otvaranje glavne scene nije deo ovog posla

			var eg = new GameObject("10.DialyReward");
			// The screen is kept inactive until the test has run setup and recorded the starting
			// balances.
			eg.SetActive(false);
			ekran = eg.AddComponent<DialyRewardEkran>();
			ekran.HudCamera = hud;
			ekran.kontrolaZvuka = Novi<KontrolaZvuka>("KontrolaZvuka", null);
			ekran.kontrolaZvuka.sviZvuci = new KontrolaZvuka.Zvuci[8];
			ekran.kontroladnevnihnagrada = nagrade;
			ekran.kontrolaProtoka = protok;
			ekran.rectScroll = Novi<ScrollRect>("scroll", eg.transform);
			ekran.rectScroll.content = Novi<RectTransform>("content", eg.transform);
			ekran.brojKarata = new[] { Novi<TextMesh>("broj", eg.transform) };
			ekran.holderKartoniKarte = new[] { new GameObject("kartoni") };
			ekran.ComeBackTomorow = new GameObject("ComeBackTommorow");
			ekran.rukaHolder = new GameObject("ruka");
			ekran.strelicaAnim = Novi<Animator>("strelica", null);
			ekran.animatorHolder = new GameObject("kovcezi").transform;
			Novi<Animator>("kovceg", Novi<Transform>("k0", ekran.animatorHolder));
			ekran.holderKarte = Novi<Transform>("holderKarte", eg.transform);
			// The claim collider sits at z 5, in front of the orthographic HUD camera at the
			// origin. Its screen point is computed once and reused for every tap.
			claim = Novi<BoxCollider>("ClaimDugme", eg.transform).gameObject;
			claim.transform.position = new Vector3(0, 0, 5);
		});
		nagrade.PodesiDnevneNagrade(); // kao na pocetku glavne scene
		Assert.True(Konstante.upaliDnevnenagradeEkran);
		Assert.Equal(5, PlayerPrefs.GetInt("kojiDanUsao"));

		// Balances are captured after setup and before the first tap, so the later asserts can
		// check exact changes of +100 coins and +1 diamond.
		int koini = Konstante.brojKoina, dijamanti = Konstante.brojDijamanata;
		ekran.gameObject.SetActive(true);
		Vector3 klik = hud.WorldToScreenPoint(claim.transform.position);
		Assert.Equal("2", ekran.brojKarata[0].text);
		Host.Click(klik);
		Host.Run(1);
		// peti dan: kovceg se otvara, sve tri karte su pripisane odmah
		Assert.True(ekran.animatorHolder.GetChild(0).GetChild(0).GetComponent<Animator>().GetBool("OtvoriKovcegPrviPut"));
		Assert.Equal(koini + 100, Konstante.brojKoina);
		Assert.Equal(dijamanti + 1, Konstante.brojDijamanata);
		// The revealed card is always the first child of holderKarte, and its face is reached
		// through the path Karta/Okretanje/Kartica.
		Transform kartica = ekran.holderKarte.GetChild(0).Find("Karta/Okretanje/Kartica");
		Assert.True(kartica.Find("Novcic").gameObject.activeSelf);
		Assert.Equal("+100", kartica.Find("Dobitak").GetComponent<TextMesh>().text);
		Assert.True(kartica.GetComponent<Animator>().GetBool("show"));
		// The second and third taps turn the same first card to the diamond and then to the item.
		// The item must show the very sprite taken from ikoniceItema.
		Host.Click(klik);
		Host.Run(1);
		Assert.True(ekran.holderKarte.GetChild(0).Find("Karta/Okretanje/Kartica/Dijamant").gameObject.activeSelf);
		Host.Click(klik);
		Host.Run(1);
		Assert.Same(nagrade.ikoniceItema[0], ekran.holderKarte.GetChild(0).Find("Karta/Okretanje/Kartica/Item").GetComponent<SpriteRenderer>().sprite);
		// The fourth tap ends the sequence: the card holder is emptied, the come-back state shows,
		// and the slider stands at day 5 of 30, about 0.167.
		Host.Click(klik);
		Host.Run(1);
		Assert.True(ekran.ComeBackTomorow.activeSelf);
		Assert.Equal(0, ekran.holderKarte.childCount);
		Assert.Equal(5 / 30f, nagrade.slajder.value, 3);

		// isti dan: ekran se ponovo otvara, ali nista se vise ne pripisuje
		ekran.gameObject.SetActive(false);
		// Switching the screen off and on acts as a second opening on the same day. One more tap
		// must neither credit coins nor create cards.
		ekran.gameObject.SetActive(true);
		Host.Click(klik);
		Host.Run(1);
		ekran.gameObject.SetActive(false);
		Assert.Equal(koini + 100, Konstante.brojKoina);
		Assert.Equal(0, ekran.holderKarte.childCount);
		// The flag is cleared by hand so the second setup call shows whether it raises the flag
		// again. Staying false, with the day still 5, proves the same-day time was recognised.
		Konstante.upaliDnevnenagradeEkran = false;
		nagrade.PodesiDnevneNagrade();
		Assert.False(Konstante.upaliDnevnenagradeEkran);
		Assert.Equal(5, PlayerPrefs.GetInt("kojiDanUsao"));
	}
}
