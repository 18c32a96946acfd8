// Starts the game at scene 0, or at the scene index given as the argument, and plays it on the
// input commands read from standard input; at the end of the input it quits as a game does.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while ((line = Console.ReadLine()) != null) Host.Do(line);
        Engine.Quit();
    }
}
