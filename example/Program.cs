// The example host: lays out the scene and plays the Unity player's part, one command a line on
// standard input, each followed by a frame: click NAME, wait SECONDS, key K, look, pause, quit.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Scene.Load();
        string line;
        do
        {
            line = Console.ReadLine() ?? "quit";
            try
            {
                if (!Run(line)) return;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        while (true);
    }

    /// <summary>Carries out one command, then steps a frame; false once the game has quit.</summary>
    public static bool Run(string command)
    {
        string[] words = command.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                if (!EventSystem.current.Click(GameObject.Find(argument))) Console.WriteLine("(no click on " + argument + ")");
                break;
            case "wait":
                for (int i = 1; i < Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) * 60); i++) Engine.Frame();
                break;
            case "key":
                Engine.Press(Enum.Parse<KeyCode>(argument));
                break;
            case "look":
                Look(GameObject.Find("Canvas").transform, "");
                break;
            case "pause":
                Engine.Pause();
                break;
            case "quit":
                Engine.Quit();
                return false;
        }
        Engine.Frame();
        return true;
    }

    /// <summary>Each active object, indented, with its text, image, and a CanvasGroup that hides it.</summary>
    static void Look(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf) return;
        string line = indent + t.name;
        if (t.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
        if (t.GetComponent<Image>() is Image image) line += " [" + image.sprite?.name + " " + image.color + "]";
        if (t.GetComponent<CanvasGroup>() is CanvasGroup cg) line += (cg.alpha == 0 ? " (hidden)" : "") + (cg.blocksRaycasts ? "" : " (no clicks)");
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Look(t.GetChild(i), indent + "  ");
    }
}
