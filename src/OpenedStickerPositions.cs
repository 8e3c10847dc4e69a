/*
 * One place on the screen where a sticker that came out of a pack (or of a trade) is shown: it shows
 * the sticker's name and its rarity, and the appear particles when the sticker comes out for the first time.
 */
using UnityEngine;

public class OpenedStickerPositions : MonoBehaviour
{
	public TextMesh stickerName;
	public GameObject[] typesOfSticker; // Common, Rare, Epic, redom kao StickersMain.StickerType
	public GameObject appearParticles;

	public void SetPosition(StickersMain.StickerType type, string name, bool useAppearParticles)
	{
		stickerName.text = name;
		for (int i = 0; i < typesOfSticker.Length; i++)
		{
			typesOfSticker[i].SetActive(i == (int)type);
		}
		appearParticles.SetActive(useAppearParticles);
	}
}
