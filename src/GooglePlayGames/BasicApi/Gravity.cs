/*
 * The values are the Android Gravity bit masks, so they can be combined with OR: TOP |
 * CENTER_HORIZONTAL is 48 | 1 = 49. The enum has no Flags attribute, so such a combination prints
 * as a number.
 */
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Gravity for popups. On desktop and iOS, the popups only show in the TOP+CENTER_HORIZONTAL
    /// configuration, so the parameter is ignored. This is here for compatibility
    /// with the Android implementation, which supports setting the gravity for popups.
    /// </summary>
    public enum Gravity
    {
#pragma warning disable 1591
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1,
#pragma warning restore 1591
    }
}
