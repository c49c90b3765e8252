// Stand-in for the Unity engine (UnityEngine.Application): data folder from GAME_DATA_DIR (default ~/.pipischool); URLs and quitting are logged.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".pipischool");
                }
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        /// <summary>
        /// Keeps running, unlike a Unity player, which exits.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
        }
    }
}
