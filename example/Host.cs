// The host's part of running the game: it builds the scenes, feeds the player's input to the
// frame loop one command at a time, and prints what the player would see as it changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every line that Say produces goes through this delegate, so replacing it redirects all
    /// output.
    /// </summary>
    public static Action<string> Output = Console.WriteLine;
    /// <summary>
    /// Stores the last text printed for each component, so Frame reports a Text or TextMesh only
    /// when its string changes.
    /// </summary>
    static readonly Dictionary<Component, string> shownTexts = new Dictionary<Component, string>();

    /// <summary>Starts the game afresh at a scene, as the engine starts a build.</summary>
    public static void Start(int scene)
    {
        // The engine and the text cache are cleared before the handlers are hooked, so the first
        // scene load is reported.
        Engine.Reset();
        shownTexts.Clear();
        Engine.LogHandler = line => Say("log " + line);
        Engine.ActiveChanged = go => Say((go.activeSelf ? "shown " : "hidden ") + go.name);
        Engine.TriggerSet = (go, name) => Say("trigger " + go.name + ": " + name);
        // A scene load empties the cache, so every text in the new scene prints once.
        Engine.SceneLoaded = index => { shownTexts.Clear(); Say("scene " + index); };
        Scenes.Register();
        Engine.LoadScene(scene);
    }

    static void Say(string line) =>
        Output(string.Format(CultureInfo.InvariantCulture, "[{0,7:0.00}] {1}", Time.realtimeSinceStartup, line));

    public static void Frame()
    {
        Engine.Step();
        foreach (GameObject go in Engine.ActiveObjects())
            foreach (Component c in go.GetComponents<Component>())
            {
                // A disabled Text yields null and is skipped, but its cached string remains. If it
                // is re-enabled with the same string, nothing prints.
                string text = c is Text t && t.enabled ? t.text : c is TextMesh m ? m.text : null;
                if (text == null || (shownTexts.TryGetValue(c, out string old) && old == text)) continue;
                shownTexts[c] = text;
                Say("text " + go.name + ": " + text);
            }
    }

    /// <summary>Runs one input command (see the README), then the frames it takes.</summary>
    public static void Do(string line)
    {
        // The line is split on spaces with empty entries dropped. A blank line, or one starting
        // with #, does nothing.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        string rest = string.Join(" ", w.Skip(1));
        switch (w[0])
        {
            case "wait":
                // wait runs its frames and returns, skipping the one extra frame below. For
                // example, 0.5 seconds at a frame time of 1/60 rounds to 30 frames.
                for (int i = (int)Math.Round(F(1) / Engine.FrameTime); i > 0; i--) Frame();
                return;
            case "down": Input.TouchDown(int.Parse(w[1]), F(2), F(3)); break;
            case "move": Input.TouchMove(int.Parse(w[1]), F(2), F(3)); break;
            case "up": Input.TouchUp(int.Parse(w[1])); break;
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
            case "mouse": Input.SetMouseButton(w[1] == "down"); break;
            case "focus": Engine.ApplicationFocus(w[1] == "true"); break;
            case "click": Click(rest); break;
            case "slide":
                // The name is every word between the command and the last word. For "slide
                // HUDvisibiliy 0.5", three words, one name word is taken and the value is 0.5. A
                // missing slider is ignored, but the frame still runs.
                Slider slider = Find<Slider>(string.Join(" ", w.Skip(1).Take(w.Length - 2)));
                if (slider != null) slider.value = F(w.Length - 1);
                break;
            default:
                // An unknown command is reported and runs no frame.
                Say("unknown command: " + line);
                return;
        }
        // Each command except wait ends with exactly one frame.
        Frame();
    }

    static void Click(string name)
    {
        // The lookup is by object name first, then by the text of a button's child label, so both
        // "click NewGameButton" and "click New Game" work. Only active objects are searched.
        Button button = Find<Button>(name) ?? Engine.ActiveObjects().Select(g => g.GetComponent<Button>())
            .FirstOrDefault(b => b != null && b.GetComponentInChildren<Text>()?.text == name);
        if (button == null) Say("no button " + name);
        else if (!button.interactable) Say("button " + name + " is not interactable");
        else button.onClick.Invoke();
    }

    /// <summary>
    /// Returns the first active object with that exact name that carries a T. Same-named objects
    /// without a T are skipped.
    /// </summary>
    public static T Find<T>(string name) where T : Component =>
        Engine.ActiveObjects().Where(g => g.name == name).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
}
