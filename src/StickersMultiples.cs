/*
 * Shows the player's duplicate stickers and lets them sell one copy for coins or trade five copies
 * for a reveal of new stickers. Per-sticker counts are loaded from the PlayerPrefsX array
 * "duplicateStickers" into duplicatesList, whose indexes match StickersList and the children of
 * DuplicatesParent. Each change is written back as the whole array. Update turns a press and
 * release on the same collider into a click. A click on a sticker slot stores
 * clickedDuplicateIndex and opens the sell dialog, and the dialog's two buttons then act on that
 * stored index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StickersMultiples : MonoBehaviour
{
	public Transform StickersMain;

	public Transform DuplicatesParent;

	public GameObject noMultiples;

	public Text sellText;

	public xmlParserStickers xmlStickers;

	public SwitchScene switchScene;

	public GameObject mainInterface;

	public CoinsKontroler kontrolaNovcica;

	public GameObject GotInATrade;

	public Transform GotInATradeStickersParent;

	public GameObject[] stickerPositions;

	public Animator chestAnimator;

	public Animator kartaCelaAnim;

	public Animator kartaSaMakazeAnim;

	/// <summary>
	/// In-memory copy of the saved counts; index i is sticker i, and every change is saved back
	/// whole under "duplicateStickers".
	/// </summary>
	private List<int> duplicatesList = new List<int>();

	/// <summary>
	/// While true, Update ignores clicks on sticker slots; set by AktivanSlajder(true) and cleared
	/// 0.1 s after AktivanSlajder(false).
	/// </summary>
	private bool aktivanSlajder;

	public GameObject SellDialog;

	public Transform SellOneForCoinsButton;

	public Transform TradeAPackButton;

	public SpriteRenderer clickedDuplicateSprite;

	public TextMesh nameOfDuplicateSticker;

	public GameObject[] typesOfDuplicate;

	public GameObject tradeActiveGame;

	public GameObject tradeInactiveGame;

	public GameObject duplicatesInfoDialog;

	/// <summary>
	/// Stays -1 until a slot is clicked; the dialog buttons in Update index duplicatesList with it.
	/// </summary>
	private int clickedDuplicateIndex = -1;

	/// <summary>
	/// Object hit on mouse-down, kept so a mouse-up counts only when it lands on the same object.
	/// </summary>
	private Transform tempTransform;

	private void OnEnable()
	{
		// A reveal panel left open from an earlier trade is hidden before the counts are rebuilt.
		if (GotInATrade.activeInHierarchy)
		{
			GotInATrade.SetActive(false);
		}
		SetUpDuplicates();
	}

	private void SetUpDuplicates()
	{
		int num = 0;
		// The stored array may be shorter than the sticker list; the j >= length check below skips
		// those stickers.
		int[] intArray = PlayerPrefsX.GetIntArray("duplicateStickers", StickersMain.GetComponent<StickersMain>().StickersList.Count, 0);
		duplicatesList.Clear();
		for (int i = 0; i < intArray.Length; i++)
		{
			duplicatesList.Add(intArray[i]);
		}
		for (int j = 0; j < StickersMain.GetComponent<StickersMain>().StickersList.Count; j++)
		{
			// Slots past the saved array keep whatever active state they already had.
			if (j >= intArray.Length)
			{
				continue;
			}
			if (intArray[j] > 0)
			{
				num++;
				DuplicatesParent.GetChild(j).gameObject.SetActive(value: true);
				// The slot's second child receives the count for its progress bar.
				DuplicatesParent.GetChild(j).GetChild(1).GetComponent<PodesiBarMultiple>().PodesiProgress(intArray[j]);
			}
			else
			{
				DuplicatesParent.GetChild(j).gameObject.SetActive(value: false);
			}
		}
		// Slots beyond the sticker count are always hidden.
		for (int k = StickersMain.GetComponent<StickersMain>().StickersList.Count; k < DuplicatesParent.childCount; k++)
		{
			DuplicatesParent.GetChild(k).gameObject.SetActive(value: false);
		}
		int num2 = 0;
		if (num % 3 == 0)
		{
			num2 = num / 3;
		}
		else
		{
			num2 = num / 3 + 1;
		}
		List<int> list = new List<int>();
		for (int l = 0; l < StickersMain.GetComponent<StickersMain>().StickersList.Count; l++)
		{
			if ((int)StickersMain.GetComponent<StickersMain>().StickersList[l].Type == 0)
			{
				list.Add(0);
			}
			else if (StickersMain.GetComponent<StickersMain>().StickersList[l].Type == global::StickersMain.StickerType.Epic)
			{
				list.Add(1);
			}
			else
			{
				list.Add(2);
			}
		}
		// The empty-state object is shown only when no sticker has a count above zero.
		if (num == 0)
		{
			noMultiples.SetActive(value: true);
		}
		else
		{
			noMultiples.SetActive(value: false);
		}
	}

	/// <summary>
	/// Removes five copies, saves, hides the position slots and starts the reveal; Update calls it
	/// only when the count is above 4.
	/// </summary>
	private void Sell5SameStickers(int index)
	{
		chestAnimator.SetBool("OtvoriKovcegPrviPut", value: true);
		for (int i = 0; i < stickerPositions.Length; i++)
		{
			stickerPositions[i].SetActive(value: false);
		}
		duplicatesList[index] -= 5;
		int[] value = duplicatesList.ToArray();
		PlayerPrefsX.SetIntArray("duplicateStickers", value);
		GotInATrade.SetActive(value: true);
		PlayAnimationsInGotInATrade();
	}

	private void WonOneBag()
	{
		switchScene.DobioKesicu();
	}

	/// <summary>
	/// Stopping by name before starting keeps a second call from running two reveals at once, and a
	/// pending TurnOnPositions is also cancelled.
	/// </summary>
	public void PlayAnimationsInGotInATrade()
	{
		StopCoroutine("AnimationsInGotInATrade");
		StartCoroutine("AnimationsInGotInATrade");
		StopCoroutine("TurnOnPositions");
	}

	/// <summary>
	/// After half a second, re-enables the first four entries, so stickerPositions needs at least
	/// four.
	/// </summary>
	private IEnumerator TurnOnPositions()
	{
		yield return new WaitForSeconds(0.5f);
		stickerPositions[0].SetActive(value: true);
		stickerPositions[1].SetActive(value: true);
		stickerPositions[2].SetActive(value: true);
		stickerPositions[3].SetActive(value: true);
		yield return null;
	}

	/// <summary>
	/// Hides every reveal slot, plays the cut and open animations, then after 1.5 s rebuilds the
	/// album with InitializeAlbum(true) and shows each sticker flagged newestSticker.
	/// </summary>
	private IEnumerator AnimationsInGotInATrade()
	{
		for (int j = 0; j < StickersMain.GetComponent<StickersMain>().StickersList.Count; j++)
		{
			GotInATradeStickersParent.GetChild(j).gameObject.SetActive(value: false);
		}
		kartaSaMakazeAnim.SetTrigger("Odseci");
		yield return new WaitForSeconds(1.5f);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(7, 0.1f);
		kartaCelaAnim.SetTrigger("otvaraSe");
		kartaCelaAnim.SetTrigger("odlaziBre");
		int counterPositions = 0;
		StickersMain.GetComponent<StickersMain>().InitializeAlbum(true);
		for (int i = 0; i < StickersMain.GetComponent<StickersMain>().StickersList.Count; i++)
		{
			if (StickersMain.GetComponent<StickersMain>().StickersList[i].newestSticker)
			{
				GotInATradeStickersParent.GetChild(i).gameObject.SetActive(value: true);
				GotInATradeStickersParent.GetChild(i).transform.localPosition = new Vector3(0f, -2.8f, -3f);
				bool thisIsNew = false;
				// The presence of the "StickerPlaced"+i key marks a sticker as already seen, so
				// only its first reveal passes thisIsNew as true.
				if (!PlayerPrefs.HasKey("StickerPlaced" + i))
				{
					thisIsNew = true;
					PlayerPrefs.SetString("StickerPlaced" + i, "aaa");
				}
				// Newest stickers fill stickerPositions in list order, one position each.
				stickerPositions[counterPositions].GetComponent<OpenedStickerPositions>().SetPosition(StickersMain.GetComponent<StickersMain>().StickersList[i].Type, StickersMain.GetComponent<StickersMain>().StickersList[i].StickerName, thisIsNew);
				counterPositions++;
			}
			else
			{
				GotInATradeStickersParent.GetChild(i).gameObject.SetActive(value: false);
			}
		}
		for (int j = StickersMain.GetComponent<StickersMain>().StickersList.Count; j < GotInATradeStickersParent.childCount; j++)
		{
			GotInATradeStickersParent.GetChild(j).gameObject.SetActive(value: false);
		}
		// Visible slots get consecutive "param" values starting at 1; for example, if children 3
		// and 8 are active, they get 1 and 2.
		int paramValue2 = 1;
		for (int j = 0; j < GotInATradeStickersParent.childCount; j++)
		{
			if (!GotInATradeStickersParent.GetChild(j).gameObject.activeInHierarchy)
			{
				continue;
			}
			GotInATradeStickersParent.GetChild(j).GetComponent<Animator>().SetInteger("param", paramValue2);
			paramValue2++;
		}
		// Counts are refreshed after the reveal so the five traded copies disappear from the grid.
		SetUpDuplicates();
		StartCoroutine("TurnOnPositions");
		yield return null;
	}

	/// <summary>
	/// True takes effect at once, but false is applied only after a 0.1 s delay, so a mouse-up in
	/// the same moment still sees the flag set.
	/// </summary>
	public void AktivanSlajder(bool arg)
	{
		if (arg)
		{
			aktivanSlajder = arg;
			return;
		}
		StopCoroutine("OdblokirajKlik");
		StartCoroutine("OdblokirajKlik");
	}

	private IEnumerator OdblokirajKlik()
	{
		yield return new WaitForSeconds(0.1f);
		aktivanSlajder = false;
	}

	public void ClickedDuplicate(int index)
	{
		Debug.Log("ClickedDuplicate : " + index);
		// Indexes at or beyond the list length are only logged.
		if (index < duplicatesList.Count)
		{
			clickedDuplicateIndex = index;
			OpenSellDialog();
		}
		else
		{
			Debug.Log(index + " - slicica NE POSTOJI");
		}
	}

	public void OpenSellDialog()
	{
		int num = duplicatesList[clickedDuplicateIndex];
		// Trading is offered at five or more copies, the same threshold Update checks.
		if (duplicatesList[clickedDuplicateIndex] > 4)
		{
			tradeActiveGame.SetActive(value: true);
			tradeInactiveGame.SetActive(value: false);
		}
		else
		{
			tradeActiveGame.SetActive(value: false);
			tradeInactiveGame.SetActive(value: true);
		}
		clickedDuplicateSprite.sprite = StickersMain.GetComponent<StickersMain>().StickersList[clickedDuplicateIndex].stickerImage;
		// The scale factor is 1.7 divided by the sprite's larger side. For example, bounds of 3.4
		// by 2 give 0.5, so the larger side ends at 1.7 units.
		float num2 = clickedDuplicateSprite.bounds.size.y;
		float x = clickedDuplicateSprite.bounds.size.x;
		if (x > num2)
		{
			num2 = x;
		}
		float num3 = 1.7f / num2;
		Debug.Log("divR : " + num3);
		Vector3 localScale = new Vector3(clickedDuplicateSprite.transform.localScale.x * num3, clickedDuplicateSprite.transform.localScale.y * num3, 1f);
		clickedDuplicateSprite.transform.localScale = localScale;
		nameOfDuplicateSticker.text = StickersMain.GetComponent<StickersMain>().StickersList[clickedDuplicateIndex].StickerName;
		Debug.Log("tip duplikata je: " + StickersMain.GetComponent<StickersMain>().StickersList[clickedDuplicateIndex].Type);
		int type = (int)StickersMain.GetComponent<StickersMain>().StickersList[clickedDuplicateIndex].Type;
		// Only the entry whose index equals the sticker type's integer value stays visible.
		for (int i = 0; i < typesOfDuplicate.Length; i++)
		{
			if (i == type)
			{
				typesOfDuplicate[i].SetActive(value: true);
			}
			else
			{
				typesOfDuplicate[i].SetActive(value: false);
			}
		}
		// Shows the copy count over five, for example "3/5".
		SellDialog.transform.GetChild(1).GetComponent<TextMesh>().text = num + "/5";
		string text = xmlStickers.VratiMiTekst(17);
		// Price text is 25, 40 or 80 for types 0, 1 and 2, matching the coins paid in
		// SellOneStickerForCoins. For "Arapski" every bare "10" is replaced; otherwise only "[10]"
		// is.
		if (PlayerPrefs.GetString("jezik", "Engleski") != "Arapski")
		{
			if (type == 0)
			{
				text = text.Replace("[10]", "25");
			}
			else if (type == 1)
			{
				text = text.Replace("[10]", "40");
			}
			else if (type == 2)
			{
				text = text.Replace("[10]", "80");
			}
		}
		else if (type == 0)
		{
			text = text.Replace("10", "25");
		}
		else if (type == 1)
		{
			text = text.Replace("10", "40");
		}
		else if (type == 2)
		{
			text = text.Replace("10", "80");
		}
		sellText.text = text;
		Debug.Log("podesio slicicu na sell dijalogu | index sticker-a : " + clickedDuplicateIndex + " ukupno : " + num);
		SellDialog.SetActive(value: true);
	}

	/// <summary>
	/// Acts only when the count is above zero: removes one copy, saves, rebuilds the album, adds
	/// coins by type, refreshes the grid and hides mainInterface.
	/// </summary>
	public void SellOneStickerForCoins(int index)
	{
		if (duplicatesList[index] > 0)
		{
			duplicatesList[index]--;
			int[] value = duplicatesList.ToArray();
			PlayerPrefsX.SetIntArray("duplicateStickers", value);
			StickersMain.GetComponent<StickersMain>().InitializeAlbum(false);
			int type = (int)StickersMain.GetComponent<StickersMain>().StickersList[clickedDuplicateIndex].Type;
			if (type == 0)
			{
				kontrolaNovcica.PovecajBrojKoina(25);
			}
			else if (type == 1)
			{
				kontrolaNovcica.PovecajBrojKoina(40);
			}
			else if (type == 2)
			{
				kontrolaNovcica.PovecajBrojKoina(80);
			}
			SetUpDuplicates();
			mainInterface.SetActive(value: false);
			Debug.Log("One Sticker Bum Sold, ba dum tsssss!!");
		}
	}

	/// <summary>
	/// Raycasts from Camera.main against 3D colliders on both press and release.
	/// </summary>
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			tempTransform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo;
			if (Physics.Raycast(ray, out hitInfo) && hitInfo.transform != null)
			{
				tempTransform = hitInfo.transform;
			}
		}
		if (!Input.GetMouseButtonUp(0))
		{
			return;
		}
		Ray ray2 = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo2;
		// The release is dropped if it hits nothing, if the press hit nothing, or if the two hits
		// differ.
		if (!Physics.Raycast(ray2, out hitInfo2) || !(tempTransform != null) || !(tempTransform == hitInfo2.transform))
		{
			return;
		}
		if (hitInfo2.transform == SellOneForCoinsButton)
		{
			SellOneStickerForCoins(clickedDuplicateIndex);
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
			SellDialog.SetActive(value: false);
			Debug.Log("SellOneForCoinsButton");
			return;
		}
		if (hitInfo2.transform == TradeAPackButton)
		{
			// The trade button does nothing while the info dialog is open.
			if (!duplicatesInfoDialog.activeInHierarchy)
			{
				if (duplicatesList[clickedDuplicateIndex] > 4)
				{
					SellDialog.SetActive(value: false);
					Sell5SameStickers(clickedDuplicateIndex);
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(5, 0.2f);
				}
				else
				{
					KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
					Debug.Log("NOT ENOUGH JEWELS");
					SellDialog.SetActive(value: false);
					duplicatesInfoDialog.SetActive(value: true);
				}
			}
			return;
		}
		// Slots are recognised by the name "MultiSticker (" and mapped to an index by their
		// position under DuplicatesParent.
		if (hitInfo2.transform.name.Contains("MultiSticker (") && !aktivanSlajder)
		{
			for (int i = 0; i < DuplicatesParent.childCount; i++)
			{
				if (hitInfo2.transform == DuplicatesParent.GetChild(i))
				{
					ClickedDuplicate(i);
					break;
				}
			}
		}
	}
}
