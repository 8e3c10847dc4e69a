/*
 * Compile-time identifiers for five leaderboards and twenty achievements. Each is a const string
 * whose value is the member name in capitals followed by _ID. Because they are const, callers
 * embed the text, so a changed value takes effect only after those callers are rebuilt.
 */
#region
using UnityEngine;
#endregion

/// <summary>
/// Holds no state; callers read members as GPGSIds.name.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// Leaderboard and achievement entries are mixed rather than grouped; only the leaderboard_ or
    /// achievement_ prefix tells them apart.
    /// </summary>
    public const string leaderboard_juicy_splash = "LEADERBOARD_JUICY_SPLASH_ID";
    public const string achievement_exercise_your_brain = "ACHIEVEMENT_EXERCISE_YOUR_BRAIN_ID";
    public const string achievement_lets_work_some_magic = "ACHIEVEMENT_LETS_WORK_SOME_MAGIC_ID";
    public const string achievement_fancy_decorator = "ACHIEVEMENT_FANCY_DECORATOR_ID";
    public const string leaderboard_clash_of_pets = "LEADERBOARD_CLASH_OF_PETS_ID";
    public const string achievement_photo_session = "ACHIEVEMENT_PHOTO_SESSION_ID";
    public const string achievement_ready_for_a_challenge = "ACHIEVEMENT_READY_FOR_A_CHALLENGE_ID";
    public const string leaderboard_draw_lines = "LEADERBOARD_DRAW_LINES_ID";
    public const string achievement_level_up = "ACHIEVEMENT_LEVEL_UP_ID";
    public const string achievement_spread_the_love = "ACHIEVEMENT_SPREAD_THE_LOVE_ID";
    public const string achievement_battle_of_fruits = "ACHIEVEMENT_BATTLE_OF_FRUITS_ID";
    public const string achievement_cake_time = "ACHIEVEMENT_CAKE_TIME_ID";
    public const string achievement_sweet_tooth = "ACHIEVEMENT_SWEET_TOOTH_ID";
    public const string achievement_broken_record = "ACHIEVEMENT_BROKEN_RECORD_ID";
    public const string leaderboard_tap_the_color = "LEADERBOARD_TAP_THE_COLOR_ID";
    public const string achievement_tap_the_color = "ACHIEVEMENT_TAP_THE_COLOR_ID";
    public const string achievement_game_is_on = "ACHIEVEMENT_GAME_IS_ON_ID";
    public const string leaderboard_catch_the_cookie = "LEADERBOARD_CATCH_THE_COOKIE_ID";
    public const string achievement_its_raining_cake = "ACHIEVEMENT_ITS_RAINING_CAKE_ID";
    public const string achievement_reflex_test = "ACHIEVEMENT_REFLEX_TEST_ID";
    public const string achievement_become_the_cake_boss = "ACHIEVEMENT_BECOME_THE_CAKE_BOSS_ID";
    public const string achievement_lets_play_a_game = "ACHIEVEMENT_LETS_PLAY_A_GAME_ID";
    public const string achievement_remember_this_game = "ACHIEVEMENT_REMEMBER_THIS_GAME_ID";
    public const string achievement_prove_yourself = "ACHIEVEMENT_PROVE_YOURSELF_ID";
    public const string achievement_stay_brain_fit = "ACHIEVEMENT_STAY_BRAIN_FIT_ID";
}
