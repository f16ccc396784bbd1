// The host's part of the game, which Unity does on a phone: builds the two scenes, runs the frames
// and turns typed lines into touches, keys and waits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        string data = "save";
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data")
            {
                data = args[i + 1];
            }
        }
        Host.Start(data);
        Console.WriteLine("Commands: " + Host.Usage);
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Host.Run(line);
        }
    }
}

public static class Host
{
    public const string Usage = "tap NAME, swipe left|right|up, key escape, wait SECONDS, show";
    static readonly Vector3 touchPoint = new Vector3(540f, 960f, 0f);

    /// <summary>
    /// Starts the game afresh on the save folder and shows the menu's first frame.
    /// </summary>
    public static void Start(string dataFolder)
    {
        EngineHost.Reset();
        Directory.CreateDirectory(dataFolder);
        Application.persistentDataPath = Path.GetFullPath(dataFolder);
        Scenes.Register();
        EngineHost.LoadScene(0);
        Frame();
    }

    /// <summary>
    /// Runs a frame; a scene that opened at its end gets its first frame too, as the player
    /// sees it before touching it.
    /// </summary>
    static void Frame()
    {
        int loads = EngineHost.SceneLoads;
        EngineHost.Frame();
        if (EngineHost.SceneLoads != loads)
        {
            EngineHost.Frame();
        }
    }

    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        float seconds;
        switch (words.Length > 0 ? words[0] : "")
        {
            case "tap":
                Tap(argument);
                break;
            case "swipe" when argument == "left" || argument == "right" || argument == "up":
                Swipe(argument);
                break;
            case "key" when argument == "escape":
                EngineHost.PressKey(KeyCode.Escape);
                Frame();
                break;
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
                for (int frame = (int)Math.Round(seconds * 60f); frame > 0 && !EngineHost.QuitRequested; frame--)
                {
                    Frame();
                }
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Console.WriteLine("Commands: " + Usage);
                break;
        }
    }

    /// <summary>
    /// Presses the button or toggle of that name if it is on screen: a touch that does not move,
    /// then one frame.
    /// </summary>
    static void Tap(string name)
    {
        Selectable control = null;
        foreach (GameObject obj in EngineHost.SceneObjects)
        {
            if (obj.name == name && obj.activeInHierarchy && obj.GetComponent<Selectable>() != null)
            {
                control = obj.GetComponent<Selectable>();
            }
        }
        if (control == null)
        {
            Console.WriteLine(name + " is not on screen.");
            return;
        }
        if (!control.interactable)
        {
            Console.WriteLine(name + " does not respond.");
            return;
        }
        EngineHost.PressMouse(touchPoint);
        EngineHost.ReleaseMouse(touchPoint);
        if (control is Toggle toggle)
        {
            toggle.isOn = !toggle.isOn;
        }
        else
        {
            ((Button)control).onClick.Invoke();
        }
        Frame();
    }

    /// <summary>
    /// A finger pressed in one frame and lifted 400 pixels away in the next.
    /// </summary>
    static void Swipe(string direction)
    {
        Vector3 move = direction == "up" ? new Vector3(0f, 400f, 0f) : new Vector3(direction == "left" ? -400f : 400f, 0f, 0f);
        EngineHost.PressMouse(touchPoint);
        Frame();
        EngineHost.ReleaseMouse(touchPoint + move);
        Frame();
    }

    /// <summary>
    /// Prints the screen in words: each active text with its path, each toggle, each bar's fill,
    /// and whether the music plays.
    /// </summary>
    static void Show()
    {
        bool music = false;
        foreach (GameObject obj in EngineHost.SceneObjects)
        {
            if (!obj.activeInHierarchy)
            {
                continue;
            }
            Text text = obj.GetComponent<Text>();
            TextMesh mesh = obj.GetComponent<TextMesh>();
            Toggle toggle = obj.GetComponent<Toggle>();
            Image image = obj.GetComponent<Image>();
            AudioSource audio = obj.GetComponent<AudioSource>();
            if (text != null && text.enabled)
            {
                Console.WriteLine(PathOf(obj) + ": " + text.text);
            }
            if (mesh != null)
            {
                Console.WriteLine(PathOf(obj) + ": " + mesh.text);
            }
            if (toggle != null)
            {
                Console.WriteLine(PathOf(obj) + ": " + (toggle.isOn ? "on" : "off"));
            }
            if (image != null && image.type == Image.Type.Filled)
            {
                Color32 tint = new Color32((byte)(image.color.r * 255), (byte)(image.color.g * 255), (byte)(image.color.b * 255), 255);
                string color = image.color.g < 1f ? string.Format(", color {0},{1},{2}", tint.r, tint.g, tint.b) : "";
                Console.WriteLine(PathOf(obj) + ": fill " + image.fillAmount.ToString("0.000", CultureInfo.InvariantCulture) + color);
            }
            music |= audio != null && audio.isPlaying;
        }
        Console.WriteLine("music: " + (music && !AudioListener.pause ? "playing" : "off"));
    }

    static string PathOf(GameObject obj)
    {
        List<string> names = new List<string>();
        for (Transform part = obj.transform; part != null; part = part.parent)
        {
            names.Insert(0, part.gameObject.name);
        }
        return string.Join("/", names);
    }
}
