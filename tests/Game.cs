// Test helper: a fresh world built by the play/ host's scene builders, with its own data folder.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    public static string DataDir;

    // Starts the program from the menu with empty save data (or the data a test left in DataDir when keep is set).
    public static void Start(string scene = "00-Menu", bool keep = false)
    {
        if (!keep)
        {
            DataDir = Directory.CreateTempSubdirectory("pipischool").FullName;
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        }
        EngineHost.Reset();
        GlobalMemery.GameBeggin();
        Scenes.Register();
        SceneManager.LoadScene(scene);
        EngineHost.Step();
    }

    public static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    public static void Wait(float seconds)
    {
        EngineHost.RunSeconds(seconds);
    }

    // Every active text on screen, one a line.
    public static string Screen()
    {
        return string.Join("\n", Object.FindObjectsOfType<Text>().Select(t => t.text).Where(t => !string.IsNullOrEmpty(t)));
    }
}
