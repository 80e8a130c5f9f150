// The Unity player's part, in the engine's place: registers the placeholder prefabs, builds the
// menu and match scenes in code (Scenes.cs), runs the frames and takes typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Program
{
    /// <summary>
    /// Writer that every command reply and screen list goes to; Run sets it before anything else
    /// prints.
    /// </summary>
    static TextWriter output;
    /// <summary>
    /// Last screen list printed. Run resets it to null, and Screens() never returns null, so the
    /// first ShowScreens after a start always prints, even when the list is empty.
    /// </summary>
    static string shownScreens;

    public static void Main() => Run(Console.In, Console.Out, Environment.TickCount);

    public static void Run(TextReader input, TextWriter log, int seed)
    {
        output = log;
        shownScreens = null;
        // The seed and log go to PlayerLoop before any object or prefab is made. The prefabs are
        // then registered before scene 0 is loaded.
        PlayerLoop.Reset(seed, log);
        foreach (var team in Teams)
        {
            // Each team gets a player prefab (speed 14) and a keeper prefab (speed 30), both with
            // shoot 2. For example, RLD yields "RLD-P" and "RLD-G", which match the names
            // ScrollSnapRect builds from its team array.
            Prefab(team + "-P", 14, 2);
            Prefab(team + "-G", 30, 2);
        }
        // Stadium1 to Stadium3 are bare prefabs with no components beyond their transform.
        for (int i = 1; i <= 3; i++) PlayerLoop.AddPrefab(new GameObject("Stadium" + i));
        PlayerLoop.AddScene(0, "Menu", BuildMenu);
        PlayerLoop.AddScene(1, "Match", BuildMatch);
        PlayerLoop.Load(0);
        ShowScreens();
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Blank lines are skipped without an echo, which also guarantees that Command always
            // gets a line with at least one word.
            if (line.Trim().Length == 0) continue;
            // The trimmed command is echoed with "> " before it runs, so the output reads as a
            // transcript.
            output.WriteLine("> " + line.Trim());
            Command(line.Trim());
            ShowScreens();
        }
    }

    // Placeholder values from the code's comments: a player speed of 14 and a shoot of 2, a keeper speed of 30.
    static void Prefab(string name, float speed, float shoot)
    {
        var prefab = new GameObject(name);
        prefab.AddComponent<Animator>();
        var power = prefab.AddComponent<PlayerPower>();
        power.PlayerSpeed = speed;
        power.PlayerShoot = shoot;
        PlayerLoop.AddPrefab(prefab);
    }

    static void Command(string line)
    {
        // Run passes only trimmed, non-blank lines, so words[0] always exists and starts the line.
        // That is why rest can be cut off by its length: "click Exhibition Match" gives rest
        // "Exhibition Match", keeping the inner space that such object names need.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                if (Named(rest) is GameObject clicked) PlayerLoop.Click(clicked);
                break;
            case "hover":
                // "hover" with no name hands null to PlayerLoop.Hover, so the pointer is over
                // nothing.
                if (rest.Length == 0) PlayerLoop.Hover(null);
                else if (Named(rest) is GameObject over) PlayerLoop.Hover(over);
                break;
            case "swipe":
                // The last word is the scroll position and the words between are the object name,
                // so "swipe Team1 1" moves Team1 to its last page. With fewer than three words the
                // name is empty and is reported as unknown.
                var view = Named(words.Length > 2 ? string.Join(" ", words.Skip(1).SkipLast(1)) : "");
                // The bare view test uses Object's bool conversion, so a missing or destroyed
                // object stops the command before the ScrollRect lookup.
                if (view && view.activeInHierarchy && view.GetComponent<ScrollRect>() is ScrollRect scroll)
                    scroll.horizontalNormalizedPosition = Number(words.Last());
                break;
            case "stick":
                // This takes the first Joystick among all objects, active or not. The next line
                // then ignores it unless it is active in the hierarchy.
                var stick = PlayerLoop.Objects.Select(o => o.GetComponent<Joystick>()).FirstOrDefault(j => j != null);
                if (stick == null || !stick.gameObject.activeInHierarchy || words.Length < 3) break;
                var at = new Vector2(Number(words[1]), Number(words[2]));
                // The two numbers are in stick radii from the stick's own position, so OnDrag
                // divides the Radius back out. For example, "stick 1 0" gives stickPos (1, 0),
                // "stick 3 0" is clamped to (1, 0), and "stick 0 0" lifts the pointer, resetting
                // the stick to zero.
                var data = new PointerEventData { position = (Vector2)stick.transform.position + at * stick.Radius };
                if (at.magnitude == 0) stick.OnPointerUp(data);
                else stick.OnDrag(data);
                break;
            case "hold":
            case "release":
            case "tap":
                // "hold" calls only down, "release" only up, and "tap" both in that order. An
                // unknown name prints a line, while a known button whose target is inactive is
                // ignored silently. Either action may be null.
                if (!buttons.TryGetValue(rest, out var button)) output.WriteLine("no button named " + rest);
                else if (button.target.activeInHierarchy)
                {
                    if (words[0] != "release") button.down?.Invoke();
                    if (words[0] != "hold") button.up?.Invoke();
                }
                break;
            case "wait":
                // Seconds become frames at 60 per second, rounded. "wait 0.5" runs 30 frames and
                // "wait 0.01" runs one, while a zero, negative or unreadable number runs none.
                // Screens are checked after every frame, not only at the end.
                for (int frames = (int)Math.Round(Number(rest) * 60); frames > 0; frames--)
                {
                    PlayerLoop.Frame();
                    ShowScreens();
                }
                break;
            case "show":
                output.WriteLine("scene: " + Application.loadedLevelName);
                output.WriteLine("screens: " + Screens());
                foreach (var text in PlayerLoop.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>()).Where(t => t != null))
                    output.WriteLine($"text {text.name}: {text.text}");
                break;
            case "where":
                if (!(Named(rest) is GameObject o)) break;
                var t = o.transform;
                var audio = o.GetComponent<AudioSource>();
                output.WriteLine($"{o.name}: position {t.position} rotation {t.rotation.eulerAngles} scale {t.localScale}"
                    + $" parent {(t.parent ? t.parent.name : "none")} {(o.activeInHierarchy ? "active" : "inactive")}"
                    + (audio ? $" volume {audio.volume} {(audio.mute ? "muted" : "sounding")}" : ""));
                break;
            case "prefs":
                output.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.All.Select(p => $"{p.Key}={p.Value}")));
                break;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Reading with the invariant culture keeps "0.5" working under any locale. Anything unreadable
    /// becomes 0.
    /// </summary>
    static float Number(string word) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : 0;

    // The object of that name, the active one first; an unknown name is said in one line.
    static GameObject Named(string name)
    {
        // The sort key puts active objects (false) before inactive ones (true). Because the sort
        // is stable, the first object made wins among equals. This matters for names used on
        // several screens, such as HomeButton or ExBack.
        var found = PlayerLoop.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        if (found == null) output.WriteLine("no object named " + name);
        return found;
    }

    /// <summary>
    /// Only screens of the current scene are listed, since each scene build clears the list.
    /// Destroyed entries fail the bool test and are skipped.
    /// </summary>
    static string Screens() => string.Join(", ", screens.Where(s => s && s.activeInHierarchy).Select(s => s.name));

    // Like a screen, the example shows which screens are up whenever that changes.
    static void ShowScreens()
    {
        var now = Screens();
        if (now != shownScreens) output.WriteLine("screens: " + now);
        shownScreens = now;
    }
}
