using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void PlayAnimatesTheButtonThenOpensLevelSelection()
    {
        Load("Main_Menu");
        Assert.Equal(1, Time.timeScale);
        Wait(5.9f);
        Assert.Equal(0, Printed("animation: PlayScaleAnim on PlayAnim"));
        Wait(0.2f);
        Assert.Equal(1, Printed("animation: PlayScaleAnim on PlayAnim"));

        Object.FindObjectOfType<MainMenuScript>().onPlay();
        Assert.Equal(1, Printed("sound: buttonsound"));
        Assert.False(Find<AudioSource>("MainCam").enabled);
        Assert.True(Find("Load_Image").activeSelf);
        Wait(0.96f);
        Assert.Equal("Main_Menu", Scene);
        Wait(0.06f);
        Assert.Equal("LevelSelection_sir", Scene);
    }
}
