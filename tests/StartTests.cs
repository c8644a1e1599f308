/*
 * These tests drive the game through taps, back-key presses and frames from the title screen, then
 * check the scenery, the sub-layouts, the sprites, the texts, the item bag and the printed output.
 * Several tests first build up progress with a chain of taps, because the outcome depends on what
 * came before. For example, the clear dialog appears only once a game has been started. Progress
 * also carries over a restart until it is cleared. The back key has different effects in different
 * places: in a game it returns to the title, and on the title it quits.
 */
using System.Linq;
using UnityEngine;
using com.dornetro.unityLibraries.LS;
using Xunit;

// J1-J3, J5-J7: the title screen, a new game, restarting, sound, links and the back key.
public class StartTests : GameTest
{
	[Fact]
	public void StartShowsTheTitleScreen ()
	{
		Assert.Equal ("Title", Control.nowScenery);
		Assert.Contains ("title_button_start [title_button_start] (tap)", Host.Screen ());
		Assert.Contains ("title_button_continue [title_button_continue] (tap)", Host.Screen ());
		Assert.Equal ("sound_on", Sprite ("SoundSwitch"));
	}

	[Fact]
	public void NewGamePlaysTheOpeningPhoneMessage ()
	{
		Tap ("title_button_start");
		Assert.Equal ("Game", Control.nowScenery);
		Assert.True (Control.subLayouts ["Room1"].activeSelf);
		Assert.Equal ("『语音信息　重放中』…", Text ("Textarea"));
		Assert.Equal ("mini_telephone", Sprite ("MiniFace"));

		// The test expects this tap to move the message on to the first voice line and to print
		// only that voice's sound.
		string printed = Printed (() => Tap ("EventModeTapArea"));
		Assert.Equal ("plays Sound/Voice/1", printed.Trim ());
		Assert.Equal ("「喂喂♪你应该可以听得到吧、一定要仔细听哦！」", Text ("BigTextarea"));
		Assert.Equal ("manami_body", Sprite ("body"));
		Assert.Equal ("manami_hohoemi_eye", Sprite ("eye"));
		Assert.Null (Sprite ("MiniFace"));

		printed = Printed (() => SkipOpening ());
		// The test expects voices 2 to 7 in that order and then the telephone sound. Blank lines
		// are dropped before the comparison, so only the order of the non-empty lines is checked.
		Assert.Equal (new[] { 2, 3, 4, 5, 6, 7 }.Select (n => "plays Sound/Voice/" + n).Append ("plays Sound/tel"),
			printed.Split ('\n').Select (line => line.Trim ()).Where (line => line != ""));
		Assert.Null (Sprite ("EventModeTapArea"));
		Assert.Null (Sprite ("black_out"));
		Assert.Equal ("room1_card", Sprite ("room1_card"));
	}

	[Fact]
	public void StartOnAStartedGameAsksBeforeItClearsAllData ()
	{
		Tap ("title_button_start");
		SkipOpening ();
		// Taking the card makes the game a started one, so the next start asks before it clears
		// the data.
		Tap ("room1_card", "EventModeTapArea");
		host.Run ("back");

		Tap ("title_button_start");
		Assert.True (Control.subLayouts ["Title_Dialog"].activeSelf);
		Tap ("dialog_cancel");
		Assert.False (Control.subLayouts ["Title_Dialog"].activeSelf);
		Assert.Equal ("Title", Control.nowScenery);

		Tap ("title_button_start", "dialog_ok");
		Assert.Equal ("Game", Control.nowScenery);
		Assert.Equal ("『语音信息　重放中』…", Text ("Textarea"));
		Assert.Null (Sprite ("ItemImage1"));
		// After confirming, the first bag slot is zero again.
		Assert.Equal (0, Globals.itemBag [1]);
	}

	[Fact]
	public void ContinueAfterARestartShowsTheGameAsLeftUntilStartClearsIt ()
	{
		PlayUntilTheStick ();
		host.Run ("back");
		// The first back returns from the game to the title, and the second back on the title
		// requests a quit.
		host.Run ("back");
		Assert.True (Application.quitRequested);

		// Continuing after the restart is expected to show the game as it was left: room 1, item_2
		// in the first slot and the card version of room 3's door.
		Restart ();
		Tap ("title_button_continue");
		Assert.Equal (1, Globals.nowRoom);
		Assert.Null (Sprite ("black_out"));
		Assert.Equal ("item_2", Sprite ("ItemImage1"));
		GoTo (3);
		Assert.Null (Sprite ("room3_mini_door"));
		Assert.NotNull (Sprite ("room3_mini_door_card"));

		host.Run ("back");
		// After the data is cleared, continuing even after another restart shows no item and the
		// plain door, so the clear also carries over the restart.
		Tap ("title_button_start", "dialog_ok");
		Assert.Null (Sprite ("ItemImage1"));
		Restart ();
		Tap ("title_button_continue");
		Assert.Null (Sprite ("ItemImage1"));
		GoTo (3);
		Assert.NotNull (Sprite ("room3_mini_door"));
	}

	[Fact]
	public void SoundSwitchTurnsSoundOffAndOn ()
	{
		Tap ("SoundSwitch");
		Assert.Equal ("sound_off", Sprite ("SoundSwitch"));
		Tap ("title_button_start");
		// With sound off, the same tap that printed voice 1 in the previous test prints nothing.
		Assert.Equal ("", Printed (() => Tap ("EventModeTapArea")));
		host.Run ("back");
		// The switch keeps its state across a trip into the game and back.
		Assert.Equal ("sound_off", Sprite ("SoundSwitch"));

		Tap ("SoundSwitch");
		Assert.Equal ("sound_on", Sprite ("SoundSwitch"));
		Tap ("title_button_continue");
		Assert.Equal ("plays Sound/Item_get", Printed (() => Tap ("room1_card")).Trim ());
	}

	[Fact]
	public void LinksOpenTheirAddresses ()
	{
		Assert.Equal ("OpenURL http://apps.example/category.html?category=escape", Printed (() => Tap ("title_button_other_game")).Trim ());
		Assert.Equal ("OpenURL http://apps.example/", Printed (() => Tap ("title_button_other_app")).Trim ());

		Tap ("title_button_start", "game_helpIcon");
		Assert.Equal ("OpenURL http://games.example/category.html?category=escape", Printed (() => Tap ("hint_other_game")).Trim ());
		Tap ("hint_more_hint");
		// Only a prefix is compared, because the printed address goes on past the trailing
		// ampersand.
		Assert.StartsWith ("OpenURL https://play.google.com/store/apps/details?id=com.MIVATRA.wadBillsWar&", Printed (() => Tap ("more_hint_lock_button_app")));

		// Starting the clear event directly brings up the clear screen without playing the game
		// through.
		GameScript.StartEventMode ("gameclear");
		Assert.Equal ("OpenURL market://details?id=com.MIVATRA.escapeFromCrazyLove", Printed (() => Tap ("clear_review")).Trim ());
		Assert.Equal ("OpenURL https://play.google.com/store/apps/details?id=com.example.othergame&hl=ja", Printed (() => Tap ("clear_other_game")).Trim ());
		Assert.Equal ("OpenURL http://moe.example/category.html?category=escape", Printed (() => Tap ("clear_next")).Trim ());
	}

	[Fact]
	public void BackKeyLeavesGameAndClearForTitleAndQuitsOnTitle ()
	{
		Tap ("title_button_start");
		host.Run ("back");
		Assert.Equal ("Title", Control.nowScenery);
		Assert.False (Application.quitRequested);

		GameScript.StartEventMode ("gameclear");
		host.Run ("back");
		Assert.Equal ("Title", Control.nowScenery);

		host.Run ("back");
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void BigCharacterBlinksAndMovesItsLipsWhileItsVoicePlays ()
	{
		Tap ("title_button_start", "EventModeTapArea");
		bool blinked = false, reopened = false, lipClosed = false;
		// The loop runs for at most 150 frames. It stops early once the eye has closed and opened
		// again and a closed lip has been seen.
		for (int frame = 0; frame < 150 && !(reopened && lipClosed); frame++) {
			host.Frame ();
			if (Sprite ("eye") == "manami_hohoemi_eye_close") {
				blinked = true;
			} else if (blinked) {
				reopened = Sprite ("eye") == "manami_hohoemi_eye";
			}
			lipClosed |= Sprite ("lip") == "manami_hohoemi_lip_close";
		}
		Assert.True (reopened);
		Assert.True (lipClosed);

		// the voice ends
		Sound.StopSE (0);
		// Once the voice stops, the lip must show as open on every one of the next ten frames.
		for (int frame = 0; frame < 10; frame++) {
			host.Frame ();
			Assert.Equal ("manami_hohoemi_lip", Sprite ("lip"));
		}
	}
}
