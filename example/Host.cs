/*
 * Drives the game from typed text commands instead of an engine. The constructor registers the
 * scene builders, wires prefab buttons, clears the aim and boots the engine loop. Each command
 * goes through Execute, which turns a line into an action on a scene object found by its path and
 * reports how many frames the command takes. Do steps those frames at once, while Run paces frames
 * to the wall clock and takes lines from a reader thread. Find and Show both walk the active scene
 * through Active and name objects by the slash-joined path from PathOf.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part: registers the scenes, boots the menu scene, runs frames and takes the
/// typed commands a player would give: click, press/release, key, slide, aim, send, wait, show,
/// quit.
/// </summary>
public class Host
{
    /// <summary>
    /// Printed when Run starts and after an unknown command, so it should list the same words as
    /// the cases in Execute.
    /// </summary>
    public const string Commands = "click NAME | press NAME | release NAME | key Escape | slide NAME VALUE | aim PATH|none"
        + " | send OBJECT METHOD [ARG] | wait SECONDS | show | quit";

    public static void RegisterScenes()
    {
        // The menu is registered under the number of SCENENAME.MENU, and the maps under indices 1
        // to 4 as "map1" to "map4", all built by MapScene.Build.
        SceneManager.Register("UI2", (int)SCENENAME.MENU, MenuScene.Build);
        for (int i = 1; i <= 4; i++)
            SceneManager.Register("map" + i, i, MapScene.Build);
        // The lambdas read the static script instances when a button fires, not now, so those
        // instances need not exist yet.
        Widgets.WirePrefab("UIPrefs/GetMsg", () => GetMsg.getMsgScript.GetMsgBtnResponse());
        Widgets.WirePrefab("UIPrefs/WpRecommend", () => WpRecommend.wpRecommendScript.WpRecommendBtnResponse());
    }

    public Host()
    {
        // Scenes are registered before EngineLoop.Boot, and the aimed object is cleared so an aim
        // left in the static field does not carry into this run.
        RegisterScenes();
        Physics.aimed = null;
        EngineLoop.Boot();
    }

    public bool Quit
    {
        // Do and Run both stop stepping frames once this turns true.
        get { return Application.quitRequested; }
    }

    /// <summary>Runs a command, then the frames it takes (one, or a wait's), and returns what it
    /// prints.</summary>
    public string Do(string line)
    {
        // If FrameTime were 0.02 s, "wait 0.5" would set frames to 25, and all 25 are stepped here
        // before the output is returned.
        string output = Execute(line, out int frames);
        // Checking Quit in the loop lets a quit end a wait early.
        for (int i = 0; i < frames && !Quit; i++)
            EngineLoop.Step();
        return output;
    }

    /// <summary>Frames at a steady rate, taking a command whenever no wait is running.</summary>
    public void Run(TextReader input, TextWriter output)
    {
        // A background thread reads the input into a blocking queue, so the frame loop never
        // blocks on input. When the input ends, "quit" is queued so the game stops, and
        // IsBackground keeps the reader from holding the process open.
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = input.ReadLine()) != null)
                lines.Add(line);
            lines.Add("quit");
        }) { IsBackground = true }.Start();
        output.WriteLine("Commands: " + Commands);
        // Frames still owed to the last command; while this is above zero, no new line is taken,
        // so lines typed during a wait run after it.
        int waiting = 0;
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (long frame = 0; !Quit; frame++)
        {
            if (waiting > 0)
                waiting--;
            else if (lines.TryTake(out string line))
            {
                output.Write(Execute(line, out int frames));
                // The frame stepped just below is the command's first frame, hence frames - 1.
                waiting = frames - 1;
            }
            EngineLoop.Step();
            // Frame n is due at n * FrameTime seconds. With FrameTime 0.02, frame 50 is due at
            // 1000 ms; if the clock reads 980 ms, the loop sleeps 20 ms. When behind, it does not
            // sleep, and frames run back to back until they catch up.
            int ahead = (int)(frame * EngineLoop.FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0)
                Thread.Sleep(ahead);
        }
    }

    string Execute(string line, out int frames)
    {
        // Every command takes one frame unless it is a valid wait, including blank lines and
        // commands that fail with a message.
        frames = 1;
        // Only the second word is taken as the object path, so a name containing a space cannot be
        // given.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return "";
        string arg = words.Length > 1 ? words[1] : null;
        GameObject target;
        switch (words[0])
        {
            case "click":
                // Only objects carrying BtnClick count, and of several matches the last in
                // Active's order is used.
                if ((target = Find(arg, go => go.GetComponent<BtnClick>() != null)) == null)
                    return "No button '" + arg + "' on the screen.\n";
                target.SendMessage("OnClick");
                return "";
            case "press":
            case "release":
                if ((target = Find(arg, go => go.GetComponent<FireBtnClick>() != null)) == null)
                    return "No held button '" + arg + "' on the screen.\n";
                // Press sends true and release sends false. Only objects with FireBtnClick count,
                // so a held button stays down until its release.
                target.SendMessage("OnPress", words[0] == "press");
                return "";
            case "key":
                // The key is parsed as a KeyCode enum name, case-sensitively; a missing argument
                // fails the parse.
                if (!Enum.TryParse(arg, out KeyCode key))
                    return "Unknown key '" + arg + "'.\n";
                Input.PressKey(key);
                return "";
            case "slide":
                UISlider slider = Find(arg, go => go.GetComponent<UISlider>() != null)?.GetComponent<UISlider>();
                // All three checks give the same usage message: no slider found, no value word, or
                // a value that is not an invariant-culture number.
                if (slider == null || words.Length < 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                    return "Usage: slide NAME VALUE, with a slider on the screen.\n";
                // The value is clamped into 0..1, so "slide Sensitivity 1.5" sets 1. The onChange
                // delegates are then run by hand, as a drag would run them.
                slider.value = Mathf.Clamp01(value);
                EventDelegate.Execute(slider.onChange);
                return "";
            case "aim":
                // Any object may be aimed at. A failed lookup also sets the aim to null, so it
                // clears the previous aim as well as printing the message.
                Physics.aimed = arg == "none" ? null : Find(arg, go => true);
                return Physics.aimed == null && arg != "none" ? "Nothing called '" + arg + "' to aim at.\n" : "";
            case "send":
                if (words.Length < 3 || (target = Find(arg, go => true)) == null)
                    return "Usage: send OBJECT METHOD [ARG], with the object in the scene.\n";
                // The fourth word, when present, is typed by Parse before it is sent with the
                // message named by the third word.
                target.SendMessage(words[2], words.Length > 3 ? Parse(words[3]) : null);
                return "";
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
                    return "Usage: wait SECONDS\n";
                // Seconds are rounded to a whole number of frames, at least one. With FrameTime
                // 0.02, "wait 0" gives 1 frame and "wait 1" gives 50.
                frames = Math.Max(1, (int)Math.Round(seconds / EngineLoop.FrameTime));
                return "";
            case "show":
                return Show();
            case "quit":
                Application.Quit();
                return "";
            default:
                return "Unknown command '" + words[0] + "'. Commands: " + Commands + "\n";
        }
    }

    static object Parse(string word)
    {
        // The order decides the type: "true" becomes a bool, "3" an int rather than a float, "1.5"
        // a float, and anything else stays a string.
        if (bool.TryParse(word, out bool b))
            return b;
        if (int.TryParse(word, out int i))
            return i;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
            return f;
        return word;
    }

    static IEnumerable<GameObject> Active()
    {
        // Yields the objects under each root of the active scene. Its order sets which match Find
        // takes as last, and the order of Show's lines.
        return SceneManager.GetActiveScene().GetRootGameObjects()
            .SelectMany(root => root.GetComponentsInChildren<Transform>()).Select(t => t.gameObject);
    }

    static string PathOf(GameObject go)
    {
        Transform parent = go.transform.parent;
        // Built by recursion up to the root, for example "UI Root/PlayUI/HUD/FireBtn".
        return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
    }

    /// <summary>The active object whose path ends with the given path; of several, the one drawn
    /// last, which is on top.</summary>
    public static GameObject Find(string path, Func<GameObject, bool> kind)
    {
        if (path == null)
            return null;
        // Putting "/" before both strings makes the suffix match whole names. "Close" matches
        // ".../GrenadeShop/Close", but "lose" does not, since "/lose" is not a suffix.
        return Active().Where(go => kind(go) && ("/" + PathOf(go)).EndsWith("/" + path)).LastOrDefault();
    }

    /// <summary>The game state, the coins, and every widget on the screen.</summary>
    public static string Show()
    {
        var text = new StringBuilder();
        // The first line sums up the scene. Coins and camera are added only when a player and a
        // main camera exist.
        text.Append("scene " + SceneManager.GetActiveScene().name + ", state " + GameR.gameState);
        if (PlayerRManager.player != null)
            text.Append(", coins " + PlayerRManager.player.coins);
        if (Camera.main != null)
            text.Append(", camera fov " + Camera.main.fieldOfView.ToString("0.0", CultureInfo.InvariantCulture));
        if (EasyMobile.Advertising.IsShowingBanner)
            text.Append(", ad banner shown");
        text.Append("\n");
        foreach (GameObject go in Active())
        {
            var parts = new List<string>();
            if (go.GetComponent<UILabel>() is UILabel label)
                parts.Add("\"" + label.text + "\"" + (label.color != Color.white ? " " + label.color : ""));
            if (go.GetComponent<UISprite>() is UISprite sprite)
                parts.Add("sprite" + (sprite.spriteName != "" ? " " + sprite.spriteName : "") + (sprite.color != Color.white ? " " + sprite.color : "")
                    + (sprite.fillAmount < 1 ? " fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : ""));
            if (go.GetComponent<UISlider>() is UISlider slider)
                parts.Add("slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
            if (go.GetComponent<BtnClick>() != null || go.GetComponent<FireBtnClick>() != null)
                parts.Add("button");
            if (go.GetComponent<Animation>() is Animation anim)
                parts.Add("animation " + (anim.playingClip ?? "stopped"));
            if (go.GetComponent<GUITexture>() is GUITexture overlay)
                parts.Add("overlay " + overlay.texture?.GetPixel(0, 0) + " alpha " + overlay.color.a.ToString("0.00", CultureInfo.InvariantCulture));
            if (go.GetComponent<PlayerController>() is PlayerController body)
                parts.Add("height " + body.transform.position.y.ToString("0.0", CultureInfo.InvariantCulture) + (body.crouched ? ", crouched" : ""));
            if (go.GetComponent<WeaponBehavior>() != null)
                parts.Add("weapon in hand");
            // Objects with none of these parts get no line.
            if (parts.Count > 0)
                text.Append(PathOf(go) + ": " + string.Join(", ", parts) + "\n");
        }
        return text.ToString();
    }
}
