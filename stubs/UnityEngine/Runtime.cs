// Stand-in for Unity's Application, Debug, Time, Random, Input and KeyCode. The host program sets the
// frame time and the keys pressed in a frame, and ends when the game asks to quit.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		// set by Quit; the host program ends after the frame
		public static bool quitRequested;

		public static void OpenURL (string url)
		{
			System.Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit ()
		{
			// This only sets the flag, whereas Unity's Quit ends the player itself.
			quitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.Error.WriteLine (message);
		}

		public static void LogError (object message)
		{
			System.Console.Error.WriteLine ("Error: " + message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// the keys that went down in this frame; the host program fills and clears it
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}
	}
}
