using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns typed commands into what the touch screen and keyboard would feed the game.
/// NAME is an object's name or its path from a root object (A/B/C); NAME#2 picks the second of
/// several active objects that answer to it.
/// </summary>
public static class Commands
{
    public const string Help = "tap NAME | drag NAME DX DY | rub NAME SECONDS | click NAME | press NAME | release NAME | key KEY | wait SECONDS | look | quit";

    public static bool Run(string line)
    {
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0].ToLowerInvariant())
        {
            case "tap": Tap(Find(w[1])); break;
            case "drag": Drag(Find(w[1]), F(2), F(3)); break;
            case "rub": Rub(Find(w[1]), F(2)); break;
            case "click": Host.Click(Find(w[1])); break;
            case "press": Host.Press(Find(w[1])); break;
            case "release": Host.Release(Find(w[1])); break;
            case "key": Host.Key(Enum.Parse<KeyCode>(w[1], true)); Host.RunFrame(); break;
            case "wait": Host.RunSeconds(F(1)); break;
            case "look": Console.Write(Look()); break;
            case "quit": return false;
            default: throw new ArgumentException("unknown command; commands: " + Help);
        }
        return true;
    }

    /// <summary>A finger down on the object and up again on the next frame.</summary>
    public static void Tap(GameObject target)
    {
        var at = Host.ScreenPointOf(target);
        Host.Touch(at, TouchPhase.Began);
        Host.RunFrame();
        Host.Touch(at, TouchPhase.Ended);
        Host.RunFrame();
    }

    /// <summary>A finger put on the object, moved by (dx, dy) screen pixels over ten frames, then lifted.</summary>
    public static void Drag(GameObject target, float dx, float dy)
    {
        Vector3 from = Host.ScreenPointOf(target);
        Host.Touch(from, TouchPhase.Began);
        Host.RunFrame();
        for (int i = 1; i <= 10; i++)
        {
            Host.Touch(from + new Vector3(dx * i / 10, dy * i / 10), TouchPhase.Moved);
            Host.RunFrame();
        }
        Host.Touch(from + new Vector3(dx, dy), TouchPhase.Ended);
        Host.RunFrame();
    }

    /// <summary>A finger kept moving in small circles over the object for the given time.</summary>
    public static void Rub(GameObject target, float seconds)
    {
        Host.Touch(Host.ScreenPointOf(target), TouchPhase.Began);
        Host.RunFrame();
        int frames = (int)(seconds / Host.FrameTime);
        for (int i = 0; i < frames; i++)
        {
            Vector3 at = Host.ScreenPointOf(target);
            Host.Touch(at + new Vector3(20 * (float)Math.Cos(i * 0.5), 20 * (float)Math.Sin(i * 0.5)), TouchPhase.Moved);
            Host.RunFrame();
        }
        Host.Touch(Host.ScreenPointOf(target), TouchPhase.Ended);
        Host.RunFrame();
    }

    /// <summary>Finds an active object by name or path; NAME#n picks the n-th match.</summary>
    public static GameObject Find(string name)
    {
        int pick = 1;
        int hash = name.LastIndexOf('#');
        if (hash > 0) { pick = int.Parse(name.Substring(hash + 1)); name = name.Substring(0, hash); }
        var matches = new List<GameObject>();
        void Walk(GameObject g, string path)
        {
            if (!g.activeInHierarchy) return;
            if (g.name == name || path == name || path.EndsWith("/" + name)) matches.Add(g);
            foreach (var c in Host.Children(g)) Walk(c.gameObject, path + "/" + c.gameObject.name);
        }
        foreach (var r in Host.Roots) Walk(r, r.name);
        if (matches.Count < pick) throw new ArgumentException("no active object named " + name + (pick > 1 ? "#" + pick : ""));
        return matches[pick - 1];
    }

    /// <summary>The active scene and every active object as a tree.</summary>
    public static string Look()
    {
        var s = new StringBuilder("scene " + Host.ActiveSceneName + "\n");
        void Walk(GameObject g, int depth)
        {
            if (!g.activeInHierarchy) return;
            s.Append(new string(' ', depth * 2)).Append(g.name);
            if (!(g.transform is RectTransform)) s.Append(' ').Append(g.transform.position);
            var text = g.GetComponent<Text>();
            if (text) s.Append(" \"").Append(text.text).Append('"');
            var image = g.GetComponent<Image>();
            if (image && image.sprite) s.Append(" [").Append(image.sprite.name).Append(']');
            var button = g.GetComponent<Button>();
            if (button) s.Append(button.interactable ? " (button)" : " (button, off)");
            s.Append('\n');
            foreach (var c in Host.Children(g)) Walk(c.gameObject, depth + 1);
        }
        foreach (var r in Host.Roots) Walk(r, 0);
        return s.ToString();
    }
}
