/*
 * Plays the RCC City levels through the Game helpers and checks what the level scripts do: the
 * start point and typed objective, each route ending in one completion, stops that hold the bus
 * while children board, barriers, the pump and fuel gauge, an empty tank, pause and resume, scene
 * changes and the sound buttons. Each test begins with Level, which clears the preferences,
 * reloads the scene and runs its first frame, so Printed counts only output from that load on. A
 * delay is checked with one wait just short of it and one just past it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
    [Fact]
    public void ALevelStartsAtItsPointAndTypesItsObjective()
    {
        // Level 3 is expected at Level_start_point[2], so the start points are numbered from zero.
        Level(3);
        Transform bus = Find("Bus").transform;
        // Assert.Equal compares these structs field by field with no tolerance, so the bus must
        // sit exactly on the point.
        Assert.Equal(Find("Level_start_point[2]").transform.position, bus.position);
        Assert.Equal(Find("Level_start_point[2]").transform.rotation, bus.rotation);
        Assert.Same(bus, Find<RCC_Camera>("RCC_Camera").playerCar);
        // n == 3 holds for Level3 alone, so that group must be active and the other seven
        // inactive.
        for (int n = 1; n <= 8; n++)
            Assert.Equal(n == 3, Find("Level" + n).activeSelf);

        Text message = Find<Text>("messageText");
        // The objective is typed out: 0.08 seconds in, one character is shown and the typing sound
        // has played once, and a second later the whole text is there.
        Wait(0.08f);
        Assert.Equal(1, message.text.Length);
        Assert.Equal(1, Printed("sound: typeWriter"));
        Wait(1);
        Assert.Equal("把孩子送到不同的校园", message.text);

        // Message_ok starts the back animation at once but hides the box and the start mask only
        // about a second later: the box is still shown at 0.96 s and gone by 1.02 s.
        Script<LevelManage>().Message_ok();
        Assert.Equal(1, Printed("animation: BackAnim on Message_Back"));
        Wait(0.96f);
        Assert.True(Find("Message_box").activeSelf);
        Wait(0.06f);
        Assert.False(Find("Message_box").activeSelf);
        Assert.False(Find("Level_strt_UIMask").activeSelf);
    }

    [Fact]
    public void EachLevelsRouteCompletesItOnce()
    {
        for (int n = 1; n <= 8; n++)
        {
            Level(n);
            // Level 2 is a replay, with five levels open already.
            if (n > 1)
                PlayerPrefs.SetInt("UnlockLevels", n == 2 ? 5 : n);
            // Routes is zero-based, so level n reads entry n - 1, the triggers in the order the
            // bus must reach them.
            foreach (string trigger in Scenes.Routes[n - 1])
            {
                Enter(trigger);
                // UntilReleased runs at most 3000 frames, ending early once the bus is no longer
                // kinematic or the level completes.
                UntilReleased();
            }
            // The bus stays in the last trigger: the level must still complete only once.
            Wait(4);
            Assert.True(Find("Level_Complete_Dialogbox").activeSelf, "level " + n);
            // Printed counts from the load, so 1 proves the completion sound played once despite
            // four seconds spent in the final trigger.
            Assert.Equal(1, Printed("sound: LevelCompleteSound"));
            // Finishing level n with n open gives n + 1 (level 4: 4 becomes 5); level 1 starts
            // with nothing saved and ends at 2, and replaying level 2 leaves the five already open
            // at 5.
            Assert.Equal(n == 2 ? 5 : n + 1, PlayerPrefs.GetInt("UnlockLevels"));
            // Completion must leave the timer's timebar flag set, as Pause does; Resume clears it.
            Assert.True(Script<Image_Timer>().timebar);
            // The children who waited at the stops have boarded.
            Assert.All(Engine.Objects.Where(go => go.name.EndsWith("_Hide_Person") && go.transform.parent == Find("Level" + n).transform),
                go => Assert.False(go.activeSelf, go.name));
        }
    }

    [Fact]
    public void APickUpHoldsTheBusWhileTheChildrenBoard()
    {
        Level(1);
        Enter("Level1_Stop1");
        // The stop acts within Enter, before any frame runs: the bus is made kinematic and the
        // driving UI hidden.
        Assert.True(Find<Rigidbody>("Bus").isKinematic);
        Assert.True(Find("UI_Hide").activeSelf);
        // One fade as the level starts, one at the stop.
        Assert.Equal(2, Printed("animation: FadeIn on Fadein"));
        Assert.False(Find("L1_FirstStop_Hide_Person").activeSelf);
        Assert.True(Find("L1_Bus_stop[1]").activeSelf);

        // One frame later the view moves inside the bus and the doors open.
        Frames(1);
        Assert.True(Find("Internal_camera").activeSelf);
        Assert.False(Find("RCC_Camera").activeSelf);
        Assert.Equal(1, Printed("animation: DoorAnim on Doors"));
        Assert.True(Find("L1_FirstStop_Bus_child").transform.GetChild(2).GetComponent<Animator>().GetBool("ToWalk"));
        Image bar = Find<Image>("img");
        Frames(499);
        // Precision 2 rounds both values to two decimals, so 0.495 to 0.505 passes: 500 frames
        // after the stop (1 + 499) the boarding bar stands at half, and 1001 frames empty it.
        Assert.Equal(0.5f, bar.fillAmount, 2);
        Frames(501);
        Assert.Equal(0, bar.fillAmount);
        Assert.Equal(1, Printed("animation: Door_Close_Anim on Doors"));
        Assert.True(Find("L1_Sit_Person").activeSelf);
        Assert.False(Find("L1_FirstStop_Bus_child").activeSelf);

        // The bus is held about three seconds more: still kinematic at 2.96 s and free by 3.02 s,
        // when the stop trigger is off and the city camera and UI are back.
        Wait(2.96f);
        Assert.True(Find<Rigidbody>("Bus").isKinematic);
        Wait(0.06f);
        Assert.False(Find<Rigidbody>("Bus").isKinematic);
        Assert.False(Find("Level1_Stop1").activeSelf);
        Assert.True(Find("RCC_Camera").activeSelf);
        Assert.False(Find("UI_Hide").activeSelf);
    }

    [Fact]
    public void EachBarrierOpensOnce()
    {
        Level(1);
        // Each barrier must play its own Barrier[i] animation once within one frame and turn its
        // trigger off.
        for (int i = 0; i < 3; i++)
        {
            Enter("Barrier" + i);
            Frames(1);
            Assert.Equal(1, Printed("animation: BarrierAnim on Barrier[" + i + "]"));
            Assert.False(Find("Barrier" + i).activeSelf);
        }
    }

    [Fact]
    public void ThePumpFillsTheBarThenTheGaugeThenReleasesTheBus()
    {
        // Each run goes through the route up to the first trigger ending in _Refill, leaving k at
        // that trigger's index.
        foreach (int n in new[] { 4, 6, 8 })
        {
            Level(n);
            string[] route = Scenes.Routes[n - 1];
            int k = 0;
            for (; !route[k].EndsWith("_Refill"); k++)
            {
                Enter(route[k]);
                UntilReleased();
            }
            Enter(route[k]);
            Image pump = Find<Image>("Petrol_fill_image"), gauge = Find<Image>("Fuel_Filler");
            Assert.True(Find<Rigidbody>("Bus").isKinematic, route[k]);
            Assert.True(pump.gameObject.activeSelf);
            // The pump's marker is numbered k + 1, one past the refill trigger's zero-based place
            // in the route.
            Assert.True(Find("L" + n + "_Bus_Stop[" + (k + 1) + "]").activeSelf);
            Frames(2);
            // The gauge is read once the pump has started and must not move for the next 100
            // frames, so the tank neither drains nor fills at the pump.
            float held = gauge.fillAmount;
            Assert.Equal(0.002f, pump.fillAmount, 5);
            Frames(100);
            Assert.Equal(held, gauge.fillAmount);

            // Full on the step that releases the bus; driving drains it from that frame's Update on.
            UntilReleased();
            Assert.Equal(1 - 0.00005f, gauge.fillAmount, 5);
            Assert.False(Find(route[k]).activeSelf);
            Assert.False(pump.gameObject.activeSelf);
            Frames(10);
            // Ten more frames make eleven drain steps in all: 1 - 11 × 0.00005 = 0.99945.
            Assert.Equal(1 - 11 * 0.00005f, gauge.fillAmount, 5);
        }
    }

    [Fact]
    public void AnEmptyTankFailsTheLevelOnce()
    {
        Level(1);
        // 0.0002 is four drain steps of 0.00005, so the tank runs dry within the five frames that
        // follow.
        Find<Image>("Fuel_Filler").fillAmount = 0.0002f;
        Frames(5);
        Assert.True(Find("Level_Field").activeSelf);
        Assert.False(Find<AudioSource>("RCC_Camera").enabled);
        Assert.Equal(1, Printed("sound: LevelFieldSound"));
        Wait(1.9f);
        // Time stops about two seconds after the failure: it is still 1 at 1.9 s and 0 by 2.0 s,
        // with the UI then hidden.
        Assert.Equal(1, Time.timeScale);
        Wait(0.1f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("UI_Hide").activeSelf);
        Wait(1);
        // One more second with the tank still empty must not play the fail sound again.
        Assert.Equal(1, Printed("sound: LevelFieldSound"));
    }

    [Fact]
    public void PauseFreezesTheGameAndResumeGoesOn()
    {
        Level(1);
        LevelManage manage = Script<LevelManage>();
        AudioSource music = Find<AudioSource>("RCC_Camera");
        // Pause acts at once on the music, the dialog, its animation and sound, and the timer
        // flag, but it stops time only about a second later: 1 at 0.96 s, 0 by 1.02 s.
        manage.Pause();
        Assert.False(music.enabled);
        Assert.True(Find("Pause_Dialouge_Box").activeSelf);
        Assert.Equal(1, Printed("animation: ResumeDilougeAnim on Pause_Dialouge_Box"));
        Assert.Equal(1, Printed("sound: Pausesound"));
        Assert.True(Script<Image_Timer>().timebar);
        Wait(0.96f);
        Assert.Equal(1, Time.timeScale);
        Wait(0.06f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("UI_Hide").activeSelf);

        // Resume restores time and hides the dialog at once, but the music returns about a second
        // later.
        manage.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("Pause_Dialouge_Box").activeSelf);
        Assert.False(Script<Image_Timer>().timebar);
        Wait(0.96f);
        Assert.False(music.enabled);
        Wait(0.06f);
        Assert.True(music.enabled);

        // Resumed within the second: the pending freeze is called off.
        manage.Pause();
        Wait(0.5f);
        manage.Resume();
        // Pause is at 0, Resume at 0.5 s and the check at 1.5 s, which is past the second at which
        // the freeze would have come.
        Wait(1);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("UI_Hide").activeSelf);
    }

    [Fact]
    public void RestartNextAndMainMenuLoadTheirScenes()
    {
        Level(3);
        LevelManage first = Script<LevelManage>();
        // The manager found two frames later is a new instance, so the scene was rebuilt, and
        // LevelNo, still 3, brings Level3 back.
        first.Restart();
        Frames(2);
        Assert.NotSame(first, Script<LevelManage>());
        Assert.True(Find("Level3").activeSelf);

        Script<LevelManage>().Next();
        Frames(2);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelNo"));
        Assert.True(Find("Level4").activeSelf);

        // After the last level Next wraps around: 8 gives 1, not 9.
        PlayerPrefs.SetInt("LevelNo", 8);
        Script<LevelManage>().Next();
        Frames(2);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.True(Find("Level1").activeSelf);

        Script<LevelManage>().MainMenu();
        Frames(1);
        Assert.Equal("Main_Menu", Scene);
    }

    [Fact]
    public void SoundButtonsTurnTheCameraMusicAndSoundTheHorn()
    {
        Level(1);
        SoundManager sound = Script<SoundManager>();
        // soundoff and soundon switch the city camera's AudioSource off and on, and hornsounds
        // plays the horn sound on Horn once.
        sound.soundoff();
        Assert.False(Find<AudioSource>("RCC_Camera").enabled);
        sound.soundon();
        Assert.True(Find<AudioSource>("RCC_Camera").enabled);
        sound.hornsounds();
        Assert.Equal(1, Printed("sound: hornsound on Horn"));
    }
}
