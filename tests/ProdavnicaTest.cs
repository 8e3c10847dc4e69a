/*
 * Drives the shop screens by clicks on named collider buttons and checks the balances in Konstante
 * and prefs, the native calls recorded in AndroidJavaObject.Calls and the Firebase database file.
 * Scenes are built from code: Sa adds a component, and Popuni links each null public field to the
 * registered component of that exact type, or else makes plain objects for it. Shared parts
 * (camera, sounds, wallet, Komunikacija, the screen flow) must therefore be made before the
 * scripts that use them. Dugme puts each button 1.5 further along x, so a click at its position
 * hits only that button. Native results are played back by calling Komunikacija's callbacks
 * directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Tip = SelectButtonInterface.SelectButtonType;

/// <summary>The shops, the chests, the wheel of fortune, the chest codes, the voucher and the dress-up, by taps on named buttons.</summary>
public class ProdavnicaTest : Igra
{
	/// <summary>
	/// Holds the latest component of each exact type made through Popuni. A second component of the
	/// same type replaces the first for scripts filled later.
	/// </summary>
	readonly Dictionary<Type, object> scena = new Dictionary<Type, object>();
	CoinsKontroler novcanik;
	Komunikacija kom;
	KontrolaProtokaKrozEkrane tok;
	GameObject[] ekrani, dijalozi;
	/// <summary>
	/// Holds the x of the last button. Dugme adds 1.5 before placing, so the first button stands at
	/// 1.5 and the next at 3.
	/// </summary>
	float x;

	static GameObject Go(string ime, Transform roditelj = null, bool aktivan = true) { var go = new GameObject(ime); go.transform.SetParent(roditelj, false); go.SetActive(aktivan); return go; }
	static T[] Niz<T>(int n, Func<int, T> f) { return Enumerable.Range(0, n).Select(f).ToArray(); }
	/// <summary>
	/// Returns the database as saved in the test folder, which the tests search as plain text for
	/// codes.
	/// </summary>
	string Baza() { return File.ReadAllText(Path.Combine(folder, "firebase_database.json")); }
	/// <summary>
	/// GameObject.Find only finds active objects, so the button must be on. The click goes to its
	/// world position.
	/// </summary>
	void Klik(string ime) { Host.ClickAt(GameObject.Find(ime).transform.position); }
	/// <summary>
	/// Enum.GetNames lists names by value, and the select button's children are made in that order.
	/// The child at a state's value is therefore that state's look.
	/// </summary>
	static bool Izgled(DressUpSoba d, Tip tip) { return d.btnSelect.GetChild((int)tip).gameObject.activeSelf; }
	T Sa<T>(GameObject go) where T : Component { return Popuni(go.AddComponent<T>()); }
	T Na<T>(GameObject go, string ime) where T : Component { go.name = ime; return Sa<T>(go); }
	/// <summary>
	/// The object is made inactive and named after the type, so the script does not wake until
	/// something switches it on.
	/// </summary>
	T Soba<T>() where T : MonoBehaviour { return Sa<T>(Go(typeof(T).Name, aktivan: false)); }

	/// <summary>A script as the scene holds it: linked to the scene's camera, sounds, wallet, flow…; its other
	/// objects, texts and transforms made (six for an array), other arrays empty.</summary>
	T Popuni<T>(T c) where T : Component
	{
		// The component is registered before its fields are filled, so it is already the one that
		// later scripts link to.
		scena[typeof(T)] = c;
		// Only public fields that are still null are filled; anything set before the call is kept.
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
		{
			// For an array field, the element type decides what gets made.
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			Func<object> novi = null;
			if (t == typeof(GameObject)) novi = () => Go(f.Name);
			else if (new[] { typeof(Text), typeof(TextMesh), typeof(Transform), typeof(Animator), typeof(InputField) }.Contains(t)) novi = () => Go(f.Name).AddComponent(t);
			else if (t == typeof(Material)) novi = () => new Material((Shader)null);
			// A registered component matching the field's exact type wins. Array fields never
			// match, because only single components are registered.
			if (scena.TryGetValue(f.FieldType, out object postoji)) f.SetValue(c, postoji);
			else if (f.FieldType.IsArray)
			{
				// Arrays of a makeable type get six fresh elements. For example, a Text[] field
				// gets six objects named after the field, each with a Text. Other arrays get zero
				// elements.
				Array a = Array.CreateInstance(t, novi == null ? 0 : 6);
				for (int i = 0; i < a.Length; i++) a.SetValue(novi(), i);
				f.SetValue(c, a);
			}
			else if (novi != null) f.SetValue(c, novi());
		}
		return c;
	}

	Transform Dugme(string ime, Transform roditelj = null)
	{
		var go = Go(ime, roditelj);
		// x grows before it is used. y and z stay 0, so every button is in view of the HUD camera.
		go.transform.position = new Vector3(x += 1.5f, 0, 0);
		go.AddComponent<BoxCollider>();
		return go.transform;
	}

	/// <summary>The HUD camera, the sounds, the wallet and Komunikacija (its Start is the native app's part).</summary>
	void Osnova()
	{
		var kamera = Go("HudCamera");
		kamera.tag = "MainCamera";
		// The camera is orthographic at z = -10 and tagged MainCamera, facing the buttons laid out
		// at z = 0.
		kamera.transform.position = new Vector3(0, 0, -10);
		Sa<Camera>(kamera).orthographic = true;
		// There are 150 empty sound entries, so any sound index below 150 exists.
		Sa<KontrolaZvuka>(Go("Zvuk")).sviZvuci = Niz(150, i => new KontrolaZvuka.Zvuci());
		novcanik = Sa<CoinsKontroler>(Go("CoinsControler"));
		kom = Sa<Komunikacija>(Go("Komunikacija"));
		kom.enabled = false;
	}

	/// <summary>Scene 2 with its screen flow, rooms, full screens and dialogs (off until the flow shows them), then the rest.</summary>
	void GlavnaScena(Action ostalo)
	{
		// Loads scene 2, steps a frame, then builds its objects inside Host.Scene. ostalo runs in
		// the same build, after the flow's parts are registered.
		Application.LoadLevel(2);
		Host.Frame();
		Host.Scene(() =>
		{
			Osnova();
			Sa<KontrolaAnimacija>(Go("AnimationKontroler", aktivan: false));
			// The flow's parts are made first so that Popuni of the flow below links them by type.
			// The 13 rooms are on, while the 20 full screens and 35 dialogs are off until they are
			// shown.
			Sa<KontrolaEkrana3D>(Go("3D")).sobe = Niz(13, i => Go("soba" + i));
			Sa<KontrolaEkranaHUD>(Go("HUD")).hudSobe = Niz(13, i => Go("hud" + i));
			Sa<KontrolaFullScreenEkrana>(Go("FullScreen")).ekrani = ekrani = Niz(20, i => Go("ekran" + i, aktivan: false));
			Sa<KontrolaDijaloga>(Go("Dijalozi")).dijalozi = dijalozi = Niz(35, i => Go("dijalog" + i, aktivan: false));
			tok = Sa<KontrolaProtokaKrozEkrane>(Go("KontrolaProtokaKrozEkrane"));
			// The flow is kept disabled, so it never runs its own Start or Update; the tests call
			// its methods directly.
			tok.enabled = false;
			ostalo();
		});
	}

	ShopZaCoinsEkran Prodavnica()
	{
		// The decor rooms stay inactive. The wardrobe is made only when Odeca has not already
		// registered one, which keeps a prepared wardrobe linked.
		Soba<DecorDnevna>(); Soba<DecorKuhinja>(); Soba<DecorKupatilo>(); Soba<DecorSpavaca>();
		if (!scena.ContainsKey(typeof(DressCharacter))) Soba<DressCharacter>();
		Sa<ItemsControllScript>(Go("ItemsContoller"));
		// The coin shop is full screen 6, renamed so it can be found by name.
		var shop = Na<ShopZaCoinsEkran>(ekrani[6], "6.ShopZaCoinsEkran");
		// Adds canvases to the scroll objects that Popuni made for the shop.
		shop.canvasScrollCoins.AddComponent<Canvas>();
		shop.canvasScrollDiamonds.AddComponent<Canvas>();
		foreach (string d in new[] { "CoinsShopDugme", "PremiumShopDugme", "DugmeShopItemHandfull", "DugmeShopItemPile", "DugmeShopItemWatch",
			"DugmeShopItemShare", "CloseDuggme", "DugmeKovceg1", "DugmeKovceg2", "DugmeKovceg3" })
			Dugme(d);
		Ponude(shop.sharePonude = Na<SharePonudeDijalog>(dijalozi[2], "2.SharePonude"), shop.followPonude = Na<ShareFollowPonude>(dijalozi[3], "3.FollowPonude"));
		return shop;
	}

	void Ponude(SharePonudeDijalog share, ShareFollowPonude follow)
	{
		// Makes five share rows and five follow rows, each a button under its dialog. Child 3 of
		// the share dialog is the Default row.
		share.redovi = new[] { "Facebook", "Twitter", "Instagram", "Default", "Google" }.Select(s => Dugme("Share" + s, share.transform).gameObject).ToArray();
		follow.redovi = new[] { "Facebook", "Instagram", "Twitter", "Youtube", "VK" }.Select(s => Dugme("Follow" + s, follow.transform).gameObject).ToArray();
		// Each follow link is built from its row's name, and the follow check compares it with the
		// opened URL.
		follow.linkovi = follow.redovi.Select(r => "https://" + r.name + ".example").ToArray();
	}

	/// <summary>The wardrobe's six categories (eyes, furs, costumes, hats, glasses, outfits), each: 0 worn, 1 owned,
	/// 2 for 300 coins, 3 for 20 diamonds, 4 from level 10, 5 the partner app's reward; element e of category c is "Item 6c+e".</summary>
	DressCharacter Odeca()
	{
		var o = Soba<DressCharacter>();
		// In every category, element 4 is priced 500, elements 2 and 3 unlock at level 1, and all
		// elements are marked seen and have no costume parts.
		o.dressLocalization = Sa<DressUpLocalization>(Go("lokalizacija"));
		o.catArray = Niz(6, c =>
		{
			var k = new DressCharacter.Category { categoryType = (DressCharacter.Category.Type)new[] { 5, 3, 0, 4, 2, 6 }[c], elements = new DressCharacter.ElementList() };
			// localizationIndex is 6c + e, so category 2, element 1 has name index 13, shown in
			// the tests as Item 13.
			for (int e = 0; e < 6; e++)
				k.elements.Add(new DressCharacter.Element { bought = e < 2, active = e == 0, seen = true, unlockAtLvl = e == 4 ? 10 : e == 2 || e == 3 ? 1 : 0,
					price = new[] { 0, 0, 300, 20, 500, 0 }[e], tipOtklj = e == 3 ? Konstante.DayType.Diamonds : e == 5 ? Konstante.DayType.InstallGame1 : Konstante.DayType.Coins,
					partsOfCostumes = new GameObject[0], localizationIndex = 6 * c + e });
			return k;
		});
		return o;
	}

	/// <summary>The dress-up room (3D room 10, off until entered) with its select button, and the exchange and unlock-now dialogs.</summary>
	DressUpSoba DressUp()
	{
		// The wardrobe is switched on before the room is made, so it has already woken by then.
		Odeca().gameObject.SetActive(true);
		// The room becomes 3D room 10 and stays inactive until the test switches it on.
		var d = (tok.ekrani3d.sobe[10] = Go("10ChangeDressUp", aktivan: false)).AddComponent<DressUpSoba>();
		// Every public field whose name starts with btn gets a collider button named after the
		// field, except btnSelect, which is named SelectButtons.
		foreach (FieldInfo f in typeof(DressUpSoba).GetFields().Where(f => f.Name.StartsWith("btn")))
			f.SetValue(d, Dugme(f.Name == "btnSelect" ? "SelectButtons" : f.Name));
		// Makes one child per select state, named after the enum, in value order.
		Sa<SelectButtonInterface>(d.btnSelect.gameObject).dugmici = Enum.GetNames(typeof(Tip)).Select(n => Go(n, d.btnSelect)).ToArray();
		d.ControlFlow = tok.transform;
		d.ControlCoins = novcanik.transform;
		d.podModela = Sa<PodesavanjeModela>(Go("Model"));
		// Popuni runs last, so the fields set above are kept and only the rest are made or linked.
		Popuni(d);
		Sa<xmlParserKojiVracaTekst>(Go("xml"));
		// The exchange dialog (dialog 30) and the unlock-now dialog (dialog 31) both point back at
		// the room.
		Na<MenjacnicaDijalog>(dijalozi[30], "30.Menjacnica").dressUpSoba = Na<UnlockNowDijalog>(dijalozi[31], "31.UnlockNow").dressUpSoba = d.gameObject;
		// One BuyDugme serves both dialogs. It sits outside them, so Klik finds it whichever
		// dialog is open.
		Dugme("BuyDugme");
		return d;
	}

	[Fact]
	public void ProdavnicaNovcicaKupujeZaDijamanteNaplataNeplacenaKovceziVideoIPonude()
	{
		PlayerPrefs.SetInt("brojKoina", 100);
		PlayerPrefs.SetInt("brojDijamanata", 100);
		Konstante.coinsShop = true;
		Konstante.diamondsShop = false;
		ShopZaCoinsEkran shop = null;
		GlavnaScena(() => { shop = Prodavnica(); ekrani[6].SetActive(true); });
		Assert.True(shop.coinsDeo.activeSelf && shop.shareGO.activeSelf);
		Assert.False(shop.followGO.activeSelf);
		Assert.Equal("400", shop.brojKoinaShare.text);

		Klik("DugmeShopItemPile");
		Assert.True(shop.diamondsDeo.activeSelf);
		Klik("DugmeShopItemHandfull");
		// The purchase only records the native request. Diamonds stay at 100 until the KupioInApp
		// callback, which for pack 5 adds 5000 (100 to 5100).
		Assert.Contains("KupiConsumableInApp(PaketDijamanti1)", AndroidJavaObject.Calls);
		Host.Run(1);
		Assert.Equal(100, Konstante.brojDijamanata);
		kom.KupioInApp("PaketDijamanti5");
		Assert.Equal(5100, Konstante.brojDijamanata);

		Klik("CoinsShopDugme");
		Klik("DugmeShopItemPile");
		// The coin pile adds 10000 coins, taking the balance from 100 to 10100.
		Assert.Equal(10100, Konstante.brojKoina);
		Klik("PremiumShopDugme");
		Klik("DugmeKovceg2");
		// Chest 2 is bought from the premium tab and opens the reward screen. UpaliShopZaPremium
		// reopens the shop for chest 3.
		Assert.True(KovceziSoba.kupioKovceg2 && shop.dodelaNagradaEkran.activeSelf);
		tok.UpaliShopZaPremium();
		Klik("DugmeKovceg3");
		Assert.True(KovceziSoba.kupioKovceg3 && PlayerPrefs.HasKey("kovceg2kupljen") && PlayerPrefs.HasKey("kovceg3kupljen"));
		// Diamonds after the pile, chest 2 and chest 3, subtracted in the order of the purchases:
		// 5100 - 125 - 500 - 1200 = 3275.
		Assert.Equal(5100 - 125 - 500 - 1200, PlayerPrefs.GetInt("brojDijamanata"));

		tok.UpaliShopZaCoins();
		Klik("DugmeShopItemWatch");
		Assert.Contains("PustiVideoReklame(shopCoins)", AndroidJavaObject.Calls);
		kom.OdgledaoVideoReklame("");
		// The video reward callback opens full screen 13.
		Assert.True(ekrani[13].activeSelf);

		tok.UpaliShopZaCoins();
		Klik("DugmeShopItemShare");
		Klik("ShareDefault");
		Assert.Contains("RazneFunkcije(ShareDefaultShop, Engleski)", AndroidJavaObject.Calls);
		kom.UspesanDefaultShareShop("");
		// The default share callback adds 200 coins, 10100 to 10300.
		Assert.Equal(10300, Konstante.brojKoina);
		Assert.Equal("+200", tok.rewardText.text);
		tok.UpaliSharePonude();
		// After that share, the Default row (child 3) is hidden.
		Assert.False(GameObject.Find("2.SharePonude").transform.GetChild(3).gameObject.activeSelf);
		// Marks one social app as installed before the follow offers are shown.
		kom.PodesavamAkoImaInstalirane("Facebook");
		tok.UpaliFollowPonude();
		Klik("FollowFacebook");
		Assert.Contains("https://FollowFacebook.example", Application.OpenedURLs);
		// Following pays another 200, 10300 to 10500.
		Assert.Equal(10500, Konstante.brojKoina);
	}

	[Fact]
	public void TocakSreceIzPosebneProdavniceIsplacujePoljeNaKomStaneIPustaTekPosleSakupljanja()
	{
		PlayerPrefs.SetInt("brojKoina", 100);
		PlayerPrefs.SetInt("brojDijamanata", 10);
		Konstante.coinsShop = true;
		KontrolaProtokaKrozEkraneZaShop tokShop = null;
		tocakSrecePosebanShop logika = null;
		wheeloffortunePosebanShop tocak = null;
		Host.Scene(() =>
		{
			Osnova();
			// The separate shop's flow gets its screen and dialog objects from Popuni. The shop
			// script and the offer dialogs are added onto those objects.
			tokShop = Sa<KontrolaProtokaKrozEkraneZaShop>(Go("KontrolaZaShopProtoka"));
			var shop = Sa<ShopZaCoinsPosebanEkran>(tokShop.shopEkran);
			Ponude(shop.sharePonude = Sa<SharePonudeDijalogPosebanShop>(tokShop.sharePonudeDijalog), shop.followPonude = Sa<ShareFollowPonudePosebanShop>(tokShop.followPonudeDijalog));
			// Switches every dialog off without animation before the wheel screen is set up
			// inactive.
			tokShop.UgasiSveDijalogeBezPustanjeAnimcije();
			shop.canvasScrollCoins.AddComponent<Canvas>();
			Dugme("DugmeShopItemWatch");
			GameObject ekran = tokShop.wheelDijalog;
			ekran.SetActive(false);
			logika = Na<tocakSrecePosebanShop>(ekran, "13.TocakSreceEkran");
			// Makes eight fields, each with coin and diamond children for its prize look.
			logika.polja = Niz(8, i =>
			{
				var p = Sa<PodesavanjePoljaNaTocku>(Go("polje" + i));
				Go("koini", p.transform);
				Go("dijamanti", p.transform);
				return p.transform;
			});
			logika.holderNagrada = Niz(2, i => { var h = Go("holder" + i); Go("ikona", h.transform); Go("iznos", h.transform).AddComponent<TextMesh>(); return h.transform; });
			tocak = Sa<wheeloffortunePosebanShop>(ekran);
		});
		Klik("DugmeShopItemWatch");
		Assert.Contains("PustiVideoReklame(shopCoins)", AndroidJavaObject.Calls);
		kom.OdgledaoVideoReklame("");
		// After the video, the shop screen closes and the wheel opens.
		Assert.False(tokShop.shopEkran.activeSelf);
		Host.Run(1);
		// Leaving before the wheel stops has no effect: the prize and the wheel are still shown
		// after it stops.
		logika.IzadjiIzEkrana();
		tocak.Zaustavi();
		Host.Run(3);
		Assert.True(logika.nagrade.activeSelf && tokShop.wheelDijalog.activeSelf);
		// There are eight fields of 45 degrees each, so the pivot's z angle divided by 45 and
		// truncated is the field index; 135 gives field 3.
		var polje = logika.polja[(int)logika.pivotTocak.localEulerAngles.z / 45].GetComponent<PodesavanjePoljaNaTocku>();
		bool koini = polje.VratiTipNagrade() == PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini;
		// Only the currency of that field grows, by the field's amount, and the new value is
		// already saved in prefs.
		Assert.Equal(koini ? 100 + polje.VratiKolicinuNagrade() : 100, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(koini ? 10 : 10 + polje.VratiKolicinuNagrade(), PlayerPrefs.GetInt("brojDijamanata"));

		// Once the prize is collected, another video allows a second spin, which hides the prize
		// display.
		logika.SakupiNagradu();
		tocak.PustiVideo();
		Assert.Contains("PustiVideoReklame(tocakSrece)", AndroidJavaObject.Calls);
		kom.OdgledaoVideoReklame("");
		Assert.False(logika.nagrade.activeSelf);
		// While the new prize is uncollected, leaving keeps the wheel open; after it is collected,
		// leaving returns to the shop.
		logika.IzadjiIzEkrana();
		Assert.True(tokShop.wheelDijalog.activeSelf);
		tocak.Zaustavi();
		Host.Run(3);
		logika.SakupiNagradu();
		logika.IzadjiIzEkrana();
		Assert.True(tokShop.shopEkran.activeSelf);
		Assert.False(tokShop.wheelDijalog.activeSelf);
	}

	[Fact]
	public void OtvorenKupljenKovcegPokazujeKarteDajeNovciceIKesiceIOtkljucavaSvojePredmete()
	{
		PlayerPrefs.SetInt("brojKoina", 100);
		// Chest 1 counts as bought; the other two do not.
		KovceziSoba.kupioKovceg1 = true;
		KovceziSoba.kupioKovceg2 = KovceziSoba.kupioKovceg3 = false;
		KovceziSoba kovcezi = null;
		GlavnaScena(() =>
		{
			var odeca = Odeca();
			// In category 1, element 4 unlocks from chest 1 and element 5 from chest 2.
			odeca.catArray[1].elements[4].tipOtklj = Konstante.DayType.Chest1;
			odeca.catArray[1].elements[5].tipOtklj = Konstante.DayType.Chest2;
			Prodavnica();
			var kovceg = Go("Kovceg1", aktivan: false);
			kovcezi = Go("KovceziSoba", aktivan: false).AddComponent<KovceziSoba>();
			kovcezi.kovceg1Anim = Go("anim", kovceg.transform).AddComponent<Animator>();
			// Makes four cards, none of them clothing, with element indexes 20 to 23, which the
			// card names show as Item 20 to Item 23.
			kovcezi.sliciceKovceg1 = Niz(4, i => new KovceziSoba.JednaSlicicaUKarti { deoOdece = false, elementIndex = 20 + i, idexZaOstalo = i });
			Popuni(kovcezi);
			for (int i = 0; i < 4; i++) Go("predmet" + i, kovcezi.otherItemsHolder.transform);
		});
		// Switching the chest room on opens chest 1. Coins go from 100 to 700, five sticker packs
		// stay unopened, and in category 1 the chest 1 item (element 4) is bought while element 5
		// is not.
		kovcezi.gameObject.SetActive(true);
		Assert.Equal(700, Konstante.brojKoina);
		Assert.Equal(5, PlayerPrefs.GetInt("NeotvoreniStikeri"));
		Assert.Equal(new[] { true, true, false, false, true, false }, PlayerPrefsX.GetBoolArray("boughtCharacter1", false, 6));
		for (int i = 0; i < 4; i++)
		{
			// Each card names its element and counts the cards left, 3 down to 0, before a tap
			// moves on.
			Host.Run(1);
			Assert.Equal("Item " + (20 + i), kovcezi.imeElementa.text);
			Assert.Equal((3 - i).ToString(), kovcezi.ostaloKarataText1.text);
			Host.ClickAt(Vector3.zero);
		}
		// After the last card the room closes and the coin shop is back.
		Assert.True(ekrani[6].activeSelf && !kovcezi.gameObject.activeSelf);
		// left with Escape while a card swaps, the next opening still takes taps
		kovcezi.gameObject.SetActive(true);
		Host.Run(1);
		Host.ClickAt(Vector3.zero);
		Host.Key(KeyCode.Escape);
		kovcezi.gameObject.SetActive(true);
		Host.Run(1);
		Host.ClickAt(Vector3.zero);
		// The reopened chest starts again with four cards, so one tap leaves 2.
		Host.Run(1);
		Assert.Equal("2", kovcezi.ostaloKarataText1.text);
	}

	[Fact]
	public void VaucerIzBazeDajeDijamanteJednomNepoznatIPrazanKodSeOdbijaju()
	{
		PlayerPrefs.SetInt("brojDijamanata", 10);
		// The static Firebase instance is cleared before the scene makes a new FirebaseSve.
		FirebaseSve.firebaseSve = null;
		// Seeds the database with the coupon list and the matching code types.
		Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("kuponi").SetRawJsonValueAsync("{\"listaKodova\":[\"K0D123\",\"DRUGI1\",\"TRECI1\"],\"tipKoda\":[\"dijamanti1\",\"koini1\",\"koini2\"]}");
		vaucerDijalog v = null;
		GlavnaScena(() =>
		{
			Sa<FirebaseSve>(Go("FirebaseSve"));
			v = Na<vaucerDijalog>(dijalozi[19], "19.VaucherDijalog");
			Dugme("OkDugme");
			Dugme("CollectDugme");
		});
		tok.dijalozi.PrikaziDijalog(19);
		Klik("OkDugme");
		// An empty code is refused at once, and the loader never shows.
		Assert.False(v.loaderFirebase.activeSelf);
		v.inputField.text = "K0D123";
		Klik("OkDugme");
		Host.Run(0.5f);
		// The diamond code adds 100 (10 to 110), shows the prize with the diamond icon and is
		// removed from the database.
		Assert.Equal(110, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(v.dobitnoPolje.activeSelf && v.ikonicaDijamant.activeSelf);
		Assert.DoesNotContain("K0D123", Baza());
		Klik("CollectDugme");

		tok.dijalozi.PrikaziDijalog(19);
		v.inputField.text = "K0D123";
		Klik("OkDugme");
		Host.Run(0.5f);
		// The same code is unknown the second time: the error shows and diamonds stay at 110.
		Assert.True(v.greskaPogresanKod.activeSelf);
		Assert.Equal(110, PlayerPrefs.GetInt("brojDijamanata"));
	}

	[Fact]
	public void MojKodIdeUSifreKovcegIspravanKodPrijateljaOtvaraKovceg1()
	{
		Konstante.coinsShop = Konstante.diamondsShop = false;
		FirebaseSve.firebaseSve = null;
		// A friend's code, 654321, stamped with the current UTC time in milliseconds, is stored in
		// the database.
		Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("SifreKovceg/prijatelj")
			.SetRawJsonValueAsync("{\"sifra\":\"654321\",\"utcCreatedUnix\":" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + "}");
		ShopZaCoinsEkran shop = null;
		CodeShareIngEnterCode unos = null;
		CodeShareIngCMyCode moj = null;
		GlavnaScena(() =>
		{
			Sa<FirebaseSve>(Go("FirebaseSve"));
			shop = Prodavnica();
			var panel = shop.CodeShareIngDeo.AddComponent<CodeShareIng>();
			unos = Sa<CodeShareIngEnterCode>(panel.CodeShareIngEntercode = Go("Unos", panel.transform));
			moj = Sa<CodeShareIngCMyCode>(panel.CodeShareingCMyCode = Go("Moj", panel.transform));
			panel.kovceziDeo = shop.chestsDeo;
			ekrani[6].SetActive(true);
		});
		Klik("DugmeKovceg1");
		Host.Run(0.5f);
		// Tapping chest 1 yields a six-digit code of the player's own, which is saved in the
		// database and shared through the native call.
		Assert.Matches("^[0-9]{6}$", moj.mojKod.text);
		Assert.Contains("\"sifra\":\"" + moj.mojKod.text + "\"", Baza());
		moj.PodeliKod();
		Assert.Contains("ShareMyCode(" + moj.mojKod.text + ")", AndroidJavaObject.Calls);

		unos.unosKoda.text = "111111";
		Host.Do(unos.PotvrdiKod);
		Host.Run(0.5f);
		// A code that is not in the database shows the error message and leaves chest 1 unbought.
		Assert.True(unos.porukaNeispravanKod.activeSelf);
		Assert.False(PlayerPrefs.HasKey("kovceg1kupljen"));

		unos.unosKoda.text = "654321";
		Host.Do(unos.PotvrdiKod);
		Host.Run(0.5f);
		// The friend's code buys chest 1, opens the reward screen and is deleted from the
		// database.
		Assert.True(PlayerPrefs.HasKey("kovceg1kupljen") && KovceziSoba.kupioKovceg1 && shop.dodelaNagradaEkran.activeSelf);
		Assert.DoesNotContain("654321", Baza());
	}

	[Fact]
	public void DressUpListaKategorijeBiraSvojePlacaNovcicimaIDijamantimaZakljucanoINagradaPartneraOstaju()
	{
		Konstante.level = 1;
		PlayerPrefs.SetInt("brojKoina", 1000);
		PlayerPrefs.SetInt("brojDijamanata", 50);
		DressUpSoba d = null;
		GlavnaScena(() => d = DressUp());
		d.gameObject.SetActive(true);
		// On entry, the worn element shows the Selected look.
		Assert.True(Izgled(d, Tip.Selected));
		foreach (var (dugme, c) in new[] { d.btn_Oci, d.btn_Krzna, d.btn3_Kostimi, d.btn3_OutFiti, d.btn_Naocare, d.btn3_KapeKose }.Select((b, i) => (b, i)))
		{
			Klik(dugme.name);
			// For button c the room shows element 1 of category c, named Item 6c + 1 (Item 13 for
			// c = 2); it is owned but not worn, so the button shows Select.
			Assert.Equal("Item " + (6 * c + 1), d.ElementName.text);
			Assert.True(Izgled(d, Tip.Select));
		}
		Klik("SelectButtons");
		Assert.True(Izgled(d, Tip.Selected));
		// Wearing it in the last category visited, 5, saves its index 1 as characterActive5.
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive5"));

		Klik("btnRight");
		Assert.Equal("300", d.btnSelect.GetComponent<SelectButtonInterface>().cenaText.text);
		Klik("SelectButtons");
		// Element 2 costs 300 coins, taking the balance from 1000 to 700.
		Assert.Equal(700, Konstante.brojKoina);
		Klik("btnRight");
		Assert.True(Izgled(d, Tip.BuyDiamonds));
		Klik("SelectButtons");
		// Element 3 costs 20 diamonds (50 to 30) and becomes the worn element, 3.
		Assert.Equal(30, Konstante.brojDijamanata);
		Assert.Equal(3, PlayerPrefs.GetInt("characterActive5"));

		Klik("btnRight");
		Assert.True(Izgled(d, Tip.LockedUntilLevel) && d.btnSelect.GetComponent<SelectButtonInterface>().levelText.text == "10");
		Klik("btnRight");
		Assert.True(Izgled(d, Tip.InstallGame));
		// The partner app's reward stays unbought.
		Assert.False(d.logicScript.catArray[5].elements[5].bought);
	}

	[Fact]
	public void MenjacnicaDopunjujeNovciceDijamantimaAUnlockNowOtkljucavaIliVodiUProdavnicu()
	{
		Konstante.level = 1;
		PlayerPrefs.SetInt("brojKoina", 250);
		PlayerPrefs.SetInt("brojDijamanata", 10);
		DressUpSoba d = null;
		GlavnaScena(() => { d = DressUp(); Prodavnica(); });
		d.gameObject.SetActive(true);
		Klik("btnRight");
		Klik("btnRight");
		Klik("SelectButtons");
		// Two steps right reach element 2 at 300 coins. With only 250 coins, the exchange dialog
		// asks for the missing 50.
		Assert.Equal("You need 50 more coins. Trade diamonds for coins?", dijalozi[30].GetComponent<MenjacnicaDijalog>().tradeText.text);
		Klik("BuyDugme");
		Assert.False(dijalozi[30].activeSelf);
		// The trade spends 1 diamond for the missing coins and then the 300 coins: 250 + 50 - 300
		// = 0 coins, and 10 - 1 = 9 diamonds.
		Assert.Equal(0, Konstante.brojKoina);
		Assert.Equal(9, Konstante.brojDijamanata);
		Assert.True(d.logicScript.catArray[0].elements[2].bought && Izgled(d, Tip.Selected));

		Klik("btnRight");
		Klik("btnRight");
		Klik("SelectButtons");
		var unlockNow = dijalozi[31].GetComponent<UnlockNowDijalog>();
		Assert.Equal("Unlocks at level 10. Unlock it now?", unlockNow.lockedText.text);
		// Element 4 unlocks at level 10. The price is read from the dialog, and with 9 diamonds
		// Buy leads to the diamond shop instead.
		int cena = int.Parse(unlockNow.diamondsText.text);
		Klik("BuyDugme");
		Assert.True(ekrani[6].activeSelf && Konstante.diamondsShop);
		Assert.False(d.logicScript.catArray[0].elements[4].bought);

		kom.KupioInApp("PaketDijamanti1");
		Klik("CloseDuggme");
		Klik("btnRight");
		Klik("btnRight");
		Assert.Equal("Item 4", d.ElementName.text);
		Klik("SelectButtons");
		Klik("BuyDugme");
		// Pack 1 brought diamonds to 109, so the second unlock-now purchase leaves 109 minus the
		// price.
		Assert.Equal(109 - cena, Konstante.brojDijamanata);
		Assert.True(d.logicScript.catArray[0].elements[4].bought && Izgled(d, Tip.Selected));
	}
}
