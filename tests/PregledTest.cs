using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Ordinacija: alati su na polici u 3D (y = -3), njihove kopije za prevlacenje na istom mestu ekrana na HUD-u (x + 100).</summary>
public class PregledTest : Igra
{
	Camera hud, kamera;
	KontrolaPregled pregled;

	static GameObject Go(string ime, bool aktivan = true, float x = 0, float y = 0, bool kolajder = false)
	{
		GameObject go = NivoTest.Novi<Transform>(ime, null, aktivan).gameObject;
		go.transform.position = new Vector3(x, y, 0);
		if (kolajder) go.AddComponent<BoxCollider>();
		return go;
	}

	// Kolajder alata na polici i kopija koja se prevlaci
	static GameObject Alat(string kolajder, float x)
	{
		Go(kolajder, true, x, -3, true);
		return Go(kolajder + "ZaMrdanje", false, 100 + x, -3);
	}

	void Tap() { Host.Click(hud.WorldToScreenPoint(new Vector3(100, 0, 0))); }
	void Klik(float x) { Host.Click(kamera.WorldToScreenPoint(new Vector3(x, -3, 0))); }

	// Alat sa police na telo trudnice
	void Prevuci(float x)
	{
		Host.MouseDown(kamera.WorldToScreenPoint(new Vector3(x, -3, 0)));
		Vector3 cilj = hud.WorldToScreenPoint(new Vector3(100, 2, 0));
		Host.MouseMove(cilj);
		Host.MouseUp(cilj);
	}

	[Fact]
	public void PrviPregledKorakPoKorakSaNagradama()
	{
		Konstante.level = 1;
		Host.Scene(() =>
		{
			hud = NivoTest.Kamera("HUDCamera", 100);
			kamera = NivoTest.Kamera("Main Camera");
			KontrolaZvuka zvuk = NivoTest.Zvuk();
			pregled = Go("KontrolaPregled").AddComponent<KontrolaPregled>();
			KontrolaAnimacijaPregled anim = pregled.animacijePregled = Go("Trudnica").AddComponent<KontrolaAnimacijaPregled>();
			anim.animatorPregled = anim.gameObject.AddComponent<Animator>();
			anim.kojiZvuk = pregled.kojiZvuk = zvuk;
			pregled.kontrolaNovcica = Go("Novcici", false).AddComponent<CoinsKontroler>();
			pregled.HudCamera = hud;
			pregled.Main3DCamera = kamera;
			pregled.PregledOutfit = NivoTest.Novi<SkinnedMeshRenderer>("Outfit").transform;
			pregled.PregledTeloSaBlendShapeom = NivoTest.Novi<SkinnedMeshRenderer>("Telo").transform;
			pregled.ruke = Enumerable.Range(0, 9).Select(i => Go("Ruka" + i, false)).ToArray();
			pregled.shopCeo = Go("Shop", false);
			pregled.Loader = Go("Loader", false);
			// Dijalozi (tutDialog1 je objekat DialogTut1…) se zatvaraju tapom na njih
			foreach (var polje in typeof(KontrolaPregled).GetFields().Where(f => f.Name.Contains("Dialog")))
				polje.SetValue(pregled, Go(polje.Name.Replace("tutDialog", "DialogTut"), false, 100, 0, true));
			Go("CloseDugme", true, 104, 4, true);

			// Ono sto se samo prikazuje (police, aparati na telu, efekti, katanci) deli jedan objekat
			GameObject prikaz = anim.ObjekatZaSlusanje = Go("Prikaz");
			prikaz.AddComponent<Animator>();
			Go("Deo0").transform.parent = Go("Deo1").transform.parent = prikaz.transform;
			pregled.aparatZaPritisakPozicija = pregled.aparatZaPritisakPolica = pregled.aparatZaPritisakNaModelu = pregled.animacijaAparatPritisak = prikaz;
			pregled.ToplomerPozicija = pregled.ToplomerPolica = pregled.ToplomerNaModelu = pregled.toplomerAnim = prikaz;
			pregled.MetarPozicija = pregled.MetarPolica = pregled.VitaminiPozicija = pregled.VitaminiPolica = pregled.tabletaVitamin = prikaz;
			pregled.katanacNaStetoskopOtkljucavaSeNaLvl6 = pregled.katanacNaUltrazvukOtkljucavaSeNaLvl10 = pregled.novcicEfekat = prikaz;
			pregled.pozicijaUsta = prikaz.transform;
			pregled.hudCamPozicijaAparatZaPritisak = pregled.hudCamPozicijaToplomer = Go("NaTelu", true, 100, 2).transform;
			pregled.aparatZaPritisakZaMrdanje = Alat("Pritisak_Kol", -3);
			pregled.ToplomerZaMrdanje = Alat("Toplomer_Kol", -1);
			Alat("Metar_Kol", 1);
			Alat("Vitamins_Kol", 3);
		});
		Host.Frame();
		Assert.Equal(60, pregled.PregledOutfit.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0));
		Assert.True(PlayerPrefs.HasKey("TrudnicaBilaUPregleduNaLvl1"));

		// Uvod, pa pritisak: aparat prevucen na ruku meri, dijalog posle merenja daje 50 novcica
		Tap();
		Assert.True(pregled.ruke[0].activeSelf);
		Prevuci(-3);
		Host.Run(10);
		Tap();
		Host.Run(1);
		Assert.Equal(50, Konstante.brojKoina);

		// Toplomer 20, metar (tap na stomak) 10, pa vitamini zavrsavaju pregled ovog levela
		Prevuci(-1);
		Host.Run(7);
		Tap();
		Host.Run(1);
		Assert.Equal(70, Konstante.brojKoina);
		Assert.True(pregled.ruke[4].activeSelf);
		Klik(1);
		Host.Run(3);
		Tap();
		Host.Run(1);
		Assert.Equal(80, Konstante.brojKoina);
		Assert.False(PlayerPrefs.HasKey("Ordinacija1"));
		Klik(3);
		Host.Run(3);
		Assert.True(PlayerPrefs.HasKey("Ordinacija1"));
		Tap();
		Assert.True(PlayerPrefs.HasKey("TutorialPregledTrudnica1"));
		Assert.Equal(80, Konstante.brojKoina);

		// Izlaz iz ordinacije; u glavnoj sceni dugme za pregled pokazuje da je pregled obavljen
		Host.Click(hud.WorldToScreenPoint(new Vector3(104, 4, 0)));
		Assert.True(pregled.Loader.activeSelf);
		DugmeSobaZaPregled dugme = Objekat<DugmeSobaZaPregled>("PregledSobaDugme", d =>
		{
			d.aktivnoBoja = Color.green;
			d.pozadinaDugmeta = d.gameObject.AddComponent<Image>();
		});
		Assert.Equal(Color.green, dugme.pozadinaDugmeta.color);
	}
}
