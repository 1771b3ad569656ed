// One test a job, through the example's levels, then the rules the jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts with Levels.Load, which empties the one static scene; since scene, Input and
/// Cursor are shared, tests run one at a time.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Runs the nearest whole number of frames to the given seconds; under half a frame runs none.
    /// </summary>
    static void Run(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Program.Frame); i > 0; i--)
            PlayerLoop.Frame(Program.Frame);
    }

    /// <summary>
    /// Unlike GameObject.Find, this also returns inactive objects, so Shown can test hidden ones;
    /// it throws if no object has the name.
    /// </summary>
    static GameObject Find(string name) => PlayerLoop.objects.First(o => o.name == name);

    /// <summary>
    /// Delivers the message directly in place of physics or a click, then runs one frame so a level
    /// load it requests takes effect.
    /// </summary>
    static void Send(string name, string message)
    {
        Find(name).SendMessage(message);
        PlayerLoop.Frame(Program.Frame);
    }

    /// <summary>
    /// PlayerLoop.Mouse turns a change in held into a one-frame down or up edge that this frame's
    /// Update sees.
    /// </summary>
    static void Mouse(float x, float y, bool held)
    {
        PlayerLoop.Mouse(x, y, held);
        PlayerLoop.Frame(Program.Frame);
    }

    static bool Shown(string name) => Find(name).activeSelf;
    static bool Flag(string name, string flag) => Find(name).GetComponent<Animator>().GetBool(flag);

    [Fact]
    public void IntroShowsEachTextInTurnThenLoadsLevel1()
    {
        Levels.Load("intro");
        Run(1);
        Assert.True(Shown("txt1"));
        // Each step checks that exactly one txt object is active: txt2 after 1.5 s more, then one
        // every 3 s to txt11, txt12 after 4 s, and level 1 within 3.1 s.
        for (int i = 2; i <= 11; i++)
        {
            Run(i == 2 ? 1.5f : 3);
            Assert.Equal(new[] { "txt" + i }, PlayerLoop.objects.Where(o => o.activeSelf && o.name.StartsWith("txt")).Select(o => o.name));
        }
        Run(4);
        Assert.True(Shown("txt12"));
        Assert.Equal("intro", Application.loadedLevelName);
        Run(3.1f);
        Assert.Equal("1", Application.loadedLevelName);
    }

    [Fact]
    public void IntroWithIs2LoadsLevel4()
    {
        Levels.Load("intro");
        var text = Find("Intro").GetComponent<intro>();
        // Changed before the first frame, so the intro ends in level 4 instead of level 1.
        text.is1 = false;
        text.is2 = true;
        Run(36.1f);
        Assert.Equal("4", Application.loadedLevelName);
    }

    [Fact]
    public void GameTimeLoadsGameOverAfter120Seconds()
    {
        Levels.Load("1");
        Run(119.9f);
        Assert.Equal("1", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("gameOver", Application.loadedLevelName);
    }

    [Fact]
    public void BellsShowTheBellUntilLeft()
    {
        Levels.Load("1");
        Send("Bells", "OnTriggerEnter");
        Assert.True(Shown("Bell"));
        Send("Bells", "OnTriggerExit");
        Assert.False(Shown("Bell"));
    }

    [Theory]
    [InlineData("Pit", "gameOver")]
    [InlineData("Maze", "maze")]
    public void PitAndMazeLoadTheirLevels(string zone, string level)
    {
        Levels.Load("4");
        Send(zone, "OnTriggerEnter");
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Fact]
    public void VoiceIsShownWhileInsideTheZone()
    {
        Levels.Load("1");
        Send("Voice", "OnTriggerEnter");
        Assert.True(Shown("VoiceSound"));
        Send("Voice", "OnTriggerExit");
        Assert.False(Shown("VoiceSound"));
    }

    [Fact]
    public void LockAreaShowsThePromptAndStayingLoadsTheLockPick()
    {
        Levels.Load("1");
        Send("LockArea", "OnTriggerEnter");
        Assert.True(Shown("Prompt"));
        // Stay then exit loads nothing within 2.1 s, while a stay alone loads lockPickV2 between
        // 1.9 and 2.1 s later.
        Send("LockArea", "OnTriggerStay");
        Send("LockArea", "OnTriggerExit");
        Assert.False(Shown("Prompt"));
        Run(2.1f);
        Assert.Equal("1", Application.loadedLevelName);
        Send("LockArea", "OnTriggerStay");
        Run(1.9f);
        Assert.Equal("1", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("lockPickV2", Application.loadedLevelName);
    }

    [Fact]
    public void LightningFlashesForHalfASecondAfterEachPause()
    {
        Levels.Load("1");
        var on = Enumerable.Range(1, 1250).Select(frame => { PlayerLoop.Frame(Program.Frame); return Shown("Flash"); }).ToList();
        // A start is a shown frame after a hidden one; the first comes 4.9 to 10.1 s in, the next
        // 5.4 to 10.6 s later, and each of the first two lasts 0.4 to 0.6 s.
        var starts = Enumerable.Range(1, on.Count - 1).Where(i => on[i] && !on[i - 1]).ToList();
        Assert.InRange(starts[0] * Program.Frame, 4.9f, 10.1f);
        Assert.InRange((starts[1] - starts[0]) * Program.Frame, 5.4f, 10.6f);
        foreach (var start in starts.Take(2))
            Assert.InRange(on.Skip(start).TakeWhile(shown => shown).Count() * Program.Frame, 0.4f, 0.6f);
    }

    [Fact]
    public void DragMovesTheColliderUnderThePointerOnly()
    {
        Levels.Load("1");
        // A press at (0, 0) is 3 from the box at (3, 2), so the raycast misses and moving to (5,
        // 5) leaves the box in place.
        Mouse(0, 0, true);
        Mouse(5, 5, true);
        Mouse(5, 5, false);
        Assert.Equal("(3, 2, 0)", Find("Box").transform.position.ToString());
        // A press at (3.5, 2.5) lies 0.5 off on each axis, on the box's edge, so it hits; the
        // pointer moves by (3, -4) and the box follows to (6, -2).
        Mouse(3.5f, 2.5f, true);
        Mouse(6.5f, -1.5f, true);
        Mouse(6.5f, -1.5f, false);
        Mouse(0, 0, false);
        Assert.Equal("(6, -2, 0)", Find("Box").transform.position.ToString());
    }

    [Fact]
    public void ClickingTheDoorShowsTheLockPick()
    {
        Levels.Load("1");
        Send("Door", "OnMouseDown");
        Assert.True(Shown("LockPick"));
    }

    [Fact]
    public void CursorShowsWhenTheLevelStarts()
    {
        Levels.Load("1");
        // Hidden after the load and before the first frame, so only that frame can turn it on.
        Cursor.visible = false;
        PlayerLoop.Frame(Program.Frame);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void PlayMovieLogsMovie()
    {
        Levels.Load("3");
        var log = new StringWriter();
        var console = Console.Out;
        // The stub's Debug.Log writes to Console, so swapping Console.Out captures it; it is
        // restored before the assert.
        Console.SetOut(log);
        Send("Movie", "playMovie");
        Console.SetOut(console);
        Assert.Equal("movie", log.ToString().Trim());
    }

    /// <summary>
    /// Bolt i keeps its drawn number in field value i of its own triggerValue.
    /// </summary>
    static int Value(int bolt) =>
        (int)typeof(triggerValue).GetField("value" + bolt).GetValue(Find("Bolt" + bolt).GetComponent<triggerValue>());

    /// <summary>Builds the lock pick and returns its bolts in the order of their drawn values.</summary>
    static string[] LockPick()
    {
        Levels.Load("lockPickV2");
        // One frame runs the Start calls before the values are read.
        PlayerLoop.Frame(Program.Frame);
        return Enumerable.Range(0, 5).OrderBy(Value).Select(i => "Bolt" + i).ToArray();
    }

    [Fact]
    public void BoltsGetOneToFiveEachOnce()
    {
        LockPick();
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Enumerable.Range(0, 5).Select(Value).OrderBy(v => v));
    }

    [Theory]
    [InlineData(-30, -16.5f)]
    [InlineData(10, -4.5f)]
    public void DraggingMovesThePickOnXWithinItsBounds(float x, float held)
    {
        Cursor.visible = false;
        LockPick();
        Assert.True(Shown("Arrow"));
        Assert.True(Cursor.visible);
        // Pressing at (-16.3, 1) hits the Drag collider at (-16.3, 0.5); the pick follows the
        // pointer on x only, keeping y at 0.5, and the arrow hides.
        Mouse(-16.3f, 1, true);
        Mouse(-10, 4, true);
        Assert.Equal("(-10, 0.5, 0)", Find("Drag").transform.position.ToString());
        Assert.False(Shown("Arrow"));
        // x is held within bounds: -30 stops at -16.5 and 10 at -4.5.
        Mouse(x, 4, true);
        Mouse(x, 4, false);
        Assert.Equal($"({held}, 0.5, 0)", Find("Drag").transform.position.ToString());
    }

    [Fact]
    public void BoltsInOrderOpenTheLockAndLoadTheMovie()
    {
        var bolts = LockPick();
        // Touching each bolt twice in drawn order leaves it up, with 0.3 s between bolts.
        foreach (var bolt in bolts)
        {
            Send(bolt, "OnTriggerEnter2D");
            Send(bolt, "OnTriggerEnter2D");
            Assert.True(Flag(bolt, "isUp"));
            Run(0.3f);
        }
        // After the fifth bolt the black screen appears between the 0.6 s and 0.8 s checks, and
        // level 3 loads within 0.5 s more.
        Run(0.6f);
        Assert.False(Shown("BlackScreen"));
        Run(0.2f);
        Assert.True(Shown("BlackScreen"));
        Run(0.5f);
        Assert.Equal("3", Application.loadedLevelName);
    }

    [Fact]
    public void AWrongBoltCountsAMissAndMoreThanThreeDropEveryBolt()
    {
        var bolts = LockPick();
        var check = Find("Check").GetComponent<triggerCheck>();
        // bolts[0] is right; bolts[2] skips bolts[1], so it stays down and counts one miss; three
        // more wrong touches drop every bolt and clear the progress flags.
        Send(bolts[0], "OnTriggerEnter2D");
        Run(0.3f);
        Send(bolts[2], "OnTriggerEnter2D");
        Assert.False(Flag(bolts[2], "isUp"));
        Assert.Equal(1, check.pickMiss);
        for (int i = 0; i < 3; i++)
            Send(bolts[3], "OnTriggerEnter2D");
        Assert.All(bolts, bolt => Assert.True(Flag(bolt, "isDown")));
        Assert.False(check.zeroBolt || check.firstBolt || check.secondBolt || check.thirdBolt || check.fourthBolt);
        // After the drop, bolts[1] is no longer next, and touching bolts[0] sets pickMiss back to
        // 0 and clears isDown on all bolts.
        Send(bolts[1], "OnTriggerEnter2D");
        Assert.False(Flag(bolts[1], "isUp"));
        Send(bolts[0], "OnTriggerEnter2D");
        Assert.Equal(0, check.pickMiss);
        Assert.All(bolts, bolt => Assert.False(Flag(bolt, "isDown")));
    }

    [Fact]
    public void SixMissesBreakThePickOnTheNextTouch()
    {
        var bolts = LockPick();
        // Six wrong touches leave the pick whole; the seventh breaks it, using one of three picks,
        // and after 2 s the pick and dragging return.
        for (int i = 0; i < 6; i++)
            Send(bolts[1], "OnTriggerEnter2D");
        Assert.True(Shown("LockPick"));
        Send(bolts[1], "OnTriggerEnter2D");
        Assert.Equal(2, Find("Check").GetComponent<triggerCheck>().lockpickCount);
        Assert.False(Shown("LockPick"));
        Assert.True(Shown("BrokenLockPick"));
        Assert.False(Find("Drag").GetComponent<Dragging>().enabled);
        Run(2);
        Assert.True(Shown("LockPick"));
        Assert.False(Shown("BrokenLockPick"));
        Assert.True(Find("Drag").GetComponent<Dragging>().enabled);
    }

    [Fact]
    public void BreakingTheLastPickEndsTheGame()
    {
        var bolts = LockPick();
        // With one pick left, breaking it loads gameOver within the next frames.
        Find("Check").GetComponent<triggerCheck>().lockpickCount = 1;
        for (int i = 0; i < 7; i++)
            Send(bolts[1], "OnTriggerEnter2D");
        Run(0.04f);
        Assert.Equal("gameOver", Application.loadedLevelName);
    }

    [Fact]
    public void SliderStartsEmptyAndSlidesWhileTriggered()
    {
        LockPick();
        Assert.True(Flag("Slider", "isEmpty"));
        Send("Slider", "OnTriggerEnter2D");
        Assert.True(Flag("Slider", "isSlide"));
        Assert.False(Flag("Slider", "isEmpty"));
        Send("Slider", "OnTriggerExit2D");
        Assert.True(Flag("Slider", "isEmpty"));
        Assert.False(Flag("Slider", "isSlide"));
    }
}
