/*
 * Runs the music room's player through downloading, loading from disk and playback in a hosted
 * scene. Soba builds the room with its buttons, animation and sound controllers, the headphones on
 * the table and one song entry per link, then activates it and runs frames until every song is
 * available. The test serves one song from a local HTTP listener and taps buttons through the HUD
 * camera. It checks which AudioSource plays, the panda's animation number and where the headphones
 * are. A second Soba call with unreachable links checks that saved songs load from disk.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Postava;

public class MuzikaTest : Igra
{
	MusicPlayerController p;
	Animator panda;
	Transform slusalice;
	Camera hud;

	void Soba(params string[] linkovi)
	{
		Host.Scene(() =>
		{
			hud = Kamera("HudKamera", new Vector3(0, -50, -5), 5f);
			var soba = Go("MuzickaSoba", aktivan: false);
			foreach (var d in new[] { "PlaySongDuggme", "NextSongDuggme", "PreviousSongDuggme", "RepeatDuggme", "ShuffleDuggme" })
				Dugme(d, new Vector3(soba.transform.childCount * 2 - 4, -50, 0), soba.transform);
			var a = Go("AnimationKontroler").AddComponent<KontrolaAnimacija>();
			// Seventy entries numbered 0 to 69 cover the animation numbers the test reads, 63 and
			// 64.
			a.niz_animacija = Enumerable.Range(0, 70).Select(i => new KontrolaAnimacija.Animacija { brojka_animacije = i, specEfekti = new GameObject[0] }).ToArray();
			panda = a.avatarAnimator = a.gameObject.AddComponent<Animator>();
			a.pustiZvuk = a.gameObject.AddComponent<KontrolaZvuka>();
			a.pustiZvuk.sviZvuci = Enumerable.Range(0, 40).Select(i => new KontrolaZvuka.Zvuci()).ToArray();
			a.objekatZaSlushanje = Go("Slusanje"); a.trideSve = Go("3D");
			a.spavacaSoba = Go("SpavacaSoba", aktivan: false);
			var tok = Go("KontrolaProtokaKrozEkrane");
			tok.AddComponent<KontrolaProtokaKrozEkrane>().enabled = false;	// tok glavne scene nije deo ovog posla
			slusalice = Go("SlusaliceNaStolu").transform;
			slusalice.gameObject.AddComponent<MeshRenderer>();
			slusalice.gameObject.AddComponent<SlusaliceVelicinaPozicija>();
			Go("Slusalice", default, slusalice, false);
			p = soba.AddComponent<MusicPlayerController>();
			p.HUDCamera = hud; p.animacije = a; p.ControlFlow = tok.transform; p.slusalice = slusalice;
			p.podModela = Go("Model").AddComponent<PodesavanjeModela>();
			p.dialog = p.noInternet = Go("Dijalog", aktivan: false);
			p.dialogSongsParent = Go("Pesme").transform;
			p.repeatOneIcon = Go("R1"); p.repeatAllIcon = Go("RSve"); p.repeatOffIcon = Go("ROff");
			p.shuffleOnIcon = Go("SOn"); p.shuffleOffIcon = Go("SOff");
			p.playIcon = Go("Play"); p.stopIcon = Go("Stop", aktivan: false);
			p.songs = linkovi.Select(l =>
			{
				var red = Go("Pesma", default, p.dialogSongsParent);
				// Each link gets its own AudioSource on the room and a dialog row with its own
				// texts and active and inactive objects.
				return new MusicPlayerController.Song { linkToSong = l, songToPlay = soba.AddComponent<AudioSource>(), loader = Go("Loader"),
					activeSongObjDialog = Go("Aktivna", default, red.transform), inactiveSongObjDialog = Go("Neaktivna", default, red.transform),
					songLengthText = red.AddComponent<Text>(), songNameActiveText = red.AddComponent<Text>(), songNameInactiveText = red.AddComponent<Text>() };
			}).ToArray();
			Go("Preuzimanje").AddComponent<SongsDownloader>().mpc = p;
		});
		p.gameObject.SetActive(true);
		// At most 300 frames of 0.1 s, each followed by a 5 ms sleep, give the downloader time;
		// the loop stops as soon as every song is available.
		for (int i = 0; i < 300 && !p.songs.All(s => s.songAvailable); i++) { Host.Frame(0.1f); Thread.Sleep(5); }
	}

	/// <summary>
	/// FindIndex gives -1 when no song plays.
	/// </summary>
	int Svira() { return p.songs.ToList().FindIndex(s => s.songToPlay.isPlaying); }

	void Tapni(params string[] dugmad) { foreach (string d in dugmad) Klik(hud, d); }

	[Fact]
	public void PesmeSePreuzimajuIPustajuAPandaSlusaNaSlusalice()
	{
		PlayerPrefs.SetString("musicTutorialShown", "aaa");
		string izvor = Path.Combine(folder, "izvor.ogg");
		File.WriteAllBytes(izvor, new byte[] { 1, 2, 3 });
		var tcp = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
		// Binding to port 0 lets the system pick a free port; that listener is stopped and the
		// same port is used for the HTTP prefix.
		tcp.Start(); string adresa = "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port + "/"; tcp.Stop();
		var server = new HttpListener();
		server.Prefixes.Add(adresa);
		server.Start();
		// Only one request is answered, which is the middle link; the other two links read the
		// local file.
		server.GetContextAsync().ContinueWith(t => { t.Result.Response.OutputStream.Write(new byte[] { 4, 5, 6 }); t.Result.Response.Close(); });
		try { Soba("file://" + izvor, adresa + "pesma.ogg", "file://" + izvor); }
		finally { server.Close(); }
		Assert.Equal("2. Classical Carnivale", p.songs[1].songNameActiveText.text);
		Assert.Equal(new byte[] { 4, 5, 6 }, File.ReadAllBytes(folder + "/Songs/Classical Carnivale.ogg"));

		// Ponovi jednu: prva pesma svira u krug, panda stavi slusalice i slusa
		Tapni("RepeatDuggme", "RepeatDuggme", "PlaySongDuggme");
		Assert.True(p.repeatOneIcon.activeSelf && p.stopIcon.activeSelf);
		Assert.Equal(63, panda.GetInteger("BrojAnimacije"));
		Host.Run(3.5f);
		Assert.Equal(0, Svira());
		Assert.Equal(64, panda.GetInteger("BrojAnimacije"));
		Assert.False(slusalice.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(Konstante.pozSlusalicaZaVelicinu4, slusalice.GetChild(0).localPosition);	// stomak 60: cetvrta velicina

		// Bez ponavljanja: sledeca, prethodna u krug; posle poslednje tisina, slusalice nazad na sto
		Tapni("RepeatDuggme", "NextSongDuggme");
		Assert.Equal(1, Svira());
		// From song 1, the first Previous press goes to song 0 and the second wraps to the last
		// song, 2.
		Tapni("PreviousSongDuggme", "PreviousSongDuggme");
		Assert.Equal(2, Svira());
		Host.Run(2.5f);
		Assert.Equal(-1, Svira());
		Assert.True(p.playIcon.activeSelf && slusalice.GetComponent<MeshRenderer>().enabled);
		Assert.False(slusalice.GetChild(0).gameObject.activeSelf);

		// Ponovi sve: posle poslednje opet prva; mesanje bira drugu; pauza
		Tapni("RepeatDuggme", "PlaySongDuggme");
		Host.Run(1.1f);
		Assert.Equal(0, Svira());
		Tapni("ShuffleDuggme", "NextSongDuggme");
		Assert.NotEqual(0, Svira());
		Tapni("PlaySongDuggme");
		Assert.Equal(-1, Svira());

		// Pauza pa odmah opet play: slusalice se stave i ostaju na glavi
		Tapni("PlaySongDuggme");
		Host.Run(3.5f);
		Assert.False(slusalice.GetComponent<MeshRenderer>().enabled);
		Assert.True(slusalice.GetChild(0).gameObject.activeSelf);

		// Sledeci put pesme su u persistentDataPath/Songs, mreza ne treba
		Host.Quit();
		Host.Reset(folder);
		// Port 1 links are not served, so the clip name shows the song was loaded from the Songs
		// folder written by the first run.
		Soba("http://127.0.0.1:1/a.ogg", "http://127.0.0.1:1/b.ogg", "http://127.0.0.1:1/c.ogg");
		Assert.Equal("Classical Carnivale", p.songs[1].songToPlay.clip.name);
		// Clears the static click lock so later tests start with clicks allowed.
		Konstante.zabranaKlika = false;
	}
}
