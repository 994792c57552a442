/*
 * Walks two levels through their task steps and checks which objects each step shows or hides.
 * Each taskHandler call advances one step, with waits in between for the timed transitions.
 */
using UnityEngine;
using Xunit;

public class LevelTaskTests
{
    [Fact]
    public void LevelThreeStepsEndInItsCutsceneThenTheCompleteDialog()
    {
        Gameplay_Script_Handler h = Play.Level(3, "taskHandler 3");
        Assert.Equal(h.secObjective[9], Play.DialogText(h.secObjective_dailoug));
        Assert.True(h.playerCarEnter.activeSelf);
        // The second step hands control to the on-foot player.
        Play.Run("taskHandler 3");
        Assert.True(h.thirdPersonPlayer.activeSelf);
        Assert.True(h.thirdPersonControl.activeSelf);
        Play.Run("taskHandler 3");
        Assert.True(h.Cutscene_level_1[3].activeSelf);
        // The complete dialog follows the cutscene after about 7 s. It is absent at 6.9 s and
        // shown at 7.1 s, with the cutscene gone.
        Play.Run("wait 6.9");
        Assert.False(h.level_complete.activeSelf);
        Play.Run("wait 0.2");
        Assert.True(h.level_complete.activeSelf);
        Assert.False(h.Cutscene_level_1[3].activeSelf);
    }

    [Fact]
    public void LevelOneStepsChangeThePlayerModelThenCompleteAndAStepBeyondDoesNothing()
    {
        // The waits let loading and the opening cutscene finish before the first step.
        Gameplay_Script_Handler h = Play.Level(1, "wait 2", "Ok_dailoug_pressed", "wait 10", "taskHandler 1");
        Assert.True(h.fadeToBlack.activeSelf);
        Play.Run("wait 5", "taskHandler 1");
        Assert.Equal(h.secObjective[0], Play.DialogText(h.secObjective_dailoug));
        Play.Run("wait 5", "taskHandler 1", "wait 2");
        Assert.False(h.thirdPersonPlayer2.activeSelf);
        Assert.True(h.thirdPersonPlayer.activeSelf);
        Assert.Equal(h.totalLevels_Parent.transform.GetChild(1).GetChild(1).position, h.thirdPersonPlayer.transform.position);
        Play.Run("wait 1");
        Assert.True(h.level_complete.activeSelf);
        Play.Run("wait 2");
        // Counting shown lines before and after a fourth step proves that it changes nothing.
        int shown = FrameLoop.shown.Count;
        Play.Run("taskHandler 1", "wait 5");
        Assert.Equal(shown, FrameLoop.shown.Count);
    }
}
