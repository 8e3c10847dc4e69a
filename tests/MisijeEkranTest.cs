/*
 * Checks the missions screen that the main scene's flow opens, using one row for a mission counted
 * over different potions. Scena builds the mission list, the row under screen 14 and the
 * controller that owns the row during scene setup, then sets the missions up. Each test reports
 * potions, opens the screen through the flow, and reads either the row's ratio text or the sticker
 * count after collecting.
 */
using UnityEngine;
using Xunit;
using M = MisijeGlavnaKontrola;

/// <summary>The missions screen (full screen 14) as the rooms open it, with one row: "use each potion once", three
/// potions, two sticker packs.</summary>
public class MisijeEkranTest : GlavnaScena
{
	PodesiDugmeZaMisije red;

	void Scena()
	{
		Glavna(() =>
		{
			// With viseRazlicitihZadataka set, the tests report a different potion index each time
			// toward the target of 3.
			var napici = new M.Zadaci { ime_zadatka = "Mission29", idZadatka = M.imeZadatka.Mission29_Use_each_potion_once, xmlBrojZaImeMisije = 29,
				viseRazlicitihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 3, tipNagrade = M.tipNagradeZaMisije.Kesice, kolicinaNagrade = 2 };
			var glavna = Sa<M>(Go("MisijeGlavnaKontrola"));
			glavna.spisakZadataka = new M.ZadaciFinalno();
			glavna.spisakZadataka.Add(napici);
			red = Go("Red", ekrani[14].transform).AddComponent<PodesiDugmeZaMisije>();
			red.collectDugme = Dugme("collect", red.transform);
			Popuni(red);
			Sa<KontrolaZadataka>(Go("KontrolaZadatakaMisija")).dugmiciMisija = new[] { red };
		});
		KontrolaZadataka.kontrolaMisija.PodesiMisije(); // as the flow's Start does
	}

	static void Napitak(int koji) { M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission29_Use_each_potion_once, 1, koji); } // as the kitchen does

	[Fact]
	public void EkranPokazujeTrenutniBrojSvakiPutKadSeOtvori()
	{
		Scena();
		Napitak(0);
		tok.UpaliMisijeEkran();
		Assert.Equal("1/3", red.loaderOdnos2TXT.text);
		tok.UpaliPrethodnuSobu();
		// The second potion has a new index, so the reopened screen must show the updated count
		// rather than the one from the first opening.
		Napitak(1);
		tok.UpaliMisijeEkran();
		Assert.Equal("2/3", red.loaderOdnos2TXT.text);
	}

	[Fact]
	public void NagradaKesicaDajeNeotvoreneKesice()
	{
		Scena();
		for (int i = 0; i < 3; i++) Napitak(i);
		tok.UpaliMisijeEkran();
		Tapni("Collect0");
		Assert.Equal(2, PlayerPrefs.GetInt("NeotvoreniStikeri"));
		Assert.Equal("2", tok.notifStikeriText.text);
	}
}
