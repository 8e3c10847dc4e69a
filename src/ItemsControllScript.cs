/*
 * The "ItemsContoller" object: one place that reaches the item lists of every room. A bought chest
 * (or another earned day type) unlocks its items in the four decor rooms and the dress-up, the
 * level-up dialog gets its drop (the level's coins and diamonds and the items that unlock at the new
 * level), a watched reward video doubles that drop, an outfit page of the sticker album unlocks its
 * item when the game comes back from the album, and the test code unlocks everything.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemsControllScript : MonoBehaviour
{
	public DecorDnevna dnevna;
	public DecorKuhinja kuhinja;
	public DecorKupatilo kupatilo;
	public DecorSpavaca spavaca;
	public DressCharacter dressUp;
	public FrizideriSvi frizideri;
	public StonesColoringLevelControler kamenje;

	public CoinsKontroler coinsKontroler;
	public DressUpLocalization lokalizacija;

	[Header("Level up")]
	public int koiniZaLevel = 30;
	public int dijamantiZaLevel = 1;
	public TextMesh koiniText;
	public TextMesh dijamantiText;
	/// <summary>One slot per new item of the level; slots beyond the items are hidden.</summary>
	public TextMesh[] noviItemi;

	/// <summary>An outfit page the album completed unlocks its StickerCollection item here, once.</summary>
	void Start()
	{
		for (int i = 0; i < PageCompletedDialog.straneSaOdecom.Length; i++)
		{
			if (PageCompletedDialog.PrviPutNaplati(PageCompletedDialog.straneSaOdecom[i]))
			{
				UnlockBoughtItems(Konstante.DayType.StickerCollection1 + i);
			}
		}
	}

	public void UnlockBoughtItems(Konstante.DayType kojiDan)
	{
		dnevna.SetItemsUnlocked(kojiDan);
		kuhinja.SetItemsUnlocked(kojiDan);
		kupatilo.SetItemsUnlocked(kojiDan);
		spavaca.SetItemsUnlocked(kojiDan);
		dressUp.SetItemsUnlocked(kojiDan);
	}

	public void SetNewLevelUpDrop()
	{
		List<LevelElement> elementi = new List<LevelElement>();
		elementi.AddRange(dnevna.ReturnElementsOnLevel(Konstante.level));
		elementi.AddRange(kuhinja.ReturnElementsOnLevel(Konstante.level));
		elementi.AddRange(kupatilo.ReturnElementsOnLevel(Konstante.level));
		elementi.AddRange(spavaca.ReturnElementsOnLevel(Konstante.level));
		elementi.AddRange(dressUp.ReturnElementsOnLevel(Konstante.level));
		elementi.AddRange(frizideri.ReturnElementsOnLevel(Konstante.level));
		elementi.AddRange(kamenje.ReturnElementsOnLevel(Konstante.level));

		for (int i = 0; i < noviItemi.Length; i++)
		{
			noviItemi[i].gameObject.SetActive(i < elementi.Count);
			if (i < elementi.Count)
			{
				noviItemi[i].text = lokalizacija.VratiMiTekstBezEntera(elementi[i].nameOfElementIndex);
				noviItemi[i].characterSize = elementi[i].sizeOfName;
			}
		}

		koiniText.text = "+" + koiniZaLevel;
		dijamantiText.text = "+" + dijamantiZaLevel;
		DodajNagradu();
	}

	/// <summary>After the reward video the level's coins and diamonds are given once more.</summary>
	public void DoubleReward()
	{
		DodajNagradu();
	}

	void DodajNagradu()
	{
		coinsKontroler.PovecajBrojKoina(koiniZaLevel);
		coinsKontroler.PovecajBrojDijamanata(dijamantiZaLevel);
	}

	public void UnlockAllElementsForTesting()
	{
		dnevna.UnlockAllElementsForTesting();
		kuhinja.UnlockAllElementsForTesting();
		kupatilo.UnlockAllElementsForTesting();
		spavaca.UnlockAllElementsForTesting();
		dressUp.UnlockAllElementsForTesting();
	}
}
