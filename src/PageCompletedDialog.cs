/*
 * The dialog shown when the last sticker of an album page is placed; pageCompleted is the index of
 * that page (0-9), set before the dialog is turned on. A page pays its reward once
 * ("PageRewardClaimed" + page): the outfit pages (straneSaOdecom, StickerCollection1-5 in that
 * order, as the album's reward icon and the rooms' gamestone dialog show them) unlock their item
 * when the game is back in the rooms (ItemsControllScript); the others give diamonds here.
 */
using UnityEngine;

public class PageCompletedDialog : MonoBehaviour
{
	public static int pageCompleted;
	public static readonly int[] straneSaOdecom = { 0, 1, 3, 4, 5 };

	public CoinsKontroler kontrolaNovcica;
	// as much as one sticker pack costs in the album's shop (SwitchScene, ButtonShopBags1)
	public int dijamantiZaStranu = 20;

	void OnEnable()
	{
		if(System.Array.IndexOf(straneSaOdecom, pageCompleted) < 0 && PrviPutNaplati(pageCompleted))
		{
			kontrolaNovcica.PovecajBrojDijamanata(dijamantiZaStranu);
		}
	}

	/// <summary>True once for a completed page: it marks the page's reward as paid.</summary>
	public static bool PrviPutNaplati(int strana)
	{
		if(!PlayerPrefs.HasKey("PageCompleted" + strana) || PlayerPrefs.HasKey("PageRewardClaimed" + strana))
		{
			return false;
		}
		PlayerPrefs.SetString("PageRewardClaimed" + strana, "aaa");
		return true;
	}
}
