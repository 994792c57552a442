/*
 * Checks how level 2 starts. The loading screen and gameplay sound come at once. After 2 s the
 * objective dialog is up, only that level's object is active, and both player bodies stand on its
 * spawn points.
 */
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadLevelTests
{
    [Fact]
    public void LevelTwoShowsItsObjectiveOnItsSpawnPoints()
    {
        Gameplay_Script_Handler h = Play.Level(2);
        Assert.True(h.loadingScreenObject.activeSelf);
        Assert.Contains(FrameLoop.shown, line => line.EndsWith("SoundManager plays gpSound"));

        Play.Run("wait 2");
        Transform levels = h.totalLevels_Parent.transform;
        Assert.False(h.loadingScreenObject.activeSelf);
        Assert.True(h.objective_dailoug.activeSelf);
        // Objective texts are indexed by level minus one.
        Assert.Equal(h.objectiveText[1], Play.DialogText(h.objective_dailoug));
        for (int i = 0; i < levels.childCount; i++)
        {
            Assert.Equal(i == 2, levels.GetChild(i).gameObject.activeSelf);
        }
        // Child 0 is the car's spawn point and child 1 is the on-foot player's.
        Assert.Equal(levels.GetChild(2).GetChild(0).position, h.playerCar.transform.position);
        Assert.Equal(levels.GetChild(2).GetChild(1).position, h.thirdPersonPlayer.transform.position);
    }
}
