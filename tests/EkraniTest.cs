/*
 * Builds a reduced main scene and checks how rooms, HUD panels, full-screen screens and dialogs
 * are switched through KontrolaProtokaKrozEkrane. It also covers settings, the first-run intro and
 * age screen, the forced-update dialog and a level-up label. GlavnaScena creates the flow
 * controller with 13 rooms, 13 HUDs, 20 screens and 38 dialogs, all inactive, and each test adds
 * its own components and collider buttons through a callback before the first frame. Povezi fills
 * unset public fields by reflection, and Tapni turns a button's world position into a click
 * through the shared orthographic camera.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Glavna scena: sobe, HUD, ekrani preko cele scene i dijalozi kroz KontrolaProtokaKrozEkrane.</summary>
public class EkraniTest : Igra
{
	/// <summary>
	/// These fields are shared by the scene builder, Povezi and Tapni, and are assigned again
	/// inside each Host.Scene callback.
	/// </summary>
	Camera kamera;
	KontrolaZvuka zvuk;
	KontrolaProtokaKrozEkrane kp;
	/// <summary>
	/// Element i of each array is the object named with suffix i, so tests address a room, screen
	/// or dialog by its index.
	/// </summary>
	GameObject[] sobe, hudovi, ekrani, dijalozi;

	/// <summary>
	/// SetParent with worldPositionStays false keeps the new object's local position at zero under
	/// its parent. With a null parent the object stays at the scene root.
	/// </summary>
	static GameObject Go(string ime, Transform roditelj = null, bool aktivan = true)
	{
		var go = new GameObject(ime);
		go.transform.SetParent(roditelj, false);
		go.SetActive(aktivan);
		return go;
	}

	/// <summary>
	/// Creates n inactive root objects named ime0 to ime(n-1). For example, n = 38 gives Dijalog0
	/// through Dijalog37.
	/// </summary>
	static GameObject[] Niz(string ime, int n) { return Enumerable.Range(0, n).Select(i => Go(ime + i, null, false)).ToArray(); }

	/// <summary>
	/// Adds a BoxCollider and places the button at z 5, in front of the camera at the origin, so a
	/// click ray can hit it. x and y give its world position.
	/// </summary>
	static GameObject Dugme(string ime, GameObject roditelj, float x, float y = 0)
	{
		var go = Go(ime, roditelj.transform);
		go.AddComponent<BoxCollider>();
		go.transform.position = new Vector3(x, y, 5);
		return go;
	}

	/// <summary>
	/// The MainCamera tag makes this camera the one returned by Camera.main.
	/// </summary>
	void Kamera()
	{
		kamera = Go("HudCamera").AddComponent<Camera>();
		kamera.orthographic = true;
		kamera.gameObject.tag = "MainCamera";
	}

	/// <summary>
	/// Clicks at the button's projected screen point, so the click lands on its collider whatever
	/// the screen size.
	/// </summary>
	void Tapni(GameObject dugme) { Host.Click(kamera.WorldToScreenPoint(dugme.transform.position)); }

	/// <summary>Polja koja bi scena povezala: kamera, tok ekrana, zvuk, a za objekte i Unity komponente nova deca.</summary>
	T Povezi<T>(T c) where T : Component
	{
		// Only public fields of T that are still null are filled, so values set before the call
		// are kept and a second call adds nothing twice. Camera, flow-controller and
		// sound-controller fields get the shared instances. GameObject fields get a new child
		// named after the field. Other UnityEngine component types, including UI types such as
		// Text, get a new child carrying that component. Fields of the game's own component types,
		// arrays and value types are left as they are.
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
		{
			if (f.FieldType == typeof(Camera)) f.SetValue(c, kamera);
			else if (f.FieldType == typeof(KontrolaProtokaKrozEkrane)) f.SetValue(c, kp);
			else if (f.FieldType == typeof(KontrolaZvuka)) f.SetValue(c, zvuk);
			else if (f.FieldType == typeof(GameObject)) f.SetValue(c, Go(f.Name, c.transform));
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Namespace?.StartsWith("UnityEngine") == true)
				f.SetValue(c, Go(f.Name, c.transform).AddComponent(f.FieldType));
		}
		return c;
	}

	/// <summary>
	/// Adds the dialog component to dialog object i and links its unset fields. The dialog object
	/// stays inactive until the flow controller turns it on.
	/// </summary>
	T Dijalog<T>(int i) where T : MonoBehaviour { return Povezi(dijalozi[i].AddComponent<T>()); }

	/// <summary>
	/// dodatno runs inside the same scene callback after the flow controller is linked, so
	/// test-specific objects exist before the first frame runs.
	/// </summary>
	void GlavnaScena(Action dodatno = null)
	{
		// dnevne nagrade su vec pokupljene danas
		PlayerPrefs.SetString("PrviPutSetujVreme", "sss");
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString());
		Host.Scene(() =>
		{
			Kamera();
			zvuk = Go("SoundControll").AddComponent<KontrolaZvuka>();
			zvuk.sviZvuci = Enumerable.Range(0, 200).Select(i => new KontrolaZvuka.Zvuci()).ToArray();
			var misije = Go("MisijeGlavnaKontrola").AddComponent<MisijeGlavnaKontrola>();
			misije.spisakZadataka = new MisijeGlavnaKontrola.ZadaciFinalno();
			misije.spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci());
			// The button array is assigned after linking because Povezi leaves array fields
			// untouched.
			Povezi(Go("KontrolaZadatakaMisija").AddComponent<KontrolaZadataka>()).dugmiciMisija = new PodesiDugmeZaMisije[0];
			kp = Go("KontrolaProtokaKrozEkrane").AddComponent<KontrolaProtokaKrozEkrane>();
			(kp.ekrani3d = Go("Sobe").AddComponent<KontrolaEkrana3D>()).sobe = sobe = Niz("Soba", 13);
			(kp.hudEkrani = Go("HUD").AddComponent<KontrolaEkranaHUD>()).hudSobe = hudovi = Niz("Hud", 13);
			(kp.fullscreenEkrani = Go("FullScreen").AddComponent<KontrolaFullScreenEkrana>()).ekrani = ekrani = Niz("Ekran", 20);
			(kp.dijalozi = Go("Dijalozi").AddComponent<KontrolaDijaloga>()).dijalozi = dijalozi = Niz("Dijalog", 38);
			kp.kontrolaDnagrada = Povezi(Go("DnevneNagrade").AddComponent<KontrolaDnevnihNagrada>());
			kp.animacije = Povezi(Go("AnimationKontroler").AddComponent<KontrolaAnimacija>());
			kp.animacije.niz_animacija = Enumerable.Range(0, 100).Select(i => new KontrolaAnimacija.Animacija { specEfekti = new GameObject[0] }).ToArray();
			kp.facebookLogInDugmici = Niz("FbDugme", 3);
			// The flow controller is linked last, after its arrays and sub-controllers are
			// assigned, so Povezi fills only what is still null.
			Povezi(kp);
			dodatno?.Invoke();
		});
		Host.Frame();
	}

	/// <summary>
	/// Checks that exactly one element, index i, is active. Comparing the whole sequence of active
	/// indexes also fails when none, or more than one, is on.
	/// </summary>
	static void SamoUpaljen(GameObject[] niz, int i)
	{
		Assert.Equal(new[] { i }, Enumerable.Range(0, niz.Length).Where(j => niz[j].activeSelf));
	}

	[Fact]
	public void SobeEkraniIDijaloziSeSmenjujuAEscapeZatvaraDijalog()
	{
		GameObject zatvoriMisije = null, napitak = null;
		GlavnaScena(() =>
		{
			// The close button is a child of full-screen screen 14, so its collider can be hit
			// only while that screen is active.
			zatvoriMisije = Dugme("CloseDugmeMisije", ekrani[14], -3);
			Dijalog<ToTiredDijalog>(9);
			napitak = Dugme("PotionDugme", dijalozi[9], 2);
			Dijalog<VolumeAndoridDijalog>(11);
		});
		SamoUpaljen(sobe, 0);
		SamoUpaljen(hudovi, 0);

		// misije preko cele scene, pa X vraca u sobu iz koje se doslo
		kp.UpaliMisijeEkran();
		// Room 0 was active before missions opened, so closing the screen must bring back exactly
		// room 0.
		SamoUpaljen(ekrani, 14);
		Assert.DoesNotContain(sobe.Concat(hudovi), s => s.activeSelf);
		Tapni(zatvoriMisije);
		Assert.False(ekrani[14].activeSelf);
		SamoUpaljen(sobe, 0);

		// umoran je za mini igre: napitak vodi u spavacu sobu
		kp.UpaliToTiredDijalog();
		// Rooms and HUDs switch together by the same index: after the potion tap, room 3 and HUD 3
		// are the only ones on.
		SamoUpaljen(dijalozi, 9);
		Tapni(napitak);
		SamoUpaljen(sobe, 3);
		SamoUpaljen(hudovi, 3);

		// novi dijalog gasi prethodni, Escape ga zatvara
		kp.UpaliVolumeDijalog();
		SamoUpaljen(dijalozi, 11);
		Host.Key(KeyCode.Escape);
		Assert.DoesNotContain(dijalozi, d => d.activeSelf);
		Assert.False(Konstante.dialogActive);
	}

	[Fact]
	public void MaliDijaloziBezNetaMuzikaDozvolaIVerzija()
	{
		GameObject ok = null, xMuzika = null, okNotif = null;
		Komunikacija kom = null;
		GlavnaScena(() =>
		{
			Dijalog<CheckInternetConncetion>(25);
			ok = Dugme("OKDugme", dijalozi[25], 0);
			Dijalog<notifPermisijaDijalog>(27);
			okNotif = Dugme("OkDugme", dijalozi[27], 3);
			Dijalog<WelcomeToMusicDijalogController>(33);
			xMuzika = Dugme("xDugmeMusicDijalog", dijalozi[33], -3);
			(kom = Go("Komunikacija").AddComponent<Komunikacija>()).enabled = false;
			// minimalnaVerzija 40 is the threshold checked below: version "40" leaves imaUpdate
			// false, while "39" sets it.
			kom.gameObject.AddComponent<ForcedUpdateHelper>().minimalnaVerzija = 40;
		});

		kp.ProveriNetIliClaud();
		SamoUpaljen(dijalozi, 25);
		Tapni(ok);
		Assert.DoesNotContain(dijalozi, d => d.activeSelf);

		// dozvola za notifikacije stize posle sekunde preko vec otvorenog dijaloga, i samo dok je igrac ne prihvati
		kp.UpaliMusicTutorialDijalog();
		kp.UpaliPermisujuNotifikacijeDijalog();
		Assert.False(dijalozi[27].activeSelf);
		Host.Run(1.1f);
		Assert.True(dijalozi[27].activeSelf && dijalozi[33].activeSelf);
		Tapni(okNotif);
		Assert.True(!dijalozi[27].activeSelf && PlayerPrefs.HasKey("NotifDijalogPrikazan"));
		Tapni(xMuzika);
		Assert.False(dijalozi[33].activeSelf);
		// Once the OK tap has stored NotifDijalogPrikazan, a second request shows nothing even
		// after the delay.
		kp.UpaliPermisujuNotifikacijeDijalog();
		Host.Run(1.1f);
		Assert.False(dijalozi[27].activeSelf);

		// Android javlja verziju igre; starija od najnize dozvoljene trazi update
		kom.gameObject.SendMessage("TrenutnaVerzijaIgre", "40");
		Assert.False(Konstante.imaUpdate);
		kom.gameObject.SendMessage("TrenutnaVerzijaIgre", "39");
		Assert.True(Konstante.imaUpdate);
		// imaUpdate is a static flag on Konstante, so it is reset here to keep later tests
		// unaffected.
		Konstante.imaUpdate = false;
	}

	/// <summary>
	/// Each parser gets a new empty text list, which Povezi would not create because the list types
	/// are not Unity components.
	/// </summary>
	static void Xml(GameObject go)
	{
		go.AddComponent<xmlParser>().texts = new xmlParser.TextElementList();
		go.AddComponent<xmlParserUIText>().texts = new xmlParserUIText.TextElementList();
	}

	[Fact]
	public void PodesavanjaZvukNotifikacijeImeLegalIJezik()
	{
		Drawer fioka = null;
		SettingsScreenController podesavanja = null;
		GameObject zvukDugme = null, notifDugme = null, legal = null, xLegal = null, jezik = null, xFioka = null;
		// The short date string for seven days ago is stored and must come back unchanged in the
		// settings' birth-date text.
		string rodjen = DateTime.Now.AddDays(-7).ToShortDateString();
		PlayerPrefs.SetString("datumRodjenja", rodjen); // igra instalirana pre nedelju dana
		GlavnaScena(() =>
		{
			var drzac = Go("LevelHolder");
			drzac.AddComponent<Animator>();
			var fiokaGo = Go("Drawer", Go("DrawerRoditelj", drzac.transform).transform, false);
			Go("LevelDugme", drzac.transform);
			fioka = fiokaGo.AddComponent<Drawer>();
			fioka.canvasScroll = Go("canvasScroll", fiokaGo.transform).AddComponent<Canvas>().gameObject;
			Povezi(fioka);
			podesavanja = Povezi(fiokaGo.AddComponent<SettingsScreenController>());
			// 26 flags are created; with English as the language, flag 0 must be the only one on.
			podesavanja.zastaveDrzava = Enumerable.Range(0, 26).Select(i => Go("zastava" + i, fiokaGo.transform)).ToArray();
			Xml(fiokaGo); Xml(podesavanja.facebookEkran); Xml(podesavanja.misijeNotif);
			zvukDugme = Dugme("SoundButton", fiokaGo, -4);
			notifDugme = Dugme("NotificationButton", fiokaGo, -2);
			legal = Dugme("LegalAndSupportButton", fiokaGo, 0);
			jezik = Dugme("LanguageButton", fiokaGo, 2);
			xFioka = Dugme("xButton", fiokaGo, 4);
			Dijalog<LegalAndSuppportDijalog>(1);
			xLegal = Dugme("xDugmeLegal", dijalozi[1], 0, 3);
			Go("Komunikacija").AddComponent<Komunikacija>().enabled = false;
		});

		kp.UpaliSettings();
		Assert.Equal("Emma", fioka.input.text);
		Assert.Equal(rodjen, podesavanja.dateOfBirthTextMesh.text);
		Assert.Equal("English", podesavanja.imeJezika.text);
		SamoUpaljen(podesavanja.zastaveDrzava, 0);
		Assert.True(podesavanja.checkMuzika.activeSelf && podesavanja.checkNotif.activeSelf);
		Host.Run(0.6f); // fioka se izvlaci

		Tapni(zvukDugme);
		Tapni(notifDugme);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(4, PlayerPrefs.GetInt("MuzikaOn") + PlayerPrefs.GetInt("NotificationOn"));
		Assert.False(podesavanja.checkMuzika.activeSelf || podesavanja.checkNotif.activeSelf);

		// legal i podrska: dok je otvoren, ime se ne menja
		Tapni(legal);
		SamoUpaljen(dijalozi, 1);
		Assert.False(fioka.input.gameObject.activeSelf);
		Tapni(xLegal);
		Assert.True(!dijalozi[1].activeSelf && fioka.input.gameObject.activeSelf);

		Tapni(jezik);
		SamoUpaljen(dijalozi, 0);
		// Dialog 0 opens from the language button. All dialogs are closed before the name is
		// edited.
		kp.UgasiSveDijaloge();

		// novo ime se pamti kad se fioka zatvori
		fioka.input.text = "Bobi";
		Tapni(xFioka);
		Assert.Equal("Bobi", PlayerPrefs.GetString("imeAvatara"));
		Host.Run(0.6f);
		Assert.False(fioka.gameObject.activeSelf);

		// ponovo otvorena: iskljucene notifikacije brisu zakazane
		kp.UpaliSettings();
		Assert.Equal("Bobi", fioka.input.text);
		Assert.False(podesavanja.checkMuzika.activeSelf || podesavanja.checkNotif.activeSelf);
		// The clear-notifications native call carries "sss", the PrviPutSetujVreme value stored by
		// GlavnaScena.
		Assert.Contains("BrisiSveNotifikacije(sss)", AndroidJavaObject.Calls);
		// Volume and the static flags are restored so the off state does not leak into other
		// tests.
		AudioListener.volume = 1;
		Konstante.muzika = Konstante.notifDozvojene = true;
	}

	[Fact]
	public void PrviPutIntroPaGodineIPol()
	{
		GameObject kom = null, loader = null, dole = null, ok = null, pol = null;
		Intro intro = null;
		GodineEkran godine = null;
		AudioSource tik = null;
		Host.Scene(() =>
		{
			Kamera();
			// Komunikacija starts inactive; the assert after the intro expects it to be on once
			// the intro is off.
			kom = Go("Komunikacija", null, false);
			kom.AddComponent<Komunikacija>().enabled = false;
			intro = Povezi(Go("Intro").AddComponent<Intro>());
			// Five pages, each with a SkinnedMeshRenderer. The weight of blend shape 0 shows
			// whether a page has turned: 100 for turned, 0 for not.
			intro.straniceSaBS = Enumerable.Range(0, 5).Select(i => Go("strana" + i, intro.transform).AddComponent<SkinnedMeshRenderer>().transform).ToArray();
			intro.Komunikacija = kom;
			intro.transform.GetChild(0).gameObject.SetActive(false);
			// ekran godina: tocak sa godinama 20-23 (sredina na y -1.49), dugmici i prekidac za pol
			godine = Povezi(Go("GodineEkran", null, false).AddComponent<GodineEkran>());
			loader = godine.loaderGame;
			loader.SetActive(false);
			var okvir = Go("okvir", godine.transform);
			// With the frame at y -1.49, a scale of 0.01, and each year at local y -75 * k, year k
			// sits 0.75 * k world units below the frame. For example, year 20 is at -1.49 - 15 =
			// -16.49.
			okvir.transform.position = new Vector3(0, -1.49f, 0);
			okvir.transform.localScale = Vector3.one * 0.01f;
			godine.slider = Go("slider", godine.transform).AddComponent<SnapujSlider>();
			var sadrzaj = Go("sadrzaj", okvir.transform);
			godine.slider.gameObject.AddComponent<ScrollRect>().content = (RectTransform)sadrzaj.transform;
			tik = sadrzaj.AddComponent<SliderZvuk>().zvuk = sadrzaj.AddComponent<AudioSource>();
			for (int k = 20; k < 24; k++)
			{
				var godina = Go("godina" + k, sadrzaj.transform);
				godina.transform.localPosition = new Vector3(0, -75 * k, 0);
				godina.AddComponent<Animator>();
				godina.AddComponent<PozicijaGodine>();
			}
			dole = Dugme("StrelicaDoleDugme", godine.gameObject, -3);
			ok = Dugme("OkDugme", godine.gameObject, 0);
			pol = Dugme("TogglePol", godine.gameObject, 3);
		});

		// svaki tap okrece sledecu stranu; kad se okrene cetvrta, igra preuzima
		for (int i = 0; i < 4; i++) { Host.Click(Vector3.zero); Host.Run(0.3f); }
		Host.Run(1f);
		// Only four taps are made, so the fifth page keeps weight 0.
		Assert.Equal(new[] { 100f, 100f, 100f, 100f, 0 }, intro.straniceSaBS.Select(t => t.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0)));
		Assert.True(kom.activeSelf && !intro.gameObject.activeSelf && PlayerPrefs.HasKey("odgledaoIntro"));

		// tocak pocinje na 1996; tik se cuje jednom za svaku godinu koja stigne na sredinu
		godine.gameObject.SetActive(true);
		// Enabling the screen plays the tick straight away. Once stopped, 0.3 s without input must
		// bring no new tick.
		Host.Frame();
		Assert.True(tik.isPlaying);
		tik.Stop();
		Host.Run(0.3f);
		Assert.False(tik.isPlaying);
		// The wheel starts on 1996 and OK later stores 1995, so one down tap moves it one year.
		// After 2 s the tick has played again.
		Tapni(dole);
		Host.Run(2f);
		Assert.True(tik.isPlaying);
		// After one toggle tap and 0.3 s, the male marker must be on and the female marker off.
		Tapni(pol);
		Host.Run(0.3f);
		Assert.True(godine.aktivanMuskiPolGame.activeSelf && !godine.aktivanZenskiPolGame.activeSelf);
		Tapni(ok);
		Assert.Equal(1995, PlayerPrefs.GetInt("GodishteIgraca"));
		Assert.Contains("PodesiGodineIPol(1995, 1)", AndroidJavaObject.Calls);
		Assert.True(loader.activeSelf);
	}

	[Fact]
	public void StarijaVerzijaNaStartuPokazujeUpdate()
	{
		GameObject update = null;
		GlavnaScena(() =>
		{
			var kom = Go("Komunikacija").AddComponent<Komunikacija>();
			kom.enabled = false;
			kom.gameObject.AddComponent<ForcedUpdateHelper>().minimalnaVerzija = 40;
			// The version is reported inside the scene callback, before the first frame, with 39
			// below the minimum 40. Update dialog 7 is therefore already the only dialog on when
			// the scene starts.
			kom.TrenutnaVerzijaIgre("39");
			Dijalog<SoftwareCheck>(7);
			update = Dugme("DugmeUpdateGame", dijalozi[7], 2);
		});
		SamoUpaljen(dijalozi, 7);
		Animator slajd = dijalozi[7].GetComponent<SoftwareCheck>().dijalogSlideAnim;
		Assert.True(slajd.GetBool("DijalogSpusten"));
		// The update tap records the RazneFunkcije(RateUS, Engleski) native call and lowers the
		// DijalogSpusten flag. After 1.1 s, no dialog is on and imaUpdate is cleared.
		Tapni(update);
		Assert.Contains("RazneFunkcije(RateUS, Engleski)", AndroidJavaObject.Calls);
		Assert.False(slajd.GetBool("DijalogSpusten"));
		Host.Run(1.1f);
		Assert.DoesNotContain(dijalozi, d => d.activeSelf);
		Assert.False(Konstante.imaUpdate);
	}

	[Fact]
	public void LevelUpDupliNovciciImajuTekst()
	{
		// The label exists before the holder is switched on, so activating the holder can set its
		// text to "30".
		TextMesh natpis = Go("lblVideoLevelUpDuplaCoinHolder").AddComponent<TextMesh>();
		Go("VideoDugmeHolder", null, false).AddComponent<ActivateDoubleRewardText>().gameObject.SetActive(true);
		Assert.Equal("30", natpis.text);
	}
}
