using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the game as the example program does, for each test.
public abstract class GameTest
{
	protected readonly Host host = new Host ();

	protected void Tap (params string[] names)
	{
		foreach (string name in names) {
			host.Tap (name);
		}
	}

	// taps the event tap area until the event ends
	protected void TapThroughEvent ()
	{
		while (Sprite ("EventModeTapArea") != null) {
			host.Tap ("EventModeTapArea");
		}
	}

	// skips the opening phone message of room 1 and lifts the black screen
	protected void SkipOpening ()
	{
		TapThroughEvent ();
		Tap ("black_out");
	}

	protected static string Sprite (string name)
	{
		GameObject shown = Host.OnScreenObjects ().FindLast (onScreen => onScreen.name == name);
		return shown == null ? null : shown.GetComponent<UISprite> ().spriteName;
	}

	protected static string Text (string name)
	{
		return GameObject.Find (name).GetComponent<UILabel> ().text.Trim ();
	}

	// what the game prints while the action runs
	protected static string Printed (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}
