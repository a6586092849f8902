// The start: builds the game's scenes in the stand-in engine, loads scene 0 and plays from the
// commands read on standard input, until the input ends, "quit", or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.register();
        EngineHost.start();
        Console.WriteLine("The game is loaded (scene 0). Type help for the commands.");
        string line;
        while (!EngineHost.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            string answer = Commands.run(line);
            if (answer.Length > 0) Console.WriteLine(answer);
        }
    }
}
