using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Glavna scena: sobe, HUD, ekrani preko cele scene i dijalozi kroz KontrolaProtokaKrozEkrane.</summary>
public class EkraniTest : Igra
{
	Camera kamera;
	KontrolaZvuka zvuk;
	KontrolaProtokaKrozEkrane kp;
	GameObject[] sobe, hudovi, ekrani, dijalozi;

	static GameObject Go(string ime, Transform roditelj = null, bool aktivan = true)
	{
		var go = new GameObject(ime);
		go.transform.SetParent(roditelj);
		go.SetActive(aktivan);
		return go;
	}

	static GameObject[] Niz(string ime, int n) { return Enumerable.Range(0, n).Select(i => Go(ime + i, null, false)).ToArray(); }

	static GameObject Dugme(string ime, GameObject roditelj, float x, float y = 0)
	{
		var go = Go(ime, roditelj.transform);
		go.AddComponent<BoxCollider>();
		go.transform.position = new Vector3(x, y, 5);
		return go;
	}

	void Tapni(GameObject dugme) { Host.Click(kamera.WorldToScreenPoint(dugme.transform.position)); }

	/// <summary>Polja koja bi scena povezala: kamera, tok ekrana, zvuk, a za objekte i Unity komponente nova deca.</summary>
	T Povezi<T>(T c) where T : Component
	{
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

	T Dijalog<T>(int i) where T : MonoBehaviour { return Povezi(dijalozi[i].AddComponent<T>()); }

	void GlavnaScena(Action dodatno = null)
	{
		// dnevne nagrade su vec pokupljene danas
		PlayerPrefs.SetString("PrviPutSetujVreme", "sss");
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString());
		Host.Scene(() =>
		{
			kamera = Go("HudCamera").AddComponent<Camera>();
			kamera.orthographic = true;
			kamera.gameObject.tag = "MainCamera";
			zvuk = Go("SoundControll").AddComponent<KontrolaZvuka>();
			zvuk.sviZvuci = Enumerable.Range(0, 200).Select(i => new KontrolaZvuka.Zvuci()).ToArray();
			var misije = Go("MisijeGlavnaKontrola").AddComponent<MisijeGlavnaKontrola>();
			misije.spisakZadataka = new MisijeGlavnaKontrola.ZadaciFinalno();
			misije.spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci());
			var zadaci = Go("KontrolaZadatakaMisija").AddComponent<KontrolaZadataka>();
			zadaci.HudCamera = kamera;
			zadaci.dugmiciMisija = new PodesiDugmeZaMisije[0];
			kp = Go("KontrolaProtokaKrozEkrane").AddComponent<KontrolaProtokaKrozEkrane>();
			kp.ekrani3d = Go("Sobe").AddComponent<KontrolaEkrana3D>();
			kp.ekrani3d.sobe = sobe = Niz("Soba", 13);
			kp.hudEkrani = Go("HUD").AddComponent<KontrolaEkranaHUD>();
			kp.hudEkrani.hudSobe = hudovi = Niz("Hud", 13);
			kp.fullscreenEkrani = Go("FullScreen").AddComponent<KontrolaFullScreenEkrana>();
			kp.fullscreenEkrani.ekrani = ekrani = Niz("Ekran", 20);
			kp.dijalozi = Go("Dijalozi").AddComponent<KontrolaDijaloga>();
			kp.dijalozi.dijalozi = dijalozi = Niz("Dijalog", 38);
			kp.kojiZvuk = zvuk;
			kp.kontrolaDnagrada = Go("DnevneNagrade").AddComponent<KontrolaDnevnihNagrada>();
			kp.kontrolaDnagrada.slajder = Go("slajder").AddComponent<Slider>();
			kp.animacije = Povezi(Go("AnimationKontroler").AddComponent<KontrolaAnimacija>());
			kp.animacije.niz_animacija = Enumerable.Range(0, 100).Select(i => new KontrolaAnimacija.Animacija { specEfekti = new GameObject[0] }).ToArray();
			kp.facebookLogInDugmici = Niz("FbDugme", 3);
			Povezi(kp);
			dodatno?.Invoke();
		});
		Host.Frame();
	}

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
			zatvoriMisije = Dugme("CloseDugmeMisije", ekrani[14], -3);
			Dijalog<ToTiredDijalog>(9);
			napitak = Dugme("PotionDugme", dijalozi[9], 2);
			Dijalog<VolumeAndoridDijalog>(11);
		});
		SamoUpaljen(sobe, 0);
		SamoUpaljen(hudovi, 0);
		Assert.True(kp.ZajednickoZaSobe.activeSelf);

		// misije preko cele scene, pa X vraca u sobu iz koje se doslo
		kp.UpaliMisijeEkran();
		SamoUpaljen(ekrani, 14);
		Assert.DoesNotContain(sobe.Concat(hudovi), s => s.activeSelf);
		Tapni(zatvoriMisije);
		Assert.False(ekrani[14].activeSelf);
		SamoUpaljen(sobe, 0);

		// umoran je za mini igre: napitak vodi u spavacu sobu
		kp.UpaliToTiredDijalog();
		SamoUpaljen(dijalozi, 9);
		Assert.True(Konstante.dialogActive);
		Tapni(napitak);
		SamoUpaljen(sobe, 3);
		SamoUpaljen(hudovi, 3);
		Assert.Equal(3, Konstante.kojaSoba);

		// novi dijalog gasi prethodni, Escape ga zatvara
		kp.UpaliVolumeDijalog();
		SamoUpaljen(dijalozi, 11);
		Host.Key(KeyCode.Escape);
		Assert.DoesNotContain(dijalozi, d => d.activeSelf);
		Assert.False(Konstante.dialogActive);
	}

	[Fact]
	public void MaliDijaloziBezNetaMuzikaDozvolaIUpdate()
	{
		GameObject ok = null, xMuzika = null, okNotif = null, xUpdate = null;
		Komunikacija kom = null;
		GlavnaScena(() =>
		{
			Dijalog<CheckInternetConncetion>(25);
			ok = Dugme("OKDugme", dijalozi[25], 0);
			Dijalog<notifPermisijaDijalog>(27);
			okNotif = Dugme("OkDugme", dijalozi[27], 3);
			Dijalog<WelcomeToMusicDijalogController>(33);
			xMuzika = Dugme("xDugmeMusicDijalog", dijalozi[33], -3);
			Dijalog<SoftwareCheck>(7).dijalogSlideAnim = dijalozi[7].AddComponent<Animator>();
			xUpdate = Dugme("xDugmeUpdate", dijalozi[7], 1, 2);
			kom = Go("Komunikacija").AddComponent<Komunikacija>();
			kom.enabled = false;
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
		Assert.False(dijalozi[27].activeSelf);
		Assert.True(PlayerPrefs.HasKey("NotifDijalogPrikazan"));
		Tapni(xMuzika);
		Assert.False(dijalozi[33].activeSelf);
		kp.UpaliPermisujuNotifikacijeDijalog();
		Host.Run(1.1f);
		Assert.False(dijalozi[27].activeSelf);

		// Android javlja verziju igre; starija od najnize dozvoljene trazi update
		kom.gameObject.SendMessage("TrenutnaVerzijaIgre", "40");
		Assert.False(Konstante.imaUpdate);
		kom.gameObject.SendMessage("TrenutnaVerzijaIgre", "39");
		Assert.True(Konstante.imaUpdate);
		Konstante.imaUpdate = false;

		// dijalog za update (glavna scena ga nigde ne pali: UpaliUpdateDostupanDialog samo gasi zvuke) se spusti, X ga podigne i zatvori
		dijalozi[7].SetActive(true);
		Host.Frame();
		Assert.True(dijalozi[7].GetComponent<Animator>().GetBool("DijalogSpusten"));
		Tapni(xUpdate);
		Assert.False(dijalozi[7].GetComponent<Animator>().GetBool("DijalogSpusten"));
		Assert.True(dijalozi[7].activeSelf);
		Host.Run(1.1f);
		Assert.False(dijalozi[7].activeSelf);
	}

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
		Assert.True(fioka.gameObject.activeSelf);
		Assert.Equal("Emma", fioka.input.text);
		Assert.Equal(DateTime.Now.ToShortDateString(), podesavanja.dateOfBirthTextMesh.text);
		Assert.Equal("English", podesavanja.imeJezika.text);
		SamoUpaljen(podesavanja.zastaveDrzava, 0);
		Assert.True(podesavanja.checkMuzika.activeSelf && podesavanja.checkNotif.activeSelf);
		Host.Run(0.6f); // fioka se izvlaci

		Tapni(zvukDugme);
		Tapni(notifDugme);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(2, PlayerPrefs.GetInt("NotificationOn"));
		Assert.False(podesavanja.checkMuzika.activeSelf || podesavanja.checkNotif.activeSelf);

		// legal i podrska: dok je otvoren, ime se ne menja
		Tapni(legal);
		SamoUpaljen(dijalozi, 1);
		Assert.False(fioka.input.gameObject.activeSelf);
		Tapni(xLegal);
		Assert.False(dijalozi[1].activeSelf);
		Assert.True(fioka.input.gameObject.activeSelf);

		Tapni(jezik);
		SamoUpaljen(dijalozi, 0);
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
		Assert.Contains("BrisiSveNotifikacije(sss)", AndroidJavaObject.Calls);
		AudioListener.volume = 1;
		Konstante.muzika = Konstante.notifDozvojene = true;
	}
}
