using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program the way the player does, in the player's folder (for its Resources and
/// metadata), with main.lua written to a fresh folder, and gives what the run printed.
/// </summary>
public static class Run
{
    public static readonly string PlayerDir = FindPlayerDir();

    static string FindPlayerDir()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(System.IO.Path.Combine(dir, "player", "metadata.txt"))) dir = Directory.GetParent(dir).FullName;
        return System.IO.Path.Combine(dir, "player");
    }

    public static string NewFolder()
    {
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "luatest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>Runs frames of the player on the given script (or folder); setup builds the scene
    /// after the start, between is called before each later frame, and the frames stop early once
    /// the output shows what until waits for.</summary>
    public static string Script(string mainLua, int frames = 2, Action setup = null, Action<int> between = null, string folder = null, string until = null)
    {
        if (folder == null)
        {
            folder = NewFolder();
            File.WriteAllText(System.IO.Path.Combine(folder, "main.lua"), "GUI = {}\nfunction ErrorLog(t) CsPrint('ErrorLog: ' .. t) end\n" + mainLua);
        }
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        string cwd = Directory.GetCurrentDirectory();
        Console.SetOut(output);
        Input.mousePosition = Vector3.zero;
        Input.touches = new Touch[0];
        Input.keysDown.Clear();
        Event.current = new Event();
        Directory.SetCurrentDirectory(PlayerDir);
        try
        {
            Player.Begin(folder);
            if (setup != null) setup();
            for (int i = 1; i < frames && (until == null || !output.ToString().Contains(until)); i++)
            {
                if (between != null) between(i);
                Player.Frame();
            }
        }
        finally
        {
            Player.End();
            Directory.SetCurrentDirectory(cwd);
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
