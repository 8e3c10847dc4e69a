/*
 * Builds the main scene (index 2) from code and checks how care points drive the charge bar, the
 * level, the belly blend shape, the level-up dialog with its coin reward, and the outro at the
 * maximum level. Glavna registers a builder that makes every object the scene scripts read and
 * stores handles to them in the fields, then loads scene 2; tests that reload the scene read the
 * new objects through the same fields. Novi, Prazni, Zvuk and Kamera are internal static so other
 * test classes can reuse them. Dispose resets the static Konstante flags, which outlive any scene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Level up i outro u glavnoj sceni (2), dnevna soba; dugmici HUD-a su na (0,0,0) ispred HUD kamere.</summary>
public class NivoTest : Igra, IDisposable
{
	/// <summary>
	/// These handles are set inside the scene builder, so after a reload they refer to the objects
	/// of the latest build.
	/// </summary>
	KontrolaEnergija energija;
	ChargeControll traka;
	SkinnedMeshRenderer stomak;
	GameObject ruka, hudSoba, posleOutra;
	NoviLevelUp levelUp;
	ItemsControllScript itemi;
	Outro outro;

	/// <summary>
	/// Makes a named GameObject, optionally under roditelj at the parent's position, and sets its
	/// active state before the component is added, so a component on an inactive object gets no
	/// Awake until the object is switched on. A GameObject always has a Transform, so for T =
	/// Transform the GetComponent call returns it instead of adding a second one.
	/// </summary>
	internal static T Novi<T>(string ime, Component roditelj = null, bool aktivan = true) where T : Component
	{
		GameObject go = new GameObject(ime);
		if (roditelj != null) go.transform.SetParent(roditelj.transform, false);
		go.SetActive(aktivan);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// Kao Unity serijalizacija: niz koji scena ne popuni je prazan, ne null
	internal static T Prazni<T>(T c) where T : Component
	{
		// Only public fields of the static type T are touched, and of those only arrays that are
		// still null; arrays that are already filled and non-array fields stay as they are.
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType.IsArray && f.GetValue(c) == null))
			f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
		return c;
	}

	internal static KontrolaZvuka Zvuk()
	{
		KontrolaZvuka zvuk = Novi<KontrolaZvuka>("Zvuk");
		// There are 150 entries, each with its own AudioSource on the same object, so any sound
		// index from 0 to 149 reaches a real source.
		zvuk.sviZvuci = Enumerable.Range(0, 150).Select(i => new KontrolaZvuka.Zvuci { clip = zvuk.gameObject.AddComponent<AudioSource>() }).ToArray();
		return zvuk;
	}

	/// <summary>
	/// Makes an orthographic camera at z = -10 looking along +z. The x offset lets a second camera
	/// look at its own area, such as a HUD camera at x = 100.
	/// </summary>
	internal static Camera Kamera(string ime, float x = 0)
	{
		Camera k = Novi<Camera>(ime);
		k.orthographic = true;
		k.transform.position = new Vector3(x, 0, -10);
		return k;
	}

	void Glavna()
	{
		// The builder wires the references by hand, as the scene file would. The LoadScene(2)
		// below and the later reloads in the tests build from it.
		Host.RegisterScene(2, "Glavna", () =>
		{
			Camera hud = Kamera("HUDCamera");
			// The camera is tagged MainCamera so that lookups of the main camera find the HUD
			// camera, which faces the origin where the dialog buttons are clicked.
			hud.tag = "MainCamera";
			KontrolaZvuka zvuk = Zvuk();
			// One inactive placeholder fills every slot the tests never open. Components added to
			// it do not wake, because the object is inactive.
			GameObject neaktivno = Novi<Transform>("Neaktivno", null, false).gameObject;
			new GameObject("FacebookSve").AddComponent<FacebookSve>().enabled = false;

			// Tok kroz ekrane: pocetak sesije (njen Start) nije deo ovih poslova
			KontrolaProtokaKrozEkrane protok = Novi<KontrolaProtokaKrozEkrane>("KontrolaProtoka");
			protok.enabled = false;
			protok.kojiZvuk = zvuk;
			protok.ZajednickoZaSobe = new GameObject("ZajednickoZaSobe");
			(protok.ekrani3d = Novi<KontrolaEkrana3D>("Ekrani3D")).sobe = new[] { new GameObject("DnevnaSoba") };
			(protok.hudEkrani = Novi<KontrolaEkranaHUD>("EkraniHUD")).hudSobe = new[] { hudSoba = new GameObject("DnevnaSobaHUD") };
			(protok.fullscreenEkrani = Novi<KontrolaFullScreenEkrana>("FullScreen")).ekrani = new GameObject[0];
			// The dialog starts inactive. It follows 37 placeholders in the flow's dialog list, so
			// it is dialog 37.
			PosleOutraDijalog dijalog = Novi<PosleOutraDijalog>("DijalogPosleOutra", null, false);
			posleOutra = dijalog.gameObject;
			// The OK collider sits at the world origin, which is where the outro test clicks to
			// close this dialog.
			Novi<BoxCollider>("OKDugme", dijalog);
			dijalog.HudCamera = hud;
			dijalog.kontrolaZvuka = zvuk;
			dijalog.kontrolaProtoka = protok;
			(protok.dijalozi = Novi<KontrolaDijaloga>("Dijalozi")).dijalozi = Enumerable.Repeat(neaktivno, 37).Append(posleOutra).ToArray();

			KontrolaAnimacija anim = Novi<KontrolaAnimacija>("Avatar");
			anim.avatarAnimator = anim.gameObject.AddComponent<Animator>();
			anim.pustiZvuk = zvuk;
			anim.kontrolaProtoka = protok;
			// There are 80 animation entries with empty effect arrays, so any animation number
			// below 80 indexes a valid entry.
			anim.niz_animacija = Enumerable.Range(0, 80).Select(i => new KontrolaAnimacija.Animacija { specEfekti = new GameObject[0] }).ToArray();
			anim.objekatZaSlushanje = anim.trideSve = anim.kupatiloSoba = anim.kupanjeSoba = anim.kuhinjaSoba = anim.spavacaSoba = neaktivno;
			PodesavanjeModela model = Novi<PodesavanjeModela>("Model");
			// Blend shape 0 of this renderer is the belly the tests read: 60 at level 4 and 70
			// once level 5 is reached.
			model.stomakModela = new[] { stomak = Novi<SkinnedMeshRenderer>("Telo", model) };

			// Dugme za pregled sa rukom
			GameObject pregled = new GameObject("PregledSobaDugme", typeof(UkljuciRukuPregled), typeof(DugmeSobaZaPregled), typeof(Image));
			// The button is parented to the HUD room, so it vanishes along with the HUD.
			pregled.transform.SetParent(hudSoba.transform);
			// The hand starts inactive. The first test expects it to be switched on once the bar
			// is full and no examination has been done on the current level.
			pregled.GetComponent<UkljuciRukuPregled>().ruka = ruka = Novi<Transform>("Ruka", pregled.transform, false).gameObject;
			pregled.GetComponent<DugmeSobaZaPregled>().pozadinaDugmeta = pregled.GetComponent<Image>();

			// Level up dijalog, sa nagradom za level
			itemi = Prazni(Novi<ItemsControllScript>("ItemsContoller"));
			// The decor, dress-up, fridge and stone controllers sit on the inactive placeholder
			// with their null arrays emptied. The item controller can therefore find them without
			// any of them starting.
			itemi.dnevna = Prazni(neaktivno.AddComponent<DecorDnevna>());
			itemi.kuhinja = Prazni(neaktivno.AddComponent<DecorKuhinja>());
			itemi.kupatilo = Prazni(neaktivno.AddComponent<DecorKupatilo>());
			itemi.spavaca = Prazni(neaktivno.AddComponent<DecorSpavaca>());
			itemi.dressUp = Prazni(neaktivno.AddComponent<DressCharacter>());
			itemi.frizideri = Prazni(neaktivno.AddComponent<FrizideriSvi>());
			itemi.kamenje = Prazni(neaktivno.AddComponent<StonesColoringLevelControler>());
			itemi.coinsKontroler = Prazni(Novi<CoinsKontroler>("Novcici"));
			itemi.koiniText = Novi<TextMesh>("Koini");
			itemi.dijamantiText = Novi<TextMesh>("Dijamanti");
			// The level-up dialog stays inactive until the flow shows it; the flow holds its
			// object as levelUpNovi.
			levelUp = Novi<NoviLevelUp>("LevelUpNovi", null, false);
			protok.levelUpNovi = levelUp.gameObject;
			levelUp.kontrolaProtoka = protok;
			levelUp.itemsControll = itemi;
			levelUp.HUDCamera = hud;
			levelUp.originalStar = Novi<Transform>("Zvezda", levelUp);
			levelUp.star = new GameObject("ZvezdaAnimacija");
			levelUp.LevelUpDijalogAnim = Novi<Transform>("Dijalog", levelUp).gameObject;
			levelUp.brojLevela = Novi<Text>("BrojLevela", levelUp);
			// The X button is a collider child of the dialog at the origin, which is where LevelUp
			// clicks.
			Novi<BoxCollider>("xDugmeNoviDialogLevelUp", levelUp.LevelUpDijalogAnim.transform);

			LevelKontroler lk = Novi<LevelKontroler>("LevelKontroler");
			lk.levelNumberText = Novi<Text>("LevelBroj");
			lk.kontrolaProtoka = protok;
			lk.animacije = anim;
			lk.PodesavanjeModela = model.transform;
			// The bar is the level controller's charge fill. Its Image fillAmount is what the
			// tests read as full (1) or reset (0).
			traka = lk.chargeFill = Novi<ChargeControll>("Traka");
			traka.chargeImage = traka.gameObject.AddComponent<Image>();
			traka.pointsText = Novi<Text>("Poeni", traka);
			traka.pointsHolder = traka.pointsText.gameObject;
			protok.lvlKontroler = levelUp.levelKontrola = lk;

			// Outro: knjiga sa tri stranice, dok traje skriva HUD
			outro = Novi<Outro>("Outro", null, false);
			Novi<OutroChild>("Knjiga", outro, false).OutroMain = outro.gameObject;
			outro.straniceSaBS = Enumerable.Range(0, 3).Select(i => Novi<SkinnedMeshRenderer>("Stranica" + i, outro).transform).ToArray();
			outro.zaGasenjeNaPocetku = new[] { hudSoba };
			outro.lvlKontroler = lk;
			outro.kojiZvuk = zvuk;
			lk.Outro = outro.gameObject;

			energija = Novi<KontrolaEnergija>("KontrolaEnergija");
			energija.dugmiciSoba = new DugmeSoba[0];
			energija.levelKontroler = lk;
		});
		// Room index 0 is the living room, the only entry in the 3D and HUD room lists.
		Konstante.kojaSoba = 0;
		SceneManager.LoadScene(2);
		Host.Frame();
	}

	// Level up se vidi do kraja i X ga zatvara
	void LevelUp(int level)
	{
		// Runs long enough (12) for the level-up to finish before checking the level, the number
		// on the dialog and the emptied bar.
		Host.Run(12);
		Assert.Equal(level, Konstante.level);
		Assert.Equal(level.ToString(), levelUp.brojLevela.text);
		Assert.Equal(0f, traka.chargeImage.fillAmount);
		// Clicking the X collider at the origin must leave the dialog inactive.
		Host.ClickAt(Vector3.zero);
		Assert.False(levelUp.gameObject.activeSelf);
	}

	[Fact]
	public void PoeniPuneTrakuPosleKontrolePregledaRasteLevelIStomak()
	{
		// The test starts at level 4, for which the belly weight is 60.
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		Glavna();
		Assert.Equal(60, stomak.GetBlendShapeWeight(0));

		// Briga o avataru donosi poene; traka se napuni, ali bez pregleda na ovom levelu samo ruka pokazuje pregled
		energija.DodajEnergijuKuhinja(210);
		Assert.Equal("+210", traka.pointsText.text);
		Host.Run(5);
		// 210 points fill the bar (fill 1), but the level stays at 4 until the examination for
		// level 4 is recorded.
		Assert.Equal(1f, traka.chargeImage.fillAmount);
		Assert.True(ruka.activeSelf);
		Assert.Equal(4, Konstante.level);

		// Pregled (KontrolaPregled ga upise) i povratak u glavnu scenu: level 5, stomak raste, nagrada
		PlayerPrefs.SetString("TrudnicaBilaUPregleduNaLvl4", "bila");
		// Reloading rebuilds scene 2. With the saved examination, level 4 now turns into 5.
		SceneManager.LoadScene(2);
		Host.Run(8);
		Assert.True(levelUp.gameObject.activeSelf);
		Assert.Equal(70, stomak.GetBlendShapeWeight(0));
		Assert.Equal(5, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal("+30", itemi.koiniText.text);
		// With empty prefs, coins start at 10000, so the 30-coin reward gives 10030.
		Assert.Equal(10030, Konstante.brojKoina);
		LevelUp(5);
	}

	[Fact]
	public void OutroSeGledaJednomIPosleNjegaDijalogJednom()
	{
		// Both prefs keys name level 30, so these tests take Konstante.maksimalniLevel to be 30
		// and expect the next level-up to show 31.
		PlayerPrefs.SetInt("TrenutniLevel", Konstante.maksimalniLevel);
		PlayerPrefs.SetString("TrudnicaBilaUPregleduNaLvl30", "bila");
		PlayerPrefs.SetString("trebaDaGledaOutro", "treba");
		Glavna();
		// 1600 points with the outro flag set start the outro, which switches the HUD room off.
		energija.DodajEnergijuKuhinja(1600);
		Host.Run(4);
		Assert.True(outro.gameObject.activeSelf);
		Assert.False(hudSoba.activeSelf);

		// Tapovi okrecu stranice; kad se okrenu, outro je odgledan i sledeci tap ga zatvara
		Host.Click(Vector3.zero);
		// Two taps turn the pages, but the outro counts as watched only after the turn has
		// finished.
		Host.Click(Vector3.zero);
		Assert.False(PlayerPrefs.HasKey("odgledaoOutro"));
		Host.Run(2);
		// The first two pages are turned (weight 100) and the third is untouched.
		Assert.Equal(new[] { 100f, 100f, 0f }, outro.straniceSaBS.Select(s => s.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0)));
		Assert.True(PlayerPrefs.HasKey("odgledaoOutro"));
		// Once the outro is watched, a tap closes it and brings the HUD room back.
		Host.Click(Vector3.zero);
		Assert.False(outro.gameObject.activeSelf);
		Assert.True(hudSoba.activeSelf);

		// Level preko maksimalnog, posle level up dijaloga jednom dijalog posle outroa
		LevelUp(31);
		// Going past the maximum after the outro shows the after-outro dialog, and its OK collider
		// at the origin closes it.
		Assert.True(posleOutra.activeSelf);
		Host.ClickAt(Vector3.zero);
		Assert.False(posleOutra.activeSelf);

		// A second cycle reaches level 32, and neither the after-outro dialog nor the outro comes
		// back.
		PlayerPrefs.SetString("TrudnicaBilaUPregleduNaLvl31", "bila");
		SceneManager.LoadScene(2);
		Host.Frame();
		energija.DodajEnergijuKuhinja(1600);
		LevelUp(32);
		Assert.False(posleOutra.activeSelf);
		Assert.False(outro.gameObject.activeSelf);
	}

	[Fact]
	public void NaMaksimalnomLeveluTrakaINivoRacunajuIstePoene()
	{
		// At the maximum level, 900 points must both fill the bar and raise the level, so
		// LevelUp's checks of level 31 and an emptied bar hold together.
		PlayerPrefs.SetInt("TrenutniLevel", Konstante.maksimalniLevel);
		PlayerPrefs.SetString("TrudnicaBilaUPregleduNaLvl30", "bila");
		Glavna();
		energija.DodajEnergijuKuhinja(900);
		LevelUp(31);
	}

	void IDisposable.Dispose()
	{
		// Static state survives between tests, so the level, the belly weight and the dialog and
		// click-blocking flags go back to their starting values before the Dispose inherited from
		// Igra runs.
		Konstante.level = 1;
		Konstante.BellyBlendShapeWeight = 60f;
		Konstante.levelUpAktivan = Konstante.animacijaLevelUpUToku = Konstante.posleLevelUp = Konstante.dialogActive = Konstante.zabranaKlika = false;
		FacebookSve.facebooksve = null;
		Dispose();
	}
}
