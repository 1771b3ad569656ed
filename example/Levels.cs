// The host's part: builds each level's objects and wires their fields as its scene would.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each level's scene in code, as a scene file would. Load hands Build to the player loop,
/// which empties the scene, then calls it with the level name, and later level loads reuse that
/// delegate. Build matches intro, 1 or 4, lockPickV2 and 3, creating objects, adding game
/// components and filling their public fields, some by name through Set. Any other name leaves the
/// scene empty.
/// </summary>
public static class Levels
{
    /// <summary>Empties the scene and builds the named level; levels with no scene here load as empty.</summary>
    public static void Load(string level)
    {
        // Set first because PlayerLoop.Load clears the scene before calling build, and each new
        // GameObject adds itself to that emptied list.
        PlayerLoop.build = Build;
        PlayerLoop.Load(level);
    }

    static void Build(string level)
    {
        if (level == "intro")
        {
            var text = new GameObject("Intro").AddComponent<intro>();
            text.is1 = true;
            // Only txt1 starts active; the other eleven texts start hidden.
            for (int i = 1; i <= 12; i++)
                Set(text, "txt" + i, i == 1 ? new GameObject("txt1") : Hidden("txt" + i));
        }
        else if (level == "1" || level == "4")
        {
            new GameObject("Timer").AddComponent<gameTime>();
            var bell = Hidden("Bell");
            // The three zones share the one hidden Bell and differ only in which flag is set.
            foreach (var zone in new[] { "Bells", "Pit", "Maze" })
            {
                var trigger = new GameObject(zone).AddComponent<bellActivate>();
                Set(trigger, "is" + zone, true);
                trigger.bellActive = bell;
            }
            new GameObject("Voice").AddComponent<enableVoice>().ActiveVoice = Hidden("VoiceSound");
            var area = new GameObject("LockArea").AddComponent<enableLockPick>();
            area.isTriggerArea = true;
            area.clickable = Hidden("Prompt");
            new GameObject("Lightning").AddComponent<lightningflash>().lFlash = Hidden("Flash");
            Solid("Box", 3, 2).AddComponent<Drag>();
            Solid("Door", 8, 0).AddComponent<testEnableLockPick>().LockPick = Hidden("LockPick");
            new GameObject("Cursor").AddComponent<cursorShow>();
            AddCamera();
        }
        else if (level == "lockPickV2")
        {
            var slider = new GameObject("Slider");
            slider.AddComponent<test>().anim = slider.AddComponent<Animator>();
            var check = new GameObject("Check").AddComponent<triggerCheck>();
            check.lockpickCount = 3;
            check.slideToUnlock = slider;
            check.BlackScreen = Hidden("BlackScreen");
            var random = check.gameObject.AddComponent<randomNoValue>();
            var drag = Solid("Drag", -16.3f, 0.5f);
            drag.AddComponent<Dragging>().instructionArrow = Hidden("Arrow");
            var pick = new GameObject("LockPick");
            var broken = Hidden("BrokenLockPick");
            // Every bolt gets all five Animators as anim0 to anim4 and its own flag b0 to b4, and
            // randomNoValue gets the bolts as v0 to v4.
            var anims = Enumerable.Range(0, 5).Select(i => new GameObject("Bolt" + i).AddComponent<Animator>()).ToArray();
            for (int i = 0; i < 5; i++)
            {
                var bolt = anims[i].gameObject.AddComponent<triggerValue>();
                Set(bolt, "b" + i, true);
                for (int j = 0; j < 5; j++)
                    Set(bolt, "anim" + j, anims[j]);
                bolt.LockPickObject = pick;
                bolt.BrokenLockPickObject = broken;
                bolt.dragObject = drag;
                Set(random, "v" + i, bolt);
            }
            AddCamera();
        }
        else if (level == "3")
        {
            var movie = new GameObject("Movie");
            movie.AddComponent<moviePlayScript>();
            movie.AddComponent<VideoController>();
        }
    }

    /// <summary>Sets a public field by name, as a scene file does.</summary>
    static void Set(object behaviour, string field, object value) =>
        behaviour.GetType().GetField(field).SetValue(behaviour, value);

    /// <summary>
    /// Inactive objects are skipped by GameObject.Find, the raycast and the player loop until
    /// something activates them.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// The collider keeps its default size of 1, centred on (x, y, 0).
    /// </summary>
    static GameObject Solid(string name, float x, float y)
    {
        var solid = new GameObject(name) { transform = { position = new Vector3(x, y, 0) } };
        solid.AddComponent<Collider>();
        return solid;
    }

    /// <summary>
    /// At z -10 the camera turns pointer (x, y) into a ray from (x, y, -10), which hits a collider
    /// at z 0 lying within half its size on x and y.
    /// </summary>
    static void AddCamera() =>
        new GameObject("Camera") { transform = { position = new Vector3(0, 0, -10) } }.AddComponent<Camera>();
}
