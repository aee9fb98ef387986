// The start: builds the first scene, then reads the player's commands, one a line, until quit,
// the end of input or Application.Quit.
using System;
using UnityEngine;

PlayerPrefs.Open("S8Fruit.prefs");
Scene.Build();
Console.WriteLine("Commands: wait S, press NAME, tap NAME, seed N, show, quit");
string line;
while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
{
	string[] word = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
	string arg = word.Length > 1 ? word[1] : string.Empty;
	if (word.Length == 0) continue;
	switch (word[0])
	{
		case "quit":
			return;
		case "wait" when float.TryParse(arg, System.Globalization.CultureInfo.InvariantCulture, out float seconds):
			Scene.Wait(seconds);
			break;
		case "press":
			if (!Scene.Press(arg)) Console.WriteLine("No active, interactable button named " + arg + ".");
			break;
		case "tap":
			if (!Scene.Tap(arg)) Console.WriteLine("Nothing to tap named " + arg + ".");
			break;
		case "seed" when int.TryParse(arg, out int seed):
			UnityEngine.Random.InitState(seed);
			break;
		case "show":
			Console.Write(Scene.Show());
			break;
		default:
			Console.WriteLine("Unknown command: " + line);
			break;
	}
}
