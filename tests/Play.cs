using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the example's host, as typed commands would, on a save folder of its
/// own, and returns what the game printed.
/// </summary>
public sealed class Play
{
    public readonly string Folder;
    readonly StringWriter output = new StringWriter();

    public Play(int seed = 1, string folder = null, Action<PlayerData> save = null)
    {
        Folder = folder ?? Path.Combine(Path.GetTempPath(), "runner-tests", Guid.NewGuid().ToString("N"));
        Console.SetOut(output);
        if (save != null)
        {
            Directory.CreateDirectory(Folder);
            Application.persistentDataPath = Folder;
            PlayerData data = Saved;
            save(data);
            new GameDataManager().updateData(data);
        }
        Host.Start(Folder);
        UnityEngine.Random.InitState(seed);
    }

    /// <summary>
    /// Runs the commands, one a line, and returns what they printed.
    /// </summary>
    public string Do(string commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in commands.Split('\n'))
        {
            Host.Run(line);
        }
        return output.ToString();
    }

    /// <summary>
    /// The text that show prints for the object at that path.
    /// </summary>
    public string Shown(string path)
    {
        foreach (string line in Do("show").Split('\n'))
        {
            if (line.StartsWith(path + ": "))
            {
                return line.Substring(path.Length + 2).TrimEnd('\r');
            }
        }
        return null;
    }

    public PlayerData Saved
    {
        get { return new GameDataManager().getPlayerData; }
    }

    /// <summary>
    /// From the menu to the first frame of the game scene: the run button, the tutorial on a
    /// first start, and the loading screen's tap button.
    /// </summary>
    public void StartRun()
    {
        Do("tap RunButton\nwait 1");
        if (GameObject.Find("Canvas/TutorialPanel") != null)
        {
            Do("tap TutoRightButton\ntap TutoRightButton\ntap TutoRightButton\ntap TutoRightButton");
        }
        Do("wait 5\ntap TapButton");
    }

    public static GameObject Runner
    {
        get { return GameObject.FindGameObjectWithTag("Player"); }
    }

    /// <summary>
    /// Puts a copy of a spawned object or pickup in front of the runner, as a tile would.
    /// </summary>
    public static GameObject PlaceAhead(GameObject prefab, float x = 0f, float ahead = 3f)
    {
        Vector3 at = Runner.transform.position;
        return UnityEngine.Object.Instantiate(prefab, new Vector3(x, 1.5f, at.z + ahead), Quaternion.identity);
    }

    public static T Find<T>(string path)
    {
        return GameObject.Find(path).GetComponent<T>();
    }
}
