// The host's part, which Unity's player does on a device: it loads the menu scene and turns typed
// commands into the player's taps, drags, back key, touches and waiting.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
    }

    /// <summary>Registers the two scenes; the menu loads at the end of one frame and starts in the next.</summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.RegisterScene(0, Scenes.Menu);
        Engine.RegisterScene(1, Scenes.Level);
        SceneManager.LoadScene(0);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Runs one command line; a name with spaces is written in double quotes.</summary>
    public static void Run(string line)
    {
        var words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "tap" when words.Length == 2:
                Engine.Tap(words[1]);
                break;
            case "drag" when words.Length == 3:
                Engine.Drag(words[1], words[2]);
                break;
            case "back" when words.Length == 1:
                Engine.Back();
                break;
            case "touch" when words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y):
                Engine.Touch(x, y);
                break;
            case "wait" when words.Length == 2 && Number(words[1], out float seconds):
                Engine.Wait(seconds);
                break;
            default:
                Console.WriteLine("unknown command: " + line + " (tap NAME, drag NAME TARGET, back, touch X Y, wait SECONDS, quit)");
                break;
        }
    }

    static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
