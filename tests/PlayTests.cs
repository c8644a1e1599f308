/*
 * Plays the whole game by fixed tap sequences. Each Play helper continues from the state the one
 * before leaves, so they must run in order from a new game. The facts check each stage's end,
 * continuing from the title into the saved room, the ending, and wrong lever and keypad answers.
 */
using com.dornetro.unityLibraries.LS;
using Xunit;

// J12-J15: the game played through, stage by stage, to the Clear screen and back to the Title screen.
public class PlayTests : GameTest
{
	// from a new game to the open view of the lever in room 2
	void PlayUntilTheLever ()
	{
		PlayUntilTheStick ();
		GoTo (2);
		Tap ("room2_red_ball");
		Use (2, "room2detail5_red_ball");
		TapThroughEvent ();
		GoTo (2);
		Use (3, "room2_lever_close");
		Tap ("room2_lever_red_ball");
	}

	/// <summary>
	/// Ends with the keypad view shown, since PlayStage1 and AWrongKeypadCode tap its panels next.
	/// </summary>
	void PlayStage1UntilTheKeypad ()
	{
		PlayUntilTheLever ();
		// The lever solution is 1, 1, 4, 4; AWrongLeverOrder shows what other orders do.
		Tap ("lever_button_1", "lever_button_1", "lever_button_4", "lever_button_4");
		TapThroughEvent ();
		GoTo (2);
		Tap ("room2_slide_key");
		TapThroughEvent ();
		GoTo (3);
		Tap ("room3_tansu_under");
		Use (4, "room3detail3_tansu_under_keyhole");
		TapThroughEvent ();
		Tap ("room3detail3_tansu_under_totte");
		TapThroughEvent ();
		Tap ("room3detail3_tansu_under_button_off");
		TapThroughEvent ();
		GoTo (1);
		Tap ("room1_desk", "room1detail2_slide_close", "room1detail2_smartphone");
		TapThroughEvent ();
		GoTo (4);
		Tap ("room4_plate");
		Use (6, "room4detail4_plate");
		TapThroughEvent ();
		GoTo (3);
		Tap ("room3_plate_off", "plate_square_button3", "plate_circle_button1");
		TapThroughEvent ();
		GoTo (4);
		Tap ("room4_button_blue");
		TapThroughEvent ();
		GoTo (3);
		Tap ("room3_tansu_top_open", "room3detail2_tansu_top_loupe");
		TapThroughEvent ();
		GoTo (2);
		Tap ("room2_panel_close");
		// Tap counts, not digits: panel1 is tapped 8 times, panel2 7, panel3 9, panel4 once.
		EnterPanel (8, 7, 9, 1);
		TapThroughEvent ();
		GoTo (2);
		Tap ("room2_panel_pen");
		TapThroughEvent ();
		GoTo (1);
		Tap ("room1_desk", "room1detail2_memo");
		Use (8, "room1detail1_background");
		TapThroughEvent ();
		GoTo (4);
		Tap ("room4_flower_white");
		Use (8, "room4detail1_flower_white");
		GoTo (1);
		Tap ("room1_panel_close");
		EnterPanel (9, 3, 6, 9);
		TapThroughEvent ();
		GoTo (1);
		Tap ("room1_driver");
		TapThroughEvent ();
		GoTo (2);
		Tap ("room2_lever_red_ball");
		Use (9, "room2detail1_lever_close");
		TapThroughEvent ();
		Tap ("room2detail1_lever_open_button_off");
		TapThroughEvent ();
		GoTo (4);
		Tap ("room4_hole");
		Use (9, "room4detail3_hole_big");
		TapThroughEvent ();
		Tap ("room4detail3_driver_off");
		TapThroughEvent ();
		GoTo (2);
		Tap ("room2_shelf_close", "room2detail3_shelf_slide_close", "room2detail3_shelf_slide_clock_hand");
		TapThroughEvent ();
		GoTo (2);
		Tap ("room2_clock");
		Use (10, "room2detail6_clock");
		TapThroughEvent ();
	}

	void PlayStage1 ()
	{
		PlayStage1UntilTheKeypad ();
		// The keypad code 0345, then judge; AWrongKeypadCode checks that this code sets
		// R2_KeypadQuestClear.
		Tap ("panel_0", "panel_3", "panel_4", "panel_5", "panel_judge");
		TapThroughEvent ();
		GoTo (2);
		// TapThroughEvent does nothing when no tap area shows, so it is harmless where an event
		// may or may not run.
		TapThroughEvent ();
		GoTo (3);
		Tap ("room3_door_close", "room3detail8_door_panel_close");
		// The door code is button 2 once and button 3 three times.
		Tap ("room3detail5_door_button_2", "room3detail5_door_button_3", "room3detail5_door_button_3", "room3detail5_door_button_3");
		TapThroughEvent ();
		GoTo (3);
		Tap ("room3_door_close", "room3detail8_door_panel_rope");
		TapThroughEvent ();
		Use (11, "room3detail8_door_knob");
		GoTo (4);
		Tap ("room4_plate_totte");
		Use (11, "room4detail4_plate");
		TapThroughEvent ();
		GoTo (3);
		// The open door ends stage 1 in room 5, as Stage1EndsThroughTheOpenDoorInRoom5 asserts.
		Tap ("room3_door_open");
	}

	// taps each of the four panel digits up to its number
	void EnterPanel (params int[] digits)
	{
		// digits needs at least four entries; a 0 gives no taps for that panel.
		for (int panel = 1; panel <= 4; panel++) {
			for (int i = 0; i < digits [panel - 1]; i++) {
				Tap ("panel" + panel);
			}
		}
	}

	void PlayStage2 ()
	{
		// Starts where PlayStage1 leaves off, in room 5; in stage 2 the arrows cycle between rooms
		// 5 and 6 only.
		GoTo (6);
		Tap ("room6_button_hook1", "room6detail1_button_green");
		TapThroughEvent ();
		GoTo (5);
		Tap ("room5_ribbon");
		TapThroughEvent ();
		GoTo (6);
		Tap ("room6_button_hook1");
		Use (12, "room6detail1_hook_left");
		TapThroughEvent ();
		GoTo (5);
		Tap ("room5_key");
		TapThroughEvent ();
		GoTo (6);
		Use (13, "room6_scales_key");
		TapThroughEvent ();
		Tap ("room6_scales");
		Use (5, "room6detail2_scales");
		TapThroughEvent ();
		GoTo (5);
		Tap ("room5_wire");
		TapThroughEvent ();
		GoTo (6);
		Tap ("room6_button_hook2");
		Use (14, "room6detail1_hook_1_1");
		TapThroughEvent ();
		GoTo (5);
		Tap ("room5_drop_picture_front", "room5detail1_drop_picture_front", "room5detail1_card");
		TapThroughEvent ();
		GoTo (6);
		Use (15, "room6_stand");
		TapThroughEvent ();
		Tap ("room6_button_hook4", "room6detail1_button_blue");
		TapThroughEvent ();
		GoTo (5);
		Tap ("room5_ink_red");
		TapThroughEvent ();
		Use (16, "room5_hashigo");
		TapThroughEvent ();
		GoTo (6);
		// Room 6's keypad code is 6210.
		Tap ("room6_keypad", "panel_6", "panel_2", "panel_1", "panel_0", "panel_judge");
		TapThroughEvent ();
		GoTo (5);
		Tap ("room5_rope");
		TapThroughEvent ();
		GoTo (6);
		TapThroughEvent ();
		Tap ("room6_match_box");
		TapThroughEvent ();
		Tap ("room6_elevator_button");
		TapThroughEvent ();
		Tap ("room6_elevator_open");
	}

	void PlayStage3 ()
	{
		// Starts in room 7, which has no room arrows, so it returns from detail views with
		// BackToRoomArrow instead of GoTo.
		Tap ("room7_paper_black", "room7detail1_match");
		TapThroughEvent ();
		Tap ("BackToRoomArrow", "room7_paper_yellow");
		Use (18, "room7detail2_paper_yellow");
		// Two items are used on the same paper in turn, 18 then 17.
		Use (17, "room7detail2_paper_yellow");
		TapThroughEvent ();
		Tap ("BackToRoomArrow", "room7_door_close", "room7_door_open");
		TapThroughEvent ();
	}

	[Fact]
	public void Stage1EndsThroughTheOpenDoorInRoom5 ()
	{
		PlayStage1 ();
		Assert.True (Globals.flags ["stage1Clear"]);
		Assert.Equal (5, Globals.nowRoom);
		Assert.True (Control.subLayouts ["Room5"].activeSelf);
		Assert.False (Control.subLayouts ["Room3"].activeSelf);
		// After stage 1 only slot 2 still holds an item, item 5, which PlayStage2 uses on the
		// scales.
		Assert.Equal (new[] { 0, 5, 0, 0, 0 }, new[] { Globals.itemBag [1], Globals.itemBag [2], Globals.itemBag [3], Globals.itemBag [4], Globals.itemBag [5] });
		// Tap asserts that title_button_continue is on screen, so the back key must bring up the
		// title; continue then restores the saved room.
		host.Run ("back");
		Tap ("title_button_continue");
		Assert.Equal (5, Globals.nowRoom);
	}

	[Fact]
	public void Stage2CyclesRooms5And6AndEndsInTheElevatorToRoom7 ()
	{
		PlayStage1 ();
		Tap ("RoomChangeArrowRight");
		Assert.Equal (6, Globals.nowRoom);
		Tap ("RoomChangeArrowRight");
		Assert.Equal (5, Globals.nowRoom);
		Tap ("RoomChangeArrowLeft");
		Assert.Equal (6, Globals.nowRoom);

		PlayStage2 ();
		Assert.True (Globals.flags ["stage2Clear"]);
		Assert.Equal (7, Globals.nowRoom);
		Assert.True (Control.subLayouts ["Room7"].activeSelf);
		// Room 7 shows neither room arrow.
		Assert.Null (Sprite ("RoomChangeArrowLeft"));
		Assert.Null (Sprite ("RoomChangeArrowRight"));
		host.Run ("back");
		Tap ("title_button_continue");
		Assert.Equal (7, Globals.nowRoom);
	}

	[Fact]
	public void Stage3EndsWithTheEndingEventAndTheClearScreen ()
	{
		PlayStage1 ();
		PlayStage2 ();
		string printed = Printed (() => PlayStage3 ());
		// Voices 29 to 43, fifteen clips, must each be printed once at least; their order is not
		// checked.
		for (int voice = 29; voice <= 43; voice++) {
			Assert.Contains ("plays Sound/Voice/" + voice, printed);
		}
		Assert.Equal ("Clear", Control.nowScenery);
		// Host.Screen writes a sprite line as name, the sprite name in brackets and "(tap)" when
		// it has a ClickEventListener.
		Assert.Contains ("clear_top [clear_top] (tap)", Host.Screen ());
	}

	[Fact]
	public void ClearTopReturnsToTheTitleScreen ()
	{
		// Jumps straight to the gameclear event from the title screen the constructor leaves,
		// without playing.
		GameScript.StartEventMode ("gameclear");
		Tap ("clear_top");
		Assert.Equal ("Title", Control.nowScenery);
		Assert.Contains ("title_button_start [title_button_start] (tap)", Host.Screen ());
	}

	[Fact]
	public void AWrongLeverOrderResetsAndNoItemOrAWrongItemChangesNothing ()
	{
		PlayUntilTheLever ();
		Tap ("lever_button_1");
		// Sprite looks up the object by its name, which stays "_1_off" while its sprite changes to
		// "_1_on".
		Assert.Equal ("room2detail1_lever_right_1_on", Sprite ("room2detail1_lever_right_1_off"));
		Tap ("lever_button_4");
		// A wrong second button turns lever 1 back off.
		Assert.Equal ("room2detail1_lever_right_1_off", Sprite ("room2detail1_lever_right_1_off"));
		Tap ("lever_button_1", "lever_button_1", "lever_button_4", "lever_button_1");
		// 1, 1, 4 then a wrong 1 resets the third lever to off, and the puzzle stays unsolved.
		Assert.Equal ("room2detail1_lever_right_3_off", Sprite ("room2detail1_lever_right_3_off"));
		Assert.False (Globals.flags ["R2_leverQuestionClear"]);

		GoTo (3);
		Tap ("room3_tansu_under", "room3detail3_tansu_under_keyhole");
		// The keyhole with no item selected only shows the locked text.
		Assert.Equal ("被锁上了。", Text ("OnlyTextarea"));
		Tap ("room3detail3_tansu_under_totte");
		TapThroughEvent ();
		Use (6, "room3detail3_tansu_under_keyhole");
		// A wrong item gives the same text and stays in slot 1, and item4Use stays false.
		Assert.Equal ("被锁上了。", Text ("OnlyTextarea"));
		Assert.False (Globals.flags ["item4Use"]);
		Assert.NotNull (Sprite ("room3detail3_tansu_under_keyhole"));
		Assert.Equal (6, Globals.itemBag [1]);
	}

	[Fact]
	public void AWrongKeypadCodeClearsTheAnswer ()
	{
		PlayStage1UntilTheKeypad ();
		Tap ("panel_1", "panel_2", "panel_3");
		// Each digit fills the next answer place, so the third digit shows in answer_3.
		Assert.Equal ("number_3", Sprite ("answer_3"));
		Tap ("panel_4", "panel_judge");
		// A wrong code sets every answer place back to number_hatena.
		Assert.Equal ("number_hatena", Sprite ("answer_1"));
		Assert.Equal ("number_hatena", Sprite ("answer_4"));
		Assert.False (Globals.flags ["R2_KeypadQuestClear"]);

		Tap ("panel_0", "panel_3", "panel_4", "panel_5", "panel_judge");
		Assert.True (Globals.flags ["R2_KeypadQuestClear"]);
	}
}
