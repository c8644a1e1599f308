using System.Collections.Generic;

namespace com.dornetro.unityLibraries.LS
{
	public static class Globals
	{
		// the game's flags by name; a flag never set reads false
		public class Flags
		{
			readonly Dictionary<string, bool> values = new Dictionary<string, bool> ();

			public bool this [string name] {
				get {
					bool value;
					return values.TryGetValue (name, out value) && value;
				}
				set { values [name] = value; }
			}
		}

		// the item numbers in the bag's slots 1 to 5; 0 is an empty slot
		public class ItemBag
		{
			readonly int[] slots = new int[6];

			public int this [int slot] {
				get { return slots [slot]; }
				set { slots [slot] = value; }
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

		public static void init ()
		{
			ResetAllData ();
		}

		public static void ResetAllData ()
		{
			flags = new Flags ();
			itemBag = new ItemBag ();
			selectedItem = 0;
			nowStage = 1;
		}

		public static void SetDornetroAppIDs (string androidAppId, string iosAppId)
		{
			dornetroAppId = androidAppId;
			dornetroAppIdIos = iosAppId;
		}
	}
}
