// The example host's start: the loading screen opens the game, then each line of standard input is
// one thing the player does. PlayerPrefs live in PlayerPrefs.txt here unless PLAYERPREFS names
// another file. The game's own quit ends the program; so does the end of input, as closing it does.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Start(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt", Console.Out);
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine()) != null)
			Host.Execute(line, Console.Out);
		if (!Engine.Quitted)
			Application.Quit();
		Console.WriteLine("quit");
	}
}
