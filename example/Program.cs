using System;
using UnityEngine;

// Plays the game by typed commands, one a line: tap NAME, back, wait SECONDS, quit. Prints the screen after each.
public static class Program
{
	public static void Main ()
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Host host = new Host ();
		Console.Write (Host.Screen ());
		for (string line = Console.ReadLine (); line != null && line.Trim () != "quit"; line = Console.ReadLine ()) {
			if (line.Trim () == "") {
				continue;
			}
			if (!host.Run (line)) {
				Console.WriteLine ("Commands: tap NAME, back, wait SECONDS, quit");
				continue;
			}
			if (Application.quitRequested) {
				Console.WriteLine ("The game has quit.");
				return;
			}
			Console.Write (Host.Screen ());
		}
	}
}
