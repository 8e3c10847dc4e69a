/*
 * Per-sticker data of the album, by index in StickersMain.StickersList, read each time the album is set
 * up: where the sticker waits before it is placed (offset from the screen's lower right corner), its
 * starting rotation and its name. A sticker past the end of a table keeps the value the scene gives it.
 * The tables go with the sticker art (Resources new/collection N), which is not here, so they start empty.
 */
using UnityEngine;

public static class StickersRes
{
	public static Vector2[] offsets = new Vector2[0];
	public static float[] startingRotation = new float[0];
	public static string[] StickersNames = new string[0];
}
