using System;
using UnityEngine;

/// <summary>
/// Starts the game at scene Root, runs a frame, then runs one command a line from standard input.
/// PlayerPrefs are kept in the file named by the first argument, as a device keeps them.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.UseFile(args.Length > 0 ? args[0] : "playerprefs.txt");
        Host.Run("load Root");
        Host.Run("frames 1");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
                Host.Run(line);
            PlayerPrefs.Save();
        }
        PlayerPrefs.Save();
    }
}
