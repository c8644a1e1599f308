/*
 * Drives the clear screen. Initialize binds its four buttons: one returns to the title and the
 * others open store or web pages. OnChangeScenery runs on each entry to send the back key to the
 * title, show and move an ad, and report the clear to analytics.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class ClearScript:SceneryBase , ISceneryBase {

	public ClearScript(string layoutName):base(layoutName){
	}

	public void Initialize(){
		Debug.Log("ClearScript Initialize");
		ClickEvent.SetOnClickEvent( Find("clear_top") , () => {
			// This flag is cleared before the title is loaded.
			Globals.flags["R8_endingStory"] = false;
			Control.changeScenery("Title");
		});
		ClickEvent.SetOnClickEvent( Find("clear_review") , () => {
			// The review link is built from the package id held in Globals.
			Application.OpenURL("market://details?id=" + Globals.androidPackage);
		});
		ClickEvent.SetOnClickEvent( Find("clear_other_game") , () => {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame&hl=ja");
		});
		ClickEvent.SetOnClickEvent( Find("clear_next") , () => {
			Application.OpenURL("http://moe.example/category.html?category=escape");
		});
	}

	public void OnChangeScenery(){
		Control.SetBackKeyEvent(() => {
			Control.changeScenery("Title");
		});
		AdManager adManager = AdManager.GetInstance();
		adManager.ShowSelect("DornetroAd");
		adManager.Get("DornetroAd").Move ( 0 , -336 );
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","Clear");
	}

	public void Loop(){
	}
}
