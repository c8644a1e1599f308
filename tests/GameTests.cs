/*
 * Checks room navigation, the item bag, event text and sounds, and hints, each fact starting from
 * a new game with the opening skipped.
 */
using com.dornetro.unityLibraries.LS;
using Xunit;

// J8-J11, J16: rooms, the item bag, event scripts, hints and the big character's face.
public class GameTests : GameTest
{
	public GameTests ()
	{
		Tap ("title_button_start");
		SkipOpening ();
	}

	/// <summary>
	/// Reads the sub-layout's own activeSelf flag, so a parent that is hidden does not make this
	/// false.
	/// </summary>
	static bool Shown (string subLayout)
	{
		return Control.subLayouts [subLayout].activeSelf;
	}

	[Fact]
	public void ArrowsCycleTheRoomsOfStage1AndDetailViewsOpenAndClose ()
	{
		// Four right taps from room 1 visit 2, 3, 4 and wrap back to 1.
		foreach (int room in new[] { 2, 3, 4, 1 }) {
			Tap ("RoomChangeArrowRight");
			Assert.Equal (room, Globals.nowRoom);
			Assert.True (Shown ("Room" + room));
		}
		// Left from room 1 wraps to room 4 and hides room 1.
		Tap ("RoomChangeArrowLeft");
		Assert.True (Shown ("Room4"));
		Assert.False (Shown ("Room1"));

		Tap ("RoomChangeArrowRight", "room1_desk");
		Assert.True (Shown ("Room1Detail2"));
		// Sprite gives null for anything not on screen, so a detail view hides the room arrows.
		Assert.Null (Sprite ("RoomChangeArrowLeft"));
		Tap ("BackToRoomArrow");
		Assert.False (Shown ("Room1Detail2"));
		Assert.Null (Sprite ("BackToRoomArrow"));
		Assert.NotNull (Sprite ("RoomChangeArrowRight"));
	}

	[Fact]
	public void ItemBagShowsSelectsAndLosesItems ()
	{
		// Taking the card puts item 1 into slot 1 and removes the card from the room.
		Tap ("room1_card", "EventModeTapArea");
		Assert.Equal ("item_1", Sprite ("ItemImage1"));
		Assert.Null (Sprite ("room1_card"));

		Tap ("ItemArea1");
		Assert.Equal ("game_item_base_selected", Sprite ("ItemArea1"));
		// Tapping the selected slot again deselects it.
		Tap ("ItemArea1");
		Assert.Equal ("game_item_base", Sprite ("ItemArea1"));
		// An empty slot selects nothing.
		Tap ("ItemArea2");
		Assert.Equal (0, Globals.selectedItem);

		// Using the card on the mini door uses it up: slot 1 empties and the selection clears.
		Tap ("RoomChangeArrowRight", "RoomChangeArrowRight", "room3_mini_door", "ItemArea1", "room3detail1_mini_door");
		Assert.Null (Sprite ("ItemImage1"));
		Assert.Equal ("game_item_base", Sprite ("ItemArea1"));
		Assert.Equal (0, Globals.selectedItem);
	}

	[Fact]
	public void EventScriptsShowTextPlaySoundAndPauseForTheTapArea ()
	{
		// The AudioSource stub prints "plays" with the clip path, so this checks that exactly one
		// sound played during the tap.
		string printed = Printed (() => Tap ("room1_card"));
		Assert.Equal ("plays Sound/Item_get", printed.Trim ());
		Assert.True (Shown ("ItemGet"));
		Assert.Equal ("item_get_1", Sprite ("item"));
		Assert.Equal ("卡。用在哪呢？", Text ("OnlyTextarea"));
		// An item event writes into OnlyTextarea and leaves Textarea empty.
		Assert.Equal ("", Text ("Textarea"));
		Assert.NotNull (Sprite ("EventModeTapArea"));

		Tap ("EventModeTapArea");
		Assert.False (Shown ("ItemGet"));
		Assert.Null (Sprite ("EventModeTapArea"));

		Tap ("RoomChangeArrowRight", "RoomChangeArrowRight", "room3_mini_door", "ItemArea1");
		printed = Printed (() => Tap ("room3detail1_mini_door"));
		Assert.Equal ("plays Sound/button_push", printed.Trim ());
		Assert.Equal ("应该是用在这里的吧…。", Text ("OnlyTextarea"));
		Assert.NotNull (Sprite ("EventModeTapArea"));
	}

	[Fact]
	public void HintsShowTheHintForTheProgressAndTheirBackButtonsReturn ()
	{
		Tap ("game_helpIcon");
		Assert.True (Shown ("Hint"));
		Assert.Equal ("hint_1", Sprite ("hint_text"));

		// the more hint is locked until the companion app is installed
		Tap ("hint_more_hint");
		Assert.NotNull (Sprite ("more_hint_lock_button_app"));
		Assert.Null (Sprite ("more_hint_text"));
		Tap ("hint_back_hint");
		// Restart resets installedPackages, so this does not reach other tests.
		dornetroUnityPlugin2.installedPackages = new string[] { "com.MIVATRA.wadBillsWar" };
		Tap ("hint_more_hint");
		Assert.Equal ("more_hint_1", Sprite ("more_hint_text"));
		Assert.Null (Sprite ("more_hint_lock_button_app"));
		Assert.Null (Sprite ("hint_text"));
		Tap ("hint_back_hint");
		Assert.Equal ("hint_1", Sprite ("hint_text"));
		Assert.Null (Sprite ("more_hint_text"));
		Tap ("hint_back_arrow");
		Assert.False (Shown ("Hint"));

		// The same steps as PlayUntilTheStick advance the progress, so the hint changes from
		// hint_1 to hint_2.
		Tap ("room1_card", "EventModeTapArea", "RoomChangeArrowRight", "RoomChangeArrowRight", "room3_mini_door", "ItemArea1");
		Tap ("room3detail1_mini_door", "EventModeTapArea", "room3detail1_mini_door_card", "room3detail7_stick", "EventModeTapArea");
		Tap ("game_helpIcon");
		Assert.Equal ("hint_2", Sprite ("hint_text"));
		// hint_back_stage closes the hint as hint_back_arrow does.
		Tap ("hint_back_stage");
		Assert.False (Shown ("Hint"));
	}
}
