/*
 * Sets up the title screen's buttons and prepares the screen each time it becomes the active
 * scenery. Initialize registers the click handlers. OnChangeScenery shows and repositions two ads,
 * binds the back key to quitting, stops all sounds, refreshes the sound switch and sets the
 * current room to 1. Start checks the shared GameStarted flag. If it is set, the Title_Dialog
 * sub-layout decides whether to reset all data before entering Game.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class TitleScript : SceneryBase, ISceneryBase
{
	public TitleScript(string layoutName) : base(layoutName){}

	public void Initialize () {
		ClickEvent.SetOnClickEvent( Find("title_button_start"), () => {
			// When a game has already started, Start only opens the dialog, so existing data is
			// cleared only if dialog_ok is pressed.
			if(Globals.flags["GameStarted"]){
				Control.subLayouts["Title_Dialog"].SetActive(true);
			}else{
				Globals.flags["stageClear"] = true;
				Control.changeScenery("Game");
			}
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent( selfLayout.transform.Find("title_button_continue"), () => {
			Control.changeScenery( "Game" );
		});
		ClickEvent.SetOnClickEvent( Find("title_button_other_game"), () => {
			Application.OpenURL("http://apps.example/category.html?category=escape");
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent( Find("title_button_other_app"), () => {
			Application.OpenURL("http://apps.example/");
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent( Control.subLayouts["Title_Dialog"].transform.Find("dialog_ok"), () => {
			Globals.ResetAllData();
			Control.changeScenery( "Game" );
		});
		
		ClickEvent.SetOnClickEvent( Control.subLayouts["Title_Dialog"].transform.Find("dialog_cancel"), () => {
			Control.subLayouts["Title_Dialog"].SetActive(false);
		});

		ClickEvent.SetOnClickEvent( Find("SoundSwitch"), () => {
			Sound.SoundEnableToggle( Find("SoundSwitch"), "sound_on", "sound_off", false );
		}, UIButtonMessage.Trigger.OnClick);
	}

	public void OnChangeScenery () {
		AdManager AD = AdManager.GetInstance();
		
		AD.ShowSelect("DornetroAd", "IMobileBannerAd");
		
		AD.Get("DornetroAd").Move(+0, -372);
		AD.Get("IMobileBannerAd").Move(+0, -510);

		Control.SetBackKeyEvent( () => {
			MainScript.GameQuit();
			}
		);

		Sound.AllSoundStop();
		
		Sound.SoundEnableToggle( Find("SoundSwitch"), "sound_on", "sound_off", true );

		Globals.nowRoom = 1;
	}

	public void Loop () {

	}
}
