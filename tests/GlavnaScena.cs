using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using Xunit;

/// <summary>The main scene (2) entered from the first one, as the jobs with Komunikacija need it: Komunikacija (started, the
/// Android app has set the language), the HUD camera, sounds, wallet and the screen flow with its rooms, full screens and
/// dialogs (off until the flow shows them). Scripts are linked to the scene's scripts by type; their own objects are made.</summary>
public abstract class GlavnaScena : Igra, IDisposable
{
	protected readonly Dictionary<Type, object> scena = new Dictionary<Type, object>();
	protected Komunikacija kom;
	protected KontrolaProtokaKrozEkrane tok;
	protected GameObject[] sobe, ekrani, dijalozi;
	float x;

	protected GlavnaScena() { Statike(); }
	void IDisposable.Dispose() { Statike(); Dispose(); }

	static void Statike()
	{
		FB.StandIn.Reset();
		FacebookSve.facebooksve = null;
		FacebookSve.mojFBuserID = string.Empty;
		FirebaseSve.firebaseSve = null;
		Konstante.listaSkorova.Clear();
		Konstante.skinuoPodatkeSaFireBase = false;
		Konstante.pustenVideoIzMiniIgrica = false;
		Konstante.Chartboost = false;
		Konstante.zabranaKlika = false;
		Konstante.moguNotifikacije = true;
		Konstante.promenioOutFit = false;
		Konstante.idPrikazanogPrijatelja = string.Empty;
		RewardDijalogController.upaliSharePonudePosle = false;
		MedjuScenaLoader.firstLoader = true;
		Konstante.drawerActive = false;
		Konstante.dialogActive = false;
		Konstante.coinsShop = false;
		DressUpSoba.jednomPosaljiNaFirebase = true;
		Komunikacija.inicijalnoProsao = false;
		Komunikacija.inicijalnoProsao2 = false;
		SelectLevelManualy.odgledaoVideoDrawLines = false;
	}

	protected static GameObject Go(string ime, Transform roditelj = null, bool aktivan = true)
	{
		GameObject go = new GameObject(ime);
		go.transform.SetParent(roditelj, false);
		go.SetActive(aktivan);
		return go;
	}

	static GameObject[] Niz(string ime, int n) { return Enumerable.Range(0, n).Select(i => Go(ime + i, null, false)).ToArray(); }

	protected T Sa<T>(GameObject go) where T : Component { return Popuni(go.AddComponent<T>()); }

	/// <summary>Links the script as the scene does: scene scripts by type, its own objects, texts, images… made as its children (six for an array).</summary>
	protected T Popuni<T>(T c) where T : Component
	{
		scena[typeof(T)] = c;
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			Func<object> novi = null;
			if (t == typeof(GameObject)) novi = () => Go(f.Name, c.transform);
			else if (t == typeof(Material)) novi = () => new Material((Shader)null);
			else if (typeof(Component).IsAssignableFrom(t) && t.Namespace?.StartsWith("UnityEngine") == true && t != typeof(Camera)) novi = () => Go(f.Name, c.transform).AddComponent(t);
			if (scena.TryGetValue(f.FieldType, out object postoji)) f.SetValue(c, postoji);
			else if (f.FieldType.IsArray)
			{
				Array a = Array.CreateInstance(t, novi == null ? 0 : 6);
				for (int i = 0; i < a.Length; i++) a.SetValue(novi(), i);
				f.SetValue(c, a);
			}
			else if (novi != null) f.SetValue(c, novi());
		}
		return c;
	}

	/// <summary>A button: a collider the HUD camera sees, named as the game looks it up.</summary>
	protected GameObject Dugme(string ime, Transform roditelj)
	{
		GameObject go = Go(ime, roditelj);
		go.transform.position = new Vector3(x += 1.5f, 0, 0);
		go.AddComponent<BoxCollider>();
		return go;
	}

	protected static void Tapni(string ime) { Host.ClickAt(GameObject.Find(ime).transform.position); }

	/// <summary>Komunikacija as the first scene holds it: ForcedUpdateHelper, its GooglePlay child, its loader child (LoaderUlaz, off) and the XML object (off).</summary>
	protected static Komunikacija Ulaz()
	{
		Konstante.putanjaDoLogoa = Application.persistentDataPath + "/NativeAdImage/logo.png";
		Komunikacija k = null;
		Host.Scene(() =>
		{
			GameObject go = new GameObject("Komunikacija");
			go.AddComponent<SaveLoadControll>();
			go.AddComponent<ForcedUpdateHelper>();
			k = go.AddComponent<Komunikacija>();
			k.gplaySkripta = new GameObject("GooglePlay").AddComponent<GPlaySkripta>();
			k.gplaySkripta.transform.SetParent(go.transform);
			k.interstitialData1 = ScriptableObject.CreateInstance<NativeInterstitialData>();
			k.interstitialData2 = ScriptableObject.CreateInstance<NativeInterstitialData>();
			k.watermark = new Texture2D(40, 8);
			k.loader = new GameObject("loader");
			k.loader.transform.SetParent(go.transform);
			k.loader.AddComponent<LoaderUlaz>();
			k.loader.SetActive(false);
			k.xmlObjekat = new GameObject("XML");
			k.xmlObjekat.SetActive(false);
		});
		return k;
	}

	/// <summary>The first scene, then scene 2 with what <paramref name="ostalo"/> adds.</summary>
	protected void Glavna(Action ostalo = null, string jezik = "Engleski")
	{
		kom = Ulaz();
		Host.Frame();
		kom.PodesiJezik(jezik);
		Host.RegisterScene(2, "Glavna", () =>
		{
			Camera kamera = Sa<Camera>(Go("HudCamera"));
			kamera.orthographic = true;
			kamera.tag = "MainCamera";
			kamera.transform.position = new Vector3(0, 0, -10);
			GameObject zvuk = Go("SoundControll");
			AudioSource izvor = zvuk.AddComponent<AudioSource>();
			Sa<KontrolaZvuka>(zvuk).sviZvuci = Enumerable.Range(0, 150).Select(i => new KontrolaZvuka.Zvuci { clip = izvor }).ToArray();
			Sa<CoinsKontroler>(Go("CoinsControler"));
			Sa<xmlParserKojiVracaTekst>(Go("xml")).gameObject.AddComponent<WrapText>();
			Sa<KontrolaAnimacija>(Go("AnimationKontroler")).niz_animacija = Enumerable.Range(0, 100).Select(i => new KontrolaAnimacija.Animacija { specEfekti = new GameObject[0] }).ToArray();
			Sa<KontrolaEkrana3D>(Go("3D")).sobe = sobe = Niz("soba", 13);
			Sa<KontrolaEkranaHUD>(Go("HUD")).hudSobe = Niz("hud", 13);
			Sa<KontrolaFullScreenEkrana>(Go("FullScreen")).ekrani = ekrani = Niz("ekran", 20);
			Sa<KontrolaDijaloga>(Go("Dijalozi")).dijalozi = dijalozi = Niz("dijalog", 37);
			tok = Sa<KontrolaProtokaKrozEkrane>(Go("KontrolaProtokaKrozEkrane"));
			tok.enabled = false;
			ostalo?.Invoke();
		});
		Application.LoadLevel(2);
		Host.Frame();
		Host.Frame();
	}

	/// <summary>The dress-up room (3D room 10, off until entered) and the wardrobe: six categories (eyes, furs, costumes,
	/// outfits, glasses, hats) of two elements: the first worn, the second for 100 coins, but the second outfit (category 3)
	/// is given for a video.</summary>
	protected DressUpSoba DressUp()
	{
		DressCharacter odeca = Sa<DressCharacter>(Go("DressCharacter", null, false));
		odeca.dressLocalization = Sa<DressUpLocalization>(Go("lokalizacija"));
		odeca.catArray = new[] { 5, 3, 0, 6, 2, 4 }.Select((tip, c) =>
		{
			var k = new DressCharacter.Category { categoryType = (DressCharacter.Category.Type)tip, elements = new DressCharacter.ElementList() };
			k.elements.Add(new DressCharacter.Element { bought = true, active = true, seen = true, partsOfCostumes = new GameObject[0], localizationIndex = 2 * c });
			bool video = c == 3;
			k.elements.Add(new DressCharacter.Element { seen = true, partsOfCostumes = new GameObject[0], localizationIndex = 2 * c + 1,
				tipOtklj = video ? Konstante.DayType.WatchVideo : Konstante.DayType.Coins, price = video ? 0 : 100, unlockAtLvl = video ? 0 : 1 });
			return k;
		}).ToArray();
		odeca.gameObject.SetActive(true);
		GameObject soba = Go("10ChangeDressUp", null, false);
		sobe[10] = soba;
		DressUpSoba d = soba.AddComponent<DressUpSoba>();
		foreach (FieldInfo f in typeof(DressUpSoba).GetFields().Where(f => f.Name.StartsWith("btn")))
			f.SetValue(d, Dugme(f.Name == "btnSelect" ? "SelectButtons" : f.Name, soba.transform).transform);
		Sa<SelectButtonInterface>(d.btnSelect.gameObject).dugmici = Enum.GetNames(typeof(SelectButtonInterface.SelectButtonType)).Select(n => Go(n, d.btnSelect)).ToArray();
		d.ControlFlow = tok.transform;
		d.ControlCoins = ((Component)scena[typeof(CoinsKontroler)]).transform;
		d.podModela = Sa<PodesavanjeModela>(Go("Model"));
		Popuni(d);
		return d;
	}
}
