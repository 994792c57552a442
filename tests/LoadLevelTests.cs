using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadLevelTests
{
    [Fact]
    public void LevelTwoShowsItsObjectiveOnItsSpawnPoints()
    {
        Host.Start(2);
        Gameplay_Script_Handler h = Gameplay_Script_Handler.gsh;
        Assert.True(h.loadingScreenObject.activeSelf);
        Assert.Contains(FrameLoop.shown, line => line.EndsWith("SoundManager plays gpSound"));

        Host.Run("wait 2");
        Transform levels = h.totalLevels_Parent.transform;
        Assert.False(h.loadingScreenObject.activeSelf);
        Assert.True(h.objective_dailoug.activeSelf);
        Assert.Equal(h.objectiveText[1], h.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        for (int i = 0; i < levels.childCount; i++)
        {
            Assert.Equal(i == 2, levels.GetChild(i).gameObject.activeSelf);
        }
        Assert.Equal(levels.GetChild(2).GetChild(0).position, h.playerCar.transform.position);
        Assert.Equal(levels.GetChild(2).GetChild(1).position, h.thirdPersonPlayer.transform.position);
    }
}
