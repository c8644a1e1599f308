/*
 * Runs one room of a point-and-click scene. Initialize finds the room's layouts by name, caches
 * their children in static dictionaries and binds the click handlers, so it must run before any
 * other member, because every handler reads those caches. OnChangeRoom runs each time the room is
 * shown: it hides the three detail views, resets the four-digit panel and redraws the room from
 * Globals.flags. Click handlers set flags, grant items and queue text scripts through GameScript.
 * They then call ChangeImagesByFlag so that the visible objects match the new flags. The panel
 * puzzle keeps its digits in the shared static panel array.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room1 : MonoBehaviour {
	/// <summary>
	/// Detail views opened from the main room. OnChangeRoom hides each of them, and a click handler
	/// shows it again.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	
	/// <summary>
	/// Children of each layout, keyed by name and refilled by Initialize. Indexing a name that is
	/// not among the children throws KeyNotFoundException, so renaming a scene object breaks the
	/// lookup that uses it.
	/// </summary>
	public static Dictionary<string,GameObject> GO = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail1 = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail2 = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail3 = new Dictionary<string,GameObject>();
	
	/// <summary>
	/// Digits of the four-panel lock, stored at indices 1 to 4. ClickPanel keeps each one in the
	/// range 0 to 9.
	/// </summary>
	public static int[] panel = new int[5];

	public static void Initialize () {
		detailLayout1 = GameObject.Find("Layout_Room1_Detail1");
		detailLayout2 = GameObject.Find("Layout_Room1_Detail2");
		detailLayout3 = GameObject.Find("Layout_Room1_Detail3");
		
		GO = GameObjectUtils.FindAllChildrenGameObject(GameObject.Find("Layout_Room1"));
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);

		ClickEvent.SetOnClickEvent(
				GO["black_out"],
				() => {
			OnClick_BlackOut();
		},
				UIButtonMessage.Trigger.OnClick
			);
		
		ClickEvent.ModificationColliderSize(
				GO["room1_card"],
				2f, 4f
			);
		
		ClickEvent.SetOnClickEvent(
				GO["room1_card"],
				() => {
			OnClick_Card();
		},
				UIButtonMessage.Trigger.OnClick
			);
		
		ClickEvent.SetOnClickEvent(
				GO["room1_desk"],
				() => {
			OnClick_Desk();
		},
				UIButtonMessage.Trigger.OnClick
			);
			
		ClickEvent.ModificationColliderSize(
				GO_detail2["room1detail2_memo"],
				1.5f, 3f
			);
		
		ClickEvent.SetOnClickEvent(
				GO_detail2["room1detail2_memo"],
				() => {
			OnClickDetail2_Memo();
		},
				UIButtonMessage.Trigger.OnClick
			);
			
		ClickEvent.SetOnClickEvent(
				GO_detail1["room1detail1_background"],
				() => {
			OnClickDetail1_Memo();
		},
				UIButtonMessage.Trigger.OnClick
			);
		
		ClickEvent.SetOnClickEvent(
				GO_detail2["room1detail2_slide_close"],
				() => {
			OnClickDetail2_Slide();
		},
				UIButtonMessage.Trigger.OnClick
			);
			
		ClickEvent.SetOnClickEvent(
				GO_detail2["room1detail2_smartphone"],
				() => {
			OnClickDetail2_Smartphone();
		},
				UIButtonMessage.Trigger.OnClick
			);
			
		ClickEvent.ModificationColliderSize(
				GO["room1_driver"],
				1.5f, 4f
			);
		
		ClickEvent.SetOnClickEvent(
				GO["room1_driver"],
				() => {
			OnClick_Driver();
		},
				UIButtonMessage.Trigger.OnClick
			);
		
		ClickEvent.ModificationColliderSize(
				GO["room1_panel_close"],
				1f, 2f
			);
		
		ClickEvent.SetOnClickEvent(
				GO["room1_panel_close"],
				() => {
			OnClick_Panel();
		},
				UIButtonMessage.Trigger.OnClick
			);
			
		// Binds panel1 to panel4 of the third detail view to ClickPanel, each with its own number.
		for(var i = 1; i <= 4; i++){
			// The lambda captures a variable, and a for-loop variable is one variable shared by
			// all iterations. Without this per-iteration copy, every handler would read i after
			// the loop ends, which is 5.
			var i_copy = i;
			ClickEvent.SetOnClickEvent(
					GO_detail3["panel"+i_copy],
					() => {
				ClickPanel(i_copy);
			},
					UIButtonMessage.Trigger.OnClick
				);
		}
		
		ClickEvent.SetOnClickEvent(
				GO["room_background"],
				() => {
			GameScript.StartEventMode (new string[] {
				"textonly 你瞅啥。 "
			}
			);
		},
				UIButtonMessage.Trigger.OnClick
			);
		
		ClickEvent.SetOnClickEvent(
				GO["room1_outlet"],
				() => {
			GameScript.StartEventMode (new string[] {
				"textonly 电话线紧紧地连着。     "
			}
			);
		},
				UIButtonMessage.Trigger.OnClick
			);
		
		// The open panel only shows a message once item 9 is taken; before that, clicking it does
		// nothing.
		ClickEvent.SetOnClickEvent(
				GO["room1_panel_open"],
				() => {
			if(Globals.flags["item9Get"]){
				GameScript.StartEventMode (new string[] {
					"textonly 什么都没有。 "
				}
				);
			}
		},
				UIButtonMessage.Trigger.OnClick
			);
		
		ClickEvent.SetOnClickEvent(
				GO_detail2["room1detail2_telephone"],
				() => {
			GameScript.StartEventMode (new string[] {
				"textonly 家里常用的固定电话。…打哪里都打不通…。     "
			}
			);
		},
				UIButtonMessage.Trigger.OnClick
			);
		
		// Like the open panel above, the open drawer only shows a message once item 5 is taken.
		ClickEvent.SetOnClickEvent(
				GO_detail2["room1detail2_slide_open"],
				() => {
			if(Globals.flags["item5Get"]){
				GameScript.StartEventMode (new string[] {
					"textonly 什么都没有。 "
				}
				);
			}
		},
				UIButtonMessage.Trigger.OnClick
			);
	}
	
	/// <summary>
	/// Runs each time the player enters this room. The steps are ordered so that the room is drawn
	/// from the current flags before any event script is queued.
	/// </summary>
	public static void OnChangeRoom () {
		detailLayout1.SetActive (false);
		detailLayout2.SetActive (false);
		detailLayout3.SetActive (false);

		ResetPanel ();
		GameScript.SetRoomModeArrow();
		ChangeImagesByFlag ();
		
		Globals.flags["GameStarted"] = true;
		
		GameScript.StartEventMode (new string[] {
				"textonly"
			}
		);
		
		// The voicemail script plays only on the first visit. The flag is set only after the
		// script is queued, so ChangeImagesByFlag above still saw it as false and moved black_out
		// in. Clicking black_out redraws the room, and the redraw hides it.
		if(!Globals.flags["R1_firstEvent"]){
			GameScript.StartEventMode (new string[] {
					"text 『语音信息　重放中』…@ telephone    ",
					"voice 1",
						"textbig 「喂喂♪你应该可以听得到吧、一定要仔细听哦！」@ manami_hohoemi         ",
					"voice 2",
						"textbig 「这可是非常重要的事情呢！现在你是在特殊的房间里、这可是我们爱的坟墓哦！」@ manami_warai    ",
					"voice 3",
						"textbig 「这个房间里可是安装了炸弹…的说！应该再过一会就会爆炸了吧♪」@ manami_hohoemi          ",
					"voice 4",
						"textbig 「没事的！你在担心什么？我们马上就会到别的世界去的★」@ manami_warai  ",
					"voice 5",
						"textbig 「这样的话就不会有像垃圾一般的女人接近你了、你就可以到只真奈美存在的幸福世界去了♪」@ manami_hannnaki    ",
					"voice 6",
						"textbig 「我是公主、和王子幸福生活的故事就要开始了…呵呵～、真让人兴奋呢♪」@ manami_warai         ",
					"voice 7",
						"textbig 「…以后就能一直在一起了呢♪」@ manami_hajirai      ",
					"se tel",
						"text 『咔嗒　…嘟　嘟　嘟』@ telephone    "
				}
			);
			Globals.flags["R1_firstEvent"] = true;
		}
		
		Globals.flags["hint1"] = true;

	}//end OnChangeRoom
	
	public static void Loop () {
	}
	
	/// <summary>
	/// Moves objects in or out to match the flags. It only reads flags, so it can be called any
	/// number of times after a change.
	/// </summary>
	public static void ChangeImagesByFlag(){
		
		// Hides the item-get popup on every redraw. Handlers that show the popup therefore call
		// this method first and show the popup afterwards.
		Control.subLayouts["ItemGet"].SetActive (false);
		
		if(!Globals.flags["R1_firstEvent"]){
			GameScript.ObjectMoveIn(GO["black_out"]);
		}else{
			GameScript.ObjectMoveOut(GO["black_out"]);
		}
		
		if(!Globals.flags["item1Get"]){
			GameScript.ObjectMoveIn(GO["room1_card"]);
		}else{
			GameScript.ObjectMoveOut (GO["room1_card"]);
		}
		
		// The wall panel moves through four states. It is hidden until the memo is used, then
		// closed until the code is entered. After that it is open with the driver object while
		// item 9 is not taken, and finally open without it.
		if(!Globals.flags["item8UseMemo"]){
			GameScript.ObjectMoveOut(GO["room1_panel_close"]);
			GameScript.ObjectMoveOut(GO["room1_panel_open"]);
			GameScript.ObjectMoveOut (GO["room1_driver"]);
		} else if(!Globals.flags["R1_PanelQuestClear"]) {
			GameScript.ObjectMoveIn(GO["room1_panel_close"]);
			GameScript.ObjectMoveOut(GO["room1_panel_open"]);
			GameScript.ObjectMoveOut (GO["room1_driver"]);
		} else if(!Globals.flags["item9Get"]) {
			GameScript.ObjectMoveOut(GO["room1_panel_close"]);
			GameScript.ObjectMoveIn(GO["room1_panel_open"]);
			GameScript.ObjectMoveIn (GO["room1_driver"]);
		} else {
			GameScript.ObjectMoveOut(GO["room1_panel_close"]);
			GameScript.ObjectMoveIn(GO["room1_panel_open"]);
			GameScript.ObjectMoveOut (GO["room1_driver"]);
		}
		
		// Swaps the memo view's background once item 8 has been used on it.
		if(!Globals.flags["item8UseMemo"]){
			GameScript.ObjectMoveIn (GO_detail1["room1detail1_background"]);
			GameScript.ObjectMoveOut (GO_detail1["room1detail1_background2"]);
		}else{
			GameScript.ObjectMoveOut (GO_detail1["room1detail1_background"]);
			GameScript.ObjectMoveIn (GO_detail1["room1detail1_background2"]);
		}
		
		// The drawer is closed until R1_DeskSlide is set. It is then open with the smartphone
		// until item 5 is taken, and open without it afterwards. The closed sprite stays moved in
		// the whole time.
		if(!Globals.flags["R1_DeskSlide"]){
			GameScript.ObjectMoveIn (GO_detail2["room1detail2_slide_close"]);
			GameScript.ObjectMoveOut (GO_detail2["room1detail2_slide_open"]);
			GameScript.ObjectMoveOut (GO_detail2["room1detail2_smartphone"]);
		}else if(!Globals.flags["item5Get"]){
			GameScript.ObjectMoveIn (GO_detail2["room1detail2_slide_close"]);
			GameScript.ObjectMoveIn (GO_detail2["room1detail2_slide_open"]);
			GameScript.ObjectMoveIn (GO_detail2["room1detail2_smartphone"]);
		}else{
			GameScript.ObjectMoveIn (GO_detail2["room1detail2_slide_close"]);
			GameScript.ObjectMoveIn (GO_detail2["room1detail2_slide_open"]);
			GameScript.ObjectMoveOut (GO_detail2["room1detail2_smartphone"]);
		}
		
	}//end ChangeImagesByFlag
	
	/// <summary>
	/// Redraws the room, which hides the cover once R1_firstEvent is true.
	/// </summary>
	public static void OnClick_BlackOut(){
		ChangeImagesByFlag();
	}
	
	/// <summary>
	/// Grants item 1 and sets its flag before the redraw, so the card is moved out. It then sets
	/// the popup sprite and shows the popup, which ChangeImagesByFlag had just hidden. The queued
	/// script ends with a line naming changeimagesbyflag().
	/// </summary>
	public static void OnClick_Card(){
		GameScript.GetItem(1);
		Globals.flags["item1Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_1");
		Control.subLayouts["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/Item_get", 1);
		GameScript.StartEventMode (new string[] {
				"textonly 卡。用在哪呢？@       ",
				"changeimagesbyflag()"
			}
		);
	}
	
	/// <summary>
	/// Switches the arrows to detail mode, then opens the desk view.
	/// </summary>
	public static void OnClick_Desk () {
		GameScript.SetDetailModeArrow ();
		detailLayout2.SetActive (true);
	}
	
	public static void OnClick_Panel () {
		GameScript.SetDetailModeArrow ();
		detailLayout3.SetActive (true);
		GameScript.StartEventMode (new string[] {
			"textonly …？"
		}
		);
	}
	
	/// <summary>
	/// Replaces the desk view with the memo view.
	/// </summary>
	public static void OnClickDetail2_Memo () {
		GameScript.SetDetailModeArrow ();
		detailLayout2.SetActive (false);
		detailLayout1.SetActive (true);
		GameScript.StartEventMode (new string[] {
			"textonly 这些文字…？ "
		}
		);
	}
	
	/// <summary>
	/// The drawer stays locked until R3_TansuUnderButton_On is true. This class only reads that
	/// flag and never sets it.
	/// </summary>
	public static void OnClickDetail2_Slide () {
		if(!Globals.flags["R3_TansuUnderButton_On"]){
			GameScript.StartEventMode (new string[] {
					"textonly 被牢牢的锁住了    "
				}
			);
		}else{
			Globals.flags["R1_DeskSlide"] = true;
			ChangeImagesByFlag();
		}
	}
	
	/// <summary>
	/// Acts only while item 8 is selected. The item is removed only if item8UseFlower is already
	/// true. In either case item8UseMemo is set, which reveals the wall panel and swaps the memo
	/// background.
	/// </summary>
	public static void OnClickDetail1_Memo () {
		if(Globals.selectedItem == 8){
			if(Globals.flags["item8UseFlower"]){
				GameScript.LostItem(8);
			}
			Globals.flags["item8UseMemo"] = true;
			ChangeImagesByFlag();
			
			GameScript.StartEventMode (new string[] {
					"se object",
					"textonly 什么地方有响动。@    "
				}
			);
		}
	}
	
	/// <summary>
	/// Follows the same steps as OnClick_Card, for item 5. It also unlocks the fifth hint and sends
	/// an analytics event.
	/// </summary>
	public static void OnClickDetail2_Smartphone () {
		GameScript.GetItem(5);
		Globals.flags["item5Get"] = true;
		Globals.flags["hint5"] = true;
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "4");
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_5");
		Control.subLayouts["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/Item_get", 1);
		GameScript.StartEventMode (new string[] {
						"textonly …我的手机！…赶快开机、可惜不能上网。@      ",
						"se object",
						"textonly …！有什么响动…@      ",
						"changeimagesbyflag()"
				}
			);
	}
	
	/// <summary>
	/// Follows the same steps for item 9. Setting item9Get moves the driver object out and lets the
	/// open panel show its message.
	/// </summary>
	public static void OnClick_Driver () {
		GameScript.GetItem(9);
		Globals.flags["item9Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_9");
		Control.subLayouts["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/Item_get", 1);
		GameScript.StartEventMode (new string[] {
				"textonly 螺丝刀。@   ",
				"changeimagesbyflag()"
			}
		);
	}
	
	/// <summary>
	/// Sets the digits back to 0 and redraws them on every room entry, so a partly entered code is
	/// not kept.
	/// </summary>
	public static void ResetPanel () {
		panel[1] = 0;
		panel[2] = 0;
		panel[3] = 0;
		panel[4] = 0;
		SetPanelImage();
	}
	
	/// <summary>
	/// Advances one digit and wraps past 9: a 9 becomes 10, then 0. The check runs after every
	/// click, so the lock opens as soon as the last digit matches.
	/// </summary>
	public static void ClickPanel(int panelNumber){
		panel[panelNumber]++;
		if(panel[panelNumber] > 9){
			panel[panelNumber] = 0;
		}
		
		SetPanelImage();
		ClearJudge_R1_Panel();
	}
	
	/// <summary>
	/// Each sprite name ends in its digit; for example, a digit of 3 selects
	/// room1detail3_panel_number_3.
	/// </summary>
	public static void SetPanelImage(){
		ImageUtils.ChangeSprite(GO_detail3["panel_number1"],"room1detail3_panel_number_"+panel[1]);
		ImageUtils.ChangeSprite(GO_detail3["panel_number2"],"room1detail3_panel_number_"+panel[2]);
		ImageUtils.ChangeSprite(GO_detail3["panel_number3"],"room1detail3_panel_number_"+panel[3]);
		ImageUtils.ChangeSprite(GO_detail3["panel_number4"],"room1detail3_panel_number_"+panel[4]);
	}
	
	public static void ClearJudge_R1_Panel(){
		// The code is 9, 3, 6, 9 on panels 1 to 4. The flag guard stops the clear event from
		// firing again if the digits are cycled back to the code.
		if(!Globals.flags["R1_PanelQuestClear"] && (panel[1] == 9 && panel[2] == 3 && panel[3] == 6 && panel[4] == 9)){
			Globals.flags["R1_PanelQuestClear"] = true;
			Globals.flags["hint9"] = true;
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "8");
			GameScript.StartEventMode (new string[] {
					"se panel_missing",
					"textonly 答案正确。@  "
				}
			);
		}
	}
}
