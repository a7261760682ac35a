// The example: plays the game from the main menu with the keys read from standard input. A line
// names keys by their KeyCode names and may end with a number of frames (default 1): the keys are
// held that many frames, pressed on the first. After each line it prints the scene's name and
// every text the GUI drew on the last frame.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

Game.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
	var keys = new List<KeyCode>();
	int frames = 1;
	foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
	{
		if (!int.TryParse(word, out frames))
		{
			frames = 1;
			keys.Add(Enum.Parse<KeyCode>(word, true));
		}
	}
	for (int i = 0; i < frames; i++)
		Engine.Frame(keys, i == 0);
	Console.WriteLine("== " + Application.loadedLevelName);
	foreach (string text in GUI.drawn)
		Console.WriteLine(Regex.Replace(text, "<[^>]*>", string.Empty));
}
