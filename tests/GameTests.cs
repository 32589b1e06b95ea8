// The jobs that the six scripts offer, played through the example's scene. The stand-in's state is
// static, so all tests stay in this one class, which xunit runs one test after another.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xunit builds a new instance for each test, so each test gets its own Scene; GameObject.Find
/// returns the newest object of a name, so lookups reach this scene's objects and not an earlier
/// test's.
/// </summary>
public class GameTests
{
    static readonly Vector3 Respawn = new Vector3(-42, 1, 18);
    // A seed for each roll of Random.Range(1, 5), by roll.
    static readonly int[] SeedFor = { 0, 1, 3, 0, 2 };

    /// <summary>
    /// The Scene constructor sends Start to every script, so each test begins from the scripts'
    /// starting state.
    /// </summary>
    readonly Scene scene = new Scene();

    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// A zero x scale counts as hidden, the same rule the example's printout uses.
    /// </summary>
    static bool Shown(string name) => Find(name).transform.localScale.x > 0;

    static string EventText(int box) => Find("Event" + box).GetComponent<Text>().text;

    /// <summary>
    /// Seeds the generator so the box's roll is known, then touches the box with f down on that
    /// frame; the trigger messages arrive before Update within the frame.
    /// </summary>
    void Open(int box, int roll)
    {
        UnityEngine.Random.InitState(SeedFor[roll]);
        scene.Frame(1f / 60, "Mystery_box_" + box, "f");
    }

    [Fact]
    public void GuideLineShowsForTwoSecondsTwicePerRun()
    {
        LineRenderer line = Find("Cheat_line").GetComponent<LineRenderer>();
        Assert.False(line.enabled);
        // Time runs from here: 1/60 + 60/60 + 1/60 + 66/60 seconds is about 2.13 s by the first
        // check.
        scene.Frame(1f / 60, null, "c");
        Assert.True(line.enabled);
        scene.Wait(1);
        scene.Frame(1f / 60, null, "c"); // while shown: uses nothing
        scene.Wait(1.1f);
        Assert.False(line.enabled);
        // Second use; Wait(2.1f) is 126 frames, then a third press leaves the line off.
        scene.Frame(1f / 60, null, "c");
        Assert.True(line.enabled);
        scene.Wait(2.1f);
        scene.Frame(1f / 60, null, "c");
        Assert.False(line.enabled);
    }

    [Fact]
    public void EachBoxShowsItsRollOnItsOwnTextAndMovesAway()
    {
        // Pressing f while touching no box leaves every text empty.
        scene.Frame(1f / 60, null, "f");
        for (int box = 1; box <= 6; box++)
        {
            Assert.Equal("", EventText(box));
        }
        for (int box = 1; box <= 6; box++)
        {
            Open(box, 2);
            Assert.StartsWith("It is said", EventText(box));
            // Box 3, for example, ends at (0, -200, 10).
            Assert.Equal(new Vector3(0, -200, 5 * (box - 1)), Find("Mystery_box_" + box).transform.position);
        }
        // 606 frames later each text holds a single space rather than nothing.
        scene.Wait(10.1f);
        for (int box = 1; box <= 6; box++)
        {
            Assert.Equal(" ", EventText(box));
        }
    }

    [Fact]
    public void SlowEventMovesAtHalfSpeedForTenSeconds()
    {
        UnityEngine.Random.InitState(SeedFor[1]);
        scene.Frame(1f / 60, "Mystery_box_1", "f", "d");
        // With d down, the axis is 1, so one 1/60 s frame moves x by 0.5/60.
        Assert.Equal(-32f + 0.5f / 60, scene.player.transform.position.x, 4);
        // With the first frame this loop makes 610 frames, about 10.17 s; at i == 299 that is 300
        // frames, 5 s, so 2.5 units.
        for (int i = 1; i < 610; i++)
        {
            scene.Frame(1f / 60, null, "d");
            if (i == 299)
            {
                Assert.Equal(-32f + 2.5f, scene.player.transform.position.x, 2);
            }
        }
        Assert.Equal(-32f + 5f, scene.player.transform.position.x, 1);
    }

    [Fact]
    public void GuideLineEventLastsTenSeconds()
    {
        LineRenderer line = Find("Cheat_line2").GetComponent<LineRenderer>();
        Assert.False(line.enabled);
        Open(2, 2);
        // 594 frames, then 12 more cross ten seconds.
        scene.Wait(9.9f);
        Assert.True(line.enabled);
        scene.Wait(0.2f);
        Assert.False(line.enabled);
    }

    [Fact]
    public void AbyssEventSendsThePlayerBackAfterTenSeconds()
    {
        Open(3, 3);
        scene.Wait(9.9f);
        Assert.Equal(new Vector3(-11.5f, 0.5f, 5.5f), scene.player.transform.position);
        scene.Wait(0.2f);
        Assert.Equal(Respawn, scene.player.transform.position);
    }

    [Fact]
    public void BombEventPlantsTheDynamite()
    {
        Assert.False(Shown("Dynamite"));
        Open(4, 4);
        Assert.True(Find("PlantBomb").GetComponent<AudioSource>().isPlaying);
        Assert.True(Shown("Dynamite"));
    }

    [Fact]
    public void SharedTimerEndsOnlyTheFirstActiveEvent()
    {
        // Roll 3 on box 1 keeps the player there until about ten seconds, but a second event
        // starts five seconds in.
        Open(1, 3);
        scene.Wait(5);
        Open(2, 2);
        scene.Wait(5.1f);
        // About 10.1 s after the first box, the guide line is off while the player still stands at
        // box 2.
        Assert.False(Find("Cheat_line2").GetComponent<LineRenderer>().enabled);
        Assert.Equal(new Vector3(47f, 0.5f, 11f), scene.player.transform.position);
        scene.Wait(10);
        Assert.Equal(Respawn, scene.player.transform.position);
    }

    [Fact]
    public void TouchingTheBombSendsThePlayerBackThreeSecondsLater()
    {
        Open(4, 4);
        // Touching with no key down.
        scene.Frame(1f / 60, "Dynamite");
        Assert.True(Find("BombSound").GetComponent<AudioSource>().isPlaying);
        Assert.False(Shown("Dynamite"));
        scene.Wait(2.9f);
        Assert.Equal(new Vector3(20, 0, 0), scene.player.transform.position);
        scene.Wait(0.2f);
        Assert.Equal(Respawn, scene.player.transform.position);
    }

    [Fact]
    public void TrapSendsThePlayerBack()
    {
        scene.Frame(1f / 60, "Trap");
        Assert.True(Find("Nope").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(Respawn, scene.player.transform.position);
    }

    [Fact]
    public void AnythingEnteringTheZoneDropsTheBall()
    {
        Assert.False(Find("Ball").GetComponent<Rigidbody>().useGravity);
        scene.Frame(1f / 60, "BallZone");
        Assert.True(Find("Ball").GetComponent<Rigidbody>().useGravity);
    }

    [Fact]
    public void EndingPlaysThenPResetsTheGame()
    {
        scene.Frame(1f / 60, "BallZone");
        scene.Frame(1f / 60, null, "p"); // before the ending: nothing
        Assert.Equal(new Vector3(0, 0, 40), scene.player.transform.position);
        // Moves box 1 away, so the reset can be seen putting it back at its starting spot.
        Open(1, 1);
        // The ending starts during the trigger messages, yet p on this frame does not reset.
        scene.Frame(1f / 60, "End", "p"); // the same frame: "p" waits
        Assert.True(Find("GtaSa").GetComponent<AudioSource>().isPlaying);
        Assert.True(Shown("EndingText"));
        Assert.False(Shown("End"));
        scene.Frame(1f / 60, null, "p");
        Assert.Equal(Respawn, scene.player.transform.position);
        Assert.False(Shown("EndingText"));
        Assert.True(Shown("End"));
        Assert.Equal(new Vector3(-32f, 0.3f, 23f), Find("Mystery_box_1").transform.position);
    }

    [Fact]
    public void RRestartsAndEscapeQuits()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        // The touch moves the player to the zone first, so the respawn check shows that r acted.
        scene.Frame(1f / 60, "BallZone", "r");
        Assert.Equal(Respawn, scene.player.transform.position);
        Assert.False(quit);
        scene.Frame(1f / 60, null, "escape");
        // quitting is static, so the handler is removed before later tests run.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
