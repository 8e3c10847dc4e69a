/*
 * The share offers of the special shop (the shop opened from the stickers, the manicure and the
 * pregnancy room): the same offers, with the reward dialog and the closing going through that
 * shop's flow (KontrolaProtokaKrozEkraneZaShop). It stays a SharePonudeDijalog, so Komunikacija's
 * share callbacks on "2.SharePonude" reach it too.
 */
public class SharePonudeDijalogPosebanShop : SharePonudeDijalog
{
	public KontrolaProtokaKrozEkraneZaShop kontrolaProtokaZaShop;

	protected override void PrikaziNagradu(int iznos)
	{
		RewardDijalogControllerZaShop.upaliSharePonudePosle = true;
		kontrolaProtokaZaShop.PodesiRewardDijalog(iznos);
	}

	protected override void Zatvori()
	{
		kontrolaProtokaZaShop.UgasiSveDijalogeBezPustanjeAnimcije();
	}
}
