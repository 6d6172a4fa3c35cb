using System;
using UnityEngine;

/// <summary>
/// Plays the game from standard input, one command a line: tap, wait S, NAME METHOD (a button's
/// message), pause. A status line follows each command.
/// </summary>
public static class Program
{
	public static void Main()
	{
		World.Build();
		Engine.Load();
		Console.WriteLine(World.Status());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			try
			{
				World.Command(line);
			}
			catch (ArgumentException e)
			{
				Console.WriteLine("? " + e.Message);
			}
			Console.WriteLine(World.Status());
		}
	}
}
