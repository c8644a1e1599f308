/*
 * Starts and drives the sceneries held in Control: GameStart initializes every script, then shows
 * gameFirstScenery; Loop runs each frame.
 */
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public static class LS
	{
		public static bool debugMode;
		static GameObject layout;
		static UIAtlas atlas;

		public static void Set_LS_Layout (GameObject lsLayout)
		{
			layout = lsLayout;
		}

		public static void Set_LS_AtlasFromHierarchy (UIAtlas lsAtlas)
		{
			atlas = lsAtlas;
		}

		public static void GameStart ()
		{
			foreach (ISceneryBase script in Control.scripts.Values) {
				script.Initialize ();
			}
			Control.changeScenery (Control.gameFirstScenery);
		}

		// called every frame: the back key, then the shown scenery's script
		public static void Loop ()
		{
			if (Input.GetKeyDown (KeyCode.Escape) && Control.backKeyEvent != null) {
				Control.backKeyEvent ();
			}
			// nowScenery is read after the back key action, so if that action changed scenery, the
			// new one's script runs.
			Control.scripts [Control.nowScenery].Loop ();
		}
	}
}
