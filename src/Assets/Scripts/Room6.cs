/*
 * Runs one room of a point-and-click puzzle. Initialize finds the room layout and three close-up
 * layouts by name, stores each layout's child objects in static dictionaries keyed by child name,
 * and binds a click handler to each clickable object. OnChangeRoom hides the close-ups and redraws
 * the room. ChangeImagesByFlag reads Globals.flags to choose which objects move in or out, and
 * most handlers that change a flag call it again. Handlers compare Globals.selectedItem with an
 * item number, use up the item, set flags and queue script lines through
 * GameScript.StartEventMode. Initialize must run before any other method, because every dictionary
 * lookup depends on it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room6 : MonoBehaviour {
	
	/// <summary>
	/// Close-up layouts for the hooks, the scales and the keypad, in that order. The matching click
	/// handlers activate them, and OnChangeRoom deactivates them.
	/// </summary>
	public static GameObject	detailLayout1;
	public static GameObject	detailLayout2;
	public static GameObject	detailLayout3;
	/// <summary>
	/// Maps each child name of Layout_Room6 to its object. Initialize replaces the whole
	/// dictionary, and a name that is not present throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<String,GameObject>	GO = new Dictionary<String,GameObject>();
	public static Dictionary<String,GameObject>	GO_detail1 = new Dictionary<String,GameObject>();
	public static Dictionary<String,GameObject>	GO_detail2 = new Dictionary<String,GameObject>();
	public static Dictionary<String,GameObject>	GO_detail3 = new Dictionary<String,GameObject>();
	
	/// <summary>
	/// Slots 1 to 4 hold the digits typed on the keypad, and -1 marks an empty slot. Slot 0 is
	/// never read or written by the keypad methods.
	/// </summary>
	public static int[]			answer = new int[]{0,-1,-1,-1,-1};
	/// <summary>
	/// Counts keypad presses since the last reset. It keeps rising past 4, so ClickKeypad ignores
	/// later presses until SetImage_Keypad sets it back to 0.
	/// </summary>
	public static int			count_click;
	
	/// <summary>
	/// GameObject.Find only returns active objects, so the room and close-up layouts must be active
	/// when this runs. OnChangeRoom hides the close-ups afterwards.
	/// </summary>
	public static void Initialize(){
		
		detailLayout1			= GameObject.Find ("Layout_Room6_Detail1");
		detailLayout2 			= GameObject.Find ("Layout_Room6_Detail2");
		detailLayout3			= GameObject.Find ("Layout_Room6_Detail3");

		GO						= GameObjectUtils.FindAllChildrenGameObject(GameObject.Find ("Layout_Room6"));
		GO_detail1				= GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2				= GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3				= GameObjectUtils.FindAllChildrenGameObject(detailLayout3);

		//===================clickevent===================
		
		//フック
		ClickEvent.SetOnClickEvent(GO ["room6_button_hook1"] ,()=>{OnClick_ButtonHook();},UIButtonMessage.Trigger.OnClick);
		// All four hook objects open the same close-up. ChangeImagesByFlag shows only one of them
		// at a time, so the player sees a single hook whose image depends on progress.
		ClickEvent.SetOnClickEvent(GO ["room6_button_hook2"] ,()=>{OnClick_ButtonHook();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO ["room6_button_hook3"] ,()=>{OnClick_ButtonHook();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO ["room6_button_hook4"] ,()=>{OnClick_ButtonHook();},UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO_detail1 ["room6detail1_button_green"],()=>{OnClickDetail1_ButtonGreen();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1 ["room6detail1_button_blue"] ,()=>{OnClickDetail1_ButtonBlue();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1 ["room6detail1_hook_left"]   ,()=>{OnClickDetail1_HookLeft();}  ,UIButtonMessage.Trigger.OnClick);
		// Both hook objects run the same item-14 logic as the green button, so item 14 has the
		// same effect whichever of the three the player clicks.
		ClickEvent.SetOnClickEvent(GO_detail1 ["room6detail1_hook_1_1"]    ,()=>{OnClickDetail1_Hook2();}     ,UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1 ["room6detail1_hook_2_1"]    ,()=>{OnClickDetail1_Hook4();}     ,UIButtonMessage.Trigger.OnClick);

		//天秤
		ClickEvent.SetOnClickEvent(GO ["room6_scales_key"] ,()=>{OnClick_ScalesKey();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO ["room6_scales"] ,()=>{OnClick_Scales();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2 ["room6detail2_scales"] ,()=>{OnClickDetail2_Scales();},UIButtonMessage.Trigger.OnClick);
			
		//スタンド
		ClickEvent.SetOnClickEvent(GO ["room6_stand"] ,()=>{OnClick_Stand();},UIButtonMessage.Trigger.OnClick);

		//キーパッド
		ClickEvent.SetOnClickEvent(GO ["room6_keypad"] ,()=>{OnClick_Keypad();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail3 ["panel_judge"] ,()=>{ClearJudge_Keypad();},UIButtonMessage.Trigger.OnClick);
		// The back panel clears the entry instead of closing the close-up.
		ClickEvent.SetOnClickEvent(GO_detail3 ["panel_back"] ,()=>{SetImage_Keypad();},UIButtonMessage.Trigger.OnClick);

		for(int i=0;i<=9;i++){
			// A C# for loop shares one variable across all iterations. Without this per-iteration
			// copy, every lambda would read i after the loop ends (10), so no panel would pass its
			// own digit.
			int i_copy = i;
			ClickEvent.SetOnClickEvent(GO_detail3 ["panel_" + i] ,()=>{ClickKeypad(i_copy);},UIButtonMessage.Trigger.OnClick);
		}
		
		//マッチ箱
		ClickEvent.ModificationColliderSize(GO ["room6_match_box"] , 3f , 3f);		
		ClickEvent.SetOnClickEvent(GO ["room6_match_box"] ,()=>{OnClick_MatchBox();},UIButtonMessage.Trigger.OnClick);
		
		//エレベーター
		ClickEvent.ModificationColliderSize(GO ["room6_elevator_button"] , 3f , 3f);		
		ClickEvent.SetOnClickEvent(GO ["room6_elevator_button"] ,()=>{OnClick_ElevatorButton();},UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO ["room6_elevator_open"] ,()=>{OnClick_ElevatorOpen();},UIButtonMessage.Trigger.OnClick);
		
		//スルー
		ClickEvent.SetOnClickEvent(GO ["room_background"] ,()=>{GameScript.StartEventMode(new string[]{"textonly 你瞅啥。 "});						},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO ["room6_elevator_close"] ,()=>{GameScript.StartEventMode(new string[]{"textonly 门打开了。  "});  						},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1 ["room6detail1_hook_other"] ,()=>{GameScript.StartEventMode(new string[]{"textonly 挂钩。  "});					},UIButtonMessage.Trigger.OnClick);
	}
	
	/// <summary>
	/// Entering the room always starts in the overview, because all three close-ups are hidden
	/// before the arrows and images are reset.
	/// </summary>
	public static void OnChangeRoom(){
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		
		GameScript.SetRoomModeArrow();
		ChangeImagesByFlag();

		GameScript.StartEventMode(new string[]{"textonly"});

		// The phone cutscene plays only after R5_Rope is set, and only once, because
		// R6_fourthEvent is set right after the lines are queued.
		if(Globals.flags["R5_Rope"] && Globals.flags["R6_fourthEvent"] == false){
			GameScript.StartEventMode(
			new string[]{
			"se vibe",
			"text 『～♪』@ smartphone ",
			"voice 22",
			"textbig 「！终于打通了…真奈美酱所在的地方、已经知道了！」@ chiaki_komari   ",
			"voice 23",
			"textbig 「可是真奈美酱、把自己关在房间里死都不出来…！」@ chiaki_hannnaki        ",
			"voice 24",
			"text 「这里绝对不会让你打开的！妨碍我的人都该去死！害虫！消失吧！！」@ manami_yanndere    ",
			"voice 25",
			"textbig 「真奈美酱、拜托了不要啊！你知道自己在做什么吗！？」@ chiaki_komari         ",
			"voice 26",
			"text 「你这家伙是谁啊！你这下流的女人一定是在嫉妒我和他的幸福！！」@ manami_yanndere                ",
			"voice 27",
			"text 「垃圾垃圾！！垃圾就该滚到焚化厂去！！！！」@ manami_yanndere      ",
			"voice 28",
			"textbig 「你在说什么啊、真奈美酱！我的话…」@ chiaki_hannnaki   ",
			"text 『啪嗒！　………』@ smartphone ",
			});
			Globals.flags["R6_fourthEvent"] = true;
		}
	}
	
	public static void Loop()
	{
	}

	/// <summary>
	/// Each object group is decided by an if/else chain ordered by progress, and the first flag
	/// that is still false selects the state. This method also hides the ItemGet popup, so callers
	/// that want the popup must show it after calling this.
	/// </summary>
	public static void ChangeImagesByFlag(){
		
		Control.subLayouts["ItemGet"].SetActive(false);

		//フック
		if(Globals.flags["item12Use"] == false){
			// Example: item12Use false shows hook1. Once item12Use is true and item14Use is false,
			// hook2 shows instead. The same pattern continues through item15Use, ending at hook4.
			GameScript.ObjectMoveIn(GO ["room6_button_hook1"]);
			GameScript.ObjectMoveOut(GO ["room6_button_hook2"]);
			GameScript.ObjectMoveOut(GO ["room6_button_hook3"]);
			GameScript.ObjectMoveOut(GO ["room6_button_hook4"]);
		}else if(Globals.flags["item14Use"] == false){
			GameScript.ObjectMoveOut(GO ["room6_button_hook1"]);
			GameScript.ObjectMoveIn(GO ["room6_button_hook2"]);
			GameScript.ObjectMoveOut(GO ["room6_button_hook3"]);
			GameScript.ObjectMoveOut(GO ["room6_button_hook4"]);
		}else if(Globals.flags["item15Use"] == false){
			GameScript.ObjectMoveOut(GO ["room6_button_hook1"]);
			GameScript.ObjectMoveOut(GO ["room6_button_hook2"]);
			GameScript.ObjectMoveIn(GO ["room6_button_hook3"]);
			GameScript.ObjectMoveOut(GO ["room6_button_hook4"]);
		}else{
			GameScript.ObjectMoveOut(GO ["room6_button_hook1"]);
			GameScript.ObjectMoveOut(GO ["room6_button_hook2"]);
			GameScript.ObjectMoveOut(GO ["room6_button_hook3"]);
			GameScript.ObjectMoveIn(GO ["room6_button_hook4"]);
		}
		
		//スタンド
		if(Globals.flags["item15Use"] == false){
			// The stand switches to its card image once item15Use is set.
			GameScript.ObjectMoveIn(GO ["room6_stand"]);
			GameScript.ObjectMoveOut(GO ["room6_stand_card"]);
		}else{
			GameScript.ObjectMoveOut(GO ["room6_stand"]);
			GameScript.ObjectMoveIn(GO ["room6_stand_card"]);

		}
			
		//天秤、キーパッド、エレベーター、マッチ箱
		if(Globals.flags["item13Use"] == false){
			// The chain tests item13Use, item16Use, R5_Rope, item17Get and R6_ElevatorButton in
			// that order. For example, with item13Use and item16Use true but R5_Rope false, only
			// the keypad moves in.
			GameScript.ObjectMoveIn(GO ["room6_scales_key"]);
			GameScript.ObjectMoveOut(GO ["room6_scales"]);
			GameScript.ObjectMoveOut(GO ["room6_keypad"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_close"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_open"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_button"]);
			GameScript.ObjectMoveOut(GO ["room6_match_box"]);
		}else if(Globals.flags["item16Use"] == false){
			GameScript.ObjectMoveOut(GO ["room6_scales_key"]);
			GameScript.ObjectMoveIn(GO ["room6_scales"]);
			GameScript.ObjectMoveOut(GO ["room6_keypad"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_close"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_open"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_button"]);
			GameScript.ObjectMoveOut(GO ["room6_match_box"]);
		}else if(Globals.flags["R5_Rope"] == false){
			GameScript.ObjectMoveOut(GO ["room6_scales_key"]);
			GameScript.ObjectMoveOut(GO ["room6_scales"]);
			GameScript.ObjectMoveIn(GO ["room6_keypad"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_close"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_open"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_button"]);
			GameScript.ObjectMoveOut(GO ["room6_match_box"]);
		}else if(Globals.flags["item17Get"] == false){
			GameScript.ObjectMoveOut(GO ["room6_scales_key"]);
			GameScript.ObjectMoveOut(GO ["room6_scales"]);
			GameScript.ObjectMoveOut(GO ["room6_keypad"]);
			GameScript.ObjectMoveIn(GO ["room6_elevator_close"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_open"]);
			GameScript.ObjectMoveIn(GO ["room6_elevator_button"]);
			// The match box appears only in this state. After item17Get is set, the next branch
			// hides it but keeps the closed door and the button.
			GameScript.ObjectMoveIn(GO ["room6_match_box"]);
		}else if(Globals.flags["R6_ElevatorButton"] == false){
			GameScript.ObjectMoveOut(GO ["room6_scales_key"]);
			GameScript.ObjectMoveOut(GO ["room6_scales"]);
			GameScript.ObjectMoveOut(GO ["room6_keypad"]);
			GameScript.ObjectMoveIn(GO ["room6_elevator_close"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_open"]);
			GameScript.ObjectMoveIn(GO ["room6_elevator_button"]);
			GameScript.ObjectMoveOut(GO ["room6_match_box"]);
		}else{
			GameScript.ObjectMoveOut(GO ["room6_scales_key"]);
			GameScript.ObjectMoveOut(GO ["room6_scales"]);
			GameScript.ObjectMoveOut(GO ["room6_keypad"]);
			GameScript.ObjectMoveOut(GO ["room6_elevator_close"]);
			// In the final state the open door replaces the closed one. The button stays visible
			// so OnClick_ElevatorButton can still report that the door is open.
			GameScript.ObjectMoveIn(GO ["room6_elevator_open"]);
			GameScript.ObjectMoveIn(GO ["room6_elevator_button"]);
			GameScript.ObjectMoveOut(GO ["room6_match_box"]);
		}
		
		//挂钩图1
		if(Globals.flags["item15Use"] == false){
			// The close-up's green button becomes blue once item15Use is set, matching the stand's
			// card state.
			GameScript.ObjectMoveIn(GO_detail1 ["room6detail1_button_green"]);
			GameScript.ObjectMoveOut(GO_detail1 ["room6detail1_button_blue"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1 ["room6detail1_button_green"]);
			GameScript.ObjectMoveIn(GO_detail1 ["room6detail1_button_blue"]);

		}
		
		if(Globals.flags["item14Use"] == false){
			// Using item 14 swaps both hook images for their second versions and adds the wire.
			GameScript.ObjectMoveIn(GO_detail1 ["room6detail1_hook_1_1"]);
			GameScript.ObjectMoveOut(GO_detail1 ["room6detail1_hook_1_2"]);
			GameScript.ObjectMoveIn(GO_detail1 ["room6detail1_hook_2_1"]);
			GameScript.ObjectMoveOut(GO_detail1 ["room6detail1_hook_2_2"]);
			GameScript.ObjectMoveOut(GO_detail1 ["room6detail1_wire"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1 ["room6detail1_hook_1_1"]);
			GameScript.ObjectMoveIn(GO_detail1 ["room6detail1_hook_1_2"]);
			GameScript.ObjectMoveOut(GO_detail1 ["room6detail1_hook_2_1"]);
			GameScript.ObjectMoveIn(GO_detail1 ["room6detail1_hook_2_2"]);
			GameScript.ObjectMoveIn(GO_detail1 ["room6detail1_wire"]);
		}
		
		if(Globals.flags["item12Use"] == false){
			GameScript.ObjectMoveOut(GO_detail1 ["room6detail1_ribbon"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail1 ["room6detail1_ribbon"]);
		}
		
		//天秤図1
		if(Globals.flags["item5Use"] == false){
			// Once item5Use is set, the scales close-up switches to the image that includes the
			// smartphone.
			GameScript.ObjectMoveIn(GO_detail2 ["room6detail2_scales"]);
			GameScript.ObjectMoveOut(GO_detail2 ["room6detail2_scales_smartphone"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail2 ["room6detail2_scales"]);
			GameScript.ObjectMoveIn(GO_detail2 ["room6detail2_scales_smartphone"]);
		}
	}
	
	//フック
	public static void OnClick_ButtonHook(){
		GameScript.SetDetailModeArrow();
		// The close-up opens on every click. The text line only adds a remark after the card is
		// inserted.
		detailLayout1.SetActive(true);

		if(Globals.flags["item15Use"]){
			GameScript.StartEventMode(new string[]{"textonly 按钮变蓝了。      "});
		}
	}
	
	public static void OnClickDetail1_ButtonGreen(){
		// Item 14 is checked before the green-button flag, so holding item 14 always takes the
		// item path, even after the button has been pressed.
		if(Globals.selectedItem == 14){
			GameScript.LostItem(14);
			Globals.flags["item14Use"] = true;
			Globals.flags["hint16"] = true;
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","15");
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{"se object","textonly 隔壁房间有响动。@  "});
		}else if(Globals.flags["R6_ButtonGreen"] == false){
			// Pressing without item 14 sets R6_ButtonGreen and plays a sound only the first time.
			// Later presses show text only.
			Globals.flags["R6_ButtonGreen"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{"textonly 按一次试试。@  ","se object","textonly …？隔壁房间有声音…@ "});
		}else{
			GameScript.StartEventMode(new string[]{"textonly 再按一次。  "});
		}
	}
	
	public static void OnClickDetail1_ButtonBlue(){
		// Follows the same one-time pattern as the green button, using R6_ButtonBlue.
		if(Globals.flags["R6_ButtonBlue"] == false){
			Globals.flags["R6_ButtonBlue"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{"textonly 按一次试试。@  ","se object","textonly …？隔壁房间有声音…@ "});
		}else{
			GameScript.StartEventMode(new string[]{"textonly 蓝色的按钮。 "});
		}
	}
	
	public static void OnClickDetail1_HookLeft(){
		if(Globals.selectedItem == 12){
			// Item 12 is removed from the inventory before the flag is set. ChangeImagesByFlag
			// then shows the ribbon and moves the room hook from hook1 to hook2.
			GameScript.LostItem(12);
			Globals.flags["item12Use"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{"se object","textonly 隔壁房间有响动。@  "});
		}else{
			GameScript.StartEventMode(new string[]{"textonly 挂钩。  "});
		}
	}
	
	public static void OnClickDetail1_Hook2(){
		if(Globals.selectedItem == 14){
			GameScript.LostItem(14);
			Globals.flags["item14Use"] = true;
			Globals.flags["hint16"] = true;
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","15");
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{"se object","textonly 隔壁房间有响动。@  "});
		}else{
			GameScript.StartEventMode(new string[]{"textonly 挂钩。  "});
		}
	}
	
	public static void OnClickDetail1_Hook4(){
		if(Globals.selectedItem == 14){
			GameScript.LostItem(14);
			Globals.flags["item14Use"] = true;
			Globals.flags["hint16"] = true;
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","15");
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{"se object","textonly 隔壁房间有响动。@  "});
		}else{
			GameScript.StartEventMode(new string[]{"textonly 挂钩。  "});
		}
	}
	
	public static void OnClick_ScalesKey(){
		// After item 13 is used, ChangeImagesByFlag replaces the scales key with the scales,
		// provided item16Use is still false.
		if(Globals.selectedItem == 13){
			GameScript.LostItem(13);
			Globals.flags["item13Use"] = true;	
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{"se key_open","textonly 要放啥吧。@   "});
		}else{
			GameScript.StartEventMode(new string[]{"textonly 被锁上了。    "});		
		}
	}
	
	public static void OnClick_Scales(){
		GameScript.SetDetailModeArrow();
		detailLayout2.SetActive(true);
	}
	
	public static void OnClickDetail2_Scales(){
		// Unlike the other item handlers, this one sets the flag without calling LostItem.
		if(Globals.selectedItem == 5){
			Globals.flags["item5Use"] = true;	
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{"se object","textonly 隔壁房间有响动。@  "});
		}else{
			GameScript.StartEventMode(new string[]{"textonly 上面挂点什么好呢。      "});
		}
	}
	
	public static void OnClick_Stand(){
		// The selected item is tested first, so the card is accepted only while item 15 is
		// selected. Once it is inserted, the else-if branch separates "not yet" from "already
		// done".
		if(Globals.selectedItem == 15){
			GameScript.LostItem(15);
			Globals.flags["item15Use"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{"se button_push","textonly 卡插入其中。@    ","se monooto","textonly 附近有声音。@  "});

		}else if(Globals.flags["item15Use"] == false){
			GameScript.StartEventMode(new string[]{"textonly 好像需要装点什么。   "});
		}else{
			GameScript.StartEventMode(new string[]{"textonly 没什么不一样的。 "});
		}
	}

	//キーパッド
	public static void OnClick_Keypad(){
		// After the code is solved, the close-up no longer opens.
		if(Globals.flags["R6_KeypadQuestClear"] == false){
			GameScript.SetDetailModeArrow();
			detailLayout3.SetActive(true);
			GameScript.StartEventMode(new string[]{"textonly …密码是…？   "});
		}else{
			GameScript.StartEventMode(new string[]{"textonly 没啥反应。   "});
		}
	}
	
	//マッチ箱
	public static void OnClick_MatchBox(){
		GameScript.GetItem(17);
		Globals.flags["item17Get"] = true;
		// ChangeImagesByFlag runs before the popup is shown, because it deactivates the ItemGet
		// layout. Reversing these steps would hide the popup straight away.
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_17");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/Item_get");
		GameScript.StartEventMode(new string[]{"textonly 夹着一个火柴盒。里面是空的。@        ","changeimagesbyflag()"});
	}
	

	
	//エレベーター
	public static void OnClick_ElevatorButton(){
		// The button does nothing until the match box has been taken. Its first working press sets
		// R6_ButtonElevator, which switches the room to the open-door state.
		if(Globals.flags["item17Get"]){
			if(Globals.flags["R6_ElevatorButton"] == false){
				Globals.flags["R6_ElevatorButton"] = true;
				ChangeImagesByFlag();
				GameScript.StartEventMode(new string[]{"se elevator","textonly …门打开了。@ "});
			}else{
				GameScript.StartEventMode(new string[]{"textonly 门已经打开了。    "});
			}	
		}else{
			GameScript.StartEventMode(new string[]{"textonly 开关按了没反应。  "});
		}
	}


	
	//エレベーター開く
	public static void OnClick_ElevatorOpen(){
		// Marks the stage cleared, then moves to stage 3, room 7. The globals must be set before
		// SetActiveRoomLayout reads them.
		Globals.flags["stage2Clear"] = true;
		Globals.flags["hint20"] = true;
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","19");
		Globals.nowStage = 3;
		Globals.nowRoom = 7;
		GameScript.SetActiveRoomLayout();
		ChangeImagesByFlag();
	}
	
	/// <summary>
	/// Resets slots 1 to 4 to -1, sets their sprites to the question-mark image, and returns
	/// count_click to 0.
	/// </summary>
	public static void SetImage_Keypad(){
		for(int i=1;i<=4;i++){
			count_click = 0;
			answer[i] = -1;
			ImageUtils.ChangeSprite(GO_detail3 ["answer_" + i] ,"number_hatena");
		}
	}
	
	public static void ClickKeypad(int keypadNumber){
		// The press count selects the slot. For example, pressing 6 then 2 gives count_click 2 and
		// answer {0,6,2,-1,-1}. A fifth press makes count_click 5, which matches no slot, so it
		// changes nothing.
		count_click++;
		for(int i=1;i<=4;i++){
			if(count_click == i){
				answer[count_click] = keypadNumber;
				ImageUtils.ChangeSprite(GO_detail3 ["answer_" + i] ,"number_" + keypadNumber);
			}
		}
	}
	
	public static void ClearJudge_Keypad(){
		// The only accepted entry is 6, 2, 1, 0 in slots 1 to 4. A wrong or partial entry (with -1
		// slots) is cleared. A correct entry stays on screen, and its flags and analytics event
		// fire only the first time.
		if(answer[1] == 6 && answer[2] == 2 && answer[3] == 1 && answer[4] == 0){
			if(Globals.flags["R6_KeypadQuestClear"] == false){
				Globals.flags["R6_KeypadQuestClear"] = true;
				Globals.flags["hint19"] = true;
				dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","18");
				GameScript.StartEventMode(new string[]{"se object","textonly …！隔壁房间有声音…@ "});
			}
		}else{
			SetImage_Keypad();
		}
	}
}
