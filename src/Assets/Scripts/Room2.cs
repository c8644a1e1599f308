/*
 * Drives the second room of a point-and-click escape puzzle. Initialize looks up the room layout
 * and its six detail layouts, caches their children by name and binds every click handler; after
 * that, OnChangeRoom resets the temporary views each time the room is entered. All visible state
 * comes from boolean entries in Globals.flags: handlers set flags or swap inventory items, then
 * call ChangeImagesByFlag, which moves each object in or out to match the current flags. Three
 * input puzzles keep their progress in static arrays indexed 1 to 4: a lever button sequence, a
 * four-dial number panel and a four-digit keypad. Each puzzle sets its clear flag once the stored
 * values match a fixed answer. Initialize must run before any other member, because every other
 * method reads the dictionaries and layout references it fills.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;


/// <summary>
/// Every member is static, so the room's state lasts for the whole session and is shared by every
/// caller.
/// </summary>
public class Room2 : MonoBehaviour {

	/// <summary>
	/// Detail views opened over the room. Each handler that opens one also calls
	/// SetDetailModeArrow, and OnChangeRoom deactivates all six.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;
	public static GameObject detailLayout6;

	/// <summary>
	/// Children of the room layout and of each detail layout, keyed by object name; an indexer
	/// lookup throws KeyNotFoundException if a scene object is renamed.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail6 = new Dictionary<string, GameObject>();

	/// <summary>
	/// Lever puzzle progress: count_lever is how many presses are stored, and order[1..4] holds the
	/// lever pressed at each step; order[0] is never used.
	/// </summary>
	public static int count_lever;
	public static int[] order = new int[5];

	/// <summary>
	/// Current digit, 0 to 9, of each of the four panel dials, kept in slots 1 to 4.
	/// </summary>
	public static int[] panel = new int[5];

	/// <summary>
	/// Counts keypad presses since the last reset, including presses past the fourth, which are not
	/// stored.
	/// </summary>
	public static int count_click;
	/// <summary>
	/// Entered keypad digits in slots 1 to 4. A value of -1 marks an empty slot, so an incomplete
	/// entry can never match the answer 0,3,4,5; slot 0 is never read.
	/// </summary>
	public static int[] answer = { 0, -1, -1, -1, -1 };

	public static void Initialize(){

		detailLayout1 = GameObject.Find("Layout_Room2_Detail1");
		detailLayout2 = GameObject.Find("Layout_Room2_Detail2");
		detailLayout3 = GameObject.Find("Layout_Room2_Detail3");
		detailLayout4 = GameObject.Find("Layout_Room2_Detail4");
		detailLayout5 = GameObject.Find("Layout_Room2_Detail5");
		detailLayout6 = GameObject.Find("Layout_Room2_Detail6");

		// GameObject.Find only returns active objects, so the room and detail layouts must be
		// active when Initialize runs; OnChangeRoom hides them only afterwards, through the cached
		// references.
		GO = GameObjectUtils.FindAllChildrenGameObject(GameObject.Find("Layout_Room2"));
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject(detailLayout6);

		ClickEvent.ModificationColliderSize (GO["room2_red_ball"], 4, 4);
		ClickEvent.SetOnClickEvent(GO["room2_red_ball"],delegate{OnClick_RedBall();});
		ClickEvent.SetOnClickEvent(GO_detail5["room2detail5_red_ball"],delegate{OnClickDetail5_RedBall();});

		ClickEvent.SetOnClickEvent(GO["room2_lever_close"],delegate {OnClick_LeverClose();});
		ClickEvent.SetOnClickEvent(GO["room2_lever_red_ball"],delegate {OnClick_LeverRedBall();});
		ClickEvent.SetOnClickEvent(GO["room2_lever_open"],delegate{OnClick_LeverOpen();});
		//スイッチ
		for (int i = 1; i <= 4; i++){
			// Copies the loop variable, because a C# for-loop variable is shared across
			// iterations; capturing i directly would make every handler see its final value, 5.
			int leverIndex = i;
			ClickEvent.SetOnClickEvent(GO_detail1["lever_button_" + leverIndex],delegate {
				// Lever buttons stop responding once the sequence is solved, so the stored order
				// cannot be disturbed afterwards.
				if (!Globals.flags["R2_leverQuestionClear"]) {ClickLever(leverIndex);}
			});	

		}
		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_lever_close"],delegate{	OnClickDetail1_LeverClose();});
		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_lever_open_button_off"],delegate{	OnClickDetail1_LeverOpenButton();});

		ClickEvent.ModificationColliderSize(GO["room2_slide_key"], 1.5f,5);
		ClickEvent.SetOnClickEvent(GO["room2_slide_key"],delegate{	OnClick_SlideKey();});

		ClickEvent.ModificationColliderSize (GO["room2_panel_close"], 1, 2);
		ClickEvent.SetOnClickEvent(GO["room2_panel_close"],delegate{	OnClick_R2_Panel();});
		for (int i = 1; i <= 4; i++){
			// Same per-iteration copy as for the levers. The dials have no clear-flag guard, so
			// they keep cycling after the panel is solved.
			int panelIndex = i;
			ClickEvent.SetOnClickEvent(GO_detail2["panel" + panelIndex],delegate{
				ClickPanel(panelIndex);
			});
		}
		ClickEvent.ModificationColliderSize (GO["room2_panel_pen"], 2, 4);
		ClickEvent.SetOnClickEvent(GO["room2_panel_pen"],delegate{	OnClick_Pen();});

		ClickEvent.SetOnClickEvent(GO["room2_shelf_close"],delegate {OnClick_ShelfClose();});
		ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_shelf_slide_close"],delegate{	OnClickDetail3_ShelfSlideClose();});
		ClickEvent.ModificationColliderSize(GO_detail3["room2detail3_shelf_slide_clock_hand"], 1, 5);
		ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_shelf_slide_clock_hand"],delegate{	OnClickDetail3_ShelfSlideClockHand();});

		ClickEvent.SetOnClickEvent(GO["room2_clock"],delegate{
			// Clicking the clock marks R2_Detail, which OnChangeRoom later consumes to trigger the
			// phone call once the keypad is solved.
			Globals.flags["R2_Detail"] = true;
				OnClick_Clock();
			});
		ClickEvent.SetOnClickEvent(GO["room2_clock_hand"],delegate{OnClick_ClockHand();	});
		ClickEvent.SetOnClickEvent(GO_detail6["room2detail6_clock"],delegate{OnClickDetail6_Clock();});
		//テンキー
		ClickEvent.SetOnClickEvent(GO_detail4["panel_judge"],delegate{
			// Judging is disabled after the keypad is solved; before that, a wrong entry clears
			// the display through SetImage_Keypad.
			if (!Globals.flags["R2_KeypadQuestClear"]) {ClearJudge_Keypad();}
		});
		// The back key clears all four entered digits, not just the last one.
		ClickEvent.SetOnClickEvent(GO_detail4["panel_back"],delegate{SetImage_Keypad();});
		for (int i = 0; i <= 9; i++){
			// Keys map to objects panel_0 to panel_9, and each copied index passes its digit to
			// ClickKeypad.
			int keyIndex = i;
			ClickEvent.SetOnClickEvent(GO_detail4["panel_" + keyIndex],delegate{
				ClickKeypad(keyIndex);
			});
		}

		// Flavour text for objects that have no puzzle role.
		ClickEvent.SetOnClickEvent(GO["room_background"],delegate{GameScript.StartEventMode(new string[] { "textonly 你瞅啥。 " });});				
		ClickEvent.SetOnClickEvent(GO["room2_slide_close"],delegate {GameScript.StartEventMode(new string[] { "textonly 被锁上了。    " });});				
		ClickEvent.SetOnClickEvent(GO["room2_orientation"],delegate{GameScript.StartEventMode(new string[] { "textonly 表示方位的记号。 " });});				
		// Before item 4 is taken, this handler does nothing.
		ClickEvent.SetOnClickEvent(GO["room2_slide_open"],delegate{
			if(Globals.flags["item4Get"]){GameScript.StartEventMode(new string[] { "textonly 已经什么都没有了。  " });}
		});

		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_lever_open_button_on"],delegate{GameScript.StartEventMode(new string[] { "textonly 开关已经按下去了。 " });	});
		ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_shelf_slide_open"],delegate{GameScript.StartEventMode(new string[] { "textonly 是空的。  " });});

	}

	/// <summary>
	/// Runs on each entry to the room. It closes every detail view so the main view shows, resets
	/// the dials to 0000 and, unless solved, resets the lever sequence; keypad entries are not
	/// reset here.
	/// </summary>
	public static void OnChangeRoom(){

		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);
		detailLayout6.SetActive(false);

		ResetPanel();

		if (!Globals.flags["R2_leverQuestionClear"]) {
			SetImage_Lever ();
		}

		GameScript.SetRoomModeArrow();

		// Brings every object in line with the flags, including flags this class never sets, such
		// as R4_DriverOn.
		ChangeImagesByFlag();

		GameScript.StartEventMode(new string[] { "textonly" });

		// One-time scripted call: it fires only after the keypad is solved and the clock has been
		// clicked. It clears R2_Detail and sets R2_thirdEvent so it never repeats.
		if(Globals.flags["R2_Detail"] && !Globals.flags["R2_thirdEvent"]  && Globals.flags["R2_KeypadQuestClear"]){
			Globals.flags["R2_Detail"] = false;

			 GameScript.StartEventMode(new string[] {
				"se vibe", 
				"text 『～♪』@ smartphone ", 
				"voice 14",
				"textBig 「诶诶…你居然找到手机了…」@ manami_hohoemi         ", 
				"voice 15",
				"textBig 「看来是哪个自以为是的家伙耐心的教了你啊。居然还拿到了电话」@ manami_hohoemi     ", 
				"voice 16",
				"textBig 「…因为是你的手机而且还可以和我联系所以犹豫了一下…」@ manami_hannnaki      ", 
				"voice 17",
				"textBig 「啊哈哈！果然啊、就应该全部都破坏掉才对！！」@ manami_komari       ", 
				"voice 18",
				"textBig 「…喂喂、为什么你的四周总是围着一群肮脏的女人呢？」@ manami_nigawarai             ", 
				"voice 19",
				"textBig 「啊啊啊不能原谅不能原谅不能原谅！一想起这些家伙就让我生气！！」@ manami_yanndere     ", 
				"voice 20",
				"textBig 「那群垃圾…一直纠缠着你真是讨厌死了！！！！」@ manami_yanndere      ", 
				"voice 21",
				"textBig 「你是我一个人的东西啊！！不是大家的…」@ manami_satui          ", 
				"text 『咔嗒！\u3000………』 smartphone ", });

			// Set after the script is queued, so re-entering the room skips the call.
			Globals.flags["R2_thirdEvent"] = true;
		}

	}

	public static void Loop(){

	}

	/// <summary>
	/// Rebuilds the visible state from flags alone. Each chained else-if picks one stage per object
	/// group by testing the earliest unmet flag first. It also hides the ItemGet overlay, so
	/// callers that show the overlay must call this first.
	/// </summary>
	public static void ChangeImagesByFlag(){

		//**常に表示されているもの**//
		Control.subLayouts["ItemGet"].SetActive(false);

		//**フラグ状態により表示を切り替えるもの**//

		if(!Globals.flags["item3Get"]){
			GameScript.ObjectMoveIn(GO["room2_red_ball"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_red_ball"]);
		}

		// The shelf appears only once R4_DriverOn is set.
		if(!Globals.flags["R4_DriverOn"]){
			GameScript.ObjectMoveOut(GO["room2_shelf_close"]);
		} else {
			GameScript.ObjectMoveIn(GO["room2_shelf_close"]);
		}

		if(!Globals.flags["item10Use"]){
			GameScript.ObjectMoveIn(GO["room2_clock"]);
			GameScript.ObjectMoveOut(GO["room2_clock_hand"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_clock"]);
			GameScript.ObjectMoveIn(GO["room2_clock_hand"]);
		}

		// Lever stages: the empty socket until item 3 is used, then the ball lever until item 9 is
		// used on it, then the open lever.
		if(!Globals.flags["item3Use"]){
			GameScript.ObjectMoveIn(GO["room2_lever_close"]);
			GameScript.ObjectMoveOut(GO["room2_lever_open"]);
			GameScript.ObjectMoveOut(GO["room2_lever_red_ball"]);
		} else if(!Globals.flags["item9UseLever"]){
			GameScript.ObjectMoveOut(GO["room2_lever_close"]);
			GameScript.ObjectMoveOut(GO["room2_lever_open"]);
			GameScript.ObjectMoveIn(GO["room2_lever_red_ball"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_lever_close"]);
			GameScript.ObjectMoveIn(GO["room2_lever_open"]);
			GameScript.ObjectMoveOut(GO["room2_lever_red_ball"]);
		}

		// Panel stages: hidden until item 7 is obtained, closed until the dials are solved, open
		// with the pen until item 8 is taken, then open and empty.
		if(!Globals.flags["item7Get"]){
			GameScript.ObjectMoveOut(GO["room2_panel_close"]);
			GameScript.ObjectMoveOut(GO["room2_panel_open"]);
			GameScript.ObjectMoveOut(GO["room2_panel_pen"]);
		} else if(!Globals.flags["R2_PanelQuestClear"]){
			GameScript.ObjectMoveIn(GO["room2_panel_close"]);
			GameScript.ObjectMoveOut(GO["room2_panel_open"]);
			GameScript.ObjectMoveOut(GO["room2_panel_pen"]);
		} else if(!Globals.flags["item8Get"]){
			GameScript.ObjectMoveOut(GO["room2_panel_close"]);
			GameScript.ObjectMoveIn(GO["room2_panel_open"]);
			GameScript.ObjectMoveIn(GO["room2_panel_pen"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_panel_close"]);
			GameScript.ObjectMoveIn(GO["room2_panel_open"]);
			GameScript.ObjectMoveOut(GO["room2_panel_pen"]);
		}

		// The slide stays locked until the lever sequence is solved; the key then shows until item
		// 4 is taken.
		if(!Globals.flags["R2_leverQuestionClear"]){
			GameScript.ObjectMoveIn(GO["room2_slide_close"]);
			GameScript.ObjectMoveOut(GO["room2_slide_open"]);
			GameScript.ObjectMoveOut(GO["room2_slide_key"]);
		} else if(!Globals.flags["item4Get"]){
			GameScript.ObjectMoveOut(GO["room2_slide_close"]);
			GameScript.ObjectMoveIn(GO["room2_slide_open"]);
			GameScript.ObjectMoveIn(GO["room2_slide_key"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_slide_close"]);
			GameScript.ObjectMoveIn(GO["room2_slide_open"]);
			GameScript.ObjectMoveOut(GO["room2_slide_key"]);
		}

		// Lever close-up: the buttons and lights show only before item 9 is used. After that the
		// open housing shows its button off until it is pressed, then on.
		if(!Globals.flags["item9UseLever"]){
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_close"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_hole"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_stick"]);
			GameScript.ObjectMoveIn(GO_detail1["lever_button_1"]);
			GameScript.ObjectMoveIn(GO_detail1["lever_button_2"]);
			GameScript.ObjectMoveIn(GO_detail1["lever_button_3"]);
			GameScript.ObjectMoveIn(GO_detail1["lever_button_4"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_right_1_off"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_right_2_off"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_right_3_off"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_right_4_off"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_open"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_open_button_off"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_open_button_on"]);
		} else if(!Globals.flags["R2_LeverOpenButton"]){
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_close"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_hole"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_stick"]);
			GameScript.ObjectMoveOut(GO_detail1["lever_button_1"]);
			GameScript.ObjectMoveOut(GO_detail1["lever_button_2"]);
			GameScript.ObjectMoveOut(GO_detail1["lever_button_3"]);
			GameScript.ObjectMoveOut(GO_detail1["lever_button_4"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_right_1_off"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_right_2_off"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_right_3_off"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_right_4_off"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_open"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_open_button_off"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_open_button_on"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_close"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_hole"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_stick"]);
			GameScript.ObjectMoveOut(GO_detail1["lever_button_1"]);
			GameScript.ObjectMoveOut(GO_detail1["lever_button_2"]);
			GameScript.ObjectMoveOut(GO_detail1["lever_button_3"]);
			GameScript.ObjectMoveOut(GO_detail1["lever_button_4"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_right_1_off"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_right_2_off"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_right_3_off"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_right_4_off"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_open"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lever_open_button_off"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lever_open_button_on"]);
		}

		// Shelf close-up: the closed slide stays in at every stage. Once the slide is opened, the
		// clock hand lies inside until item 10 is taken.
		if(!Globals.flags["R2_ShelfSlideClose"]){
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_shelf_slide_close"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_shelf_slide_open"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_shelf_slide_clock_hand"]);
		} else if(!Globals.flags["item10Get"]){
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_shelf_slide_close"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_shelf_slide_open"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_shelf_slide_clock_hand"]);
		} else {
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_shelf_slide_close"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_shelf_slide_open"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_shelf_slide_clock_hand"]);
		}

		if(!Globals.flags["item3Get"]){
			GameScript.ObjectMoveIn(GO_detail5["room2detail5_red_ball"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail5["room2detail5_red_ball"]);
		}


		// The clock close-up shows its hand only once the keypad is solved.
		if(!Globals.flags["R2_KeypadQuestClear"]){
			GameScript.ObjectMoveOut(GO_detail6["room2detail6_clock_hand"]);
		} else {
			GameScript.ObjectMoveIn(GO_detail6["room2detail6_clock_hand"]);
		}



	}

	public static void OnClick_RedBall() {

		GameScript.SetDetailModeArrow();
		detailLayout5.SetActive(true);

	}

	/// <summary>
	/// With item 2 selected, trades it for item 3 and shows the item-get overlay; any other
	/// selection only prints a description.
	/// </summary>
	public static void OnClickDetail5_RedBall() {
		
		if(Globals.selectedItem == 2){
			GameScript.LostItem (2);
			GameScript.GetItem (3);
			Globals.flags["item3Get"] = true;
			// Refreshes before showing the overlay, because ChangeImagesByFlag deactivates
			// ItemGet; calling it afterwards would hide the overlay at once.
			ChangeImagesByFlag();

			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_3");
			Control.subLayouts["ItemGet"].SetActive(true);

			Sound.PlaySE("Sound/Item_get",1);

			GameScript.StartEventMode(new string[] {"textonly 将棒子插到了红色的珠子里。这是干啥用的呢？@","changeimagesbyflag()" });

		} else {
			GameScript.StartEventMode(new string[]{ "textonly 红色的珠子。…中间还有一个洞。   " });		
		}
	}



	/// <summary>
	/// Using item 3 on the empty socket consumes it, unlocks hint 3 and sends an analytics clear
	/// event labelled 2. ChangeImagesByFlag then swaps in the ball lever.
	/// </summary>
	public static void OnClick_LeverClose() {
		if(Globals.selectedItem == 3){
			GameScript.LostItem (3);
			Globals.flags["item3Use"] = true;
			Globals.flags["hint3"]  = true;

			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "2");

			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{ "textonly ！…插进去居然变成了摇杆。       " });
		} else {
			GameScript.StartEventMode(new string[]{ "textonly 中间有一个空洞。   " });		
		}
	}

	/// <summary>
	/// Opens the lever close-up. After the sequence is solved, it adds a line saying the screws
	/// cannot be removed by hand.
	/// </summary>
	public static void OnClick_LeverRedBall() {

		GameScript.SetDetailModeArrow();
		detailLayout1.SetActive(true);

		if(Globals.flags["R2_leverQuestionClear"]){
			GameScript.StartEventMode(new string[]{ "textonly 想卸螺丝…、徒手绝对办不到的。        " });
		}

	}

	/// <summary>
	/// Item 9 opens the lever housing without being removed from the inventory; no other item has
	/// any effect here.
	/// </summary>
	public static void OnClickDetail1_LeverClose() {
		if(Globals.selectedItem == 9){
			Globals.flags["item9UseLever"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{ "se monooto","textonly 这是…开关？@   " });
		}
	}

	public static void OnClick_LeverOpen() {
		GameScript.SetDetailModeArrow();
		detailLayout1.SetActive(true);
	}

	/// <summary>
	/// Has no repeat check; once R2_LeverOpenButton is set, the refresh moves the off-button out
	/// and the on-button in, and the on-button has its own message.
	/// </summary>
	public static void OnClickDetail1_LeverOpenButton() {
		Globals.flags["R2_LeverOpenButton"] = true;
		ChangeImagesByFlag();
		GameScript.StartEventMode(new string[]{ "se button_push","textonly 某处有响动。@    " });
	}

	public static void OnClick_Clock() {
		GameScript.SetDetailModeArrow();
		detailLayout6.SetActive(true);
		GameScript.StartEventMode(new string[]{ "textonly 时钟的表盘。    " });
	}

	/// <summary>
	/// Fitting item 10 consumes it and swaps the clock close-up directly for the keypad close-up.
	/// </summary>
	public static void OnClickDetail6_Clock() {
		if(Globals.selectedItem == 10){
			GameScript.LostItem(10);
			Globals.flags["item10Use"] = true;


			ChangeImagesByFlag();
			GameScript.SetDetailModeArrow();
			detailLayout6.SetActive(false);

			detailLayout4.SetActive(true);
			GameScript.StartEventMode(new string[]{ "se monooto","textonly 要填几点才好呢…@      " });
		}
	}


	/// <summary>
	/// The hand on the wall clock leads to the keypad until it is solved, then to the clock
	/// close-up, where the hand is shown.
	/// </summary>
	public static void OnClick_ClockHand() {
		if (!Globals.flags ["R2_KeypadQuestClear"]) {
			GameScript.SetDetailModeArrow ();
			detailLayout4.SetActive (true);
			GameScript.StartEventMode (new string[]{ "textonly 要填几点才好呢…      " });
		} else {
			GameScript.SetDetailModeArrow ();
			detailLayout6.SetActive (true);
		}

	}
		

	public static void OnClick_ShelfClose() {
		GameScript.SetDetailModeArrow();
		detailLayout3.SetActive(true);
		GameScript.StartEventMode(new string[]{ "textonly 和台阶一样、一阶一阶的。  " });
	}

	/// <summary>
	/// Only sets the flag; ChangeImagesByFlag then brings in the open slide and the clock hand.
	/// </summary>
	public static void OnClickDetail3_ShelfSlideClose() {
		Globals.flags["R2_ShelfSlideClose"] = true;
		ChangeImagesByFlag();

	}

	/// <summary>
	/// Gives item 10 without checking item10Get; the refresh that follows moves the hand out.
	/// </summary>
	public static void OnClickDetail3_ShelfSlideClockHand() {
		GameScript.GetItem(10);
		Globals.flags["item10Get"] = true;
		ChangeImagesByFlag();

		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_10");
		Control.subLayouts["ItemGet"].SetActive(true);

		Sound.PlaySE("Sound/Item_get",1);

		GameScript.StartEventMode(new string[] {"textonly 时钟的针。@ ","changeimagesbyflag()" });

	}

	/// <summary>
	/// Clears the whole sequence: the counter goes to 0, slots 1 to 4 go to 0, and all four lights
	/// return to their off sprites.
	/// </summary>
	public static void SetImage_Lever() {

		for (int i = 1; i <= 4; i++){
			count_lever = 0;
			order[i] = 0;
			ImageUtils.ChangeSprite(GO_detail1["room2detail1_lever_right_" + i + "_off"],"room2detail1_lever_right_" + i + "_off");
		}
	}
	/// <summary>
	/// Stores the pressed lever in the next slot, then judges the sequence. Once four presses are
	/// stored, a press returns before the sound and the check. Example: presses 1 and 1 give
	/// count_lever 2 and order[1..2] = 1,1.
	/// </summary>
	public static void ClickLever(int leverNumber) {

		for (int i = 1; i <= 4; i++){
			if (leverNumber == i){
				if (count_lever < 4) {
					count_lever += 1;
					order[count_lever] = leverNumber;
				} else {
					return;
				}
			}

		}

		Sound.PlaySE("Sound/button_push",2);

		ClearJudge_Lever();
	}

	/// <summary>
	/// Checks only the newest slot against the answer 1,1,4,4 and lights its indicator, or resets
	/// everything on a miss. Example: presses 1 then 4 fail at step 2, where 1 was expected, so
	/// SetImage_Lever zeroes the counter and all the lights.
	/// </summary>
	public static void ClearJudge_Lever(){
		if (count_lever == 1) {
			if(order[1] == 1){
				// The object keeps its _off name; only its sprite changes to the on image, which
				// SetImage_Lever reverts.
				ImageUtils.ChangeSprite(GO_detail1["room2detail1_lever_right_1_off"],"room2detail1_lever_right_1_on");
			} else {
				SetImage_Lever();
			}
		} else if (count_lever == 2) {
			if(order[2] == 1){
				ImageUtils.ChangeSprite(GO_detail1["room2detail1_lever_right_2_off"],"room2detail1_lever_right_2_on");
			} else {
				SetImage_Lever();
			}
		} else if (count_lever == 3) {
			if(order[3] == 4){
				ImageUtils.ChangeSprite(GO_detail1["room2detail1_lever_right_3_off"],"room2detail1_lever_right_3_on");
			} else {
				SetImage_Lever();
			}
		} else if (count_lever == 4) {
			if(order[4] == 4){
				ImageUtils.ChangeSprite(GO_detail1["room2detail1_lever_right_4_off"],"room2detail1_lever_right_4_on");
			} else {
				SetImage_Lever();
			}
		}	
		// After a reset, all slots are 0, so this check can pass only when the fourth correct
		// press has just been stored.
		if(order[1] == 1 && order[2] == 1 && order[3] == 4 && order[4] == 4){
			Globals.flags["R2_leverQuestionClear"] = true;
			Globals.flags["hint4"]  = true;

			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "3");

			GameScript.StartEventMode(new string[]{ "textonly 答案正确。@  ", "se panel_missing", "textonly …？好像有什么声音。@ " });
		}
	}

	/// <summary>
	/// Gives item 4 and refreshes before the overlay is shown, for the same reason as with the red
	/// ball.
	/// </summary>
	public static void OnClick_SlideKey() {
		GameScript.GetItem(4);
		Globals.flags["item4Get"] = true;
		ChangeImagesByFlag();

		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_4");
		Control.subLayouts["ItemGet"].SetActive(true);

		Sound.PlaySE("Sound/Item_get",1);


		GameScript.StartEventMode(new string[] {"textonly 钥匙。@","changeimagesbyflag()" });
	}

	public static void OnClick_R2_Panel() {
		GameScript.SetDetailModeArrow();
		detailLayout2.SetActive(true);
		GameScript.StartEventMode(new string[]{ "textonly 需要输入对应的数字。      " });
	}
	/// <summary>
	/// Sets all four dials back to 0 and redraws them; it runs on every entry to the room.
	/// </summary>
	public static void ResetPanel() {	
		panel[1] = 0;
		panel[2] = 0;
		panel[3] = 0;
		panel[4] = 0;
		SetPanelImage();
	}

	/// <summary>
	/// Advances one dial and wraps past 9: a dial at 9 goes to 10, then is set to 0. Every click
	/// redraws all four dials and rechecks the answer. Reaching 8,7,9,1 from 0000 takes 8, 7, 9 and
	/// 1 clicks.
	/// </summary>
	public static void ClickPanel(int panelNumber) {
		panel[panelNumber] ++;
		if(panel[panelNumber] > 9){
			panel[panelNumber] = 0;
		}	
		SetPanelImage();
		ClearJudge_R2_Panel();
	}

	/// <summary>
	/// The sprite names use the room1detail3 number set for the digits 0 to 9.
	/// </summary>
	public static void SetPanelImage() {
		ImageUtils.ChangeSprite(GO_detail2["panel_number1"],"room1detail3_panel_number_" + panel[1]);
		ImageUtils.ChangeSprite(GO_detail2["panel_number2"],"room1detail3_panel_number_" + panel[2]);
		ImageUtils.ChangeSprite(GO_detail2["panel_number3"],"room1detail3_panel_number_" + panel[3]);
		ImageUtils.ChangeSprite(GO_detail2["panel_number4"],"room1detail3_panel_number_" + panel[4]);
	}

	/// <summary>
	/// The answer is 8,7,9,1. The flag guard makes the clear fire only once, even if the dials are
	/// cycled back to it.
	/// </summary>
	public static void ClearJudge_R2_Panel(){
		if(!Globals.flags["R2_PanelQuestClear"] && panel[1] == 8 && panel[2] == 7 && panel[3] == 9 && panel[4] == 1){
			Globals.flags["R2_PanelQuestClear"] = true;
			Globals.flags["hint8"]  = true;
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "7");

			GameScript.StartEventMode(new string[]{ "se panel_missing", "textonly 答案正确。@  " });
		}
	}

	/// <summary>
	/// Gives item 8 and refreshes, which takes the pen out of the open panel.
	/// </summary>
	public static void OnClick_Pen() {
		GameScript.GetItem(8);
		Globals.flags["item8Get"] = true;
		ChangeImagesByFlag();

		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_8");
		Control.subLayouts["ItemGet"].SetActive(true);

		Sound.PlaySE("Sound/Item_get",1);

		GameScript.StartEventMode(new string[] {"textonly 黑色记号笔。@  ","changeimagesbyflag()" });
	}

	/// <summary>
	/// Empties all four slots to -1, shows the unknown-digit sprite in each and restarts
	/// count_click at 0.
	/// </summary>
	public static void SetImage_Keypad() {

		for (int i = 1; i <= 4; i++){
			count_click = 0;
			answer[i] = -1;
			ImageUtils.ChangeSprite(GO_detail4["answer_" + i],"number_hatena");
		}

	}
	/// <summary>
	/// The first four presses fill slots 1 to 4 in order and draw each digit. From the fifth press
	/// on, count_click keeps rising but nothing is stored until judge or back resets it. Example:
	/// presses 0,3,4,5 leave answer[1..4] = 0,3,4,5.
	/// </summary>
	public static void ClickKeypad(int keypadNumber) {
		count_click++;

		for (int i = 1; i <= 4; i++){
			if (count_click == i){
				answer[count_click] = keypadNumber;
				ImageUtils.ChangeSprite(GO_detail4["answer_" + i],"number_" + keypadNumber);
			}
		}
	}

	/// <summary>
	/// A correct entry sets the clear flag, unlocks hint 11 and sends an analytics event labelled
	/// 10. It does not refresh images, so the clock hand appears at the next ChangeImagesByFlag.
	/// Any other entry, including one with fewer than four digits, is cleared.
	/// </summary>
	public static void ClearJudge_Keypad(){
		if(answer[1] == 0 && answer[2] == 3 && answer[3] == 4 && answer[4] == 5){
			Globals.flags["R2_KeypadQuestClear"] = true;
			Globals.flags["hint11"]  = true;

			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "10");
			GameScript.StartEventMode(new string[]{ "se door", "textonly ！…听到了凄厉的声音。@  " });
		} else {
			SetImage_Keypad();
		}
	}
}
