/*
 * Covers the objective dialogs and the level timer. The opening objective's OK starts a cutscene.
 * The secondary objective's OK restores movement and starts the timer, or on level 11 opens the
 * quiz instead. Secondary objectives pop up after a delay, and the countdown stops while paused
 * and fails the level at zero.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ObjectiveTests
{
    [Fact]
    public void OkPlaysTheOpeningCutsceneThenHandsOverToThePlayer()
    {
        Gameplay_Script_Handler h = Play.Level(2, "wait 2", "Ok_dailoug_pressed");
        Assert.False(h.objective_dailoug.activeSelf);
        Assert.True(h.Cutscene_level_1[1].activeSelf);
        // For the first 2 s gp_1 is active while the on-foot player stays hidden. By 8 s control
        // passes to the player.
        Play.Run("wait 2");
        Assert.True(h.gp_1.activeSelf);
        Assert.False(h.thirdPersonPlayer.activeSelf);
        Play.Run("wait 6");
        Assert.False(h.Cutscene_level_1[1].activeSelf);
        Assert.True(h.thirdPersonPlayer.activeSelf);
        Assert.True(h.thirdPersonControl.activeSelf);
    }

    [Fact]
    public void SecondaryObjectiveOkGivesMovementBackAndStartsTheLevelsTimer()
    {
        Gameplay_Script_Handler h = Play.Level(4, "hideAllControls", "openSecondaryObjective 3");
        Assert.Equal(h.secObjective[3], Play.DialogText(h.secObjective_dailoug));
        Play.Run("Ok_dailoug_pressedSec");
        Assert.False(h.secObjective_dailoug.activeSelf);
        Assert.False(h.joystick.stopMovement);
        Assert.True(h.timerBg.activeSelf);
        // Level 4's timer starts at 300 s.
        Assert.Equal(300, h.timerBg.GetComponent<TimeScript>().TimerVal, 0);
    }

    [Fact]
    public void LevelElevenOpensTheQuizAfterItsObjective()
    {
        Gameplay_Script_Handler h = Play.Level(11, "taskHandler 11", "wait 1");
        Assert.Equal(h.secObjective[10], Play.DialogText(h.secObjective_dailoug));
        Play.Run("Ok_dailoug_pressedSec");
        Assert.True(h.mQuizCanvas.activeSelf);
        Assert.False(h.timerBg.activeSelf);
    }

    [Fact]
    public void SecObjecPopupShowsTheLevelsObjectivesInTurnAndStaysOnTheLast()
    {
        // The popup appears between 1.9 and 2.1 s after the call.
        Gameplay_Script_Handler h = Play.Level(2, "SecObjecPopup", "wait 1.9");
        Assert.False(h.secObjective_dailoug.activeSelf);
        Play.Run("wait 0.2");
        Assert.Equal("Level 2 objective 1 of 2: follow the marker.", Play.DialogText(h.secObjective_dailoug));
        // Two more calls advance only to the second of two objectives and go no further.
        Play.Run("SecObjecPopup", "wait 2.1", "SecObjecPopup", "wait 2.1");
        Assert.Equal("Level 2 objective 2 of 2: follow the marker.", Play.DialogText(h.secObjective_dailoug));
    }

    [Fact]
    public void TimerCountsDownStandsStillWhilePausedAndFailsTheLevelAtZero()
    {
        Gameplay_Script_Handler h = Play.Level(9, "Ok_dailoug_pressedSec", "wait 10");
        TimeScript timer = h.timerBg.GetComponent<TimeScript>();
        // The display reads 2:20 after 10 s, so level 9 starts at 150 s.
        Assert.Equal("2:20", h.timerBg.GetComponent<Text>().text);
        Play.Run("pause_game_play", "wait 1");
        float left = timer.TimerVal;
        Play.Run("wait 30");
        Assert.Equal(left, timer.TimerVal, 3);
        // After resuming, 139 of the remaining 140 s leave one second, so the failure comes with
        // the next second.
        Play.Run("resume_game_play", "wait 139");
        Assert.False(h.level_fail.activeSelf);
        Play.Run("wait 1");
        Assert.True(h.level_fail.activeSelf);
        Assert.Equal("0:00", h.timerBg.GetComponent<Text>().text);
    }
}
