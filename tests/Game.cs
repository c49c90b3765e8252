// Test helper: a fresh world built by the play/ host's scene builders, with its own data folder.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// DataDir, the engine host and PlayerPrefs are shared static state, which is why the assembly runs
/// its tests one at a time.
/// </summary>
public static class Game
{
    public static string DataDir;

    // Starts the program from the menu with empty save data (or the data a test left in DataDir when keep is set),
    // and for a world scene goes in as the player does: a new game as that hero (unlocked the way the game allows),
    // or with keep, Continue.
    public static void Start(string scene = "00-Menu", bool keep = false)
    {
        if (!keep)
        {
            // Each fresh start gets its own temp folder through GAME_DATA_DIR, so runs share no
            // save data. With keep set, the last folder is reused.
            DataDir = Directory.CreateTempSubdirectory("pipischool").FullName;
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        }
        // The old world is torn down before the globals are reset and the menu scene loads again.
        EngineHost.Reset();
        GlobalMemery.GameBeggin();
        Scenes.Register();
        SceneManager.LoadScene("00-Menu");
        EngineHost.Step();
        if (scene == "00-Menu")
        {
            return;
        }
        LoadGame menu = Find<LoadGame>();
        if (keep)
        {
            menu.Continue();
        }
        else
        {
            MainCharacterName hero = scene == "02-TaldariaWorld" ? MainCharacterName.Taldaria : scene == "03-FeifeiWorld" ? MainCharacterName.Feifei : MainCharacterName.Pipi;
            menu.OpenSelectCharacterPanel();
            Wait(1.5f);
            if (hero != MainCharacterName.Pipi)
            {
                UnlockByAds(hero);
            }
            (hero == MainCharacterName.Taldaria ? menu.SelectTaldaRiaButton : hero == MainCharacterName.Feifei ? menu.SelectFeifeiButton : menu.SelectPipiButton).onClick.Invoke();
            menu.NewGame();
        }
        // The loop waits up to 300 frames for the world scene's GameManager and stops on the first
        // frame it exists.
        for (int i = 0; i < 300 && Find<GameManager>() == null; i++)
        {
            EngineHost.Step();
        }
        Wait(1);
    }

    // The hero's unlock through the game's own ad path: five rewarded videos, each completed by the test's own call.
    public static void UnlockByAds(MainCharacterName hero)
    {
        UnlockCharacterPanel unlock = Find<UnlockCharacterPanel>();
        unlock.ShowUnlockPanel(hero);
        for (int i = 0; i < 5; i++)
        {
            // The flag completes only the next video, so it is set again before each of the five
            // calls.
            AdUnion.AdUnionVideo.TestCompleteNext = true;
            unlock.ShowGainCharacterAd();
        }
        EngineHost.Step();
    }

    public static T Find<T>() where T : Object
    {
        // FindObjectOfType skips inactive objects, so hidden panels read as null.
        return Object.FindObjectOfType<T>();
    }

    public static void Wait(float seconds)
    {
        EngineHost.RunSeconds(seconds);
    }

    // A field the scene set and the code keeps private.
    public static object Get(object target, string field)
    {
        return target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
    }

    // Sets a field the scene would set and the code keeps private.
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);
    }

    // Every active text on screen, one a line.
    public static string Screen()
    {
        // Empty texts are dropped so the joined lines hold only visible wording.
        return string.Join("\n", Object.FindObjectsOfType<Text>().Select(t => t.text).Where(t => !string.IsNullOrEmpty(t)));
    }
}
