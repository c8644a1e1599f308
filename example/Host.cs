using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using com.dornetro.unityLibraries.LS;

// Does Unity's part for the game: loads the scene, starts MainScript, runs frames, delivers taps and the back key,
// and tells what the screen shows as text.
public class Host
{
	public const float FrameTime = 1f / 30;

	readonly GameObject main;

	public Host ()
	{
		SceneManager.LoadScene ("Main");
		Application.quitRequested = false;
		main = new GameObject ("Main");
		main.AddComponent<MainScript> ();
		main.SendMessage ("Start");
		Frame ();
	}

	public void Frame ()
	{
		Time.deltaTime = FrameTime;
		main.SendMessage ("Update");
		Input.keysDown.Clear ();
	}

	// runs one typed command; false for a command it does not know
	public bool Run (string command)
	{
		string[] words = command.Trim ().Split (new[] { ' ' }, 2);
		float seconds;
		if (words [0] == "tap" && words.Length == 2) {
			Tap (words [1].Trim ());
		} else if (words [0] == "back") {
			Input.keysDown.Add (KeyCode.Escape);
			Frame ();
		} else if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (float waited = 0; waited < seconds; waited += FrameTime) {
				Frame ();
			}
		} else {
			return false;
		}
		return true;
	}

	// sends OnClick to the object of that name on the screen, as NGUI does when it is tapped
	public void Tap (string name)
	{
		GameObject target = OnScreen (name);
		if (target == null) {
			Console.WriteLine ("There is no " + name + " on the screen.");
			return;
		}
		try {
			target.SendMessage ("OnClick");
		} catch (Exception e) {
			Console.WriteLine (e);
		}
		Frame ();
	}

	// the objects shown, in drawing order: active, not moved off the screen, with a sprite or a text
	public static List<GameObject> OnScreenObjects ()
	{
		List<GameObject> shown = new List<GameObject> ();
		foreach (GameObject root in GameObject.sceneRoots) {
			AddOnScreen (root.transform, shown);
		}
		return shown;
	}

	// the object of that name drawn last, on top of the others, or null where none shows
	public static GameObject OnScreen (string name)
	{
		return OnScreenObjects ().FindLast (shown => shown.name == name);
	}

	static void AddOnScreen (Transform transform, List<GameObject> shown)
	{
		if (!transform.gameObject.activeSelf || Math.Abs (transform.localPosition.x) >= 1500) {
			return;
		}
		UILabel label = transform.GetComponent<UILabel> ();
		if (transform.GetComponent<UISprite> () != null || (label != null && label.text.Trim () != "")) {
			shown.Add (transform.gameObject);
		}
		for (int i = 0; i < transform.childCount; i++) {
			AddOnScreen (transform.GetChild (i), shown);
		}
	}

	public static string Screen ()
	{
		StringBuilder screen = new StringBuilder ("== " + Control.nowScenery);
		foreach (KeyValuePair<string, GameObject> subLayout in Control.subLayouts) {
			if (subLayout.Value.activeInHierarchy) {
				screen.Append (" | " + subLayout.Key);
			}
		}
		screen.AppendLine (Effect.blackOut ? " (black)" : "");
		foreach (GameObject shown in OnScreenObjects ()) {
			UILabel label = shown.GetComponent<UILabel> ();
			screen.Append (label != null ? shown.name + ": " + label.text.Trim () : shown.name + " [" + shown.GetComponent<UISprite> ().spriteName + "]");
			screen.AppendLine (shown.GetComponent<ClickEventListener> () != null ? " (tap)" : "");
		}
		return screen.ToString ();
	}
}
