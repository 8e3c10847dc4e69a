/*
 * Drives Komunikacija, the bridge between the game and the Android app around it, through whole
 * scenes. The app's calls are made by calling Komunikacija's public methods directly, and what the
 * game sends back is read as strings from AndroidJavaObject.Calls. Pokreni runs the first scene
 * from the device start to the loading scene's request for the next one. The other tests build
 * scene 2 through GlavnaScena.Glavna, adding the screens each flow needs inside its callback so
 * they exist before Awake. The tests then check PlayerPrefs, the wallet in Konstante, which
 * dialogs are active and the exact strings sent to the app.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Komunikacija, the first scene's object and the bridge to the Android app around the game.</summary>
public class KomunikacijaTest : GlavnaScena
{
	/// <summary>Starts the game as the device does and runs it to the request for the scene after the loading screen (scene 1).</summary>
	static SpriteRenderer Pokreni()
	{
		// With scene loading held, a scene request stays in Host.RequestedScene until
		// LoadRequestedScene loads it, which lets the asserts below see which scene was asked for.
		Host.LoadScenes = false;
		SpriteRenderer splash = null;
		// Scene 1 holds the loader with the splash renderer as its child; the splash is captured
		// so that callers can check which image was picked.
		Host.RegisterScene(1, "MedjuScena", () =>
		{
			GameObject go = new GameObject("MedjuScenaLoader");
			splash = new GameObject("splash 1").AddComponent<SpriteRenderer>();
			splash.transform.SetParent(go.transform);
			MedjuScenaLoader m = go.AddComponent<MedjuScenaLoader>();
			m.loaderBar = new GameObject("bar").AddComponent<Image>();
			m.loaderBarLazni = new GameObject("bar lazni").AddComponent<Image>();
		});
		Komunikacija k = Ulaz();
		// The loader stays off for the first 2.9 s and is on, with the XML object, by 3.1 s; the
		// two waits check that moment from both sides, and 0.2 s later scene 1 has been requested.
		Host.Run(2.9f);
		Assert.False(k.loader.activeSelf);
		Host.Run(0.2f);
		Assert.True(k.loader.activeSelf);
		Assert.True(k.xmlObjekat.activeSelf);
		Host.Run(0.2f);
		Assert.Equal(1, Host.RequestedScene);
		Host.LoadRequestedScene();
		// Right after scene 1 loads, the splash has no sprite yet; the returned splash is read by
		// callers only after the further 0.2 s wait.
		Assert.Null(splash.sprite);
		Host.Run(0.2f);
		return splash;
	}

	[Fact]
	public void PrvoPokretanjeIdeKrozUcitavanjeNaUvodAKasnijaNaGlavnuScenu()
	{
		// A first launch leaves the starting values in PlayerPrefs: session 1, level 1, music and
		// notifications on, today's date and English; the splash shows the texture named 1 and the
		// loading scene asks for scene 10.
		SpriteRenderer splash = Pokreni();
		Assert.Equal(1, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal("sad", PlayerPrefs.GetString("PrviPut"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("NotificationOn"));
		Assert.Equal(DateTime.Now.ToShortDateString(), PlayerPrefs.GetString("datumRodjenja"));
		Assert.Equal("Engleski", PlayerPrefs.GetString("jezik"));
		Assert.Equal("1", splash.sprite.texture.name);
		Assert.Equal(10, Host.RequestedScene);

		// the player reaches level 5, quits and comes back
		PlayerPrefs.SetInt("TrenutniLevel", 5);
		// Quit followed by Reset on the same folder keeps the saved prefs, as a relaunch on the
		// same device would, so the second start counts session 2, keeps level 5 and asks for
		// scene 2 instead of 10.
		Host.Quit();
		Host.Reset(folder);
		Pokreni();
		Assert.Equal(2, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(5, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal(2, Host.RequestedScene);
	}

	[Fact]
	public void NeplacenaKupovinaNistaNeDajeAPlacenaDajePaketIGasiReklame()
	{
		// A purchase request only forwards the product to the app: after a second the coins are
		// still 10000, the reward dialog stays off and Reklame still calls the app.
		Glavna();
		kom.InAppKupovina("PaketKoini2");
		Assert.Contains("KupiConsumableInApp(PaketKoini2)", AndroidJavaObject.Calls);
		Host.Run(1f);
		Assert.Equal(10000, Konstante.brojKoina);
		Assert.False(dijalozi[4].activeSelf);
		kom.Reklame("soba");
		Assert.Contains("Reklame(soba)", AndroidJavaObject.Calls);

		// the store reports the payment (only a test does)
		kom.KupioInApp("PaketKoini2");
		int paket = Konstante.dobitakCoinShop[3];
		Assert.Equal(10000 + paket, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(dijalozi[4].activeSelf);
		Assert.Equal("+" + paket, tok.rewardText.text);
		// Calls is cleared so that the assert below sees only what the second Reklame sends.
		AndroidJavaObject.Calls.Clear();
		kom.Reklame("soba");
		Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.StartsWith("Reklame("));
	}

	[Fact]
	public void NativnaReklamaIzSacuvanihSlikaPaSledecaTekPosle30Sekundi()
	{
		NativeInterstitialController nativna = null;
		// The native interstitial object is built inside Glavna's callback so that it exists
		// before scene 2's Awake; its data objects are the ones Ulaz gave Komunikacija, and its
		// close button sits under its first dialog where a tap can hit it.
		Glavna(() =>
		{
			kom.nativeInterstitialObject = Go("NativeInterstitial", null, false);
			nativna = Sa<NativeInterstitialController>(kom.nativeInterstitialObject);
			nativna.dijalogData1 = kom.interstitialData1;
			nativna.dijalogData2 = kom.interstitialData2;
			Dugme("xDugmeNativeInterstitial", nativna.dijalozi[0].transform);
		});
		// the app has loaded a native ad with a big image
		kom.UcitanNativeAdZaInterstitial("ima");
		// With an ad loaded, a big image and a title reported, Reklame shows the native dialog
		// itself with that title and a 256-pixel-wide image, and does not ask the app for an ad.
		kom.OglasJeSaVelikuSliku("");
		kom.PodesiAdTitleInterstitial("Pet Shop");
		kom.Reklame("soba");
		Assert.True(nativna.dijalozi[0].activeInHierarchy);
		Assert.Equal("Pet Shop", nativna.titleTXT.text);
		Assert.Equal(256, nativna.slikaBigNative.sprite.texture.width);
		Assert.DoesNotContain("Reklame(soba)", AndroidJavaObject.Calls);

		// Closing the dialog hides the whole object and tells the app to destroy the native ad; 29
		// s later Reklame neither shows it nor calls the app, and 31 s after the close it calls
		// the app again.
		Tapni("xDugmeNativeInterstitial");
		Assert.False(nativna.gameObject.activeSelf);
		Assert.Contains("RazneFunkcije(unistiNativeInterstitialAd, Engleski)", AndroidJavaObject.Calls);
		Host.Run(29f);
		kom.Reklame("soba");
		Assert.False(nativna.gameObject.activeSelf);
		Assert.DoesNotContain("Reklame(soba)", AndroidJavaObject.Calls);
		Host.Run(2f);
		kom.Reklame("soba");
		Assert.Contains("Reklame(soba)", AndroidJavaObject.Calls);
	}

	[Fact]
	public void NagradaZaOdgledanVideoIdeTamoGdeZastavicaKaze()
	{
		// Each video request carries a flag (dressup, food, skipSleep, reward, minigames), and the
		// next OdgledaoVideoReklame gives the reward for that flag; the scene gets the items
		// controller, the dress-up room, energy, the sleep timer dialog 5 and the fridge screen 9
		// so that each flow can run.
		DressUpSoba d = null;
		KontrolaEnergija energija = null;
		FrizideriSvi frizider = null;
		Glavna(() =>
		{
			Sa<ItemsControllScript>(Go("ItemsContoller"));
			d = DressUp();
			energija = Sa<KontrolaEnergija>(Go("KontrolaEnergija", null, false));
			Sa<KontrolaTajmeraSpavanje>(Go("KontrolaTajmeraSpavanje", null, false));
			dijalozi[5].name = "5.SleepTajmerDijalogNormal";
			Sa<SleepTajmerNormal>(dijalozi[5]).pravoVremeDoKraja.AddComponent<TextMesh>();
			Dugme("WatchVideoToSkipSleepDugme", dijalozi[5].transform);
			// the fridge: drinks, the second one given for a video
			ekrani[9].name = "9ShopFrizideriSviEkran";
			frizider = Sa<FrizideriSvi>(ekrani[9]);
			frizider.TipoviHrane[0].AddComponent<Animator>();
			GameObject pica = Go("Drinks", ekrani[9].transform);
			// Two food buttons serve all six food types; in each type the first food is bought
			// with coins and the second is unlocked by video.
			PodesiDugmeHrana[] hrana = Enumerable.Range(0, 2).Select(h => Sa<PodesiDugmeHrana>(Go("Cena", Dugme("Hrana" + h, pica.transform).transform))).ToArray();
			frizider.tipHrane = Enumerable.Range(0, 6).Select(i => new FrizideriSvi.TipHrane { ekraniSaHranama = pica, podHrane = Enumerable.Range(0, 2).Select(h =>
				new FrizideriSvi.PodesavanjaHrane { tipOtkljucavanja = h == 1 ? FrizideriSvi.TipKupovineHrane.Video : FrizideriSvi.TipKupovineHrane.Novcic,
					dugmePodesavanje = hrana[h], defaktoHrane = new GameObject[0], senkeHrane = new GameObject[0], vrednostiAlpheZaSenke = new float[0] }).ToArray() }).ToArray();
		});
		// Element 1 of category 3 is the outfit DressUp sets up to be given for a video.
		DressCharacter.Element odeca = d.logicScript.catArray[3].elements[1];
		// in the dress-up room the player asks for a video for an outfit; the app has none and reports nothing
		tok.UpaliDressUpSobu();
		Tapni("btn3_OutFiti");
		Assert.True(Izgled(d, SelectButtonInterface.SelectButtonType.WatchVideo));
		Tapni("SelectButtons");
		Assert.Contains("PustiVideoReklame(dressup)", AndroidJavaObject.Calls);
		Host.Run(2f);
		Assert.False(odeca.bought);
		// the app reports the video watched: the outfit is given and worn
		kom.OdgledaoVideoReklame("");
		// The report alone buys and wears the outfit and turns the select button to its Selected
		// look.
		Assert.True(odeca.bought && odeca.active);
		Assert.True(Izgled(d, SelectButtonInterface.SelectButtonType.Selected));

		// the fridge's food
		tok.UpaliFrizider();
		// After the video report the second drink is cloned into the holder; leaving the fridge
		// saves one of it in slot 1 of kolicinaNamirnicaDrinks.
		Tapni("Hrana1");
		Assert.Contains("PustiVideoReklame(food)", AndroidJavaObject.Calls);
		kom.OdgledaoVideoReklame("");
		Assert.Equal("Hrana1(Clone)", frizider.holderZaKupljenuHranu.GetChild(0).name);
		tok.UpaliPrethodnuSobu();
		Assert.Equal(1, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8)[1]);
		// skipping the pet's sleep
		tok.UpaliSleepTajmerDijalogNormal();
		Tapni("WatchVideoToSkipSleepDugme");
		Assert.Contains("PustiVideoReklame(skipSleep)", AndroidJavaObject.Calls);
		kom.OdgledaoVideoReklame("");
		// After the skip-sleep report the dialog is closed by 3.1 s and the sleeping pet's energy
		// reads 100.
		Host.Run(3.1f);
		Assert.False(dijalozi[5].activeSelf);
		Assert.Equal(100, energija.VratiEnergijuSpavaca());
		// the level-up's double reward
		kom.PustiVideoReklame("reward");
		kom.OdgledaoVideoReklame("");
		Assert.Equal(10030, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(101, PlayerPrefs.GetInt("brojDijamanata"));
		// (with no flag the wheel of fortune opens: ProdavnicaTest watches the shop's video that way)

		// a mini-game (Draw Lines, scene 9): its end screen
		GameObject kraj = null;
		// Scene 9 is registered after scene 2 is up; loading it and reporting a minigames video
		// shows its end screen and sets the static flag that GlavnaScena resets between tests.
		Host.RegisterScene(9, "DrawLines", () =>
		{
			SelectLevelManualy s = new GameObject("SelectLevelManualy").AddComponent<SelectLevelManualy>();
			s.reviveEkrani = new[] { Go("Revive") };
			s.krajEkran = kraj = Go("Kraj", null, false);
		});
		Application.LoadLevel(9);
		Host.Frame();
		kom.PustiVideoReklame("minigames");
		kom.OdgledaoVideoReklame("");
		Assert.True(kraj.activeSelf);
		Assert.True(SelectLevelManualy.odgledaoVideoDrawLines);
	}

	/// <summary>
	/// DressUp makes the select button's children in SelectButtonType order, so the enum value is
	/// the child index whose active state tells which look is shown.
	/// </summary>
	static bool Izgled(DressUpSoba d, SelectButtonInterface.SelectButtonType tip) { return d.btnSelect.GetChild((int)tip).gameObject.activeSelf; }

	[Fact]
	public void SlikaIdeAndroiduAUspesnoDeljenjePonudeNagradjuje()
	{
		// The five network buttons are tapped in order, 0.6 s apart, and each sends the saved
		// photo's path to the app under its own call, Twitter's with the language as well.
		string[] mreze = { "Face", "Twitter", "Instagram", "Tumblr", "Default" };
		Glavna(() =>
		{
			Sa<ShareScreenController>(ekrani[7]);
			foreach (string m in mreze) Dugme(m + "Dugme", ekrani[7].transform);
			dijalozi[2].name = "2.SharePonude";
			Sa<SharePonudeDijalog>(dijalozi[2]).redovi = new[] { "Facebook", "Twitter", "Instagram", "Default", "Google" }.Select(p => Dugme("Share" + p, dijalozi[2].transform)).ToArray();
		});
		// a photo taken earlier
		string slika = Application.persistentDataPath + "/MyPregnantEmma/Photo01.png";
		// The photo is written as a PNG under persistentDataPath, and the share screen then sends
		// this path.
		Directory.CreateDirectory(Path.GetDirectoryName(slika));
		File.WriteAllBytes(slika, new Texture2D(32, 32).EncodeToPNG());
		PlayerPrefs.SetInt("brojka", 1);
		tok.UpaliShare();
		foreach (string m in mreze)
		{
			Tapni(m + "Dugme");
			Host.Run(0.6f);
		}
		Assert.Equal(new[] { "ShareSlikeFB(" + slika + ")", "ShareSlikeTW(" + slika + ", Engleski)", "ShareSlikeIN(" + slika + ")", "ShareSlikeTumbrl(" + slika + ")", "DefaultShareSlike(" + slika + ")" },
			AndroidJavaObject.Calls.Where(c => c.Contains(slika)));
		Texture2D saZnakom = new Texture2D(2, 2);
		saZnakom.LoadImage(File.ReadAllBytes(Application.persistentDataPath + "/MyPregnantEmma/Photo01modified.png"));
		// The modified copy is 40 pixels high, 8 more than the 32-pixel photo; the watermark Ulaz
		// gives Komunikacija is 40×8.
		Assert.Equal(40, saZnakom.height);

		// the share offer on Instagram (the app says it is installed); Instagram reports success, and the reward comes 2 s later
		kom.PodesavamAkoImaInstalirane("instagram");
		Konstante.coinsShop = true;
		tok.UpaliSharePonude();
		Tapni("ShareInstagram");
		Assert.Contains("RazneFunkcije(ShareInstagramShop, Engleski)", AndroidJavaObject.Calls);
		kom.UspesanInstaShareShop("");
		Host.Run(1.9f);
		Assert.Equal(10000, Konstante.brojKoina);
		Host.Run(0.2f);
		Assert.Equal(10200, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("+200", tok.rewardText.text);
		Assert.True(PlayerPrefs.HasKey("SharePonudaInstagram"));
	}
}
