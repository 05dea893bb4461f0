using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, on a new save, and types lines to it; what the game
/// prints is read back.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string save = Directory.CreateTempSubdirectory().FullName;

    protected GameTest()
    {
        Console.SetOut(output);
        Restart();
    }

    /// <summary>A new start of the program: new managers, the same save.</summary>
    protected string Restart()
    {
        foreach (Type type in typeof(GameMgr).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (field.FieldType == type)
                {
                    field.SetValue(null, null);
                }
            }
        }
        output.GetStringBuilder().Clear();
        Program.Start(save);
        return output.ToString();
    }

    /// <summary>Types the lines and returns what was printed.</summary>
    protected string Type(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in lines)
        {
            Program.Do(line);
        }
        return output.ToString();
    }

    protected static string Text(string name)
    {
        return Program.Find<UnityEngine.UI.Text>(name).text;
    }

    protected static bool Shown(string name)
    {
        return Program.Find<Component>(name) != null;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(save, true);
    }
}
