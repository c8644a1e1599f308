/*
 * Keeps the screens of the game in static dictionaries by name: each scenery's layout and script,
 * and the sub-layouts shown inside them. changeScenery makes one scenery current by switching
 * layouts and hiding every sub-layout. LS.Loop and Host.Screen read nowScenery afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public static class Control
	{
		public static Dictionary<string, GameObject> layouts = new Dictionary<string, GameObject> ();
		public static Dictionary<string, ISceneryBase> scripts = new Dictionary<string, ISceneryBase> ();
		public static Dictionary<string, GameObject> subLayouts = new Dictionary<string, GameObject> ();
		public static string gameFirstScenery;
		public static string nowScenery;
		/// <summary>
		/// Holds one action at a time: SetBackKeyEvent replaces it, and LS.Loop calls it when
		/// Escape goes down.
		/// </summary>
		internal static Action backKeyEvent;

		/// <summary>
		/// Recurses depth first over every descendant; the parent's own active state is left as it
		/// is.
		/// </summary>
		public static void SetChildrenActive (GameObject parent, bool active)
		{
			for (int i = 0; i < parent.transform.childCount; i++) {
				GameObject child = parent.transform.GetChild (i).gameObject;
				child.SetActive (active);
				SetChildrenActive (child, active);
			}
		}

		// shows the layout of that scenery alone, without its sub-layouts, and tells its script
		public static void changeScenery (string sceneryName)
		{
			foreach (KeyValuePair<string, GameObject> layout in layouts) {
				layout.Value.SetActive (layout.Key == sceneryName);
			}
			foreach (GameObject subLayout in subLayouts.Values) {
				subLayout.SetActive (false);
			}
			Effect.blackOut = false;
			nowScenery = sceneryName;
			// nowScenery is set first, so the script sees itself as current; a name without a
			// script throws KeyNotFoundException here, after the layouts were already switched.
			scripts [sceneryName].OnChangeScenery ();
		}

		public static void SetBackKeyEvent (Action backKeyAction)
		{
			backKeyEvent = backKeyAction;
		}
	}
}
