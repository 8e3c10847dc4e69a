/*
 * The share offers dialog ("2.SharePonude"): share the game on Facebook, Twitter or Instagram (shown
 * only when the app is on the device), through the system share, or invite friends through Google.
 * A tap asks the native side through Komunikacija; each offer pays once (Ponude), when the native
 * side reports the share done (Komunikacija calls Uspesan...): "SharePonuda" + name.
 */
using UnityEngine;

public class SharePonudeDijalog : Ponude
{
	public SharePonudeDijalog() : base("SharePonuda", "xDugmeSharePonude",
		new[] { "Facebook", "Twitter", "Instagram", "Default", "GoogleInvite" },
		new[] { "ImaFacebook", "ImaTwitter", "ImaInstagram", null, null })
	{
	}

	/// <summary>Coins still to be earned with the offers left.</summary>
	public string VratiBrojKoinaZaShare()
	{
		return (PrebrojAktivnePonude() * koiniZaPonudu).ToString();
	}

	public string VratiBrojDijamnataZaShare()
	{
		return (PrebrojAktivnePonude() * dijamantiZaPonudu).ToString();
	}

	protected override void Izabrana(int i)
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			if (ponude[i] == "GoogleInvite")
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PozoviGoogleInvite();
			}
			else
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("Share" + ponude[i] + "Shop");
			}
		}
	}

	public void UspesanFacebookShare()
	{
		Nagradi(0);
	}

	public void UspesanTwitterShare()
	{
		Nagradi(1);
	}

	public void UspesanInstagramShare()
	{
		Nagradi(2);
	}

	public void UspesanDefaultShare()
	{
		Nagradi(3);
	}

	public void UspesanGoogleInvite()
	{
		Nagradi(4);
	}

	protected override void PrikaziNagradu(int iznos)
	{
		RewardDijalogController.upaliSharePonudePosle = true;
		kontrolaProtoka.PodesiRewardDijalog(iznos);
	}
}
