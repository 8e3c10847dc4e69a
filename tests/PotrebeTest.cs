/*
 * Checks the four room needs shown as bars on the room buttons. The needs fall while the game runs
 * and while the player is away, the quit dialog saves them with the quit time and schedules
 * notifications, and sleep refills the bedroom need. Energija builds the controller together with
 * the notification and quit dialog objects, and calling it again simulates a return. Procenti
 * reads the bars as whole percentages, and IzasaoPre backdates the saved quit time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PotrebeTest : Igra, IDisposable
{
	// Trake na dugmicima soba: 0 dnevna, 1 kuhinja, 2 kupatilo, 3 spavaca
	readonly Image[] trake = new Image[4];

	/// <summary>
	/// Builds the scene and steps one frame, then returns the controller. Each call refills trake
	/// with the new bars.
	/// </summary>
	KontrolaEnergija Energija()
	{
		KontrolaEnergija e = null;
		Host.Scene(() =>
		{
			DugmeSoba[] dugmici = new DugmeSoba[4];
			for (int i = 0; i < 4; i++)
			{
				trake[i] = new GameObject("progressGame" + i).AddComponent<Image>();
				dugmici[i] = new GameObject("DugmeSoba" + i).AddComponent<DugmeSoba>();
				dugmici[i].progressGame = trake[i].transform;
				dugmici[i].gradColor = new Gradient();
			}
			e = new GameObject("KontrolaEnergija").AddComponent<KontrolaEnergija>();
			e.dugmiciSoba = dugmici;

			// Notifikacije; sobe za ukrasavanje su ugasene i nemaju novih stvari
			GameObject n = new GameObject("KontrolaNotifikacija");
			n.AddComponent<Emojis>();
			KontrolaNotifikacija notif = e.kontrolaNotifikacija = n.AddComponent<KontrolaNotifikacija>();
			notif.kontrolEnergija = e;
			GameObject dekor = new GameObject("Dekor");
			dekor.SetActive(false);
			notif.livingControll = NivoTest.Prazni(dekor.AddComponent<DecorDnevna>());
			notif.kitchenControll = NivoTest.Prazni(dekor.AddComponent<DecorKuhinja>());
			notif.bathroomControll = NivoTest.Prazni(dekor.AddComponent<DecorKupatilo>());
			notif.bedroomControll = NivoTest.Prazni(dekor.AddComponent<DecorSpavaca>());
			notif.characterControll = NivoTest.Prazni(dekor.AddComponent<DressCharacter>());

			// Dijalog za izlaz (dijalog 12) je otvoren
			Camera hud = new GameObject("HUDCamera") { tag = "MainCamera" }.AddComponent<Camera>();
			hud.orthographic = true;
			hud.transform.position = new Vector3(0, 0, -10);
			QuitDijalog quit = new GameObject("QuitDijalog").AddComponent<QuitDijalog>();
			// The Yes collider sits at the origin in front of the HUD camera, where the test
			// clicks.
			new GameObject("YesDugme").AddComponent<BoxCollider>().transform.parent = quit.transform;
			quit.HudCamera = hud;
			quit.energije = e;
			(quit.kojiZvuk = new GameObject("Zvuk").AddComponent<KontrolaZvuka>()).sviZvuci = new KontrolaZvuka.Zvuci[1];
			quit.kontrolaProtoka = new GameObject("KontrolaProtoka").AddComponent<KontrolaProtokaKrozEkrane>();
			quit.kontrolaProtoka.enabled = false;
			(quit.kontrolaProtoka.dijalozi = quit.kontrolaProtoka.gameObject.AddComponent<KontrolaDijaloga>()).dijalozi = new[] { quit.gameObject };
		});
		Host.Frame();
		return e;
	}

	int[] Procenti()
	{
		// Percentages are rounded, so a fill of 0.966 reads as 97.
		return Array.ConvertAll(trake, t => Mathf.RoundToInt(t.fillAmount * 100));
	}

	static void IzasaoPre(double sekundi)
	{
		// The time is saved as the DateTime.ToBinary number in text, the same form that is read
		// back with FromBinary below.
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddSeconds(-sekundi).ToBinary().ToString());
	}

	[Fact]
	public void PotrebePadajuDokSeIgraIDokJeIgracOdsutan()
	{
		Konstante.moguNotifikacije = Konstante.notifDozvojene = true; // kao na pocetku igre
		KontrolaEnergija energija = Energija();
		// After 600 in one-second steps, the bathroom need has fallen the most and the bedroom
		// need the least.
		Host.Run(600, 1f);
		Assert.Equal(new[] { 97, 96, 95, 99 }, Procenti());
		Assert.False(Konstante.pishkiMuSe);

		// Yes na dijalogu za izlaz: dijalog se gasi, igra je ugasena, energije i vreme izlaza su u fajlu
		Host.ClickAt(Vector3.zero);
		// GameObject.Find skips inactive objects, so this passes whether the dialog is hidden or
		// destroyed.
		Assert.False(GameObject.Find("QuitDijalog"));
		Assert.True(Application.Quitted);
		// Zakazane notifikacije: kupatilo ce prvo pasti (id 111), umor (105), i povratak za 10, 14 i 30 dana
		Assert.Contains("NotifikacijaStandardna(\U0001F49B Your pet misses you! Come back and play. \u2764\uFE0F, 101, 864000, 0)", AndroidJavaObject.Calls);
		// Ids are matched together with the surrounding comma and space, so only the id argument
		// counts, not the message text.
		foreach (string id in new[] { "111", "105", "102", "103" })
			Assert.Contains(AndroidJavaObject.Calls, c => c.Contains(", " + id + ", "));
		Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.Contains(", 104, "));
		Host.Reset(folder);
		// After reloading from the folder, the saved bathroom need equals the 95 shown at quit.
		Assert.Equal(95, PlayerPrefs.GetInt("EnergijaSobaKupatilo"));
		DateTime izlaz = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz")));
		Assert.InRange((DateTime.Now - izlaz).TotalSeconds, 0, 60);

		// Vraca se posle tri sata: sve je palo, mora u wc
		IzasaoPre(3 * 3600);
		// Rebuilding after a quit time three hours back applies the time away. The bathroom need
		// drops to 5, which sets pishkiMuSe but not prljavJe.
		Energija();
		Assert.Equal(new[] { 37, 24, 5, 69 }, Procenti());
		Assert.True(Konstante.pishkiMuSe);
		Assert.False(Konstante.prljavJe);
	}

	[Fact]
	public void OstavljenDaSpavaSeNaspavaDokNijeUIgriIDokSpava()
	{
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		PlayerPrefs.SetInt("EnergijaSobaSpavaca", 50);
		// Left asleep and away for 30 sleep intervals plus a second, the bedroom need rises from
		// 50 to 80, one point per interval.
		IzasaoPre(30 * Konstante.konacnoVremePovecanjaSpavanja + 1);
		KontrolaEnergija energija = Energija();
		Assert.Equal(80f, energija.VratiEnergijuSpavaca());

		Konstante.spavaAvatar = true;
		// Ten more intervals asleep in the game take the bedroom bar from 80 to 90.
		Host.Run(10 * Konstante.konacnoVremePovecanjaSpavanja, 1f);
		Assert.Equal(90, Procenti()[3]);
	}

	void IDisposable.Dispose()
	{
		// The static need flags and ubioIgru outlive the test, so they are cleared before the base
		// Dispose runs.
		Konstante.spavaAvatar = Konstante.pishkiMuSe = Konstante.prljavJe = Konstante.prljaviZubi = false;
		Konstante.smorenJe = Konstante.gladanJe = Konstante.umoranJe = KontrolaEnergija.ubioIgru = Konstante.dialogActive = false;
		Dispose();
	}
}
