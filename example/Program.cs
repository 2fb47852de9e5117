using System;

/// <summary>Starts the game at its menu scene and reads the player's commands from standard input.
/// The save file, PlayerPrefs.txt, goes to the working folder.</summary>
public static class Program
{
    public static void Main()
    {
        new Host().Run(Console.In, Console.Out);
    }
}
