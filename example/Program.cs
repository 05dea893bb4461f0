using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start. Unity is the game's host; this does its part: it loads the menu scene, runs the
/// frames and reads typed lines. A button's name clicks that button, "wait S" lets S seconds pass,
/// "pick NAME N" sets dropdown or slider NAME to N as a player would. After each line it prints
/// the screen. The first argument, if any, is the folder of the save.
/// </summary>
public static class Program
{
    const float FrameSeconds = 0.05f;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : null);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                // As in Unity, an error is logged and the game goes on.
                Debug.LogError(e);
            }
        }
    }

    public static void Start(string saveFolder)
    {
        if (saveFolder != null)
        {
            Application.persistentDataPath = saveFolder;
        }
        Engine.buildScene = Scenes.Build;
        Engine.scenes = new[] { Scenes.Menu };
        SceneManager.LoadScene(0);
        Engine.Frame(FrameSeconds);
        PrintScreen();
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "wait" && words.Length == 2)
        {
            for (int i = (int)Math.Round(Number(words[1]) / FrameSeconds); i > 0; i--)
            {
                Engine.Frame(FrameSeconds);
            }
        }
        else if (words[0] == "pick" && words.Length == 3)
        {
            Pick(words[1], Number(words[2]));
        }
        else
        {
            Button button = Find<Button>(words[0]);
            if (button == null || !button.interactable)
            {
                Console.WriteLine("no active button " + words[0]);
                return;
            }
            button.onClick.Invoke();
        }
        Engine.Frame(FrameSeconds);
        PrintScreen();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Pick(string name, float value)
    {
        Dropdown dropdown = Find<Dropdown>(name);
        Slider slider = Find<Slider>(name);
        if (dropdown != null)
        {
            dropdown.value = (int)value;
        }
        else if (slider != null)
        {
            slider.value = value;
        }
        else
        {
            Console.WriteLine("no active dropdown or slider " + name);
        }
    }

    /// <summary>The active control of that name on the topmost screen that has one.</summary>
    public static T Find<T>(string name) where T : Component
    {
        return Scenes.Canvas.GetComponentsInChildren<T>().LastOrDefault(c => c.name == name);
    }

    /// <summary>Each screen shown, bottom first: its texts, bars, dropdowns, sliders and buttons.</summary>
    public static void PrintScreen()
    {
        foreach (ViewMono view in Scenes.Canvas.GetComponentsInChildren<ViewMono>().Where(v => v.IsShow))
        {
            var lines = new List<string> { "[" + view.name + "]" };
            lines.AddRange(view.GetComponentsInChildren<Text>().Select(t => t.name + ": " + t.text));
            lines.AddRange(view.GetComponentsInChildren<Image>().Where(i => i.fillAmount < 1).Select(i => i.name + ": " + i.fillAmount.ToString("0.00")));
            lines.AddRange(view.GetComponentsInChildren<Dropdown>().Select(d => d.name + ": " + d.value));
            lines.AddRange(view.GetComponentsInChildren<Slider>().Select(s => s.name + ": " + s.value));
            lines.Add("buttons: " + string.Join(" ", view.GetComponentsInChildren<Button>().Select(b => b.interactable ? b.name : "(" + b.name + ")")));
            Console.WriteLine(string.Join(Environment.NewLine, lines));
        }
        Console.WriteLine();
    }
}
