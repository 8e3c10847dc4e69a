/*
 * The select button under the item name in the decor rooms and the dress-up ("SelectButtons"). It
 * has one look per state of the current item (selected, select, buy for coins or diamonds, locked
 * until a level, unlocking with a countdown, ...); Activate shows that look alone. The Set...Text
 * methods write the price, the level or the remaining time into the looks that show them.
 */
using System;
using UnityEngine;

public class SelectButtonInterface : MonoBehaviour
{
	public enum SelectButtonType
	{
		Selected, LockedUntilLevel, Select, Premium, Buy, DialyBonus, InstallGame, GameStones, Unlocking, BuyDiamonds, WatchVideo
	}

	/// <summary>One look per SelectButtonType, in the enum's order; a room without a look leaves its entry empty.</summary>
	public GameObject[] dugmici;

	public TextMesh cenaText;
	public TextMesh cenaDijamantiText;
	public TextMesh levelText;
	public TextMesh unlockNowCenaText;
	public TextMesh preostaloVremeText;
	/// <summary>Fill of the unlocking bar: its x scale goes from 0 to 1 as the unlock time passes.</summary>
	public Transform progres;

	private DateTime vremeOtkljucavanja;
	private TimeSpan ukupnoVreme;
	private bool otkljucava;

	public void Activate(SelectButtonType tip)
	{
		for (int i = 0; i < dugmici.Length; i++)
		{
			if (dugmici[i] != null)
			{
				dugmici[i].SetActive(i == (int)tip);
			}
		}
		otkljucava = tip == SelectButtonType.Unlocking;
		if (otkljucava)
		{
			PrikaziPreostaloVreme();
		}
	}

	public void SetBuyPriceText(int cena)
	{
		cenaText.text = cena.ToString();
	}

	public void SetBuyPriceTextDiamonds(int cena)
	{
		cenaDijamantiText.text = cena.ToString();
	}

	public void SetUnlockAtLevelText(int level)
	{
		levelText.text = level.ToString();
	}

	public void SetUnlockNowPriceText(int cena)
	{
		unlockNowCenaText.text = cena.ToString();
	}

	public void SetUnlockAtTime(DateTime kadaSeOtkljucava, TimeSpan ukupno)
	{
		vremeOtkljucavanja = kadaSeOtkljucava;
		ukupnoVreme = ukupno;
	}

	void Update()
	{
		if (otkljucava)
		{
			PrikaziPreostaloVreme();
		}
	}

	void PrikaziPreostaloVreme()
	{
		TimeSpan preostalo = vremeOtkljucavanja - DateTime.Now;
		if (preostalo < TimeSpan.Zero)
		{
			preostalo = TimeSpan.Zero;
		}
		preostaloVremeText.text = string.Format("{0:00}:{1:00}:{2:00}", (int)preostalo.TotalHours, preostalo.Minutes, preostalo.Seconds);
		Vector3 skala = progres.localScale;
		skala.x = 1f - (float)(preostalo.TotalSeconds / ukupnoVreme.TotalSeconds);
		progres.localScale = skala;
	}
}
