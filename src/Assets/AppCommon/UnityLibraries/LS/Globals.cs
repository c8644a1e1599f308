using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	// The game's saved data: its flags and the item bag are kept in PlayerPrefs as they change.
	public static class Globals
	{
		// the game's flags by name; a flag never set reads false
		public class Flags
		{
			readonly HashSet<string> raised;

			public Flags (string savedFlags)
			{
				raised = new HashSet<string> (savedFlags.Split (new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			}

			public bool this [string name] {
				get { return raised.Contains (name); }
				set {
					if (value) {
						raised.Add (name);
					} else {
						raised.Remove (name);
					}
					Save ();
				}
			}

			public override string ToString ()
			{
				return string.Join (",", raised);
			}
		}

		// the item numbers in the bag's slots 1 to 5; 0 is an empty slot
		public class ItemBag
		{
			readonly int[] slots = new int[6];

			public ItemBag (string savedSlots)
			{
				string[] items = savedSlots.Split (new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < items.Length; i++) {
					slots [i] = int.Parse (items [i]);
				}
			}

			public int this [int slot] {
				get { return slots [slot]; }
				set {
					slots [slot] = value;
					Save ();
				}
			}

			public override string ToString ()
			{
				return string.Join (",", slots);
			}
		}

		public static Flags flags;
		public static ItemBag itemBag;
		public static int selectedItem;
		public static int nowRoom;
		public static int nowStage;
		public static string dornetroAppId, dornetroAppIdIos;
		public static string dornetroAppCategory;
		public static string androidPackage;
		public static string appAppleId;

		// reads the saved data back
		public static void init ()
		{
			flags = new Flags (PlayerPrefs.GetString ("flags"));
			itemBag = new ItemBag (PlayerPrefs.GetString ("itemBag"));
			selectedItem = 0;
		}

		public static void ResetAllData ()
		{
			PlayerPrefs.DeleteKey ("flags");
			PlayerPrefs.DeleteKey ("itemBag");
			PlayerPrefs.Save ();
			init ();
		}

		static void Save ()
		{
			PlayerPrefs.SetString ("flags", flags.ToString ());
			PlayerPrefs.SetString ("itemBag", itemBag.ToString ());
			PlayerPrefs.Save ();
		}

		public static void SetDornetroAppIDs (string androidAppId, string iosAppId)
		{
			dornetroAppId = androidAppId;
			dornetroAppIdIos = iosAppId;
		}
	}
}
