// The device's and the physics' part of playing: each command feeds the stand-in engine or reads
// what the game shows. Input commands run the frames they need (a tap begins and ends a frame later).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Turns one typed line into an action and a text answer. run splits the line into words and picks
/// a case by the first word, then passes the parsed numbers, tagged objects or names to EngineHost,
/// to PlayerPrefs or to the ad flags. Commands that only act return an empty string. click, gui and
/// objects read what EngineHost recorded of the last GUI pass and of the scene's objects. Bad input
/// comes back as a message rather than an exception.
/// </summary>
public static class Commands
{
    public const string help = @"frames N              run N frames of 1/60 s
touch X Y             a tap at screen pixel X,Y (origin bottom-left)
hold X Y / release    a touch held down until released
swipe X1 Y1 X2 Y2     a touch that begins at one point and ends at the other
key NAME              a key (Escape) pressed for one frame
click STYLE           a click in the middle of the button last drawn with that style, then a frame
gui                   what the last GUI pass drew
prefs / pref KEY VALUE   the saved preferences / set one
move TAG X Y Z        put the first active object with that tag there
enter TAG1 TAG2       the object tagged TAG1 touches the trigger tagged TAG2
hit TAG1 TAG2         the object tagged TAG1 collides with the one tagged TAG2
ground TAG            the car's rear wheels rest on the object tagged TAG
ads none | ads adcolony | ads unity RESULT   what the ad networks have (Finished, Skipped, Failed)
screen W H            the screen size before the next scene loads
objects               the scene, the game time, the car's position and the active objects
quit                  stop";

    /// <summary>
    /// Invariant culture, so 1.5 reads the same under any machine locale; text that is not a number
    /// throws FormatException, which run turns into the usage message.
    /// </summary>
    static float number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static GameObject tagged(string tag)
    {
        GameObject g = GameObject.FindGameObjectWithTag(tag);
        // The ArgumentException reaches run's handler, which answers with this message;
        // FindGameObjectWithTag sees only active objects, so an inactive one counts as missing.
        if (!g) throw new ArgumentException("no active object tagged " + tag);
        return g;
    }

    public static string run(string line)
    {
        // A null separator splits on any whitespace and empty entries are dropped, so "  move  car
        // 1 2 3" gives five words.
        string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return "";
        // A missing word (IndexOutOfRangeException) or an unparsable number (FormatException)
        // gives the usage hint. An ArgumentException gives its own message; it comes from tagged,
        // or from Enum.Parse on an unknown key or ad result.
        try
        {
            switch (a[0])
            {
                case "help": return help;
                case "frames": EngineHost.frames(int.Parse(a[1])); return "";
                case "touch": EngineHost.touch(number(a[1]), number(a[2])); return "";
                case "hold": EngineHost.hold(number(a[1]), number(a[2])); return "";
                case "release": EngineHost.release(); return "";
                case "swipe": EngineHost.swipe(number(a[1]), number(a[2]), number(a[3]), number(a[4])); return "";
                case "key": EngineHost.key(Enum.Parse<KeyCode>(a[1], true)); return "";
                case "click": return click(a[1]);
                case "gui": return gui();
                case "prefs": return string.Join("\n", EngineHost.prefs.Select(p => p.Key + " = " + p.Value));
                case "pref":
                    // A value that parses as an int is stored with SetInt, anything else as a
                    // string, so pref car 3 stores the int that carSelector reads with
                    // GetInt("car").
                    if (int.TryParse(a[2], out int value)) PlayerPrefs.SetInt(a[1], value); else PlayerPrefs.SetString(a[1], a[2]);
                    return "";
                case "move": tagged(a[1]).transform.position = new Vector3(number(a[2]), number(a[3]), number(a[4])); return "";
                case "enter": EngineHost.enter(tagged(a[1]), tagged(a[2])); return "";
                case "hit": EngineHost.hit(tagged(a[1]), tagged(a[2])); return "";
                case "ground":
                    // The wheels are always the mainCar's, whatever tag is given, and both rear
                    // wheels get the same object under them.
                    checkGroundmaterial wheels = tagged("mainCar").GetComponent<checkGroundmaterial>();
                    GameObject under = tagged(a[1]);
                    EngineHost.ground(wheels.RR, under);
                    EngineHost.ground(wheels.RL, under);
                    return "";
                case "ads":
                    // At most one network has an ad: adcolony or unity sets its own flag and
                    // clears the other, and none or any other word clears both. RESULT is read
                    // only for unity.
                    AdColony.videoAvailable = a[1] == "adcolony";
                    Advertisement.ready = a[1] == "unity";
                    if (Advertisement.ready) Advertisement.result = Enum.Parse<ShowResult>(a[2], true);
                    return "";
                case "screen": EngineHost.screen(int.Parse(a[1]), int.Parse(a[2])); return "";
                case "objects": return objects();
            }
            return "unknown command " + a[0] + "; try help";
        }
        catch (ArgumentException e) { return e.Message; }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { return "usage: see help"; }
    }

    static string click(string style)
    {
        // LastOrDefault, so when several buttons share the style the one drawn last is clicked.
        GuiItem button = EngineHost.gui.LastOrDefault(g => g.kind == "button" && g.style == style);
        if (button == null) return "no button drawn with style " + style;
        // The centre of the rect: x 100 with width 40 gives 120.
        EngineHost.click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
        EngineHost.frames(1);
        return "";
    }

    // Each box's text and style and each button's style, repeats (the text outlines) counted once.
    static string gui()
    {
        List<string> lines = new List<string>();
        foreach (GuiItem g in EngineHost.gui)
        {
            string background = g.background.Length > 0 ? " (" + g.background + ")" : "";
            lines.Add(g.kind == "box" ? "box \"" + g.text + "\" " + g.style + background : g.kind + " " + g.style + background);
        }
        // GroupBy keeps the order in which each line first appears, so three identical lines
        // become one line ending " x3".
        return string.Join("\n", lines.GroupBy(l => l).Select(l => l.Count() > 1 ? l.Key + " x" + l.Count() : l.Key));
    }

    static string objects()
    {
        GameObject car = GameObject.FindGameObjectWithTag("mainCar");
        // Without an active mainCar the position part is left out instead of failing.
        string head = "scene " + Application.loadedLevel + ", time " + Time.time.ToString("F2") + (car ? ", car at " + car.transform.position : "");
        return head + "\n" + string.Join("\n", EngineHost.objects.GroupBy(g => g.name).OrderBy(g => g.Key).Select(g => g.Key + " " + g.Count() + state(g)));
    }

    // Effects that emit and sounds that play, which a player would see and hear.
    static string state(IEnumerable<GameObject> named)
    {
        // An effect counts only when its object has a ParticleSystem that is playing with emission
        // on, and a sound counts when its AudioSource is playing; a count of zero adds nothing to
        // the line.
        int emitting = named.Count(g => g.particleSystem && g.particleSystem.isPlaying && g.particleSystem.enableEmission);
        int playing = named.Count(g => g.audio && g.audio.isPlaying);
        return (emitting > 0 ? " (" + emitting + " emitting)" : "") + (playing > 0 ? " (" + playing + " playing)" : "");
    }
}
