// Stand-in for the Unity engine's static services (not Unity's code): time, scene loads, audio,
// input, the log (Player.log) and PlayerPrefs (PlayerPrefs.txt), both in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Loads at the end of the frame; the last call in a frame wins.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;

        public static void Quit() => Engine.quit = true;

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => File.AppendAllText("Player.log", message + "\n");

        public static void LogError(object message) => Log("Error: " + message);

        public static void LogException(Exception exception) => Log("Exception: " + exception);
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        /// <summary>A missing key reads 0.</summary>
        public static int GetInt(string key) => Prefs.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}
