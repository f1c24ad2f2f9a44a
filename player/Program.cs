// The start: Unity's part as the host. Builds the scene, runs the frames, reads one tap a line from
// standard input and prints the screen after each; the game's own log goes to standard error.
using System;
using UnityEngine;

bool quit = false;
Application.quitting += () => quit = true;
GameManager gm = Scene.Build();
Host.Settle();
Console.Write(Scene.Show(gm));
string line;
while (!quit && (line = Console.ReadLine()) != null) {
	if (line.Trim() == "") {
		continue;
	}
	try {
		Scene.Tap(gm, line);
	} catch (Exception e) {
		Console.WriteLine("? " + e.Message);
	}
	Console.Write(Scene.Show(gm));
}
