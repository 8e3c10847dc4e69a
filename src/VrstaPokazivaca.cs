/*
 * Five kinds numbered 0 to 4, from Klik to ManikirRingDrag; Klik is the default.
 */
using UnityEngine;

public enum VrstaPokazivaca
{
	Klik,
	SvajpNaGore,
	ManikirPolish,
	ManikirStickerDrag,
	ManikirRingDrag
}
