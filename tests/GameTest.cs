using System;
using System.IO;
using UnityEngine;
using com.dornetro.unityLibraries.LS;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the game as the example program does, for each test.
public abstract class GameTest
{
	/// <summary>
	/// The tests run one at a time because they share this file and the game's static fields.
	/// </summary>
	static readonly string savedData = Path.Combine (Path.GetTempPath (), "EscapeFromCrazyLove.Tests.PlayerPrefs.txt");

	protected Host host;

	// starts with no saved data
	protected GameTest ()
	{
		// File.Delete does nothing when the file is missing, so the first test also starts without
		// saved data.
		File.Delete (savedData);
		Restart ();
	}

	// starts the program again, as after it quit
	protected void Restart ()
	{
		// a new start of the program has fresh static fields; these are the ones that the rooms do not set again
		Room2.count_click = 0;
		Room6.count_click = 0;
		Room3.squareButton = new bool[5];
		Room3.circleButton = new bool[5];
		dornetroUnityPlugin2.installedPackages = new string[0];
		// Set before the Host is created, so the program's start reads and writes this file.
		PlayerPrefs.filePath = savedData;
		host = new Host ();
	}

	protected void Tap (params string[] names)
	{
		foreach (string name in names) {
			// Fails on the hidden name instead of tapping something that is not shown.
			Assert.True (Host.OnScreen (name) != null, name + " is not on the screen");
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

	// selects the item in its bag slot, unless it is selected, then taps the object with it
	protected void Use (int item, string target)
	{
		// Stops once the item is selected, because tapping a selected slot again deselects it.
		for (int slot = 1; slot <= 5 && Globals.selectedItem != item; slot++) {
			if (Globals.itemBag [slot] == item) {
				Tap ("ItemArea" + slot);
			}
		}
		Assert.Equal (item, Globals.selectedItem);
		Tap (target);
	}

	// back from a detail view, then to the right until that room shows
	protected void GoTo (int room)
	{
		if (Sprite ("BackToRoomArrow") != null) {
			Tap ("BackToRoomArrow");
		}
		// A stage has four rooms, so four steps to the right reach any room of the current stage.
		// The assert fails for a room outside it.
		for (int step = 0; step < 4 && Globals.nowRoom != room; step++) {
			Tap ("RoomChangeArrowRight");
		}
		Assert.Equal (room, Globals.nowRoom);
	}

	// skips the opening phone message of room 1 and lifts the black screen
	protected void SkipOpening ()
	{
		TapThroughEvent ();
		Tap ("black_out");
	}

	// from a new game: the card opens the mini door in room 3, and the stick behind it is taken
	protected void PlayUntilTheStick ()
	{
		Tap ("title_button_start");
		SkipOpening ();
		Tap ("room1_card");
		TapThroughEvent ();
		GoTo (3);
		Tap ("room3_mini_door");
		Use (1, "room3detail1_mini_door");
		TapThroughEvent ();
		Tap ("room3detail1_mini_door_card", "room3detail7_stick");
		TapThroughEvent ();
	}

	protected static string Sprite (string name)
	{
		GameObject shown = Host.OnScreen (name);
		return shown == null ? null : shown.GetComponent<UISprite> ().spriteName;
	}

	protected static string Text (string name)
	{
		return GameObject.Find (name).GetComponent<UILabel> ().text.Trim ();
	}

	// what the game prints while the action runs
	protected static string Printed (Action action)
	{
		// Restored in finally, so a failing action does not leave later tests printing into this
		// writer.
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
