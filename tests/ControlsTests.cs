/*
 * Plays levels of the gameplay scene and checks what the handler shows, hides and sets in response
 * to its public methods, keys and waits. Each test opens a level with Play.Level and feeds further
 * steps through Play.Run, written as Host.Run reads them: a method name with its argument, wait
 * SECONDS, key NAME or set FIELD VALUE. A step other than a wait is followed by one frame, and a
 * wait runs Math.Round(seconds × 32) frames of 1/32 s, so the timing tests check on each side of a
 * delay.
 */
using UnityEngine;
using Xunit;

public class ControlsTests
{
    [Fact]
    public void EscapePausesHidingTheButtonsOnlyOffFootAndResumeBringsThemBack()
    {
        Gameplay_Script_Handler h = Play.Level(2, "wait 2", "Ok_dailoug_pressed", "wait 2", "key Escape");
        Assert.True(h.pause_dailoug.activeSelf);
        Assert.False(h.gp_1.activeSelf);
        // Checked after Math.Round(0.6 × 32) = 19 frames: the pause uses a time scale of 1e-07,
        // not 0, and shows ad place 3 once.
        Play.Run("wait 0.6");
        Assert.Equal(1e-07f, Time.timeScale);
        Assert.Equal(1, Play.Count("showAd(3): no ad shown"));
        Play.Run("resume_game_play");
        Assert.False(h.pause_dailoug.activeSelf);
        Assert.True(h.gp_1.activeSelf);
        Assert.Equal(1, Play.Count("SoundManager resumes gpSound"));
        // Six seconds on, the player is on foot, and pausing now leaves gp_1 shown, unlike the
        // first pause.
        Play.Run("wait 6", "pause_game_play");
        Assert.True(h.thirdPersonPlayer.activeSelf);
        Assert.True(h.gp_1.activeSelf);
        // Resuming and then running a further 32 frames brings the time scale back to 1.
        Play.Run("resume_game_play", "wait 1");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ControlsSwitchBetweenCarAndOnFootAndHideAndShow()
    {
        Gameplay_Script_Handler h = Play.Level(2, "loadCarControls");
        Assert.True(h.vehicleControls.activeSelf);
        Assert.False(h.thirdPersonControl.activeSelf);
        Assert.True(h.joystick.stopMovement);
        // hideAllControls holds the joystick and hides gp_3 but leaves gp_1 shown; showAllControls
        // then releases the joystick and shows gp_3 again.
        Play.Run("loadThirdPersonControls", "show_all_game_play_buttons", "hideAllControls");
        Assert.False(h.vehicleControls.activeSelf);
        Assert.True(h.thirdPersonControl.activeSelf);
        Assert.True(h.joystick.stopMovement);
        Assert.False(h.gp_3.activeSelf);
        Assert.True(h.gp_1.activeSelf);
        Play.Run("showAllControls");
        Assert.False(h.joystick.stopMovement);
        Assert.True(h.gp_3.activeSelf);
        Play.Run("hide_all_game_play_buttons");
        Assert.False(h.gp_1.activeSelf || h.gp_2.activeSelf || h.gp_3.activeSelf);
    }

    [Fact]
    public void ClothesHandlersSwapTheClothesAndThePantsTexture()
    {
        Gameplay_Script_Handler h = Play.Level(5, "fireFighterClothesHandler");
        Assert.True(h.fireFighterClothes.activeSelf);
        Assert.False(h.civilClothes.activeSelf);
        Assert.Same(h.firefighterClothes_tex, h.pantsMaterial.mainTexture);
        Play.Run("civilClothesHandler");
        Assert.True(h.civilClothes.activeSelf);
        Assert.False(h.fireFighterClothes.activeSelf);
        Assert.Same(h.civilClothes_tex, h.pantsMaterial.mainTexture);
    }

    [Fact]
    public void SirenOneTurnsItOnZeroOffAndOtherValuesChangeNothing()
    {
        Gameplay_Script_Handler h = Play.Level(2, "PlaySirenSound 1");
        AudioSource siren = h.GetComponent<AudioSource>();
        Assert.True(siren.enabled);
        Assert.True(h.mSirenOff.activeSelf);
        Assert.False(h.mSirenOn.activeSelf);
        // A value other than 0 or 1 leaves the siren as it was.
        Play.Run("PlaySirenSound 2");
        Assert.True(siren.enabled);
        Assert.True(h.mSirenOff.activeSelf);
        Play.Run("PlaySirenSound 0");
        Assert.False(siren.enabled);
        Assert.True(h.mSirenOn.activeSelf);
        Assert.False(h.mSirenOff.activeSelf);
    }

    [Fact]
    public void BreakfastIsPickedUpThenPutBack()
    {
        Gameplay_Script_Handler h = Play.Level(12, "BreakfastHandler");
        Assert.False(h.mBreakfast.activeSelf);
        Assert.Equal(h.secObjective[1], Play.DialogText(h.secObjective_dailoug));
        Play.Run("BreakfastHandler");
        Assert.True(h.mBreakfast.activeSelf);
        Assert.False(h.mBreakFastOnStove.activeSelf);
        Assert.False(h.mCrouchBtn.activeSelf);
        Assert.Equal(h.secObjective[7], Play.DialogText(h.secObjective_dailoug));
    }

    [Fact]
    public void SprayingWaterTurnsTheHoseToTheLevelsFire()
    {
        Gameplay_Script_Handler h = Play.Level(5, "set sprayingWater True");
        Transform facing = new GameObject("facing").transform;
        facing.LookAt(h.fireInLevels[5].transform.position);
        // facing stands at the origin and looks at the fire at (550, 0, 10), which gives a yaw of
        // about 89 degrees and no pitch.
        Assert.Equal(facing.rotation, h.hoseInHand_Person.transform.rotation);
    }

    [Theory]
    [InlineData("ActionButtonTokenOn")]
    [InlineData("ActionButtonBillOn")]
    [InlineData("ActionButtonAtmOn")]
    public void ActionButtonShowsOneSecondLater(string method)
    {
        // The method's own frame plus 29 more (0.9 × 32 = 28.8, rounded) make 30/32 s, under the
        // one-second delay; 6 more frames make 36/32 s, past it.
        Gameplay_Script_Handler h = Play.Level(4, method, "wait 0.9");
        Assert.False(h.ActionButton.activeSelf);
        Play.Run("wait 0.2");
        Assert.True(h.ActionButton.activeSelf);
    }

    [Fact]
    public void FadeOneShowsTheFadeForAboutFourSecondsOtherValuesDoNothing()
    {
        // The fade starts at the first call, and the call with 0 does not end it: 1 + 1 + 122
        // frames is about 3.88 s and the fade is still shown, while 13 more frames make about 4.28
        // s and it is hidden.
        Gameplay_Script_Handler h = Play.Level(2, "initFadeToBlack 1", "initFadeToBlack 0", "wait 3.8");
        Assert.True(h.fadeToBlack.activeSelf);
        Play.Run("wait 0.4");
        Assert.False(h.fadeToBlack.activeSelf);
    }
}
