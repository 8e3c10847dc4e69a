/*
 * Holds default sprites, a font, a shadow color and a title prefix for missions; it runs in edit
 * mode, one per object.
 */
using UnityEngine;

[ExecuteInEditMode, DisallowMultipleComponent]
public class MissionCreator : MonoBehaviour
{
    public Sprite defaultMissionBackground;
    public Sprite defaultStarImage;
    public Sprite defaultLockSprite;
    public static string missionTitlePrefix = "Mission ";
    static GameObject groupsParent;

    public Font defaultFont;
    public Color textShadow = new Color32 (68, 40, 40, 255);
}
