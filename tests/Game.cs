using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

// Starts the example as a user does: a new process in a folder of its own, commands on standard input.
public static class Game
{
    public static string NewFolder() => Directory.CreateTempSubdirectory("maze").FullName;

    // What the game printed, cut after each show: part i ends with the i-th show.
    public static List<string[]> Play(params string[] commands) => PlayIn(NewFolder(), commands);

    public static List<string[]> PlayIn(string folder, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using Process process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", commands) + "\n");
        process.StandardInput.Close();
        List<string[]> parts = new List<string[]>();
        List<string> part = new List<string>();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != null)
        {
            part.Add(line);
            if (line.StartsWith("cursor "))
            {
                parts.Add(part.ToArray());
                part.Clear();
            }
        }
        process.WaitForExit();
        parts.Add(part.ToArray());
        return parts;
    }

    // From the main menu into Maze1, then the commands.
    public static List<string[]> Maze(params string[] commands) => Play(new[] { "click Play", "click Start" }.Concat(commands).ToArray());
}
