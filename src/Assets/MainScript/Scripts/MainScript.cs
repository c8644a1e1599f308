/*
 * Bootstraps the game from a Unity MonoBehaviour. Start configures the plugin and globals and
 * fixes a 720x1120 base stage. It then registers each screen with its script, and each room,
 * detail and dialog sub-layout, in Control's dictionaries by key. Finally it defines the ad
 * placements, starts analytics and starts the game. Update then passes each frame to LS.Loop.
 * Other code reaches layouts and ads through the keys set here, for example Hint reading
 * subLayouts["Hint"] and showing three of these ad keys.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;
using IMobileSDKAdnroid;

public class MainScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		dornetroUnityPlugin2.Initialize ();
		Globals.init ();
		Globals.SetDornetroAppIDs ("YOUR_APP_ID", "");
		Globals.dornetroAppCategory = "moe";
		Globals.androidPackage = "com.MIVATRA.escapeFromCrazyLove";
		Globals.appAppleId = "";
		// The base size has to be set before setStageSizeFitBaseSize and before the ad offset
		// below, which reads BASE_HEIGHT.
		dornetroUnityPlugin2.BASE_WIDTH = 720f;
		dornetroUnityPlugin2.BASE_HEIGHT = 1120f;
		dornetroUnityPlugin2.setStageSizeFitBaseSize (GameObject.Find ("Camera"));

		LS.Set_LS_Layout (GameObject.Find ("Layout_LS"));
		LS.Set_LS_AtlasFromHierarchy (GameObject.Find ("Layout_LS").GetComponent<UIAtlas> ());
		// GameObject.Find returns only active objects, so the camera's children are activated
		// before the layouts below are looked up by name.
		Effect.InstantBlackOut ();
		Control.SetChildrenActive (GameObject.Find ("Camera"), true);

		// Each screen pairs a layout with a script object built from the same layout name.
		Control.layouts ["Title"] = GameObject.Find ("Layout_Title");
		Control.scripts ["Title"] = new TitleScript ("Layout_Title");

		Control.layouts ["Game"] = GameObject.Find ("Layout_Game");
		Control.scripts ["Game"] = new GameScript ("Layout_Game");

		Control.layouts ["Clear"] = GameObject.Find ("Layout_Clear");
		Control.scripts ["Clear"] = new ClearScript ("Layout_Clear");

		// A name that is not found in the scene stores null under its key.
		Control.subLayouts ["Room1"] = GameObject.Find ("Layout_Room1");
		Control.subLayouts ["Room1Detail1"] = GameObject.Find ("Layout_Room1_Detail1");
		Control.subLayouts ["Room1Detail2"] = GameObject.Find ("Layout_Room1_Detail2");
		Control.subLayouts ["Room1Detail3"] = GameObject.Find ("Layout_Room1_Detail3");
		Control.subLayouts ["Room2"] = GameObject.Find ("Layout_Room2");
		Control.subLayouts ["Room2Detail1"] = GameObject.Find ("Layout_Room2_Detail1");
		Control.subLayouts ["Room2Detail2"] = GameObject.Find ("Layout_Room2_Detail2");
		Control.subLayouts ["Room2Detail3"] = GameObject.Find ("Layout_Room2_Detail3");
		Control.subLayouts ["Room2Detail4"] = GameObject.Find ("Layout_Room2_Detail4");
		Control.subLayouts ["Room2Detail5"] = GameObject.Find ("Layout_Room2_Detail5");
		Control.subLayouts ["Room2Detail6"] = GameObject.Find ("Layout_Room2_Detail6");
		Control.subLayouts ["Room3"] = GameObject.Find ("Layout_Room3");
		Control.subLayouts ["Room3Detail1"] = GameObject.Find ("Layout_Room3_Detail1");
		Control.subLayouts ["Room3Detail2"] = GameObject.Find ("Layout_Room3_Detail2");
		Control.subLayouts ["Room3Detail3"] = GameObject.Find ("Layout_Room3_Detail3");
		Control.subLayouts ["Room3Detail4"] = GameObject.Find ("Layout_Room3_Detail4");
		Control.subLayouts ["Room3Detail5"] = GameObject.Find ("Layout_Room3_Detail5");
		Control.subLayouts ["Room3Detail6"] = GameObject.Find ("Layout_Room3_Detail6");
		Control.subLayouts ["Room3Detail7"] = GameObject.Find ("Layout_Room3_Detail7");
		Control.subLayouts ["Room3Detail8"] = GameObject.Find ("Layout_Room3_Detail8");
		Control.subLayouts ["Room4"] = GameObject.Find ("Layout_Room4");
		Control.subLayouts ["Room4Detail1"] = GameObject.Find ("Layout_Room4_Detail1");
		Control.subLayouts ["Room4Detail2"] = GameObject.Find ("Layout_Room4_Detail2");
		Control.subLayouts ["Room4Detail3"] = GameObject.Find ("Layout_Room4_Detail3");
		Control.subLayouts ["Room4Detail4"] = GameObject.Find ("Layout_Room4_Detail4");
		Control.subLayouts ["Room5"] = GameObject.Find ("Layout_Room5");
		Control.subLayouts ["Room5Detail1"] = GameObject.Find ("Layout_Room5_Detail1");
		Control.subLayouts ["Room6"] = GameObject.Find ("Layout_Room6");
		Control.subLayouts ["Room6Detail1"] = GameObject.Find ("Layout_Room6_Detail1");
		Control.subLayouts ["Room6Detail2"] = GameObject.Find ("Layout_Room6_Detail2");
		Control.subLayouts ["Room6Detail3"] = GameObject.Find ("Layout_Room6_Detail3");
		Control.subLayouts ["Room7"] = GameObject.Find ("Layout_Room7");
		Control.subLayouts ["Room7Detail1"] = GameObject.Find ("Layout_Room7_Detail1");
		Control.subLayouts ["Room7Detail2"] = GameObject.Find ("Layout_Room7_Detail2");
		Control.subLayouts ["Hint"] = GameObject.Find ("Layout_Hint");
		Control.subLayouts ["ItemGet"] = GameObject.Find ("Layout_ItemGet");
		Control.subLayouts ["Title_Dialog"] = GameObject.Find ("Layout_TitleDialog");

		// Key of the screen the game opens on; it matches a key registered in layouts and scripts
		// above.
		Control.gameFirstScenery = "Title";

		com.dornetro.unityLibraries.LS.AdManager adManager = com.dornetro.unityLibraries.LS.AdManager.GetInstance ();
		adManager.Init (0);

		// Other code passes each entry's key to ShowSelect and Get. For the web-view ad, y works
		// out to -(int)1120 / 2 + 150 = -560 + 150 = -410.
		adManager.Add (new IAdParamSet[] {
			new IMobileIconAd.ParamSet () {
				key = "IMobileIconAd_bottom",
				android_mediaId = 0,
				android_spotId = 0,
				iOS_mediaId = 0,
				iOS_spotId = 0,
				titleEnable = true
			},
			new IMobileIconAd.ParamSet () {
				key = "IMobileIconAd_top",
				android_mediaId = 0,
				android_spotId = 0,
				iOS_mediaId = 0,
				iOS_spotId = 0,
				iconNums = 1,
				size = 40
			},
			new IMobileBannerAd.ParamSet () {
				key = "IMobileBannerAd",
				android_mediaId = 0,
				android_spotId = 0,
				iOS_mediaId = 0,
				iOS_spotId = 0
			},
			new DornetroWebViewAd.ParamSet () {
				key = "DornetroAd",
				height = 170,
				y = -(int)dornetroUnityPlugin2.BASE_HEIGHT / 2 + 150
			}
		});
		// Every placement starts hidden, and each screen reveals the ones it needs, as Hint does
		// with ShowSelect.
		adManager.HideAll ();
		Sound.SetBGMVolume (0.7f);
		dornetroUnityPlugin2.startGoogleAnalyticsCombo ("UA-XXXXXXXX-1", "UA-XXXXXXXX-2");
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("forProgrammer", "start", "mainScript");
		com.dornetro.unityLibraries.LS.AppStartTimeRectangleAd.waitingFirstLoop = true;
		com.dornetro.unityLibraries.LS.FiveStarReview.waitingFirstLoop = true;
		LS.debugMode = true;
		// Called last, after every layout, script and ad has been registered.
		LS.GameStart ();
	}

	// Update is called once per frame
	void Update ()
	{
		LS.Loop ();
	}


	/// <summary>
	/// Static, so no MainScript instance is needed; it only runs the finish-time confirm ad and
	/// does not quit by itself.
	/// </summary>
	public static void GameQuit ()
	{
		com.dornetro.unityLibraries.LS.AppFinishTimeConfirmAd.Run ();
	}

	/// <summary>
	/// Unity calls this on pause and resume; no action is taken here.
	/// </summary>
	public void OnApplicationPause (bool pauseStatus)
	{
	}
}
