// The start: does Unity's part for the game's first scene (a Komunikacija object with its ForcedUpdateHelper, GooglePlay,
// loader and XML objects) and the Android app's (it reports the game's version), then runs frames. Scene 1 (the loading
// screen) is built when the game asks for it; the program stops when the game asks for the next scene (10, the intro, on
// the very first run; 2, the pet's home, afterwards) and saves PlayerPrefs as on quit.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		string podaci = Path.Combine(Path.GetTempPath(), "pet-example");
		Host.Reset(podaci);
		Console.WriteLine("persistentDataPath: " + podaci);
		Host.LoadScenes = false;
		Host.RegisterScene(1, "MedjuScena", () =>
		{
			GameObject go = new GameObject("MedjuScenaLoader");
			new GameObject("splash 1").AddComponent<SpriteRenderer>().transform.SetParent(go.transform);
			MedjuScenaLoader m = go.AddComponent<MedjuScenaLoader>();
			m.loaderBar = new GameObject("loader bar").AddComponent<Image>();
			m.loaderBarLazni = new GameObject("loader bar lazni").AddComponent<Image>();
		});
		Host.Scene(() =>
		{
			GameObject go = new GameObject("Komunikacija");
			go.AddComponent<SaveLoadControll>();
			go.AddComponent<ForcedUpdateHelper>();
			Komunikacija k = go.AddComponent<Komunikacija>();
			k.gplaySkripta = new GameObject("GooglePlay").AddComponent<GPlaySkripta>();
			k.gplaySkripta.transform.SetParent(go.transform);
			k.interstitialData1 = ScriptableObject.CreateInstance<NativeInterstitialData>();
			k.interstitialData2 = ScriptableObject.CreateInstance<NativeInterstitialData>();
			k.loader = new GameObject("loader");
			k.loader.transform.SetParent(go.transform);
			k.loader.AddComponent<LoaderUlaz>();
			k.loader.SetActive(false);
			k.xmlObjekat = new GameObject("XML");
			k.xmlObjekat.SetActive(false);
		});
		Host.Frame();
		GameObject.Find("Komunikacija").SendMessage("TrenutnaVerzijaIgre", "1"); // the Android app reports its version code
		Console.WriteLine("Version 1, update needed: " + Konstante.imaUpdate);
		while (Host.RequestedScene == null || Host.RequestedScene == 1)
		{
			Host.LoadRequestedScene();
			Host.Frame();
		}
		Console.WriteLine("The game asks for scene " + Host.RequestedScene + " (" + Time.time.ToString("0.00") + " s): stopping here.");
		Console.WriteLine("PlayerPrefs: Sesija " + PlayerPrefs.GetInt("Sesija") + ", PrviPut " + PlayerPrefs.GetString("PrviPut") + ", TrenutniLevel " + PlayerPrefs.GetInt("TrenutniLevel")
			+ ", MuzikaOn " + PlayerPrefs.GetInt("MuzikaOn") + ", NotificationOn " + PlayerPrefs.GetInt("NotificationOn") + ", datumRodjenja " + PlayerPrefs.GetString("datumRodjenja"));
		Host.Quit();
	}
}
