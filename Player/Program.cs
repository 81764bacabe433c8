// The start: registers the game's scenes, loads scene 0 and plays them by commands typed one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Boot leaves the first scene started: LoadScene only queues scene 0, and Run(0.04) is two
        // frames, the first building the scene and sending Awake at its end, the second running
        // Start and then Update.
        Boot();
        Console.WriteLine("Commands: click PATH, type PATH TEXT, toggle PATH, wait SECONDS, show [PATH], quit");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Execute(line);
        }
        PlayerLoop.Quit();
    }

    /// <summary>Registers the scenes and loads scene 0, as the player does when the game is opened.</summary>
    public static void Boot()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        PlayerLoop.Run(2 * Time.deltaTime);
    }

    /// <summary>Runs one command; what the player does then takes two frames, so a scene it loads has started.</summary>
    public static void Execute(string line)
    {
        // At most three parts, so the text for type keeps its inner spaces: "type
        // Canvas/Settings/StoreName My Store" gives type, the path and "My Store".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        // A path that finds nothing ends the command, except for wait, whose second word is
        // seconds, not a path.
        if (words.Length > 1 && target == null && words[0] != "wait")
        {
            Console.WriteLine("No object at " + words[1]);
            return;
        }
        switch (words[0])
        {
            // Each case needs the target to carry its component, so a command word with no path,
            // or a path to an object without that component, drops to default.
            case "click" when target?.GetComponent<Button>() != null:
                if (!target.activeInHierarchy) Console.WriteLine(words[1] + " is not active and can't be pressed");
                else if (Covered(target)) Console.WriteLine(words[1] + " is covered and can't be pressed");
                else target.GetComponent<Button>().onClick.Invoke();
                break;
            case "type" when target?.GetComponent<InputField>() != null:
                target.GetComponent<InputField>().text = words.Length > 2 ? words[2] : string.Empty;
                break;
            case "toggle" when target?.GetComponent<Toggle>() != null:
                target.GetComponent<Toggle>().isOn = !target.GetComponent<Toggle>().isOn;
                break;
            // Seconds parse with invariant culture, so 0.5 works under any locale; Run rounds to
            // 0.02 s frames, so wait 1 is 50 frames and wait 0.01 is 0 frames, and no extra frames
            // follow.
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                PlayerLoop.Run(seconds);
                return;
            // show only prints and runs no frames; with no path every root is listed under its
            // index in the root list.
            case "show":
                if (target == null) for (int i = 0; i < PlayerLoop.roots.Count; i++) Show(PlayerLoop.roots[i], i, 0);
                else Show(target, 0, 0);
                return;
            default:
                Console.WriteLine("Not a command for that: " + line.Trim());
                return;
        }
        // The first frame ends with any scene load that the listener queued, and the new scene's
        // Start and Update run in the second.
        PlayerLoop.Run(2 * Time.deltaTime);
    }

    /// <summary>Names from the scene's root, separated by /; a number that no child is named stands for that child.</summary>
    public static GameObject Find(string path)
    {
        var level = new List<GameObject>(PlayerLoop.roots);
        GameObject found = null;
        foreach (string name in path.Split('/'))
        {
            found = level.Find(go => go.name == name);
            // A name wins over an index, and indices count hidden children too: in the game scene
            // Canvas/Nav/0 finds no child named 0 and takes the first one, the Buy button.
            if (found == null && int.TryParse(name, out int index) && index >= 0 && index < level.Count) found = level[index];
            if (found == null) return null;
            level.Clear();
            for (int i = 0; i < found.transform.childCount; i++) level.Add(found.transform.GetChild(i).gameObject);
        }
        return found;
    }

    /// <summary>The blockButtons panel, while shown, lies over the buttons drawn before it.</summary>
    static bool Covered(GameObject go)
    {
        // At each level up to the root, only siblings after the current object in the child list,
        // drawn later, are checked, so a blockButtons object created after the buttons covers them
        // and one created before does not; only its activeSelf counts.
        for (Transform t = go.transform; t.parent != null; t = t.parent)
        {
            for (int i = t.parent.childCount - 1; t.parent.GetChild(i) != t; i--)
            {
                if (t.parent.GetChild(i).gameObject.activeSelf && t.parent.GetChild(i).gameObject.name == "blockButtons") return true;
            }
        }
        return false;
    }

    /// <summary>One line an active object, with what a player sees of it.</summary>
    static void Show(GameObject go, int index, int depth)
    {
        // A hidden object and everything under it are left out, yet each shown child keeps its
        // index among all siblings, so the number matches what Find takes.
        if (!go.activeSelf) return;
        string line = new string(' ', 2 * depth) + index + " " + go.name;
        if (go.GetComponent<Button>() != null) line += "  [button]";
        if (go.GetComponent<Text>() != null) line += "  \"" + go.GetComponent<Text>().text.Replace("\n", " | ") + "\"";
        if (go.GetComponent<InputField>() != null) line += "  field \"" + go.GetComponent<InputField>().text + "\"";
        if (go.GetComponent<Toggle>() != null) line += go.GetComponent<Toggle>().isOn ? "  on" : "  off";
        if (go.GetComponent<AudioSource>() != null) line += go.GetComponent<AudioSource>().mute ? "  audio muted" : "  audio playing";
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            // Channels round to 0..255, halves to even: r 1, g 0.5, b 0 gives 255, 128, 0, printed
            // as #FF8000.
            line += string.Format("  #{0:X2}{1:X2}{2:X2}", Mathf.RoundToInt(image.color.r * 255), Mathf.RoundToInt(image.color.g * 255), Mathf.RoundToInt(image.color.b * 255));
            if (image.sprite != null) line += " " + image.sprite.name;
        }
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, i, depth + 1);
    }
}
