/*
 * Runs the hint panel. Initialize wires its buttons, DisplayHint shows a basic hint chosen by how
 * many hint flags are set, and DisplayMoreHint shows either an extra hint or a lock view.
 * DisplayHint stores the count in trueCount, and DisplayMoreHint reuses it to pick its sprite, so
 * the basic view must be shown first. The extra hint unlocks only when one specific package is
 * installed. Both views show the same three ads at fixed offsets.
 */
using UnityEngine;
using System.Collections.Generic;
using IMobileSDKAdnroid;
using com.dornetro.unityLibraries.LS;

public class Hint
{
	/// <summary>
	/// IsAbleToViewMoreHint returns true only when this package is installed.
	/// </summary>
	private static string moreHintTargetPackage = "com.MIVATRA.wadBillsWar";
	/// <summary>
	/// Number of set flags among hint1 to hint20, recomputed by each DisplayHint call.
	/// </summary>
	public static int trueCount = 0;
	public static Dictionary<string,GameObject> GO = new Dictionary<string, GameObject> ();

	public static void Initialize ()
	{
		// The back arrow and the back-stage button both close the whole panel and reset the ad
		// positions.
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Hint"].transform.Find ("hint_back_arrow"), () => {
			Control.subLayouts ["Hint"].SetActive (false);
			GameScript.SetAdPosition ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Hint"].transform.Find ("hint_other_game"), () => {
			Application.OpenURL ("http://games.example/category.html?category=escape");
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Hint"].transform.Find ("hint_back_stage"), () => {
			Control.subLayouts ["Hint"].SetActive (false);
			GameScript.SetAdPosition ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Hint"].transform.Find ("Hint/hint_more_hint"), () => {
			DisplayMoreHint ();
		});
		// The unlocked view and the locked view both return to the basic hint.
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Hint"].transform.Find ("MoreHint/hint_back_hint"), () => {
			DisplayHint ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Hint"].transform.Find ("MoreHintLock/hint_back_hint"), () => {
			DisplayHint ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Hint"].transform.Find ("MoreHintLock/more_hint_lock_button_app"), () => {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.MIVATRA.wadBillsWar&referrer=utm_source%3Dchu2byou%26utm_medium%3Dchu2byou%26utm_content%3Dchu2byou");
		});
	}

	public static void DisplayHint ()
	{
		com.dornetro.unityLibraries.LS.AdManager adManager = com.dornetro.unityLibraries.LS.AdManager.GetInstance ();
		adManager.ShowSelect( new string[]{"DornetroAd","IMobileIconAd_bottom","IMobileBannerAd"});
		adManager.Get ("DornetroAd").Move( 0,379);
		adManager.Get ("IMobileIconAd_bottom").Move( 0,-365);
		adManager.Get ("IMobileBannerAd").Move( 0,-510);
		Control.subLayouts ["Hint"].transform.Find ("MoreHintLock").gameObject.SetActive (false);
		Control.subLayouts ["Hint"].transform.Find ("MoreHint").gameObject.SetActive (false);
		Control.subLayouts ["Hint"].transform.Find ("Hint").gameObject.SetActive (true);
		Control.subLayouts ["Hint"].SetActive (true);
		trueCount = 0;
		// The loop counts set flags rather than finding the highest one. With hint1 and hint5 set,
		// trueCount ends at 2 and the final sprite is "hint_2"; with none set it is "hint_0". The
		// sprite is reassigned on every pass, but only the last one stays. Each set flag also
		// sends an analytics event every time the panel is displayed.
		for (int i = 1; i < 21; i++) {
			if (Globals.flags ["hint" + i]) {
				trueCount++;
				dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "hint", "" + i);
			}
			ImageUtils.ChangeSprite (Control.subLayouts ["Hint"].transform.Find ("Hint/hint_text"), "hint_" + trueCount);
		}
	}

	static void DisplayMoreHint ()
	{
		com.dornetro.unityLibraries.LS.AdManager adManager = com.dornetro.unityLibraries.LS.AdManager.GetInstance ();
		adManager.ShowSelect( new string[]{"DornetroAd","IMobileIconAd_bottom","IMobileBannerAd"});
		adManager.Get ("DornetroAd").Move( 0,379);
		adManager.Get ("IMobileIconAd_bottom").Move( 0,-365);
		adManager.Get ("IMobileBannerAd").Move( 0,-510);

		if (IsAbleToViewMoreHint ()) {
			Control.subLayouts ["Hint"].transform.Find ("MoreHintLock").gameObject.SetActive (false);
			Control.subLayouts ["Hint"].transform.Find ("MoreHint").gameObject.SetActive (true);
		} else {
			Control.subLayouts ["Hint"].transform.Find ("MoreHintLock").gameObject.SetActive (true);
			Control.subLayouts ["Hint"].transform.Find ("MoreHint").gameObject.SetActive (false);
		}
		Control.subLayouts ["Hint"].transform.Find ("Hint").gameObject.SetActive (false);
		// This sprite is set even when the lock view is the one shown.
		ImageUtils.ChangeSprite (Control.subLayouts ["Hint"].transform.Find ("MoreHint/more_hint_text"), "more_hint_" + trueCount);
	}

	static bool IsAbleToViewMoreHint ()
	{
		string[] installedPackages = dornetroUnityPlugin2.GetInstalledPackages ();

		// Linear scan with an exact string match; an empty package list gives false.
		for (int i = 0; i < installedPackages.Length; i++) {
			if (installedPackages [i] == moreHintTargetPackage) {
				return true;
			}
		}
		return false;
	}

}
