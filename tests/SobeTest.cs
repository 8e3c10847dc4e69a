/*
 * Exercises the main scene's rooms through simulated touches. Scena builds the cameras, sound,
 * energy, animation and flow controller with 13 rooms, 13 HUD rooms, 12 bubbles and 13 dialogs,
 * then adds the room component under test to one inactive room. Povezi fills still-null public
 * fields by reflection, the way the inspector would, and Katalog builds decor and clothing
 * catalogs. Tests open a room through the flow controller, touch points projected by the 3D camera
 * (x near 0) or the HUD camera (x near 100), and assert energies, coins, flags and the avatar
 * Animator's BrojAnimacije. Dispose clears the Konstante flags the rooms set.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static NivoTest;

/// <summary>Sobe glavne scene: 3D kamera na (0,0,-10), HUD kamera na (100,0,-10); avatar (BrojAnimacije = broj animacije) i potrebe.</summary>
public class SobeTest : Igra, IDisposable
{
	/// <summary>
	/// These fields are shared with Povezi, which assigns them to matching fields by type, so they
	/// must be set before Povezi runs.
	/// </summary>
	Camera kamera, hud;
	KontrolaZvuka zvuk;
	KontrolaEnergija energija;
	KontrolaAnimacija anim;
	Animator avatar;
	KontrolaProtokaKrozEkrane protok;
	CoinsKontroler novcici;
	PodesavanjeModela model;
	DugmeSoba dugme;
	GameObject neaktivno;
	GameObject[] sobe, dijalozi;

	/// <summary>
	/// The collider and position make the object hit by a click projected through a camera onto
	/// that point.
	/// </summary>
	static T Kol<T>(T c, Vector3 poz) where T : Component { c.gameObject.AddComponent<BoxCollider>(); c.transform.position = poz; return c; }
	static GameObject Kol(string ime, Vector3 poz, Component roditelj = null) { return Kol(Novi<Transform>(ime, roditelj), poz).gameObject; }

	/// <summary>Scena sa sobom <paramref name="soba"/> (neaktivna dok je tok ne upali); <paramref name="ostalo"/> puni polja sobe.</summary>
	T Scena<T>(int soba, Action<T> ostalo) where T : MonoBehaviour
	{
		// Captured by the builder and returned once the scene exists.
		T s = null;
		Host.Scene(() =>
		{
			kamera = Kamera("MainCamera");
			// The tag makes this the camera that Camera.main returns.
			kamera.tag = "MainCamera";
			hud = Kamera("HUDCamera", 100);
			zvuk = Novi<KontrolaZvuka>("Zvuk");
			// Each of the 200 entries gets its own AudioSource on the sound object, so any index
			// below 200 has a source to play.
			zvuk.sviZvuci = Enumerable.Range(0, 200).Select(i => new KontrolaZvuka.Zvuci { clip = zvuk.gameObject.AddComponent<AudioSource>() }).ToArray();
			// Catalog components go on this inactive object, so Unity never calls their Awake or
			// Update; only their data is used.
			neaktivno = Novi<Transform>("Neaktivno", null, false).gameObject;
			novcici = Prazni(Novi<CoinsKontroler>("CoinsControler"));
			model = Prazni(Novi<PodesavanjeModela>("Model"));
			dugme = Novi<DugmeSoba>("DugmeSoba");
			dugme.AktivnoDugme = new GameObject("AktivnoDugme");

			protok = Novi<KontrolaProtokaKrozEkrane>("KontrolaProtoka");
			protok.enabled = false; // pocetak sesije nije deo ovih poslova
			protok.kojiZvuk = zvuk;
			protok.ZajednickoZaSobe = new GameObject("ZajednickoZaSobe");
			(protok.ekrani3d = Novi<KontrolaEkrana3D>("Ekrani3D")).sobe = sobe = Enumerable.Range(0, 13).Select(i => Novi<Transform>("Soba" + i, null, false).gameObject).ToArray();
			(protok.hudEkrani = Novi<KontrolaEkranaHUD>("EkraniHUD")).hudSobe = Enumerable.Range(0, 13).Select(i => Novi<Transform>("HUD" + i, null, false).gameObject).ToArray();
			(protok.fullscreenEkrani = Novi<KontrolaFullScreenEkrana>("FullScreen")).ekrani = new GameObject[0];
			protok.kontrolaBubbles = Povezi(Novi<KontrolaBubbles>("Bubbles"));
			// Bubbles start inactive, and the first five double as the bedroom's bubbles.
			protok.kontrolaBubbles.bubbles = Enumerable.Range(0, 12).Select(i => Novi<Transform>("Bubble" + i, null, false).gameObject).ToArray();
			protok.kontrolaBubbles.bubblesZaSpavacu = protok.kontrolaBubbles.bubbles.Take(5).ToArray();
			(protok.dijalozi = Novi<KontrolaDijaloga>("Dijalozi")).dijalozi = dijalozi = Enumerable.Range(0, 13).Select(i => Novi<Transform>("Dijalog" + i, null, false).gameObject).ToArray();

			// Its fields are wired here before the room's Povezi runs, so that call finds anim
			// already set.
			protok.animacije = anim = Novi<KontrolaAnimacija>("AnimationKontroler");
			anim.avatarAnimator = avatar = anim.gameObject.AddComponent<Animator>();
			anim.pustiZvuk = zvuk;
			anim.kontrolaProtoka = protok;
			// One hundred entries whose number equals their index, none blocking clicks. Any
			// animation number a room requests therefore resolves to its own entry.
			anim.niz_animacija = Enumerable.Range(0, 100).Select(i => new KontrolaAnimacija.Animacija { brojka_animacije = i, blokirajKlik = false, specEfekti = new GameObject[0] }).ToArray();
			anim.objekatZaSlushanje = anim.trideSve = Novi<Transform>("Slusanje").gameObject;
			// Room indices used by the tests: 1 kitchen, 2 bathroom, 3 bedroom, 9 bathing; 0 is
			// the day room and 8 the WC.
			anim.kupatiloSoba = sobe[2]; anim.kupanjeSoba = sobe[9]; anim.kuhinjaSoba = sobe[1]; anim.spavacaSoba = sobe[3];

			energija = Novi<KontrolaEnergija>("KontrolaEnergija");
			energija.dugmiciSoba = new DugmeSoba[0];
			energija.efektiPotiona = Enumerable.Range(0, 3).Select(i => Novi<Transform>("EfekatPotiona" + i, null, false).gameObject).ToArray();

			// The order matters: the component is added to an inactive room, Povezi fills every
			// null field, then the test callback overwrites the fields it cares about with real
			// objects.
			s = sobe[soba].AddComponent<T>();
			Povezi(s);
			ostalo(s);
		});
		return s;
	}

	/// <summary>Kao u inspektoru: kamere, kontroleri scene po tipu, svoj (neaktivan) objekat za svako GameObject polje, materijali, prazni nizovi.</summary>
	T Povezi<T>(T c)
	{
		// GetFields returns public fields only; static ones and fields already set are skipped, so
		// a second call never replaces anything.
		foreach (var f in c.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(c) == null))
		{
			// Cameras are chosen by name: "HudCamera" upper-cases to "HUDCAMERA" and gets hud,
			// while "GlavnaKamera" gets the 3D camera. Other GameObject fields each get a new
			// inactive object named after the field. Any other type gets the first scene
			// controller it can hold, or stays null if none fits.
			object v = f.FieldType == typeof(Camera) ? (f.Name.ToUpper().StartsWith("HUD") ? hud : kamera)
				: f.FieldType == typeof(GameObject) ? Novi<Transform>(f.Name, null, false).gameObject
				: f.FieldType == typeof(TextMesh) ? Novi<TextMesh>(f.Name)
				: f.FieldType == typeof(Material) ? new Material((Shader)null)
				: f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0)
				: new Component[] { zvuk, novcici, model, dugme, protok, anim, energija }.FirstOrDefault(k => f.FieldType.IsInstanceOfType(k));
			// No match leaves the field null. For example, KontrolaBubbles is wired before anim
			// and energija exist, so its fields of those types stay unset.
			if (v != null) f.SetValue(c, v);
		}
		return c;
	}

	/// <summary>Katalog dekora ili odece: <paramref name="n"/> kategorija, u svakoj jedan element, na sebi.</summary>
	T Katalog<T>(T d, int n) where T : Component
	{
		// The catalog is read by reflection: catArray is an array of categories. Each category's
		// elements field has a type derived from a generic type, whose first type argument is the
		// element type.
		var f = typeof(T).GetField("catArray");
		Type kt = f.FieldType.GetElementType(), lt = kt.GetField("elements").FieldType, et = lt.BaseType.GetGenericArguments()[0];
		Array niz = Array.CreateInstance(kt, n);
		for (int i = 0; i < n; i++)
		{
			object k = Activator.CreateInstance(kt), e = Activator.CreateInstance(et), l = Activator.CreateInstance(lt);
			// Each element is marked active before wiring, so every category shows as worn or
			// placed.
			et.GetField("active").SetValue(e, true);
			Povezi(e);
			lt.GetMethod("Add").Invoke(l, new[] { e });
			kt.GetField("elements").SetValue(k, l);
			niz.SetValue(k, i);
		}
		// catArray is set before the final Povezi, so that call sees it filled and does not swap
		// it for an empty array.
		f.SetValue(d, niz);
		return Povezi(d);
	}

	/// <summary>Dodir na tacku koju vidi kamera: pritisak, pa pustanje.</summary>
	void Klik(Camera k, Vector3 tacka) { Host.Click(k.WorldToScreenPoint(tacka)); }

	[Fact]
	public void DnevnaMazenjeReakcijeIFunnyPotion()
	{
		PlayerPrefs.SetInt("EnergijaSobaIgra", 50);
		PlayerPrefs.SetInt("brojKoina", 300);
		Scena<DnevnaSoba>(0, d =>
		{
			d.logicDnevna = Katalog(neaktivno.AddComponent<DecorDnevna>(), 4);
			d.logicDressUp = Katalog(neaktivno.AddComponent<DressCharacter>(), 6);
			d.vrednostiPozicijeUsta = new float[6];
			d.pozicijaUsta = Novi<Transform>("Usta");
			d.matPlatna = new Material(Shader.Find("Standard"));
		});
		Kol("GlavaKol", new Vector3(0, 2, 0));
		Kol("StomakKol", new Vector3(0, -1, 0));
		Kol("FunnyPotionDugme", new Vector3(100, -4, 0));
		protok.UpaliSobuDnevnu();
		Host.Frame();

		Klik(kamera, new Vector3(0, 2, 0));
		// Without this frame the head reaction would not yet be visible.
		Host.Frame(); // pada posle 0.01 s
		Assert.Equal(30, avatar.GetInteger("BrojAnimacije"));
		Klik(kamera, new Vector3(0, -1, 0));
		Assert.Equal(33, avatar.GetInteger("BrojAnimacije"));

		// Mazenje stomaka 9 s: 5 poena dnevne energije u sekundi
		Vector3 stomak = kamera.WorldToScreenPoint(new Vector3(0, -1, 0));
		Host.MouseDown(stomak);
		// Offsets cycle 0, 5, …, 30 pixels, so the pointer keeps moving while staying on the belly
		// collider.
		for (int i = 0; i < 270; i++) Host.MouseMove(stomak + Vector3.right * (i % 7 * 5));
		Assert.True(Konstante.mazisAvatara);
		Assert.Contains(avatar.GetInteger("BrojAnimacije"), new[] { 41, 42 });
		Host.MouseUp(stomak);
		Assert.Equal(43, avatar.GetInteger("BrojAnimacije"));
		Assert.Equal(90, energija.VratiEnergijuDnevna());

		// Funny potion za 200 novcica: dnevna energija puna; drugi put nema dovoljno novcica
		Klik(hud, new Vector3(100, -4, 0));
		Assert.Equal(100, Konstante.brojKoina);
		Assert.Equal(100, energija.VratiEnergijuDnevna());
		Assert.Equal(61, avatar.GetInteger("BrojAnimacije"));
		Klik(hud, new Vector3(100, -4, 0));
		// 100 is below the 200-coin price, so coins stay unchanged.
		Assert.Equal(100, Konstante.brojKoina);
		Assert.True(dijalozi[10].activeSelf);
	}

	/// <summary>Prevlacenje hrane (HUD) od tanjira do usta, kao prstom.</summary>
	void Prevuci(Vector3 od, Vector3 doTacke)
	{
		// A press, one midpoint move and a release: the minimum that counts as a drag from plate
		// to mouth.
		Host.MouseDown(hud.WorldToScreenPoint(od));
		Host.MouseMove(hud.WorldToScreenPoint((od + doTacke) / 2));
		Host.MouseUp(hud.WorldToScreenPoint(doTacke));
	}

	[Fact]
	public void KuhinjaHranjenjeDoSitostiIPotioni()
	{
		PlayerPrefs.SetInt("EnergijaSobaKuhinja", 50);
		// Starting at size 3 makes both the shrink to 1 and the growth to 6 observable.
		PlayerPrefs.SetInt("velicinaModela", 3);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits", new[] { 3, 0, 0, 0, 0, 0, 0, 0 });
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 1, 1, 1 });
		string[] hrana = { "HranaFruits0", "HranaPotions0", "HranaPotions1", "HranaPotions2" };
		Vector3 usta = new Vector3(100, 1, 0), tanjir = new Vector3(99, -3, 0);
		KontrolaHraneNova tanjiri = null;
		Scena<KuhinjaSoba>(1, s =>
		{
			s.logicKuhinja = Katalog(neaktivno.AddComponent<DecorKuhinja>(), 5);
			s.avatarAnim = avatar;
			s.vrednostiPozicijeUsta = Enumerable.Repeat(1f, 6).ToArray();
			s.pozicijaUsta = Novi<Transform>("Usta");
			s.pozicijaUsta.position = usta;
			s.frizideri = Prazni(neaktivno.AddComponent<FrizideriSvi>());
			// Seven food types with eight foods each, all worth 30 energy.
			s.frizideri.tipHrane = Enumerable.Range(0, 7).Select(t => new FrizideriSvi.TipHrane { podHrane = Enumerable.Range(0, 8).Select(h => new FrizideriSvi.PodesavanjaHrane { energijaHrane = 30 }).ToArray() }).ToArray();
			// Na svakom tanjiru su sve vrste hrane, upaljena je ona koja je na redu
			s.kontrolaHrane = tanjiri = sobe[1].AddComponent<KontrolaHraneNova>();
			// Plate t's foods sit at tanjir + t along x, so the tests drag fruit from plate 0 and
			// potions from plate 1.
			tanjiri.tanjiri = Enumerable.Range(0, 4).Select(t => Novi<Transform>("Tanjir" + t)).ToArray();
			for (int t = 0; t < 4; t++)
				foreach (string h in hrana) Novi<Transform>("Senka", Kol(h, tanjir + Vector3.right * t, tanjiri.tanjiri[t]).transform);
		});
		protok.UpaliSobuKuhinju();
		Host.Frame();
		Assert.True(GameObject.Find("HranaFruits0").activeInHierarchy);

		// Dve jabuke: gladan do sitosti, kupatilo, zubi i cistoca padaju
		Prevuci(tanjir, usta);
		Assert.Equal(80, energija.VratiEnergijuKuhinja());
		Assert.Equal(new[] { 84, 27, 92 }, new[] { energija.VratiEnergijuKupatilo(), energija.VratiEnergijuCistoceZuba(), energija.VratiEnergijuCistoce() });
		Prevuci(tanjir, usta);
		Assert.Equal(100, energija.VratiEnergijuKuhinja());
		Assert.Equal(1, PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits", 0, 8)[0]);

		// Sit je: treca jabuka se vraca na tanjir
		Prevuci(tanjir, usta);
		Assert.Equal(1, PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits", 0, 8)[0]);
		Assert.Equal(68, energija.VratiEnergijuKupatilo());
		Assert.Equal(tanjir, GameObject.Find("HranaFruits0").transform.position);

		// Potioni: gladan opet, pa beba, pa odrastao
		Prevuci(tanjir + Vector3.right, usta);
		Assert.Equal(0, energija.VratiEnergijuKuhinja());
		Assert.True(energija.efektiPotiona[0].activeSelf);
		Prevuci(tanjir + Vector3.right, usta);
		Assert.Equal(1, PlayerPrefs.GetInt("velicinaModela"));
		// The model's scale is checked only after 1.1 simulated seconds.
		Host.Run(1.1f);
		Assert.Equal(Konstante.velModelaKuh1, model.transform.localScale);
		Prevuci(tanjir + Vector3.right, usta);
		Assert.Equal(6, PlayerPrefs.GetInt("velicinaModela"));
		Host.Run(1.1f);
		Assert.Equal(Konstante.velModelaKuh6, model.transform.localScale);
		Assert.True(energija.efektiPotiona[2].activeSelf);
	}

	[Fact]
	public void KupatiloWCPrazniBesiku()
	{
		PlayerPrefs.SetInt("EnergijaSobaKupatilo", 10);
		KupatiloSoba k = Scena<KupatiloSoba>(2, s =>
		{
			s.logicKupatilo = Katalog(neaktivno.AddComponent<DecorKupatilo>(), 5);
			s.avatarAnim = avatar;
			s.animacijaWCZnak = Novi<Animator>("WC_ZnakAnim");
			s.vrednostiPozicijeUsta = new float[6];
			s.pozicijaUsta = Novi<Transform>("Usta");
			// Povezi returns the component, so its door animator can be set in the same statement.
			Povezi(sobe[8].AddComponent<klonjaSoba>()).vrataWCAnimator = Novi<Animator>("VrataWC");
		});
		Kol("WC_Znak", new Vector3(-2, 0, 0));
		protok.UpaliSobuKupatilo();
		Host.Frame();
		Assert.True(Konstante.pishkiMuSe);
		Assert.True(k.rukaNaWC.activeSelf);

		Klik(kamera, new Vector3(-2, 0, 0));
		Assert.True(sobe[8].activeSelf);
		Assert.False(Konstante.pishkiMuSe);
		Host.Run(1.5f);
		Assert.Equal(66, avatar.GetInteger("BrojAnimacije"));
		Host.Run(9f);
		Assert.Equal(100, energija.VratiEnergijuKupatilo());
		Assert.True(sobe[2].activeSelf);
		Assert.False(sobe[8].activeSelf || k.rukaNaWC.activeSelf);
	}

	[Fact]
	public void TusSapunIspiranjeICistoca()
	{
		PlayerPrefs.SetInt("trenutnaVrednostCistoce", 5);
		PlayerPrefs.SetInt("brojKoina", 0);
		TusiranjeSoba t = Scena<TusiranjeSoba>(9, s =>
		{
			s.dressCharacter = Katalog(neaktivno.AddComponent<DressCharacter>(), 6);
			s.logicKupatilo = Katalog(neaktivno.AddComponent<DecorKupatilo>(), 5);
			s.pozicijaUsta = Novi<Transform>("Usta");
			s.drzacPene = Novi<Transform>("DrzacPene");
			s.SapunCeoTransform = Kol(Novi<Transform>("Sapunce"), new Vector3(2, -4, 0));
			s.TusCeoTransform = Kol(Novi<Transform>("TUSSS"), new Vector3(-2, 3, 0));
			// Four foam prefabs, each with an Animation and a bubbles child.
			s.penaPrefab = Enumerable.Range(0, 4).Select(i =>
			{
				var pena = Novi<proveraKolizijePena>("Pena" + i);
				pena.gameObject.AddComponent<Animation>();
				Novi<Transform>("Mehurici", pena);
				return pena.gameObject;
			}).ToArray();
		});
		protok.UpaliKupanjeSobu();
		Host.Frame();

		// Sapun preko tela: pena, i 10 novcica za prljavog
		Vector3 dole = kamera.WorldToScreenPoint(new Vector3(0, -4.5f, 0));
		Host.MouseDown(kamera.WorldToScreenPoint(new Vector3(2, -4, 0)));
		// Alternating 0 and 40 pixels keeps the soap moving over the body for 240 moves.
		for (int i = 0; i < 240; i++) Host.MouseMove(dole + Vector3.right * (i % 2 * 40));
		Host.MouseUp(dole);
		Assert.True(t.drzacPene.childCount > 20);
		Assert.True(t.VratiDaLiJensapunjan());
		Assert.Equal(10, Konstante.brojKoina);
		Host.Run(1f);

		// Tus: voda (cestice) pogadja penu dok je ne spere, pa jos 10 novcica; opran je
		Host.MouseDown(kamera.WorldToScreenPoint(new Vector3(-2, 3, 0)));
		Assert.True(t.vodaTus.activeSelf);
		Assert.Equal(21, avatar.GetInteger("BrojAnimacije"));
		for (int i = 0; i < 3; i++)
			foreach (Transform pena in Enumerable.Range(0, t.drzacPene.childCount).Select(t.drzacPene.GetChild).ToList())
				pena.SendMessage("OnParticleCollision", t.vodaTus);
		Host.Run(0.2f);
		Assert.Equal(0, t.drzacPene.childCount);
		Assert.Equal(20, Konstante.brojKoina);
		Host.MouseUp(Input.mousePosition);
		Assert.Equal(100, energija.VratiEnergijuCistoce());
		Assert.False(Konstante.prljavJe);
		Assert.Equal(22, avatar.GetInteger("BrojAnimacije"));
	}

	/// <summary>Cetkica ili sisaljka u svojoj casi (uz ivicu ekrana), sa vrhom.</summary>
	Transform Casa<T>(string ime, float x) where T : MonoBehaviour
	{
		T casa = Novi<T>("Casa" + ime);
		// Cups sit at (100,-3,-8), near the HUD camera's edge.
		casa.transform.position = new Vector3(100, -3, -8);
		Transform c = Kol(Novi<Transform>(ime, casa), casa.transform.position + Vector3.right * x);
		c.gameObject.AddComponent<Animator>();
		Novi<Transform>("Drska", c);
		Novi<Transform>("Vrh", c);
		// Both cup types are wired by reflection, so each must expose cetkica and GlavnaKamera
		// fields.
		typeof(T).GetField("cetkica").SetValue(casa, c);
		typeof(T).GetField("GlavnaKamera").SetValue(casa, hud);
		return c;
	}

	/// <summary>Drzi alat pritisnut i vozi ga po zubima <paramref name="frejmova"/> frejmova.</summary>
	void Peri(Transform alat, int frejmova)
	{
		Host.MouseDown(hud.WorldToScreenPoint(alat.position));
		// Moves cycle x through 100.2, 100.5 and 100.8 at y=-1.5, all inside the mouth collider
		// placed by the tooth test.
		for (int i = 0; i < frejmova; i++) Host.MouseMove(hud.WorldToScreenPoint(new Vector3(100.2f + i % 3 * 0.3f, -1.5f, 0)));
		Host.MouseUp(Input.mousePosition);
	}

	[Fact]
	public void PranjeZubaSisaljkaPaCetkicaCistiZube()
	{
		PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 10);
		PlayerPrefs.SetInt("brojKoina", 0);
		SkinnedMeshRenderer zubi = null;
		// Scena pranja zuba: sve na jednom objektu koji se pali kao pri ucitavanju scene
		KontrolaPranjaZuba p = Scena<KontrolaPranjaZuba>(0, s =>
		{
			// This component goes on the same room 0 object, which this test turns on itself
			// instead of through the flow controller.
			Povezi(sobe[0].AddComponent<PranjeZubaSobaPosebnaScena>());
			s.avatarBlendShape = (zubi = Novi<SkinnedMeshRenderer>("Zubi")).transform;
			s.pozicijaUsta = Novi<Transform>("Usta");
			s.drzacPene = Novi<Transform>("DrzacPene");
			s.okoLevo = Novi<Transform>("OkoLevo");
			s.okoDesno = Novi<Transform>("OkoDesno");
			s.sisaljkaAnimator = Novi<Animator>("SisaljkaAnim");
			s.CetkicaCelaTransform = Casa<zalepiLevoCasa>("Cetkica", 0.5f);
			s.SisaljkaCelaTransform = Casa<ZalepiDesnoCasa>("Sisaljka", -0.5f);
			s.vrhCetkice = s.CetkicaCelaTransform.Find("Vrh");
			s.vrhSisaljke = s.SisaljkaCelaTransform.Find("Vrh");
			// Scaled to 2 wide around x=100.5, the collider spans x 99.5 to 101.5 and covers every
			// point Peri moves through.
			Kol("UstaKolGoreSredina", new Vector3(100.5f, -1.5f, 0)).transform.localScale = new Vector3(2, 1, 1);
		});
		sobe[0].SetActive(true);
		Host.Frame();
		Assert.True(Konstante.prljaviZubi);

		// Prvo sisaljka skida komadice (zubi beli), pa cetkica
		Peri(p.SisaljkaCelaTransform, 160);
		Assert.Equal(100, zubi.GetBlendShapeWeight(3));
		Assert.Equal(17, energija.VratiEnergijuCistoceZuba());
		Assert.False(p.DaLiJeZavrsioPranjeZuba());
		Host.Run(1f);
		Peri(p.CetkicaCelaTransform, 180);
		Assert.True(p.DaLiJeZavrsioPranjeZuba());
		Assert.Equal(35, energija.VratiEnergijuCistoceZuba());
		Assert.Equal(35, PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.False(Konstante.prljaviZubi);
		Assert.True(p.efekatKadOpereZube.activeSelf);
		Host.Frame();
		Assert.Equal(73, avatar.GetInteger("BrojAnimacije"));
		Assert.Equal(20, Konstante.brojKoina);
	}

	[Fact]
	public void SpavacaLampaTajmerIBudjenjeZaDijamante()
	{
		PlayerPrefs.SetInt("EnergijaSobaSpavaca", 90);
		PlayerPrefs.SetInt("brojDijamanata", 1);
		KontrolaTajmeraSpavanje tajmer = null;
		SleepTajmerNormal dijalog = null;
		Scena<SpavacaSoba>(3, s =>
		{
			s.logicSpavaca = Katalog(neaktivno.AddComponent<DecorSpavaca>(), 5);
			s.kontrolaTajmeraSpavanje = tajmer = Povezi(Novi<KontrolaTajmeraSpavanje>("KontrolaTajmeraSpavanje"));
			energija.spavacaSoba = sobe[3];
			dijalozi[5].name = "5.SleepTajmerDijalogNormal";
			dijalog = dijalozi[5].AddComponent<SleepTajmerNormal>();
			tajmer.sleepDijalogImasDijamante = dijalozi[5];
			dijalog.kontrolaTajmera = tajmer;
			// The dialog's real-time display is the timer controller's second timer object.
			dijalog.pravoVremeDoKraja = tajmer.tajmer2.gameObject;
			Povezi(dijalog);
			// The diamond button is a HUD collider under the dialog at (100,-2).
			Kol("DijamantDugme", new Vector3(100, -2, 0), dijalog);
		});
		Kol("LampaCol", new Vector3(2, 2, 0));
		protok.UpaliSobuSpavacu();
		Host.Frame();

		// Lampa: gasi svetlo i avatar zaspi; tajmer do pune energije (10 poena po 36 s) i cena budjenja
		Klik(kamera, new Vector3(2, 2, 0));
		Assert.True(Konstante.spavaAvatar);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.True(dijalog.gameObject.activeSelf);
		Assert.Equal("06:00", tajmer.tajmer.text);
		Assert.Equal("2", tajmer.brojDijamanataText.text);
		Assert.True(dijalog.dugmeSkipSleepDiamondsInactive.activeSelf && dijalog.textNotEnoughCoins.activeSelf);
		Host.Run(3.1f);
		Assert.Equal(26, avatar.GetInteger("BrojAnimacije"));

		// Nema dovoljno dijamanata: spava dalje
		Klik(hud, new Vector3(100, -2, 0));
		Assert.Equal(1, Konstante.brojDijamanata);
		Assert.True(Konstante.spavaAvatar);

		// Dok spava energija raste, tajmer tece i cena pada sa preostalim vremenom; lampa ga budi i gasi tajmer
		Host.Run(60, 0.5f);
		// With less sleep time left, the wake price has dropped to 1.
		Assert.Equal("1", tajmer.brojDijamanataText.text);
		Host.Run(12, 0.5f);
		Assert.Equal(92f, energija.VratiEnergijuSpavaca());
		Assert.Equal("04:45", tajmer.tajmer.text);
		Klik(kamera, new Vector3(2, 2, 0));
		Assert.False(Konstante.spavaAvatar || dijalog.gameObject.activeSelf);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Host.Frame();
		Assert.Equal(28, avatar.GetInteger("BrojAnimacije"));

		// Opet na spavanje: budjenje sada kosta 1 dijamant; placa i energija je puna
		Klik(kamera, new Vector3(2, 2, 0));
		Assert.Equal("1", tajmer.brojDijamanataText.text);
		// One diamond now covers the price, so the active button is shown.
		Assert.True(dijalog.dugmeSkipSleepDiamondsActive.activeSelf);
		Klik(hud, new Vector3(100, -2, 0));
		Assert.Equal(0, Konstante.brojDijamanata);
		Host.Run(3.1f);
		Assert.Equal(100f, energija.VratiEnergijuSpavaca());
		Assert.False(Konstante.spavaAvatar || dijalog.gameObject.activeSelf);
		Assert.Equal(28, avatar.GetInteger("BrojAnimacije"));
	}

	[Fact]
	public void TusPustenPreNegoStoJeOpranNeZaustavljaPrljanje()
	{
		PlayerPrefs.SetInt("trenutnaVrednostCistoce", 50);
		Scena<TusiranjeSoba>(9, s =>
		{
			s.dressCharacter = Katalog(neaktivno.AddComponent<DressCharacter>(), 6);
			s.logicKupatilo = Katalog(neaktivno.AddComponent<DecorKupatilo>(), 5);
			s.pozicijaUsta = Novi<Transform>("Usta");
			s.drzacPene = Novi<Transform>("DrzacPene");
			s.SapunCeoTransform = Novi<Transform>("Sapunce");
			s.TusCeoTransform = Kol(Novi<Transform>("TUSSS"), new Vector3(-2, 3, 0));
		});
		protok.UpaliKupanjeSobu();
		Host.Frame();
		Host.MouseDown(kamera.WorldToScreenPoint(new Vector3(-2, 3, 0)));
		Host.MouseUp(Input.mousePosition);
		Host.Run(600f, 1f);
		Assert.Equal(48, energija.VratiEnergijuCistoce());
	}

	void IDisposable.Dispose()
	{
		// Rooms set these static flags, and they would otherwise carry over into the next test.
		Konstante.mazisAvatara = Konstante.spavaAvatar = Konstante.pishkiMuSe = Konstante.prljavJe = Konstante.prljaviZubi = false;
		Konstante.smorenJe = Konstante.gladanJe = Konstante.umoranJe = Konstante.dialogActive = Konstante.zabranaKlika = false;
		// The static dirty-teeth flag is cleared along with the Konstante flags, before the base
		// cleanup.
		Konstante.uPranjeZubaJe = KontrolaPranjaZuba.prljaviSuMuZubi = false;
		Dispose();
	}
}
