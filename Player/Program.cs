// Starts the game as Unity's player would, from its own folder (which holds Data/ and fsdata/), and reads one
// command a line from standard input until the game quits or the input ends.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        var log = new StreamWriter("player.log") { AutoFlush = true };
        Engine.Log = log.WriteLine;
        Player.Start();
        Player.Run("").ForEach(Console.WriteLine);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Player.Run(line).ForEach(Console.WriteLine);
        return 0;
    }
}
