/*
 * Checks what happens when a level ends. Each test drives a started level with the same text
 * commands that buttons and triggers send, then asserts on scene objects, Time.timeScale,
 * PlayerPrefs and the lines FrameLoop records. Completing or failing a level shows its dialog,
 * hides the level and vibrates once. About a second later it freezes time, plays one sound and
 * asks for one ad, and calling either dialog again adds none of these. Other cases cover the
 * unlock counter, the one-time rate prompt and the restart, home and next buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelEndTests
{
    [Fact]
    public void CompleteShowsTheDialogFreezesOneSecondLaterAndAsksForOneAd()
    {
        Gameplay_Script_Handler h = Play.Level(6, "enableLevelCompleteTrigger");
        Transform level = h.totalLevels_Parent.transform.GetChild(6);
        // The enabling command must have switched on the level's last child before the completion
        // flag is set.
        Assert.True(level.GetChild(level.childCount - 1).gameObject.activeSelf);
        Play.Run("set level_complete_test True");
        Assert.True(h.level_complete.activeSelf);
        Assert.False(level.gameObject.activeSelf);
        Assert.Equal(1, Play.Count("vibrate"));
        // At 0.9 s time still runs, so the freeze must land between 0.9 and 1.1 s after
        // completion.
        Play.Run("wait 0.9");
        Assert.Equal(1f, Time.timeScale);
        // Calling both dialogs again after the freeze checks that neither one replays its sound or
        // ad, and that the fail dialog never comes up.
        Play.Run("wait 0.2", "level_fail_dailoug", "level_complete_dailoug");
        Assert.Equal(1e-07f, Time.timeScale);
        Assert.False(h.level_fail.activeSelf);
        Assert.Equal(1, Play.Count("SoundManager plays levelComplete"));
        Assert.Equal(1, Play.Count("showAd(2): no ad shown"));
    }

    [Theory]
    [InlineData(4, 4, 5)]
    [InlineData(2, 4, 4)]
    public void CompleteUnlocksTheNextLevelOnlyFromTheHighestUnlocked(int level, int unlocked, int expected)
    {
        // Completing level 4 with 4 unlocked raises the counter to 5. Completing level 2 with 4
        // unlocked leaves it at 4.
        Host.Start(level);
        PlayerPrefs.SetInt("unlockLevel", unlocked);
        Play.Run("level_complete_dailoug");
        Assert.Equal(expected, PlayerPrefs.GetInt("unlockLevel", 1));
    }

    [Fact]
    public void RatePromptOpensAfterLevelThreeOnceEver()
    {
        Gameplay_Script_Handler h = Play.Level(3, "level_complete_dailoug");
        Assert.True(h.rate_us_dialoug.activeSelf);
        // After a restart and a second completion the prompt stays closed, so it appears once, not
        // once per completion.
        Play.Run("restart_game_play", "level_complete_dailoug");
        Assert.True(Gameplay_Script_Handler.gsh.level_complete.activeSelf);
        Assert.False(Gameplay_Script_Handler.gsh.rate_us_dialoug.activeSelf);
    }

    [Fact]
    public void FailShowsTheDialogHidesTheLevelAndFreezesOnceOnly()
    {
        Gameplay_Script_Handler h = Play.Level(5, "set level_fail_test True");
        Assert.True(h.level_fail.activeSelf);
        Assert.False(h.totalLevels_Parent.transform.GetChild(5).gameObject.activeSelf);
        Assert.Equal(1, Play.Count("vibrate"));
        Play.Run("wait 1.1", "level_fail_dailoug", "level_complete_dailoug");
        Assert.Equal(1e-07f, Time.timeScale);
        Assert.False(h.level_complete.activeSelf);
        Assert.Equal(1, Play.Count("SoundManager plays levelFail"));
        Assert.Equal(1, Play.Count("showAd(2): no ad shown"));
    }

    [Fact]
    public void RestartLoadsTheSameLevelAgainWithItsStepsUndone()
    {
        Gameplay_Script_Handler old = Play.Level(5, "taskHandler 5");
        Play.Run("restart_game_play");
        Gameplay_Script_Handler h = Gameplay_Script_Handler.gsh;
        // A restart builds a new handler, reached through gsh, instead of resetting the old one,
        // so the task count starts again at 0.
        Assert.NotSame(old, h);
        Assert.Equal(5, h.selectedLevel_Prefs);
        Assert.Equal(0, h.levelTasks);
        Assert.True(h.totalLevels_Parent.transform.GetChild(5).gameObject.activeSelf);
    }

    [Fact]
    public void HomeLoadsTheMenuUnpaused()
    {
        // Pausing first checks that going home sets timeScale back to 1.
        Play.Level(2, "pause_game_play", "wait 1", "home");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NextLoadsTheMenuAndTellsItThePlayerCameFromGameplay()
    {
        Play.Level(2, "level_complete_dailoug", "next_button_pressed");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Play.Count("saved Coming_From_GP = Yes"));
        Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart"));
    }

    [Fact]
    public void RateUsOpensTheRateAddressAndNotNowGoesBackToTheCompleteDialog()
    {
        Gameplay_Script_Handler h = Play.Level(3, "level_complete_dailoug", "rateUSButton");
        Assert.Equal(1, Play.Count("open URL https://example.com/rate-us"));
        Play.Run("not_now_rate");
        Assert.False(h.rate_us_dialoug.activeSelf);
        Assert.True(h.level_complete.activeSelf);
    }
}
