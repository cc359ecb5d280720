/*
 * Checks the level's countdown: its "MM : SS" text and fill bar, the blink near the end, the fail
 * screen and sound at zero, and pause, resume, stop, reStart and setTime. The asserts fix the
 * ticks at half a second into the level or a setTime, then once a second.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class TimerTests
{
    [Fact]
    public void TheCountdownTicksOnceASecond()
    {
        Level(1);
        Text text = Find<Text>("timeText");
        Image bar = Find<Image>("timeBar");
        // 05 : 00 first ticks half a second in, borrowing a minute.
        Wait(0.5f);
        Assert.Equal("04 : 59", text.text);
        // The bar is the share of seconds left: 299 of 300.
        Assert.Equal(299f / 300, bar.fillAmount, 4);
        // Still 04 : 59 at 1.46 s and 04 : 58 at 1.52 s, so the second tick lands at 1.5 s.
        Wait(0.96f);
        Assert.Equal("04 : 59", text.text);
        Wait(0.06f);
        Assert.Equal("04 : 58", text.text);
        Assert.Equal(298f / 300, bar.fillAmount, 4);
    }

    [Fact]
    public void TheLastThirtySecondsBlink()
    {
        Level(1);
        Text text = Find<Text>("timeText");
        Script<timer>().setTime(0, 31);
        Wait(0.5f);
        Assert.Equal("00 : 30", text.text);
        Assert.Equal(1, text.color.a);
        // At 00 : 29 text and bar turn transparent on the tick and opaque again 0.3 s later; at 00
        // : 30 they were still opaque.
        Wait(1);
        Assert.Equal("00 : 29", text.text);
        Assert.Equal(0, text.color.a);
        Assert.Equal(0, Find<Image>("timeBar").color.a);
        Wait(0.3f);
        Assert.Equal(1, text.color.a);
        Assert.Equal(1, Find<Image>("timeBar").color.a);
    }

    [Fact]
    public void TheCountdownFailsTheLevelOnceAtZero()
    {
        Level(1);
        timer countdown = Script<timer>();
        countdown.setTime(0, 2);
        Wait(3);
        Assert.Equal("00 : 00", countdown.getTime());
        Assert.True(countdown.isEnd());
        Assert.True(Find("Level_Field").activeSelf);
        // Three more seconds at zero still give one fail sound, and timeScale is 0.
        Wait(3);
        Assert.Equal(1, Printed("sound: LevelFieldSound"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseHoldsTheCountdownAndResumeGoesOn()
    {
        Level(1);
        timer countdown = Script<timer>();
        Wait(0.5f);
        countdown.pause();
        Wait(3);
        Assert.Equal("04 : 59", countdown.getTime());
        countdown.resume();
        Wait(0.5f);
        Assert.Equal("04 : 58", countdown.getTime());
    }

    [Fact]
    public void ReStartAfterStopCountsDownAgainToZero()
    {
        Level(1);
        timer countdown = Script<timer>();
        countdown.setTime(0, 2);
        Wait(0.5f);
        countdown.stop();
        Wait(2);
        Assert.Equal("00 : 01", countdown.getTime());
        // reStart goes on from 00 : 01 rather than the set 00 : 02.
        countdown.reStart();
        Wait(0.5f);
        Assert.Equal("00 : 01", countdown.getTime());
        Wait(2);
        Assert.Equal("00 : 00", countdown.getTime());
        Assert.True(countdown.isEnd());
    }

    [Fact]
    public void SetTimeMakesTheNewTimeTheWholeBar()
    {
        Level(1);
        Script<timer>().setTime(1, 0);
        Wait(0.5f);
        Assert.Equal("00 : 59", Find<Text>("timeText").text);
        // The new minute is the whole bar: 59 of 60, not of 300.
        Assert.Equal(59f / 60, Find<Image>("timeBar").fillAmount, 4);
    }
}
