/*
 * The follow offers dialog ("3.FollowPonude"): like the game's Facebook page, follow it on
 * Instagram or Twitter, subscribe on YouTube, follow on VK. An offer shows only when its app is on
 * the device and pays once (Ponude): the tap opens the page (linkovi, same order as redovi) and
 * credits the reward at once ("FollowPonuda" + name).
 */
using UnityEngine;

public class ShareFollowPonude : Ponude
{
	public string[] linkovi;

	public ShareFollowPonude() : base("FollowPonuda", "xDugmeFollowPonude",
		new[] { "Facebook", "Instagram", "Twitter", "Youtube", "VK" },
		new[] { "ImaFacebook", "ImaInstagram", "ImaTwitter", "ImaYoutube", "ImaVK" })
	{
	}

	/// <summary>Coins still to be earned with the offers left.</summary>
	public string VratiBrojKoinaZaFollow()
	{
		return (PrebrojAktivnePonude() * koiniZaPonudu).ToString();
	}

	public string VratiBrojDijamanataZaFollow()
	{
		return (PrebrojAktivnePonude() * dijamantiZaPonudu).ToString();
	}

	protected override void Izabrana(int i)
	{
		Application.OpenURL(linkovi[i]);
		Nagradi(i);
	}

	protected override void PrikaziNagradu(int iznos)
	{
		RewardDijalogController.upaliFollowPonudePosle = true;
		kontrolaProtoka.PodesiRewardDijalog(iznos);
	}
}
