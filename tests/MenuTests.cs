/*
 * Checks the main menu and level selection scenes by calling their button handlers after a load
 * and one frame: the play button's idle animation and delayed scene change, the exit dialog's
 * buttons and music, which levels the saved UnlockLevels count opens, and the back button. A delay
 * is checked with one wait just short of it and one just past it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void PlayAnimatesTheButtonThenOpensLevelSelection()
    {
        Load("Main_Menu");
        Frames(1);
        // Time.timeScale is shared by every scene, so after a paused or failed level this holds
        // only if the menu sets it back to 1.
        Assert.Equal(1, Time.timeScale);
        // The play button's scale animation first plays about six seconds in: not yet at 5.9 s,
        // once by 6.1 s.
        Wait(5.9f);
        Assert.Equal(0, Printed("animation: PlayScaleAnim on PlayAnim"));
        Wait(0.2f);
        Assert.Equal(1, Printed("animation: PlayScaleAnim on PlayAnim"));

        // onPlay sounds the button, stops the music and shows the loading image at once, and it
        // switches to level selection about a second later.
        Script<MainMenuScript>().onPlay();
        Assert.Equal(1, Printed("sound: buttonsound"));
        Assert.False(Find<AudioSource>("MainCam").enabled);
        Assert.True(Find("Load_Image").activeSelf);
        Wait(0.96f);
        Assert.Equal("Main_Menu", Scene);
        Wait(0.06f);
        Assert.Equal("LevelSelection_sir", Scene);
    }

    [Fact]
    public void MenuButtonsSoundAndTurnTheMusicOffAndOn()
    {
        Load("Main_Menu");
        Frames(1);
        MainMenuScript menu = Script<MainMenuScript>();
        AudioSource music = Find<AudioSource>("MainCam");

        // onExit stops the music at once and plays the pause sound about a second later; No brings
        // the music back after a second, and Close_button brings it back with no delay.
        menu.onExit();
        Assert.False(music.enabled);
        Wait(0.96f);
        Assert.Equal(0, Printed("sound: Pausesound"));
        Wait(0.06f);
        Assert.Equal(1, Printed("sound: Pausesound"));

        menu.No();
        Wait(0.96f);
        Assert.False(music.enabled);
        Wait(0.06f);
        Assert.True(music.enabled);

        menu.onExit();
        menu.Close_button();
        Assert.True(music.enabled);

        menu.Yes();
        menu.onRateus();
        menu.onMoreApp();
        // The seven calls here (onExit twice, No, Close_button, Yes, onRateus and onMoreApp) each
        // sound the button once.
        Assert.Equal(7, Printed("sound: buttonsound"));
    }

    [Fact]
    public void ChoosingAnOpenLevelHighlightsItSavesItAndLoadsTheCity()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("UnlockLevels", 3);
        Load("LevelSelection_sir");
        Frames(1);
        for (int i = 0; i < 8; i++)
            Assert.Equal(i >= 3, Find("locks[" + i + "]").activeSelf);
        LevelSelection selection = Script<LevelSelection>();

        // Levels are numbered from one and their images from zero: choosing 1 and then 3 leaves
        // Level[0] white and Level[2] gray, saves 3 as LevelNo and shows Loading, with one sound
        // per click.
        selection.OnLevelSelect(1);
        selection.OnLevelSelect(3);
        Assert.Equal(Color.white, Find<Image>("Level[0]").color);
        Assert.Equal(Color.gray, Find<Image>("Level[2]").color);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
        Assert.True(Find("Loading").activeSelf);
        Assert.Equal(2, Printed("sound: butsound"));
        Frames(1);
        Assert.Equal("RCC City", Scene);
    }

    [Fact]
    public void ALockedLevelIgnoresItsClick()
    {
        PlayerPrefs.DeleteAll();
        Load("LevelSelection_sir");
        Frames(1);
        Assert.False(Find("locks[0]").activeSelf);
        Assert.True(Find("locks[1]").activeSelf);

        // With nothing saved only level 1 is open, so this click does nothing: there is no sound,
        // no LevelNo is saved (GetInt falls back to 0), Loading stays hidden and the scene does
        // not change.
        Script<LevelSelection>().OnLevelSelect(2);
        Frames(1);
        Assert.Equal(0, Printed("sound: butsound"));
        Assert.Equal(0, PlayerPrefs.GetInt("LevelNo"));
        Assert.False(Find("Loading").activeSelf);
        Assert.Equal("LevelSelection_sir", Scene);
    }

    [Fact]
    public void NoMoreThanEightLevelsOpen()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("UnlockLevels", 9);
        Load("LevelSelection_sir");
        Frames(1);
        // Nine open levels exceed the eight locks, yet no printed line may start with exception,
        // and every lock must be off.
        Assert.Equal(0, Printed("exception"));
        for (int i = 0; i < 8; i++)
            Assert.False(Find("locks[" + i + "]").activeSelf);
    }

    [Fact]
    public void BackShowsLoadingThenTheMenu()
    {
        Load("LevelSelection_sir");
        Frames(1);
        // Back plays its animation at once, shows Loading about a second later and reaches the
        // main menu about a second after that, two seconds in all.
        Script<LevelSelection>().onBack();
        Assert.Equal(1, Printed("animation: BackAnim on Back"));
        Wait(0.96f);
        Assert.False(Find("Loading").activeSelf);
        Wait(0.06f);
        Assert.True(Find("Loading").activeSelf);
        Wait(0.94f);
        Assert.Equal("LevelSelection_sir", Scene);
        Wait(0.06f);
        Assert.Equal("Main_Menu", Scene);
    }
}
