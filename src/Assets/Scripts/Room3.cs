/*
 * Runs one puzzle room. Initialize finds the room layout and its eight zoomed detail layouts by
 * name, caches their children in dictionaries keyed by child name, and attaches click handlers to
 * those children. The handlers read and write the shared Globals.flags and Globals.selectedItem,
 * grant or consume items through GameScript, and then call ChangeImagesByFlag, which moves each
 * sprite in or out of view based only on the flags. OnChangeRoom closes every detail layout and
 * resyncs the visuals when the room is entered. Two small puzzles keep their own static state:
 * toggle arrays for the plate buttons and per-row lamp counters for the door panel. Initialize
 * must run before any other method here, because every handler and ChangeImagesByFlag index the
 * dictionaries it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room3 : MonoBehaviour
{
	/// <summary>
	/// Children of the main room layout, keyed by name. Initialize replaces the whole dictionary,
	/// so the empty one created here only exists until then.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject> ();
	/// <summary>
	/// Zoomed views, referred to by number. Click handlers open one with SetActive(true), and
	/// OnChangeRoom closes all eight.
	/// </summary>
	public static GameObject detailLayout1, detailLayout2, detailLayout3, detailLayout4, detailLayout5;
	public static GameObject detailLayout6, detailLayout7, detailLayout8;
	/// <summary>
	/// GO_detailN holds the children of detailLayoutN. Indexing with a name that is not present
	/// throws KeyNotFoundException, so every key used below must match a child's name in the scene.
	/// </summary>
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject> ();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject> ();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject> ();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject> ();
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject> ();
	public static Dictionary<string, GameObject> GO_detail6 = new Dictionary<string, GameObject> ();
	public static Dictionary<string, GameObject> GO_detail7 = new Dictionary<string, GameObject> ();
	public static Dictionary<string, GameObject> GO_detail8 = new Dictionary<string, GameObject> ();
	/// <summary>
	/// Toggle state of the plate square buttons, indexed 1 to 4 to match the "plate_square_button"
	/// + n names; index 0 is never touched. true means the button is shown black.
	/// </summary>
	public static bool[] squareButton = new bool[5];
	/// <summary>
	/// Same scheme as squareButton, for the plate circle buttons 1 to 4.
	/// </summary>
	public static bool[] circleButton = new bool[5];
	/// <summary>
	/// Number of lamps lit in each door-panel row, indexed 1 to 3 with index 0 unused. Each value
	/// stays in the range 0 to 3.
	/// </summary>
	public static int[] count_lamp = new int[4];
	
	/// <summary>
	/// Runs once to set up the room. GameObject.Find only returns active objects, so every layout
	/// named here must be active in the scene when this runs, or the later dictionary lookups fail.
	/// </summary>
	public static void Initialize ()
	{
		detailLayout1 = GameObject.Find ("Layout_Room3_Detail1");
		detailLayout2 = GameObject.Find ("Layout_Room3_Detail2");
		detailLayout3 = GameObject.Find ("Layout_Room3_Detail3");
		detailLayout4 = GameObject.Find ("Layout_Room3_Detail4");
		detailLayout5 = GameObject.Find ("Layout_Room3_Detail5");
		detailLayout6 = GameObject.Find ("Layout_Room3_Detail6");
		detailLayout7 = GameObject.Find ("Layout_Room3_Detail7");
		detailLayout8 = GameObject.Find ("Layout_Room3_Detail8");
		
		// The lookups below index these dictionaries by child name, for example
		// GO["room3_mini_door"], so the names must match the scene hierarchy exactly.
		GO = GameObjectUtils.FindAllChildrenGameObject (GameObject.Find ("Layout_Room3"));
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject (detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject (detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject (detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject (detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject (detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject (detailLayout6);
		GO_detail7 = GameObjectUtils.FindAllChildrenGameObject (detailLayout7);
		GO_detail8 = GameObjectUtils.FindAllChildrenGameObject (detailLayout8);

		
		//================ 部屋メイン画面
		//--- 小さな扉
		ClickEvent.SetOnClickEvent (GO ["room3_mini_door"],
			delegate() {
				// The main-view mini door opens its zoomed view.
				OnClick_MiniDoor ();
			}, UIButtonMessage.Trigger.OnClick);
		//--- 扉に貼ってあるカード
		ClickEvent.SetOnClickEvent (GO ["room3_mini_door_card"],
			delegate() {
				// The card sprite appears in place of the mini door once item1Use is set (see
				// ChangeImagesByFlag).
				OnClick_MiniDoorCard ();
			}, UIButtonMessage.Trigger.OnClick);


		//================ 小さな扉の拡大
		ClickEvent.SetOnClickEvent (GO_detail1 ["room3detail1_mini_door"],
			delegate() {
				// The mini door in detail1 is where item 1 is used.
				OnClickDetail1_MiniDoor ();
			}, UIButtonMessage.Trigger.OnClick);

		//================ 小さな扉に張ってあるカードの拡大
		ClickEvent.SetOnClickEvent (GO_detail1 ["room3detail1_mini_door_card"],
			delegate() {
				OnClickDetail1_MiniDoorCard ();
			}, UIButtonMessage.Trigger.OnClick);


		//================ 棒切れの拡大
		ClickEvent.SetOnClickEvent (GO_detail7 ["room3detail7_stick"],
			delegate() {
				// Picking up the stick grants item 2.
				OnClickDetail7_Stick ();
			}, UIButtonMessage.Trigger.OnClick);  // 棒切れ


		//================ タンスの上
		ClickEvent.SetOnClickEvent (GO ["room3_tansu_top_close"],
			delegate() {
				// The closed and open drawer sprites share one handler, so the zoom works
				// whichever drawer state is showing.
				OnClick_TansuTop ();
			}, UIButtonMessage.Trigger.OnClick);  // 引き出し(閉じてる時)
		ClickEvent.SetOnClickEvent (GO ["room3_tansu_top_open"],
			delegate() {
				OnClick_TansuTop ();
			}, UIButtonMessage.Trigger.OnClick);  // 引き出し(開いてる時)


		//================ タンスの下
		ClickEvent.SetOnClickEvent (GO ["room3_tansu_under"],
			delegate() {
				OnClick_TansuUnder ();
			}, UIButtonMessage.Trigger.OnClick);  // タンス下


		//================ 引き出しを拡大
		ClickEvent.ModificationColliderSize (GO_detail2 ["room3detail2_tansu_top_loupe"], 2f, 3f);
		ClickEvent.SetOnClickEvent (GO_detail2 ["room3detail2_tansu_top_loupe"],
				delegate() {
			OnClickDetail2_TansuTopLoupe ();
				}, UIButtonMessage.Trigger.OnClick);				// 引き出し


		//================ タンスの下拡大
		ClickEvent.ModificationColliderSize (GO_detail3 ["room3detail3_tansu_under_keyhole"], 4f, 2f);
		// The keyhole accepts item 4.
		ClickEvent.SetOnClickEvent (GO_detail3 ["room3detail3_tansu_under_keyhole"],
				delegate() {
			OnClickDetail3_TansuUnderKeyhole ();
				}, UIButtonMessage.Trigger.OnClick);				// タンスに開いた鍵穴を拡大

		ClickEvent.ModificationColliderSize (GO_detail3 ["room3detail3_tansu_under_button_off"], 1.5f, 1.5f);
		// Only the "off" button has this handler. The "on" button gets a text-only handler further
		// down.
		ClickEvent.SetOnClickEvent (GO_detail3 ["room3detail3_tansu_under_button_off"],
				delegate() {
			OnClickDetail3_TansuUnderButton ();
				}, UIButtonMessage.Trigger.OnClick);				// タンスのボタン

		ClickEvent.ModificationColliderSize (GO_detail3 ["room3detail3_tansu_under_totte"], 1.5f, 5f);
		// The handle grants item 6.
		ClickEvent.SetOnClickEvent (GO_detail3 ["room3detail3_tansu_under_totte"],
				delegate() {
			OnClickDetail3_TansuUnderTotte ();
				}, UIButtonMessage.Trigger.OnClick);				// タンスの取って



		//================ 扉
	


		ClickEvent.SetOnClickEvent (GO ["room3_door_close"],
			delegate() {
			// The closed door opens the door's zoomed view.
			OnClick_DoorClose ();
			}, UIButtonMessage.Trigger.OnClick);				//扉をタップ 

		ClickEvent.SetOnClickEvent (GO ["room3_door_open"],
			delegate() {
			// Tapping the open door finishes the stage and moves play to another room.
			OnClick_DoorOpen ();
			}, UIButtonMessage.Trigger.OnClick);				//扉をタップ 

		// The knob reacts to selected item 7 or item 11.
		ClickEvent.ModificationColliderSize (GO_detail8 ["room3detail8_door_knob"], 1.5f, 2f);
		ClickEvent.SetOnClickEvent (GO_detail8 ["room3detail8_door_knob"],
			delegate() {
			OnClickDetail8_DoorKnob ();
			}, UIButtonMessage.Trigger.OnClick);				//扉についている取っ手　

		// The closed lid inside the door opens the panel puzzle view.
		ClickEvent.SetOnClickEvent (GO_detail8 ["room3detail8_door_panel_close"],
			delegate() {
			OnClickDetail8_DoorPanelClose ();
			}, UIButtonMessage.Trigger.OnClick);				//扉の中についているふた　

		// The rope inside the opened panel grants item 11.
		ClickEvent.SetOnClickEvent (GO_detail8 ["room3detail8_door_panel_rope"],
			delegate() {
			OnClickDetail8_DoorPanelRope ();
			}, UIButtonMessage.Trigger.OnClick);






		//================ 扉の中のふたパネル

		for (int i = 1; i <= 3; i++) {
			// A for loop has a single i shared by all iterations, so a delegate that captured i
			// directly would see 4 after the loop. Each click would then call
			// ClickButton_DoorPanel(4), which is out of range for count_lamp. The per-iteration
			// copy keeps 1, 2 and 3 distinct.
			int i_copy = i;
			// Binds door-panel buttons 1 to 3; each one drives the lamp row with the same number.
			ClickEvent.SetOnClickEvent (GO_detail5 ["room3detail5_door_button_" + i_copy],
			delegate() {
				ClickButton_DoorPanel (i_copy);
			}, UIButtonMessage.Trigger.OnClick);
		}


		//================ 印のついた紙
		ClickEvent.SetOnClickEvent (GO ["room3_plate_off"],
		   delegate() {
			// Opens the plate puzzle view, which is shown only after item6Use.
			OnClick_QuestPlate ();
		}, UIButtonMessage.Trigger.OnClick);  // クエスト

		//================ お皿クエストの四角いボタンをタップしたとき
		for (int i = 1; i <= 4; i++) {
			int i_copy = i;
			// Same per-iteration copy as in the door-panel loop, for square buttons 1 to 4.
			ClickEvent.ModificationColliderSize (GO_detail4 ["plate_square_button" + i_copy], 2f, 2f);
			// ボタンの数分追加

			ClickEvent.SetOnClickEvent (GO_detail4 ["plate_square_button" + i_copy],
				delegate() {
				// Once the quest is cleared, taps are ignored, so the solved pattern cannot be
				// changed.
				if (!Globals.flags ["R3_PlateQuestClear"]) {
					PlateQuestClickSquareButton (i_copy);
				}
			}, UIButtonMessage.Trigger.OnClick);
		}

		//================ お皿クエストの丸いボタンをタップしたとき
		for (int i = 1; i <= 4; i++) {
			int i_copy = i;
			// Circle buttons 1 to 4 are bound the same way as the squares.
			ClickEvent.ModificationColliderSize (GO_detail4 ["plate_circle_button" + i_copy], 2f, 2f);
			ClickEvent.SetOnClickEvent (GO_detail4 ["plate_circle_button" + i_copy],
				delegate() {
				// The same cleared-quest guard as for the square buttons.
				if (!Globals.flags ["R3_PlateQuestClear"]) {
					PlateQuestClickCircleButton (i_copy);
				}
			}, UIButtonMessage.Trigger.OnClick);
		}


		//================ 何もないところをタップ
		ClickEvent.SetOnClickEvent (GO ["room_background"],
			delegate() {
			// A tap on empty background gives a generic text response.
			GameScript.StartEventMode (new string[]{"textonly 你瞅啥。 "});
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO ["room3_plate_on"],
			delegate() {
			// The "on" plate, shown after the quest is cleared, only prints text.
			GameScript.StartEventMode (new string[]{"textonly 什么事都没发生。   "});
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO_detail8 ["room3detail8_door_panel_open"],
		  delegate() {
			// The open panel responds only after the rope has been taken. Before that, the rope
			// sprite on top of it handles the tap.
			if (Globals.flags ["item11Get"]) {	
				GameScript.StartEventMode (new string[]{"textonly 已经什么都没有了。  "});
			}
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO_detail2 ["room3detail2_background"],
			delegate() {
			// Until the blue-button flag is set, tapping the drawer view shows locked-drawer text.
			if(!Globals.flags["R4_ButtonBlueTap"]){
				GameScript.StartEventMode(new string[]{"textonly 打不开。 "});
			}
		}, UIButtonMessage.Trigger.OnClick);

		// Adjusts the collider of the hole left behind after the handle is removed.
		ClickEvent.ModificationColliderSize (GO_detail3 ["room3detail3_tansu_under_totte_hole"], 4f, 10f);
		ClickEvent.SetOnClickEvent (GO_detail3 ["room3detail3_tansu_under_totte_hole"],
			delegate() {
			// The hole only answers once item 6 has been taken, which is when ChangeImagesByFlag
			// shows it.
			if(Globals.flags["item6Get"]){
				GameScript.StartEventMode(new string[]{"textonly 你瞅啥。 "});
			}
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO_detail3 ["room3detail3_tansu_under_button_on"],
		   delegate() {
			// The pressed button has no further effect.
			GameScript.StartEventMode (new string[]{"textonly 什么都没有发生。      "});
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO_detail7 ["room3detail7_background"],
			delegate() {
			// After the stick is taken, the empty stick view prints a text line.
			if (Globals.flags ["item2Get"]) {	
				GameScript.StartEventMode (new string[]{"textonly 什么都没有。 "});
			}
		}, UIButtonMessage.Trigger.OnClick);



	}
	
	/// <summary>
	/// Runs on entering the room. It hides every detail view so the room opens in main view, and
	/// resets the door-panel lamps, so that puzzle restarts on each entry. The plate toggle arrays
	/// are not reset. Sprites are resynced before event mode starts with an empty text line.
	/// </summary>
	public static void OnChangeRoom ()
	{
		// All eight detail layouts are deactivated.
		detailLayout1.SetActive (false);
		detailLayout2.SetActive (false);
		detailLayout3.SetActive (false);

		detailLayout4.SetActive (false);
		detailLayout5.SetActive (false);
		detailLayout6.SetActive (false);

		detailLayout7.SetActive (false);
		detailLayout8.SetActive (false);

		// SetImage_DoorPanel also zeros count_lamp, so it must run before any panel button is
		// pressed again.
		SetImage_DoorPanel ();
		GameScript.SetRoomModeArrow ();
		ChangeImagesByFlag ();
		GameScript.StartEventMode (new string[]{"textonly"});

	}
	
	/// <summary>
	/// Per-frame hook; this room does no per-frame work.
	/// </summary>
	public static void Loop ()
	{
	}

	/// <summary>
	/// Derives every sprite's visibility from the flags alone, so it can be called again after any
	/// flag change. It also hides the ItemGet overlay. For that reason, the item-pickup handlers
	/// call this first and only then activate ItemGet.
	/// </summary>
	public static void ChangeImagesByFlag ()
	{
		// Hides any leftover item-pickup overlay before visuals are recomputed.
		Control.subLayouts ["ItemGet"].SetActive (false);


		//================ 扉が閉まってる時
		if (!Globals.flags ["R2_KeypadQuestClear"]) {
			//================ タンスの上
			if (!Globals.flags ["R4_ButtonBlueTap"]) {
				// Drawer stages: closed until R4_ButtonBlueTap, then open with the magnifier until
				// item7Get, then open and empty.
				GameScript.ObjectMoveIn (GO ["room3_tansu_top_close"]);  // 引き出し(閉じてる時)
				GameScript.ObjectMoveOut (GO ["room3_tansu_top_open"]);  // 引き出し(開いてる時)
				GameScript.ObjectMoveOut (GO ["room3_tansu_top_roupe"]);  // 虫眼鏡
			} else if (!Globals.flags ["item7Get"]) {
				GameScript.ObjectMoveOut (GO ["room3_tansu_top_close"]);
				GameScript.ObjectMoveIn (GO ["room3_tansu_top_open"]);
				GameScript.ObjectMoveIn (GO ["room3_tansu_top_roupe"]);
			} else {
				GameScript.ObjectMoveOut (GO ["room3_tansu_top_close"]);
				GameScript.ObjectMoveIn (GO ["room3_tansu_top_open"]);
				GameScript.ObjectMoveOut (GO ["room3_tansu_top_roupe"]);  // 虫眼鏡
			}
			//================ タンスの下
			if (!Globals.flags ["item6Get"]) {
				// The lower chest stays visible. Only its handle disappears once item 6 is taken.
				GameScript.ObjectMoveIn (GO ["room3_tansu_under"]);  // タンス下
				GameScript.ObjectMoveIn (GO ["room3_tansu_under_totte"]);  // 取っ手
			} else {
				GameScript.ObjectMoveIn (GO ["room3_tansu_under"]);  // タンス下
				GameScript.ObjectMoveOut (GO ["room3_tansu_under_totte"]);  // 取っ手
			}


			//================ 扉
			GameScript.ObjectMoveOut (GO ["room3_door_close"]);
			// While R2_KeypadQuestClear is false, all seven door sprites are moved out, so none of
			// the door handlers can fire.
			GameScript.ObjectMoveOut (GO ["room3_door_knob"]);
			GameScript.ObjectMoveOut (GO ["room3_door_panel_close"]);
			GameScript.ObjectMoveOut (GO ["room3_door_open"]);
			GameScript.ObjectMoveOut (GO ["room3_door_knob_rope"]);
			GameScript.ObjectMoveOut (GO ["room3_door_panel_open"]);
			GameScript.ObjectMoveOut (GO ["room3_door_panel_rope"]);
		} else {					// 扉が開いた

			if (!Globals.flags ["R3_DoorPanelQuestClear"]) {
				// Door stages in order: lid closed; lid open with rope (R3_DoorPanelQuestClear);
				// rope taken (item11Get); rope tied to the knob (item11UseDoorKnob); open door
				// (item11UseTotte). For example, item11Get and item11UseDoorKnob true with
				// item11UseTotte false shows the knob with rope and the open lid.
				GameScript.ObjectMoveIn (GO ["room3_door_close"]);
				GameScript.ObjectMoveIn (GO ["room3_door_knob"]);
				GameScript.ObjectMoveIn (GO ["room3_door_panel_close"]);
				GameScript.ObjectMoveOut (GO ["room3_door_open"]);
				GameScript.ObjectMoveOut (GO ["room3_door_knob_rope"]);
				GameScript.ObjectMoveOut (GO ["room3_door_panel_open"]);
				GameScript.ObjectMoveOut (GO ["room3_door_panel_rope"]);
			} else if(!Globals.flags ["item11Get"]){
				GameScript.ObjectMoveIn (GO ["room3_door_close"]);
				GameScript.ObjectMoveIn (GO ["room3_door_knob"]);
				GameScript.ObjectMoveOut (GO ["room3_door_panel_close"]);
				GameScript.ObjectMoveOut (GO ["room3_door_open"]);
				GameScript.ObjectMoveOut (GO ["room3_door_knob_rope"]);
				GameScript.ObjectMoveIn (GO ["room3_door_panel_open"]);
				GameScript.ObjectMoveIn (GO ["room3_door_panel_rope"]);
			} else if(!Globals.flags ["item11UseDoorKnob"]){
				GameScript.ObjectMoveIn (GO ["room3_door_close"]);
				GameScript.ObjectMoveIn (GO ["room3_door_knob"]);
				GameScript.ObjectMoveOut (GO ["room3_door_panel_close"]);
				GameScript.ObjectMoveOut (GO ["room3_door_open"]);
				GameScript.ObjectMoveOut (GO ["room3_door_knob_rope"]);
				GameScript.ObjectMoveIn (GO ["room3_door_panel_open"]);
				GameScript.ObjectMoveOut (GO ["room3_door_panel_rope"]);
			}else if(!Globals.flags ["item11UseTotte"]){
				GameScript.ObjectMoveIn (GO ["room3_door_close"]);
				GameScript.ObjectMoveOut (GO ["room3_door_knob"]);
				GameScript.ObjectMoveOut (GO ["room3_door_panel_close"]);
				GameScript.ObjectMoveOut (GO ["room3_door_open"]);
				GameScript.ObjectMoveIn (GO ["room3_door_knob_rope"]);
				GameScript.ObjectMoveIn (GO ["room3_door_panel_open"]);
				GameScript.ObjectMoveOut (GO ["room3_door_panel_rope"]);
			}else{
				GameScript.ObjectMoveOut (GO ["room3_door_close"]);
				GameScript.ObjectMoveOut (GO ["room3_door_knob"]);
				GameScript.ObjectMoveOut (GO ["room3_door_panel_close"]);
				GameScript.ObjectMoveIn (GO ["room3_door_open"]);
				GameScript.ObjectMoveOut (GO ["room3_door_knob_rope"]);
				GameScript.ObjectMoveOut (GO ["room3_door_panel_open"]);
				GameScript.ObjectMoveOut (GO ["room3_door_panel_rope"]);
			}




			//================ このタンス使わなくなるので、出続けてるものの非表示処理
			GameScript.ObjectMoveOut (GO ["room3_tansu_top_close"]);  // 引き出し(閉じてる時)
			// Once the door is available, the chest sprites in the main view are hidden whatever
			// the chest flags say.
			GameScript.ObjectMoveOut (GO ["room3_tansu_top_open"]);  // 引き出し(開いてる時)
			GameScript.ObjectMoveOut (GO ["room3_tansu_top_roupe"]);  // 虫眼鏡
			GameScript.ObjectMoveOut (GO ["room3_tansu_under"]);  // タンス下
			GameScript.ObjectMoveOut (GO ["room3_tansu_under_totte"]);  // 取っ手
		}




		//================ 小さな扉
		if (!Globals.flags ["item1Use"]) {
			// item1Use swaps the mini door for the card, in the main view and in detail1 together.
			GameScript.ObjectMoveIn (GO ["room3_mini_door"]);  // 小さな扉
			GameScript.ObjectMoveOut (GO ["room3_mini_door_card"]);  // 小さな扉に張ってあるカード

			GameScript.ObjectMoveIn (GO_detail1 ["room3detail1_mini_door"]);  // 小さな扉
			GameScript.ObjectMoveOut (GO_detail1 ["room3detail1_mini_door_card"]);  // 小さな扉に張ってあるカード
		} else {
			GameScript.ObjectMoveOut (GO ["room3_mini_door"]);  // 小さな扉
			GameScript.ObjectMoveIn (GO ["room3_mini_door_card"]);  // 小さな扉に張ってあるカード

			GameScript.ObjectMoveOut (GO_detail1 ["room3detail1_mini_door"]);  // 小さな扉
			GameScript.ObjectMoveIn (GO_detail1 ["room3detail1_mini_door_card"]);  // 小さな扉に張ってあるカード
		}


		//================ お皿クエスト
		if (!Globals.flags ["item6Use"]) {
			// The plate is hidden until item6Use, then shown "off" until the quest clears, then
			// "on".
			GameScript.ObjectMoveOut (GO ["room3_plate_off"]);  // お皿クエスト
			GameScript.ObjectMoveOut (GO ["room3_plate_on"]);  // お皿クエスト
		} else if (!Globals.flags ["R3_PlateQuestClear"]) {
			GameScript.ObjectMoveIn (GO ["room3_plate_off"]);  // お皿クエスト
			GameScript.ObjectMoveOut (GO ["room3_plate_on"]);  // お皿クエスト
		} else {
			GameScript.ObjectMoveOut (GO ["room3_plate_off"]);  // お皿クエスト
			GameScript.ObjectMoveIn (GO ["room3_plate_on"]);  // お皿クエスト
		}


		//================ タンスの上
		if (!Globals.flags ["R4_ButtonBlueTap"]) {
			// Same three drawer stages as the main view, applied inside the zoomed drawer.
			GameScript.ObjectMoveOut (GO_detail2 ["room3detail2_tansu_top_open"]);
			GameScript.ObjectMoveOut (GO_detail2 ["room3detail2_tansu_top_loupe"]);//虫眼鏡
		} else if (!Globals.flags ["item7Get"]) {
			GameScript.ObjectMoveIn (GO_detail2 ["room3detail2_tansu_top_open"]);
			GameScript.ObjectMoveIn (GO_detail2 ["room3detail2_tansu_top_loupe"]);//虫眼鏡
		} else {
			GameScript.ObjectMoveIn (GO_detail2 ["room3detail2_tansu_top_open"]);
			GameScript.ObjectMoveOut (GO_detail2 ["room3detail2_tansu_top_loupe"]);//虫眼鏡
		}

		//================ タンスの下
		if (!Globals.flags ["item4Use"]) {
			// Lower chest detail: keyhole until item4Use, then open with the button off until
			// R3_TansuUnderButton_On, then the button on.
			GameScript.ObjectMoveIn (GO_detail3 ["room3detail3_tansu_under_keyhole"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room3detail3_tansu_under_open"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room3detail3_tansu_under_button_off"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room3detail3_tansu_under_button_on"]);
		} else if (!Globals.flags["R3_TansuUnderButton_On"]) {
			GameScript.ObjectMoveOut (GO_detail3 ["room3detail3_tansu_under_keyhole"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room3detail3_tansu_under_open"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room3detail3_tansu_under_button_off"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room3detail3_tansu_under_button_on"]);
		} else {
			GameScript.ObjectMoveOut (GO_detail3 ["room3detail3_tansu_under_keyhole"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room3detail3_tansu_under_open"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room3detail3_tansu_under_button_off"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room3detail3_tansu_under_button_on"]);
		}


		if (!Globals.flags ["item6Get"]) {
			// The handle and the hole it leaves are mutually exclusive, switched by item6Get.
			GameScript.ObjectMoveIn (GO_detail3 ["room3detail3_tansu_under_totte"]);
			GameScript.ObjectMoveOut(GO_detail3 ["room3detail3_tansu_under_totte_hole"]);
		} else {
			GameScript.ObjectMoveOut (GO_detail3 ["room3detail3_tansu_under_totte"]);
			GameScript.ObjectMoveIn(GO_detail3 ["room3detail3_tansu_under_totte_hole"]);
		}

		//================ 棒
		if (!Globals.flags ["item2Get"]) {
			// The stick disappears from detail7 after pickup.
			GameScript.ObjectMoveIn (GO_detail7 ["room3detail7_stick"]);
		} else {
			GameScript.ObjectMoveOut (GO_detail7 ["room3detail7_stick"]);
		}

		//================ 扉
		if (!Globals.flags ["R3_DoorPanelQuestClear"]) {
			// Mirrors the main-view door stages but does not read item11UseTotte, so the knob with
			// rope stays shown in detail8 after the door opens.
			GameScript.ObjectMoveIn (GO_detail8 ["room3detail8_door_panel_close"]);
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_panel_open"]);
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_panel_rope"]);
			GameScript.ObjectMoveIn (GO_detail8 ["room3detail8_door_knob"]);
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_knob_rope"]);
		} else if(!Globals.flags ["item11Get"]){
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_panel_close"]);
			GameScript.ObjectMoveIn (GO_detail8 ["room3detail8_door_panel_open"]);
			GameScript.ObjectMoveIn (GO_detail8 ["room3detail8_door_panel_rope"]);
			GameScript.ObjectMoveIn (GO_detail8 ["room3detail8_door_knob"]);
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_knob_rope"]);
		} else if(!Globals.flags ["item11UseDoorKnob"]){
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_panel_close"]);
			GameScript.ObjectMoveIn (GO_detail8 ["room3detail8_door_panel_open"]);
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_panel_rope"]);
			GameScript.ObjectMoveIn (GO_detail8 ["room3detail8_door_knob"]);
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_knob_rope"]);
		}else {
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_panel_close"]);
			GameScript.ObjectMoveIn (GO_detail8 ["room3detail8_door_panel_open"]);
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_panel_rope"]);
			GameScript.ObjectMoveOut (GO_detail8 ["room3detail8_door_knob"]);
			GameScript.ObjectMoveIn (GO_detail8 ["room3detail8_door_knob_rope"]);
		}


//================ ここまで


	}
	

	/// <summary>
	/// Switches the arrows to detail mode before showing the zoomed view.
	/// </summary>
	public static void OnClick_MiniDoor ()
	{
		GameScript.SetDetailModeArrow ();
		detailLayout1.SetActive (true);								// MiniDoor画像拡大
	}
	
	public static void OnClick_MiniDoorCard ()
	{
		GameScript.SetDetailModeArrow ();
		// The main-view card leads straight to the stick view (detail7), with a click sound.
		detailLayout7.SetActive (true);

		Sound.PlaySE ("Sound/door_open", 1);						// カチッという音

	}
	
	public static void OnClickDetail1_MiniDoor ()
	{
		// Only selected item 1 works here. The item is removed and the flag set before the redraw,
		// so the redraw already shows the card.
		if (Globals.selectedItem == 1) {
			GameScript.LostItem (1);							//ここで使用したアイテムID
			Globals.flags ["item1Use"] = true;
			ChangeImagesByFlag ();
			GameScript.StartEventMode (new string[] {
				"se button_push",
				"textonly 应该是用在这里的吧…。@    "
			});
		} else {
			GameScript.StartEventMode (new string[] {
				"textonly 打不开。 "
			});
		}
	}
	
	public static void OnClickDetail1_MiniDoorCard ()
	{
		
		GameScript.SetDetailModeArrow ();
		// Closes detail1 before opening detail7, so only one zoomed view is active at a time.
		detailLayout1.SetActive (false);
		detailLayout7.SetActive (true);

		Sound.PlaySE ("Sound/door_open", 1);						// カチッという音
	}
	
	public static void OnClickDetail7_Stick ()
	{
		// Grants item 2, sets its flags, redraws, and then shows the pickup overlay, which
		// ChangeImagesByFlag would otherwise hide.
		GameScript.GetItem (2);
		Globals.flags ["item2Get"] = true;
		Globals.flags ["hint2"] = true;
		ChangeImagesByFlag ();
		
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_2");
		Control.subLayouts ["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/Item_get", 1);

		// Sends an analytics event marking this progress step as "1".
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "1");
		GameScript.StartEventMode (new string[] {
			"textonly 很普通的棒子。@   ",
			"changeimagesbyflag()"
		});
	}

	/// <summary>
	/// Reached from both the closed and the open drawer sprites.
	/// </summary>
	public static void OnClick_TansuTop ()
	{
		GameScript.SetDetailModeArrow ();
		detailLayout2.SetActive (true);								// 引き出し 共通:画像拡大 この部屋:引き出しの場所限定画像拡大
	}

	public static void OnClick_TansuUnder ()
	{
		GameScript.SetDetailModeArrow ();
		detailLayout3.SetActive (true);
	}
	
	public static void OnClickDetail2_TansuTopLoupe ()
	{
		// The magnifier pickup follows the same order as the stick: grant, flag, redraw, then
		// overlay.
		GameScript.GetItem (7);
		Globals.flags ["item7Get"] = true;
		ChangeImagesByFlag ();
		
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_7");
		Control.subLayouts ["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/Item_get", 1);
		
		GameScript.StartEventMode (new string[] {
			"textonly 放大镜。可以看到很小的东西。@   ",
			"se object",
			"textonly …？又有什么声音。@ ",
			"changeimagesbyflag()"
		});
	}
	
	public static void OnClickDetail3_TansuUnderKeyhole ()
	{
		// Only selected item 4 unlocks the keyhole. Any other selection, including none, shows the
		// locked text.
		if (Globals.selectedItem == 4) {
			GameScript.LostItem (4);							//ここで使用したアイテムID
			Globals.flags ["item4Use"] = true;
			ChangeImagesByFlag ();
			
			GameScript.StartEventMode (new string[] {
				"se key_open",
				"textonly 开了！@ "
			});
		} else {
			GameScript.StartEventMode (new string[] {
				"textonly 被锁上了。    "
			});
		}
	}

	public static void OnClickDetail3_TansuUnderButton ()
	{
		// Set unconditionally. Nothing in this class clears it, and the "on" sprite has only a
		// text handler, so the press is one-way.
		Globals.flags ["R3_TansuUnderButton_On"] = true;
		ChangeImagesByFlag ();
		GameScript.StartEventMode (new string[] {
			"se key_open",
			"textonly 哪里有锁头打开的声音。@   "
		});
	}

	
	public static void OnClickDetail3_TansuUnderTotte ()
	{
		// Taking the handle sets item6Get, which hides the handle and shows the hole in both
		// views.
		GameScript.GetItem (6);
		Globals.flags ["item6Get"] = true;
		ChangeImagesByFlag ();
		
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_6");
		Control.subLayouts ["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/Item_get", 1);
		
		GameScript.StartEventMode (new string[] {
			"textonly 把手被取下来了！…这有什么用？@      ",
			"changeimagesbyflag()"
		});
	}
	
	/// <summary>
	/// Opens detail8 with a text line about the shut door.
	/// </summary>
	public static void OnClick_DoorClose ()
	{
		GameScript.SetDetailModeArrow ();
		detailLayout8.SetActive (true);
		GameScript.StartEventMode (new string[] {
			"textonly 紧紧地关着。      "
		});
	}


	public static void OnClickDetail8_DoorKnob ()
	{
		// Item 7 opens detail6 with a hint and returns early, so the item 11 branch and the
		// default text do not run. The item7UseDoorKnob flag it sets is not read by
		// ChangeImagesByFlag.
		if (Globals.selectedItem == 7) {
			Globals.flags ["item7UseDoorKnob"] = true;
			GameScript.SetDetailModeArrow ();
			detailLayout6.SetActive (true);	

			GameScript.StartEventMode (new string[] {
				"textonly 「白色的花好讨厌、喜欢黑色的花」… "
			});
			
			return;	
		}

		// Item 11 ties the rope to the knob. The item is only consumed once item11UseTotte is also
		// true, in which case the door opens. Otherwise it stays in the inventory for its other
		// use.
		if (Globals.selectedItem == 11) {
			Globals.flags ["item11UseDoorKnob"] = true;
			ChangeImagesByFlag ();	
			if(Globals.flags["item11UseTotte"]){
				GameScript.LostItem (11);
				GameScript.StartEventMode (new string[] {
					"se heavy_door_open",
					"textonly 门打开了！@ "
				});
			}else{
				GameScript.StartEventMode (new string[] {
					"textonly 打个结…   "
				});			
			}
			return;	

		}



		// Any other selection, or none, shows the default text.
		GameScript.StartEventMode (new string[] {
			"textonly 刻着很小的文字看不清。       "
		});
	}


	
	/// <summary>
	/// Opens the door-panel puzzle view (detail5).
	/// </summary>
	public static void OnClickDetail8_DoorPanelClose ()
	{
		GameScript.SetDetailModeArrow ();
		detailLayout5.SetActive (true);	
		GameScript.StartEventMode (new string[] {
			"textonly …？"		});
		return;	
		
		
	}


	public static void OnClickDetail8_DoorPanelRope ()
	{
		// Taking the rope sets item11Get, which hides the rope sprite in both door views.
		GameScript.GetItem (11);
		Globals.flags ["item11Get"] = true;
		ChangeImagesByFlag ();
		
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_11");
		Control.subLayouts ["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/Item_get", 1);
		
		GameScript.StartEventMode (new string[] {
			"textonly 很结实的绳子。@ ",
			"changeimagesbyflag()"
		});
	}




	/// <summary>
	/// Finishes the stage: sets the clear flags, sends analytics step "12", and switches to stage
	/// 2, room 5.
	/// </summary>
	public static void OnClick_DoorOpen ()
	{
		Globals.flags ["stage1Clear"] = true;
		Globals.flags ["hint13"] = true;

		dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "12");
		
		//ステージを２へ
		Globals.nowStage = 2;



		//部屋を５へ
		Globals.nowRoom = 5;
		// Item 7 is removed here, when leaving the room.
		GameScript.LostItem (7);
		
		// The room layout switch runs after nowRoom is changed. The redraw that follows still
		// works on this class's objects.
		GameScript.SetActiveRoomLayout ();
		ChangeImagesByFlag ();
		
		
	}
	
	/// <summary>
	/// Opens the plate puzzle view (detail4) with an instruction text.
	/// </summary>
	public static void OnClick_QuestPlate ()
	{
		GameScript.SetDetailModeArrow ();
		detailLayout4.SetActive (true);
		GameScript.StartEventMode (new string[] {
			"textonly 触碰四个角、就会改变颜色。    "
		});
	}
	/// <summary>
	/// Sets the sprites of buttons 1 to 3 back to white. squareButton and circleButton are left
	/// unchanged.
	/// </summary>
	public static void SetImage_Button ()
	{
		for (int i = 1; i < 4; i++) {
			ImageUtils.ChangeSprite (GO_detail4 ["plate_square_button" + i], "room3detail4_plate_button_white");
			ImageUtils.ChangeSprite (GO_detail4 ["plate_circle_button" + i], "room3detail4_plate_button_white");
		}
	}

	/// <summary>
	/// Toggles one square button: white becomes black and false becomes true, and back again. For
	/// example, tapping square 3 twice leaves it white and false. The solution check runs after
	/// every tap.
	/// </summary>
	public static void PlateQuestClickSquareButton (int squareNumber)
	{
		if (!squareButton [squareNumber]) {
			ImageUtils.ChangeSprite (GO_detail4 ["plate_square_button" + squareNumber], "room3detail4_plate_button_black");
			squareButton [squareNumber] = true;
		} else {
			ImageUtils.ChangeSprite (GO_detail4 ["plate_square_button" + squareNumber], "room3detail4_plate_button_white");
			squareButton [squareNumber] = false;
		}		
		ClearJudge_PlateQuest ();
	}

	/// <summary>
	/// Same toggle as for the squares, on the circle array.
	/// </summary>
	public static void PlateQuestClickCircleButton (int circleNumber)
	{		
		if (!circleButton [circleNumber]) {
			ImageUtils.ChangeSprite (GO_detail4 ["plate_circle_button" + circleNumber], "room3detail4_plate_button_black");
			circleButton [circleNumber] = true;
		} else {
			ImageUtils.ChangeSprite (GO_detail4 ["plate_circle_button" + circleNumber], "room3detail4_plate_button_white");
			circleButton [circleNumber] = false;
		}
		ClearJudge_PlateQuest ();
	}

	/// <summary>
	/// Solved only when square 3 and circle 1 are black and the other six are white. Tapping square
	/// 3 and circle 1 once each from a fresh state solves it. This method does not check the
	/// cleared flag; the click guards stop calls after clearing.
	/// </summary>
	public static void ClearJudge_PlateQuest ()
	{
		if (!squareButton [1] && !squareButton [2] && squareButton [3] && !squareButton [4] && circleButton [1] && !circleButton [2] && !circleButton [3] && !circleButton [4]) { 
			Globals.flags ["R3_PlateQuestClear"] = true;
			Globals.flags ["hint7"] = true;
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "6");
			GameScript.StartEventMode (new string[] {
				"se key_open",
				"textonly 什么地方有响动。@    "
			});
			return;
		}
	}
	public static void SetImage_DoorPanel ()
	{
		// Turns all nine lamps (rows 1 to 3, positions 1 to 3) off and zeros each row's count.
		for (int j = 1; j <= 3; j++) {
			for (int i = 1; i <= 3; i++) {
				count_lamp [j] = 0;
				ImageUtils.ChangeSprite (GO_detail5 ["door_panel_" + j + "_" + i], "room3detail5_door_panel_off");
			}
		}
	}
	
	/// <summary>
	/// Each button cycles its row through 0, 1, 2, 3, 0. Below 3, it increments the count and
	/// lights the lamp at that position with a row-specific sprite. For example, the first press of
	/// button 2 lights door_panel_2_1. A fourth press resets the count to 0 and turns all three
	/// lamps in the row off.
	/// </summary>
	public static void ClickButton_DoorPanel (int buttonNumber)
	{
		
		if(count_lamp[buttonNumber] < 3){
			count_lamp [buttonNumber]++;
			ImageUtils.ChangeSprite (GO_detail5 ["door_panel_" + buttonNumber + "_" + count_lamp [buttonNumber]], 
			                         "room3detail5_door_panel_"+ buttonNumber);
		} else {
			count_lamp[buttonNumber] = 0;
			for(int i = 1; i <= 3;i++){
				ImageUtils.ChangeSprite (GO_detail5 ["door_panel_" + buttonNumber + "_" + i], "room3detail5_door_panel_off");
			}
		}
		
		ClearJudge_DoorPanel ();
	}
	
	public static void ClearJudge_DoorPanel ()
	{
		// Solved when row 1 is 0, row 2 is 1 and row 3 is 3, for example one press of button 2 and
		// three presses of button 3 from a fresh room entry. The flag check keeps the clear event
		// from firing twice.
		if (!Globals.flags ["R3_DoorPanelQuestClear"] && count_lamp[1] == 0 && count_lamp[2] == 1 && count_lamp[3] == 3) {
			Globals.flags ["R3_DoorPanelQuestClear"] = true;
			Globals.flags ["hint12"] = true;
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "11");
			GameScript.StartEventMode (new string[] {
				"se panel_missing",
				"textonly 应该是对的吧。@  "
			});
			return;
		}
	}
}
