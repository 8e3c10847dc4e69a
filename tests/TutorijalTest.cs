/*
 * Runs the Unity tutorial from start to finish as an xUnit test. Scena builds the rooms, HUD
 * buttons, dialogs and controllers by hand and sets their fields. The single test then clicks,
 * drags and waits its way through petting, feeding, the toilet, sleep and naming. Clicks at the
 * origin reach 3D colliders through the main camera, and Tap reaches HUD colliders by adding 100
 * to x. Dispose restores the static state the tutorial changes.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Tutorijal: 3D stvari sobe su na (0,0,0) ispred glavne kamere, dugmici HUD-a oko (100,0) ispred HUD kamere.</summary>
public class TutorijalTest : Igra, IDisposable
{
	/// <summary>
	/// Stored during setup so the test can check activation and animator state later.
	/// </summary>
	Camera hud;
	GameObject[] sobe, dugmici;
	GameObject hrana, sanja, imenovanje;
	Animator avatar;

	/// <summary>
	/// Wraps NivoTest.Novi with a GameObject parent (null gives a root object) and places the
	/// transform at (x, y, 0). Pass aktivan false for objects that must stay hidden until the
	/// tutorial turns them on.
	/// </summary>
	static T Novi<T>(string ime, GameObject roditelj, float x = 0, float y = 0, bool aktivan = true) where T : Component
	{
		T c = NivoTest.Novi<T>(ime, roditelj != null ? roditelj.transform : null, aktivan);
		c.transform.position = new Vector3(x, y, 0);
		return c;
	}

	/// <summary>
	/// Turns HUD-relative offsets into a screen click. For example, Tap(-2, 4) clicks world point
	/// (98, 4), where the KuhinjaSobaDugme collider sits.
	/// </summary>
	void Tap(float x, float y) { Host.Click(hud.WorldToScreenPoint(new Vector3(100 + x, y, 0))); }

	void Scena()
	{
		Host.Scene(() =>
		{
			hud = NivoTest.Kamera("HUDCamera", 100);
			Camera kamera = NivoTest.Kamera("Main Camera");
			kamera.tag = "MainCamera";
			NivoTest.Zvuk();
			// Ono sto se samo prikazuje (oblacici, ruke, efekti) deli jedan objekat
			GameObject prikaz = new GameObject("Prikaz", typeof(Animator));
			new GameObject("Deo").transform.parent = prikaz.transform;

			KontrolaAnimacijaTut anim = Novi<KontrolaAnimacijaTut>("Avatar", null);
			avatar = anim.avatarAnimator = anim.gameObject.AddComponent<Animator>();
			// Holds the values 0 to 69, so each entry equals its own index.
			anim.brojkeAnimacija = Enumerable.Range(0, 70).ToArray();
			PodesavanjeModela model = Novi<PodesavanjeModela>("Model", null);
			KontrolaEnergijaTut energije = Novi<KontrolaEnergijaTut>("KontrolaEnergijaTut", null);

			// Sobe: 0 dnevna, 1 kuhinja, 2 kupatilo, 3 spavaca, 4 wc; dugmici soba: 0 meni, 1 kuhinja, 2 kupatilo, 3 spavaca
			KontrolaProtokaKrozEkraneTut protok = energije.kontrolaProtoka = Novi<KontrolaProtokaKrozEkraneTut>("KontrolaProtoka", null);
			// The order of this array sets the room indices that every sobe[...] lookup relies on.
			sobe = new[] { "Dnevna", "Kuhinja", "Kupatilo", "Spavaca", "WC" }.Select(s => new GameObject(s)).ToArray();
			(protok.ekrani3d = Novi<KontrolaEkrana3DTut>("Ekrani3D", null)).sobe = sobe;
			(protok.hudEkrani = Novi<KontrolaEkranaHUDTut>("EkraniHUD", null)).hudSobe = sobe.Select(s => new GameObject(s.name + "HUD")).ToArray();
			// Button i is placed at x = 96 + 2i and y = 4, giving x values 96, 98, 100 and 102. As
			// Tap offsets these are -4, -2, 0 and 2.
			dugmici = new[] { "Meni", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" }.Select((s, i) => Novi<BoxCollider>(s, null, 96 + 2 * i, 4).gameObject).ToArray();
			protok.ZajednickoZaSobe = dugmici;
			protok.animacije = anim;
			protok.SpeechBubbles = Enumerable.Repeat(prikaz, 6).ToArray();
			protok.animacijaZaWC1 = protok.animacijaZaWC2 = protok.rukaKuhinja = protok.rukaKupatilo = protok.rukaSpavaca = prikaz;
			// Starts inactive. Only its GameObject is passed on, to the flow controller and the
			// naming screen.
			LoaderZaTutorijal loader = Novi<LoaderZaTutorijal>("Loader", null, 0, 0, false);
			Novi<SpriteRenderer>("splash 1", loader.gameObject);
			protok.lodaer = loader.gameObject;

			DnevnaSobaTut dnevna = sobe[0].AddComponent<DnevnaSobaTut>();
			Novi<BoxCollider>("StomakKol", sobe[0]);
			dnevna.BubbleMazenja = prikaz;

			KuhinjaSobaTut kuhinja = sobe[1].AddComponent<KuhinjaSobaTut>();
			// The food is at (100, -3) and the mouth at (100, 2), and the test drags from one to
			// the other.
			hrana = Novi<BoxCollider>("Hrana1", protok.hudEkrani.hudSobe[1], 100, -3).gameObject;
			kuhinja.pozicijaUsta = Novi<Transform>("Usta", protok.hudEkrani.hudSobe[1], 100, 2);
			kuhinja.avatarAnim = avatar;
			kuhinja.buubleKuhinja = prikaz;

			KupatiloSobaTut kupatilo = sobe[2].AddComponent<KupatiloSobaTut>();
			Novi<BoxCollider>("WC_Znak", sobe[2]);

			klonjaSobaTut wc = sobe[4].AddComponent<klonjaSobaTut>();
			wc.MainCamera = kamera;
			wc.podModela = model;
			wc.energije = energije;
			wc.kontrolaProtoka = protok;
			wc.animacije = anim;
			wc.senkaModela = wc.hoklica = prikaz;
			wc.vrataPivot = prikaz.transform;
			wc.vrataWCAnimator = prikaz.GetComponent<Animator>();

			// Spavaca: lampa, dijalog spavanja sa dugmetom za dijamante i ekran za ime
			SpavacaSobaTut spavaca = energije.spavacaSoba = sobe[3].AddComponent<SpavacaSobaTut>();
			Novi<BoxCollider>("LampaCol", sobe[3]);
			spavaca.rukaSpavaca = spavaca.zajednickoZaSobe = prikaz;
			spavaca.bubbles = new[] { prikaz, prikaz };
			SleepTajmerNormalTut tajmer = Novi<SleepTajmerNormalTut>("SleepDijalog", null, 0, 0, false);
			sanja = spavaca.sleepDijalog = tajmer.gameObject;
			Novi<BoxCollider>("DijamantDugme", sanja, 100, -2);
			tajmer.HudCamera = hud;
			tajmer.kontrolaProtoka = protok;
			tajmer.animacije = anim;
			tajmer.energije = energije;
			tajmer.dugmeEfektKruzni = tajmer.dugmeEfektBljesak = tajmer.ceoEkran = tajmer.skipEfekat = tajmer.laznoVremeDoKraja = prikaz;
			tajmer.laznoVremeText = tajmer.pravoVremeText = Novi<TextMesh>("Vreme", null);
			tajmer.pravoVremeDoKraja = tajmer.pravoVremeText.gameObject;
			NameYourPat ime = Novi<NameYourPat>("NameYourPat", null, 0, 0, false);
			imenovanje = spavaca.upaliNameYourPat = ime.gameObject;
			Novi<BoxCollider>("OkDugme", imenovanje, 100, -4);
			ime.HudCamera = hud;
			ime.inputField = Novi<InputField>("Ime", imenovanje);
			ime.loader = loader.gameObject;
			// dynamic lets the same field names be set on four different room types. Each
			// assignment binds at run time, so a missing field throws while the scene is built,
			// not at compile time. The WC room is set up separately above.
			foreach (dynamic soba in new MonoBehaviour[] { dnevna, kuhinja, kupatilo, spavaca })
			{
				soba.podModela = model;
				soba.HudCamera = hud;
				soba.MainCamera = kamera;
				soba.energije = energije;
				soba.animacije = anim;
				soba.kontrolaProtokaKrozEkrane = protok;
				soba.AktivnoDugmeZaSobu = prikaz;
			}
		});
		// Advances one frame after setup, before the test reads any state.
		Host.Frame();
	}

	[Fact]
	public void NahraniPishkiSpavajIDajIme()
	{
		Scena();
		Assert.True(sobe[0].activeSelf);

		// Mazenje u dnevnoj sobi otvara kuhinju
		Host.ClickAt(Vector3.zero);
		// Waits through the petting sequence before the kitchen button is expected to appear.
		Host.Run(3);
		Assert.True(dugmici[1].activeSelf);
		Tap(-2, 4);
		Assert.True(sobe[1].activeSelf);

		// Hrana prevucena do usta se pojede, pa se otvara kupatilo
		Host.MouseDown(hud.WorldToScreenPoint(hrana.transform.position));
		Host.MouseMove(hud.WorldToScreenPoint(new Vector3(100, 2, 0)));
		Host.MouseUp(hud.WorldToScreenPoint(new Vector3(100, 2, 0)));
		Assert.False(hrana.activeSelf);
		Assert.Equal(14, avatar.GetInteger("BrojAnimacije"));
		Host.Run(2);
		Assert.True(dugmici[2].activeSelf);

		// Kupatilo: znak za wc vodi u wc, posle pishkenja nazad u kupatilo i otvara se spavaca
		Tap(0, 4);
		// The origin click lands on the WC_Znak collider in the bathroom.
		Host.ClickAt(Vector3.zero);
		Assert.True(sobe[4].activeSelf);
		Host.Run(9);
		Assert.True(sobe[2].activeSelf);
		Assert.True(dugmici[3].activeSelf);
		Tap(2, 4);
		Assert.True(sobe[3].activeSelf);

		// Lampa uspavljuje; dijamanti skrate spavanje, avatar se budi
		Host.ClickAt(Vector3.zero);
		Assert.True(sanja.activeSelf);
		// (100, -2) is the DijamantDugme inside the sleep dialog.
		Tap(0, -2);
		Host.Run(3.5f);
		Assert.False(sanja.activeSelf);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(28, avatar.GetInteger("BrojAnimacije"));

		// Lampa ponovo: ekran za ime; OK cuva ime i tutorijal ide dalje kroz scenu za ucitavanje (1)
		Host.ClickAt(Vector3.zero);
		Host.Run(1.5f);
		Assert.True(imenovanje.activeSelf);
		imenovanje.GetComponentInChildren<InputField>().text = "Bela";
		// (100, -4) is the OkDugme of the naming screen, clicked after the input text is set.
		Tap(0, -4);
		Host.Run(1);
		Assert.Equal("Bela", PlayerPrefs.GetString("imeAvatara"));
		Assert.True(Konstante.omoguciLevelUpPosleTutorijala);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	void IDisposable.Dispose()
	{
		// These statics live on after the test, so they are reset here for later tests. The call
		// to Dispose() below goes to an inherited method, not to this explicit implementation.
		Konstante.omoguciLevelUpPosleTutorijala = Konstante.dialogActive = false;
		MedjuScenaLoader.sceneForLoadMedjuscena = 2;
		Dispose();
	}
}
