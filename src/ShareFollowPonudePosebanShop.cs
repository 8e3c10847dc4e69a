/*
 * The follow offers of the special shop: the same offers, with the reward dialog and the closing
 * going through that shop's flow (KontrolaProtokaKrozEkraneZaShop).
 */
public class ShareFollowPonudePosebanShop : ShareFollowPonude
{
	public KontrolaProtokaKrozEkraneZaShop kontrolaProtokaZaShop;

	protected override void PrikaziNagradu(int iznos)
	{
		RewardDijalogControllerZaShop.upaliFollowPonudePosle = true;
		kontrolaProtokaZaShop.PodesiRewardDijalog(iznos);
	}

	protected override void Zatvori()
	{
		kontrolaProtokaZaShop.UgasiSveDijalogeBezPustanjeAnimcije();
	}
}
