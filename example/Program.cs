// The start: builds the scene, then does the engine's part on typed commands, one a line, until the
// input ends (see README.md). Frames run 50 a second; each command is echoed, then the location.
using System;
using System.Globalization;
using System.Linq;
using FenveFen.AdsInterop;
using UnityEngine;
using UnityEngine.UI;
using Сircus;

public static class Player
{
    public static void Main()
    {
        Scene.Build();
        for (string line; (line = Console.ReadLine()) != null;) Do(line);
    }

    /// <summary>
    /// Echoes the line, takes the first word as the command and the rest as its argument, and runs
    /// any pointer or time change as whole engine frames; the location is printed after every
    /// command, an unknown or empty one too.
    /// </summary>
    public static void Do(string line)
    {
        Console.WriteLine("> " + line);
        // Splitting into at most two keeps a name with spaces whole: "show Main Camera" gives
        // "show" and "Main Camera"; a blank line yields one empty word, which matches the empty
        // case.
        var words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        Vector3? point;
        switch (words[0])
        {
            case "click":
                if ((point = Point(rest)) == null) break;
                // A click is two frames, 0.04 s of game time: press, then release.
                Engine.Press(point.Value);
                Engine.Release();
                break;
            case "press":
                if ((point = Point(rest)) != null) Engine.Press(point.Value);
                break;
            case "move":
                if ((point = Point(rest)) == null) break;
                // The path starts from the last pressed or moved point and takes five equal steps,
                // a frame each: from (0,0) to (100,50) the pointer visits (20,10), (40,20) and on
                // to (100,50).
                var from = Input.mousePosition;
                for (int i = 1; i <= 5; i++) Engine.Move(from + (point.Value - from) * (i / 5f));
                break;
            case "release":
                Engine.Release();
                break;
            case "wait":
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) goto default;
                // Frames are the seconds divided by 0.02 and rounded: "wait 1" runs 50, "wait 0.5"
                // runs 25, and a negative time runs none.
                for (int i = (int)Math.Round(seconds / Engine.FrameStep); i > 0; i--) Engine.Frame();
                break;
            case "look":
                // Only objects a tap could reach are listed: active in the hierarchy, with a 2D or
                // a 3D collider.
                foreach (var o in Engine.objects.Where(o => o.activeInHierarchy && (o.GetComponent<Collider>() != null || o.GetComponent<Collider2D>() != null)))
                    Console.WriteLine($"  {o.name} ({o.tag}) at {o.transform.position}");
                break;
            case "show":
                Show(rest);
                break;
            case "ad":
                Ad(rest.Split(' '));
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        Console.WriteLine("location: " + C_Menu.m_typeLocation);
    }

    /// <summary>The screen point of "X Y" in world units, or of the named object.</summary>
    static Vector3? Point(string text)
    {
        var parts = text.Split(' ');
        var world = Engine.Find(text)?.transform.position;
        // Two numbers win over a name: when the text parses as X and Y, they replace any object
        // found by that name.
        if (parts.Length == 2 && float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            world = new Vector3(x, y);
        if (world == null) Console.WriteLine("unknown name: " + text);
        // World positions go through the main camera to screen coordinates, the same space as the
        // Input.mousePosition that Press and Move set.
        return world == null ? null : Camera.main.WorldToScreenPoint(world.Value);
    }

    static void Show(string name)
    {
        var o = Engine.Find(name);
        if (o == null)
        {
            Console.WriteLine($"  {name}: not in the scene");
            return;
        }
        string text = $"  {o.name}: {(o.activeInHierarchy ? "active" : "inactive")} at {o.transform.position}";
        var renderer = o.GetComponent<Renderer>();
        if (renderer != null) text += ", sorting order " + renderer.sortingOrder;
        var sprite = o.GetComponent<SpriteRenderer>()?.sprite ?? o.GetComponent<Image>()?.sprite;
        if (sprite != null) text += ", sprite " + sprite.name;
        var animator = o.GetComponent<Animator>();
        // Each Animator bool is appended as its name followed by on or off.
        if (animator != null) text += string.Concat(animator.bools.Select(b => $", {b.Key} {(b.Value ? "on" : "off")}"));
        Console.WriteLine(text);
    }

    /// <summary>"NETWORK KIND true|false": the ad network reports.</summary>
    static void Ad(string[] parts)
    {
        // The second word picks the report by ad kind, the first is passed on as the network's
        // name, and the third must read as a bool; any other word count or kind leaves report null
        // and prints the message.
        Action<string, bool> report = parts.Length != 3 ? null : parts[1] switch
        {
            "banner" => AdsInterop.ReportBanner,
            "interstitial" => AdsInterop.ReportInterstitial,
            "native" => AdsInterop.ReportNative,
            "rewarded" => AdsInterop.ReportRewarded,
            _ => null
        };
        if (report != null && bool.TryParse(parts[2], out bool available))
            report(parts[0], available);
        else
            Console.WriteLine("unknown ad report: " + string.Join(" ", parts));
    }
}
