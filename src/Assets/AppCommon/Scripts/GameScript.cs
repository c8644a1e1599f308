/*
 * Runs the in-game scene: it wires click handlers on the layout's named children, keeps a
 * five-slot item bag and its sprites in step, cycles between the rooms that the stage-clear flags
 * allow, and plays scripted event sequences one line at a time. Initialize must run first, because
 * it fills the GO lookup and the three label fields that most other methods read. Event playback
 * shares eventLine, eventScripts and eventPause. StartEventMode runs lines until one sets the
 * pause, and a tap on the event area resumes from the saved line. Objects are shown or hidden by
 * moving them to the origin or off to x=1500, not by deactivating them.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class GameScript : SceneryBase, ISceneryBase
{
	public static UILabel textArea;
	public static UILabel textAreaOnly;
	public static UILabel textAreaBig;
	/// <summary>
	/// Maps child names to this layout's GameObjects; indexing a name that is not present throws
	/// KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	/// <summary>
	/// Index of the next script line to run, so after a pause it already points past the line that
	/// paused.
	/// </summary>
	public static int eventLine = 0;
	public static string[] eventScripts;
	public static bool eventPause = false;
	
	public GameScript(string layoutName) : base(layoutName){}

	public void Initialize () {
	
		GO = GameObjectUtils.FindAllChildrenGameObject(selfLayout);

		Room1.Initialize();
		Room2.Initialize();
		Room3.Initialize();
		Room4.Initialize();
		Room5.Initialize();
		Room6.Initialize();
		Room7.Initialize();
		Hint.Initialize();

		textArea = Find("Textarea").GetComponent<UILabel>();
		textAreaOnly = Find("OnlyTextarea").GetComponent<UILabel>();
		textAreaBig = Find("BigTextarea").GetComponent<UILabel>();
		
		ClickEvent.SetOnClickEvent(GO["ItemArea1"], () => {
			onClickItemBag(1);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["ItemArea2"], () => {
			onClickItemBag(2);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["ItemArea3"], () => {
			onClickItemBag(3);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["ItemArea4"], () => {
			onClickItemBag(4);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["ItemArea5"], () => {
			onClickItemBag(5);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["game_helpIcon"], () => {
			Hint.DisplayHint();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["RoomChangeArrowLeft"], () => {
			// This can step outside the valid room range; SetActiveRoomLayout wraps it back, so
			// with stage 1 uncleared, going left from room 1 gives 0 and then 4.
			Globals.nowRoom--;
			SetActiveRoomLayout();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["RoomChangeArrowRight"], () => {
			Globals.nowRoom++;
			SetActiveRoomLayout();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["BackToRoomArrow"], () => {
			SetActiveRoomLayout();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["EventModeTapArea"], () => {
			CancelEventPause();
		}, UIButtonMessage.Trigger.OnClick);
	}

	public void OnChangeScenery () {
		// The starting room follows progress: 1 before stage 1 is cleared, 5 before stage 2 is
		// cleared, otherwise 7.
		if(!Globals.flags["stage1Clear"]){
			Globals.nowRoom = 1;
		}
		else if(!Globals.flags["stage2Clear"]){
			Globals.nowRoom = 5;
		}
		else{
			Globals.nowRoom = 7;
		}

		SetAdPosition();

		textArea.text = string.Empty;
		textAreaOnly.text = string.Empty;
		textAreaBig.text = string.Empty;
		ObjectMoveOut( GO["BigCharacter"] );
		ObjectMoveOut( GO["MiniFace"] );
		ObjectMoveOut( GO["EventModeTapArea"] );

		Control.SetBackKeyEvent( () => {
			Control.changeScenery("Title");
		});

		SetItemBagImage();
		SetActiveRoomLayout();
	}

	public void Loop () {
		FaceAnimation.Loop();
	}

	public static void GetItem(int itemNumber){
		// Slots are indexed 1 to 5 and the item goes into the first empty one (value 0); if all
		// five are full, the bag stays unchanged.
		for(int i=1;i<=5;i++){
			if(Globals.itemBag[i] == 0){
				Globals.itemBag[i] = itemNumber;
				break;
			}
		}

		SetItemBagImage();
	}

	public static void LostItem(int itemNumber){
		// Only the first slot holding that number is emptied, and the selection is cleared even
		// when no slot matched.
		for(int i=1;i<=5;i++){
			if(Globals.itemBag[i] == itemNumber){
				Globals.itemBag[i] = 0;
				break;
			}
		}

		Globals.selectedItem = 0;

		SetItemBagImage();
	}
	
	public static void SetItemBagImage(){
		for(int i=1;i<=5;i++){
			if(Globals.itemBag[i] == 0){
				GO["ItemImage"+i].transform.localPosition = new Vector3(1500,0,0);
				ImageUtils.ChangeSprite(GO["ItemArea"+i], "game_item_base");
			}
			else{
				// Occupied slots line up from left to right: slot 1 sits at x=-310 and slot 5 at
				// x=70, with y=510 for all.
				GO["ItemImage"+i].transform.localPosition = new Vector3(-405+95*i, 510, 0);
				ImageUtils.ChangeSprite(GO["ItemImage"+i], "item_"+Globals.itemBag[i]);
				
				// Selection is stored as an item number, not a slot, so the highlight follows the
				// item to whichever slot holds it.
				if(Globals.itemBag[i] == Globals.selectedItem){
					ImageUtils.ChangeSprite(GO["ItemArea"+i], "game_item_base_selected");
				}
				else{
					ImageUtils.ChangeSprite(GO["ItemArea"+i], "game_item_base");
				}
			}
		}
	}
	
	public static void onClickItemBag(int number){
		if(Globals.itemBag[number] == 0){
			return;
		}

		// Tapping the selected item again deselects it; tapping any other filled slot selects that
		// item.
		if(Globals.itemBag[number] == Globals.selectedItem){
			Globals.selectedItem = 0;
		}
		else{
			Globals.selectedItem = Globals.itemBag[number];
		}

		SetItemBagImage();
	}

	public static void SetRoomModeArrow(){
		ObjectMoveIn(GO["RoomChangeArrowLeft"]);
		ObjectMoveIn(GO["RoomChangeArrowRight"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}

	public static void SetDetailModeArrow(){
		ObjectMoveOut(GO["RoomChangeArrowLeft"]);
		ObjectMoveOut(GO["RoomChangeArrowRight"]);
		ObjectMoveIn(GO["BackToRoomArrow"]);
	}

	public static void SetArrowOff(){
		ObjectMoveOut(GO["RoomChangeArrowLeft"]);
		ObjectMoveOut(GO["RoomChangeArrowRight"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}

	public static void SetActiveRoomLayout(){
		
		if(!Globals.flags["stage1Clear"]){
			if(Globals.nowRoom > 4){
				Globals.nowRoom = 1;
			}
			if(Globals.nowRoom < 1){
				Globals.nowRoom = 4;
			}
		}
		else if(Globals.flags["stage1Clear"] && !Globals.flags["stage2Clear"]){
			// Stage 2 wraps between rooms 5 and 6: left from 5 gives 4, which becomes 6, and right
			// from 6 gives 7, which becomes 5.
			if(Globals.nowRoom < 5){
				Globals.nowRoom = 6;
			}
			if(Globals.nowRoom > 6){
				Globals.nowRoom = 5;
			}
		}

		if(Globals.nowRoom == 1){
			Room1.OnChangeRoom();
		}
		else if(Globals.nowRoom == 2){
			Room2.OnChangeRoom();
		}
		else if(Globals.nowRoom == 3){
			Room3.OnChangeRoom();
		}
		else if(Globals.nowRoom == 4){
			Room4.OnChangeRoom();
		}
		else if(Globals.nowRoom == 5){
			Room5.OnChangeRoom();
		}
		else if(Globals.nowRoom == 6){
			Room6.OnChangeRoom();
		}
		else if(Globals.nowRoom == 7){
			Room7.OnChangeRoom();
		}

		// The current room is switched on first; the loop then switches off the other six.
		Control.subLayouts["Room"+Globals.nowRoom].SetActive(true);
		
		for(int i=1;i<=7;i++){
			if(i != Globals.nowRoom){
				Control.subLayouts["Room"+i].SetActive(false);
			}
		}
		
	}

	public static void StartEventMode(params string[] eventSetting){

		eventLine = 0;
		eventScripts = eventSetting;

		eventPause = false;

		ObjectMoveIn( GO["EventModeTapArea"] );

		// eventLine is advanced before the pause check, so a resume begins at the line after the
		// one that paused.
		for(int i=0;i<eventScripts.Length;i++){
			ProcessEvent(eventScripts[i]);
			eventLine++;
			if(eventPause){
				break;
			}
		}

		// If no line paused, the event ends at once and its overlay is cleared.
		if(!eventPause){
			EndEventMode();
		}
	}

	public static void CancelEventPause(){
		// Sound channel 0 is stopped before the remaining lines run.
		Sound.StopSE(0);
		eventPause = false;
		for(int i=eventLine ;i<eventScripts.Length ;i++){
			ProcessEvent(eventScripts[i]);
			eventLine++;
			if(eventPause){
				break;
			}
		}

		if(!eventPause){
			EndEventMode();
		}
	}

	public static void EndEventMode(){
		eventPause = false;
		ObjectMoveOut( GO["EventModeTapArea"] );
		ObjectMoveOut( GO["BigCharacter"] );
		textAreaBig.text = string.Empty;
		Sound.StopSE(0);
		Sound.StopSE(1);
		Sound.StopSE(2);
		Sound.StopSE(3);
		Sound.StopSE(4);
	}

	public static void ProcessEvent(string eventScript){
		// The first space-separated token is the command, compared without case, and the rest are
		// its arguments; "ItemGet 3" calls GetItem(3). Unknown commands do nothing, and int.Parse
		// throws FormatException on a non-numeric argument.
		string[] eventLineArray = eventScript.Split(' ');
		eventLineArray[0] = eventLineArray[0].ToLower();
		switch(eventLineArray[0]){
		case "text":
			ScriptEvent.text( eventLineArray );
			break;
		case "textbig":
			ScriptEvent.textbig( eventLineArray );
			break;
		case "itemget":
			GetItem( int.Parse(eventLineArray[1]) );
			break;
		case "itemlost":
			LostItem( int.Parse(eventLineArray[1]) );
			break;
		case "flag":
			ScriptEvent.flag( eventLineArray );
			break;
		case "voice":
			ScriptEvent.voice( eventLineArray );
			break;
		case "se":
			ScriptEvent.se( eventLineArray );
			break;
		case "itemgetwindow":
			ScriptEvent.itemgetwindow( eventLineArray );
			break;
		case "changeimagesbyflag()":
			ScriptEvent.CallChangeImagesByFlag();
			break;
		case "changescenery()":
			Control.changeScenery( eventLineArray[1] );
			break;
		case "gameclear":
			Control.changeScenery("Clear");
			break;
		case "textonly":
			ScriptEvent.textonly( eventLineArray );
			break;
		}
	}

	public static void ObjectMoveOut(UISprite US){
		ObjectMoveOut(US.transform);
	}
	public static void ObjectMoveOut(GameObject GO){
		ObjectMoveOut(GO.transform);
	}
	public static void ObjectMoveOut(Transform TF){
		// Hidden objects are parked at x=1500, outside the visible layout.
		TF.localPosition = new Vector3(1500,0,0);
	}
	public static void ObjectMoveIn(UISprite US){
		ObjectMoveIn(US.transform);
	}
	public static void ObjectMoveIn(GameObject GO){
		ObjectMoveIn(GO.transform);
	}
	public static void ObjectMoveIn(Transform TF){
		TF.localPosition = new Vector3(0,0,0);
	}
	/// <summary>
	/// All ads are hidden first, then only the two icon ads are shown and shifted to the bottom and
	/// top edges.
	/// </summary>
	public static void SetAdPosition(){
		AdManager AD = AdManager.GetInstance();
		
		AD.HideAll();
		AD.ShowSelect("IMobileIconAd_bottom", "IMobileIconAd_top");
		
		AD.Get("IMobileIconAd_bottom").Move(+0, -465);
		AD.Get("IMobileIconAd_top").Move(+80, +510);
	}
}
