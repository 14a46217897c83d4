// The Player: the host's part of Unity's player. It starts the first scene, has Scenes build each scene that
// Application.LoadLevel asks for, runs the frame loop and answers the typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Player
{
    static readonly List<string> output = new List<string>();
    static int urls, errors;

    [DllImport("user32.dll")]
    static extern int PlayerKey(int vk, int down);

    public static void Start()
    {
        Engine.Reset();
        urls = errors = 0;
        Engine.SceneBuilder = name =>
        {
            output.Add("scene " + name);
            Scenes.Build(name);
        };
        Engine.LoadScene("LogoScreen");
    }

    // Runs one command; returns what it printed.
    public static List<string> Run(string line)
    {
        string[] w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();  // a "quoted name" is one word
        if (w.Length == 0) return Flush();
        try
        {
            switch (w[0])
            {
                case "wait": Frames((int)Math.Ceiling(Num(w[1]) / Engine.frameTime)); break;
                case "click" when w.Length == 3:
                    Engine.hover = null;
                    Engine.MouseTo(new Vector2(Num(w[1]), Num(w[2])));
                    Press("Fire1");
                    break;
                case "click":
                case "rclick":
                    Point(Find(w[1]));
                    Frames(1);
                    Press(w[0] == "rclick" ? "Fire2" : "Fire1");
                    break;
                case "drag":
                    GameObject go = Find(w[1]);
                    Point(go);
                    Frames(1);
                    Engine.MouseButton("Fire1", true);
                    Frames(1);
                    Vector2 from = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
                    Vector2 to = new Vector2(Num(w[2]), Num(w[3]));
                    for (int i = 1; i <= 10; i++)
                    {
                        Engine.MouseTo(from + (to - from) * (i / 10f));
                        Frames(1);
                    }
                    Engine.MouseButton("Fire1", false);
                    Frames(1);
                    break;
                case "move":
                    if (w.Length == 2) Point(Find(w[1]));
                    else { Engine.hover = null; Engine.MouseTo(new Vector2(Num(w[1]), Num(w[2]))); }
                    Frames(1);
                    break;
                case "key": Keys(w[1], w.Length > 2 ? Num(w[2]) : 0); break;
                case "type":
                    Engine.Type(line.Trim().Substring(5));
                    Frames(1);
                    break;
                case "screen": output.AddRange(Engine.ScreenText()); break;
                case "quit":
                    Application.Quit();
                    Frames(1);
                    if (!Engine.quit) output.Add("quit cancelled");
                    break;
                default: output.Add("commands: wait S, click X Y, click NAME, rclick NAME, drag NAME X Y, move NAME|X Y, key NAME[+NAME] [S], type TEXT, screen, quit"); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            output.Add("? " + e.Message);
        }
        return Flush();
    }

    static List<string> Flush()
    {
        var r = new List<string>(output);
        output.Clear();
        return r;
    }

    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // NAME, or NAME#k: the k-th object of that name, as `screen` tells apart objects that share a name.
    public static GameObject Find(string name)
    {
        int k = name.LastIndexOf('#');
        GameObject go = k > 0 && int.TryParse(name.Substring(k + 1), out int n)
            ? Engine.scene.Where(g => g && g.active && g.name == name.Substring(0, k)).ElementAtOrDefault(n - 1)
            : GameObject.Find(name);
        return go ?? throw new ArgumentException("no object " + name);
    }

    // The mouse moves onto an object: it is what the mouse is over, at its point on the screen.
    static void Point(GameObject go)
    {
        Engine.hover = go;
        if (Camera.main)
        {
            Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
            Engine.MouseTo(new Vector2(p.x, Screen.height - p.y));
        }
    }

    static void Press(string button)
    {
        Engine.MouseButton(button, true);
        Frames(1);
        Engine.MouseButton(button, false);
        Frames(1);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.quit; i++)
        {
            Engine.Frame();
            for (; urls < Application.openedURLs.Count; urls++) output.Add("url " + Application.openedURLs[urls]);
            for (; errors < Engine.errors.Count; errors++) output.Add("error " + Engine.errors[errors].Split('\n')[0]);
        }
        if (Engine.quit && !output.Contains("quit")) output.Add("quit");
    }

    // Windows virtual-key codes for the keyboard hook.
    static readonly Dictionary<string, int> vk = new Dictionary<string, int>
    {
        ["Backspace"] = 0x08, ["Tab"] = 0x09, ["Return"] = 0x0D, ["Shift"] = 0x10, ["Ctrl"] = 0x11, ["Alt"] = 0x12,
        ["Escape"] = 0x1B, ["Space"] = 0x20, ["End"] = 0x23, ["LeftArrow"] = 0x25, ["RightArrow"] = 0x27, ["Delete"] = 0x2E,
        ["P"] = 0x50, ["X"] = 0x58, ["Win"] = 0x5B, ["F5"] = 0x74, ["F6"] = 0x75, ["F7"] = 0x76, ["F8"] = 0x77,
        ["RightShift"] = 0xA1, ["RightControl"] = 0xA3, ["RightAlt"] = 0xA5
    };

    // Keys pressed together, held for a while, then released; each also reaches the keyboard hook.
    static void Keys(string chord, float hold)
    {
        string[] names = chord.Split('+');
        foreach (string k in names)
            if (!vk.ContainsKey(k) && !Enum.TryParse(k, out KeyCode _)) throw new ArgumentException("no key " + k);
        var swallowed = new HashSet<string>();
        foreach (string k in names)
            if (vk.TryGetValue(k, out int code) && PlayerKey(code, 1) != 0) swallowed.Add(k);
        foreach (string k in names)
            if (!swallowed.Contains(k) && Enum.TryParse(k, out KeyCode key)) Engine.Key(key, true);
        if (names.Contains("Backspace")) Engine.Type("\b");
        Frames(Math.Max(1, (int)Math.Ceiling(hold / Engine.frameTime)));
        foreach (string k in names.Reverse())
        {
            if (vk.TryGetValue(k, out int code)) PlayerKey(code, 0);
            if (Enum.TryParse(k, out KeyCode key)) Engine.Key(key, false);
        }
        Frames(1);
    }
}
