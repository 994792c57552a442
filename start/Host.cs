// The start: does the host's part and no more. Makes the sound manager as the menu scene would,
// registers the gameplay scene as build index 2, loads it, runs frames and hands typed commands to
// the handler the way buttons, keys and level triggers do.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (SceneManager.GetActiveScene().buildIndex != 1 && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    // level 0: none chosen, the handler's default stands.
    public static void Start(int level)
    {
        FrameLoop.Reset();
        ConsoliAds.Instance.rateUsURL = "https://example.com/rate-us";
        if (level > 0)
        {
            PlayerPrefs.SetInt("Selected_level", level);
        }
        GameObject go = new GameObject("SoundManager");
        go.AddComponent<AudioListener>();
        SoundManager_Script sound = go.AddComponent<SoundManager_Script>();
        sound.gpSound = new AudioClip("gpSound");
        sound.levelFail = new AudioClip("levelFail");
        sound.levelComplete = new AudioClip("levelComplete");
        sound.buttonClick = new AudioClip("buttonClick");
        sound.musicSource = go.AddComponent<AudioSource>();
        sound.effectSource = go.AddComponent<AudioSource>();
        sound.clickSource = go.AddComponent<AudioSource>();
        // The menu's frame: the sound manager wakes and is kept across the scene load.
        FrameLoop.Frame();
        FrameLoop.RegisterScene(2, GameplayScene.Build);
        SceneManager.LoadScene(2);
        FrameLoop.Frame();
    }

    /// <summary>
    /// Runs one command, then one frame: wait SECONDS, key NAME, set FIELD VALUE, or METHOD [ARG].
    /// What cannot run is reported and the run goes on.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 0)
        {
            Try(line, () => Command(words));
            if (words[0] != "wait")
            {
                Try(line, FrameLoop.Frame);
            }
        }
    }

    static void Try(string line, Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            FrameLoop.Show("'" + line + "': " + e.Message);
        }
    }

    static void Command(string[] words)
    {
        Gameplay_Script_Handler handler = Gameplay_Script_Handler.gsh;
        if (words[0] == "wait")
        {
            FrameLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words[0] == "key")
        {
            FrameLoop.Press(Enum.Parse<KeyCode>(words[1]));
        }
        else if (words[0] == "set")
        {
            FieldInfo field = typeof(Gameplay_Script_Handler).GetField(words[1]);
            if (field == null)
            {
                throw new ArgumentException("no such field");
            }
            field.SetValue(handler, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
        }
        else
        {
            MethodInfo method = typeof(Gameplay_Script_Handler).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null)
            {
                throw new ArgumentException("unknown command or method");
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = new object[parameters.Length];
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = Convert.ChangeType(words[i + 1], parameters[i].ParameterType, CultureInfo.InvariantCulture);
            }
            if (method.Invoke(handler, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
            {
                handler.StartCoroutine(routine);
            }
        }
    }
}
