/*
 * Static handlers that act out the commands of the room scripts, each taking the command's tokens
 * as a string array with its arguments from index 1 on. The three text handlers pick one of three
 * text areas and clear or hide the others, so only one text style shows at a time. A trailing "@"
 * on a message sets GameScript.eventPause. The other handlers set Globals.flags, play sounds, open
 * the item-get window, or pass work to the Room1 to Room7 class that Globals.nowRoom selects.
 */
using UnityEngine;

using com.dornetro.unityLibraries.LS;

// ScriptEvent
// 各部屋のscriptをマッピング
public class ScriptEvent{
	public static void text( string[] words  ){
		GameScript.textAreaBig.text = string.Empty;
		GameScript.ObjectMoveOut (GameScript.GO["BigCharacter"] );
		string word = " ";
		// The default " " is kept when the command has no message token, so the trailing-character
		// check below still has one character to read.
		if( words.Length >= 2 ){
			word = words[1];
		}
		// A trailing "@" pauses the event and is cut from the shown text: "Hello@" sets eventPause
		// and displays "Hello".
		if(word.Substring( word.Length - 1 , 1 ) == "@" ){
			GameScript.eventPause = true;
			word = word.Substring(0,word.Length - 1 );
		}
		GameScript.textArea.text = word;
		// A third token names the small face, shown as sprite "mini_" + words[2]; without one the
		// face is moved out.
		if( words.Length >= 3 ){
			GameScript.GO["MiniFace"].GetComponent<UISprite>().spriteName = "mini_" + words[2];
			GameScript.ObjectMoveIn( GameScript.GO["MiniFace"] );
		}else{
			GameScript.ObjectMoveOut( GameScript.GO["MiniFace"] );
		}

	}
	/// <summary>
	/// Shows the message in textAreaOnly after clearing and hiding both the small-face and
	/// big-character displays.
	/// </summary>
	public static void textonly( string[] words ){
		GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut (GameScript.GO["MiniFace"] );
		GameScript.textAreaBig.text = string.Empty;
		GameScript.ObjectMoveOut (GameScript.GO["BigCharacter"] );
		string word = " ";
		if( words.Length >= 2 ){
			word = words[1];
		}
		if(word.Substring( word.Length - 1 , 1 ) == "@" ){
			GameScript.eventPause = true;
			word = word.Substring(0,word.Length - 1 );
		}
		GameScript.textAreaOnly.text = word;
	}
		
	// 大きい顔でテキスト表示
	public static void textbig( string[] words ){
		// Clears the two other text areas and hides the small face, so only the big-character text
		// stays visible.
		GameScript.textAreaOnly.text = string.Empty;
		GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut (GameScript.GO["MiniFace"] );
		string word = " ";
		if( words.Length >= 2 ){
			word = words[1];
		}
		if(word.Substring( word.Length - 1 , 1 ) == "@" ){
			GameScript.eventPause = true;
			word = word.Substring(0,word.Length - 1 );
		}
		GameScript.textAreaBig.text = word;
		if( words.Length >= 3 ){
			// The face is changed before the character moves in, so the new expression shows on
			// entry.
			FaceAnimation.change_face( words[2] );
			GameScript.ObjectMoveIn( GameScript.GO["BigCharacter"] );
		}else{
			GameScript.ObjectMoveOut( GameScript.GO["BigCharacter"] );
		}
	}

	
	
	public static void flag( string[] words  ){
		// Only the exact strings "true" and "false" set the flag; any other value logs an error
		// and leaves the flag unchanged.
		if( words[2] == "true" ){
			Globals.flags[ words[1] ] = true;
		}else if( words[2] == "false" ){
			Globals.flags[ words[1] ] = false;
		}else{
			Debug.LogError( "ScriptEvent : syntax error itemget true or false" );
		}
	}
	static public void CallChangeImagesByFlag(){
		// Rooms 1 to 7 are handled; any other room number logs an error and changes no images.
		if( Globals.nowRoom == 1 ){
			Room1.ChangeImagesByFlag();
		}else if( Globals.nowRoom == 2 ){
			Room2.ChangeImagesByFlag();
		}else if( Globals.nowRoom == 3 ){
			Room3.ChangeImagesByFlag();
		}else if( Globals.nowRoom == 4 ){
			Room4.ChangeImagesByFlag();
		}else if( Globals.nowRoom == 5 ){
			Room5.ChangeImagesByFlag();
		}else if( Globals.nowRoom == 6 ){
			Room6.ChangeImagesByFlag();
		}else if( Globals.nowRoom == 7 ){
			Room7.ChangeImagesByFlag();
		}else{
			Debug.LogError( "ScriptEvent : CallChangeImagesByFlag() script not found" );
		}
	}

	static public void voice( string[] words ){
		Sound.PlaySE("Sound/Voice/" + words[1] , 0 );
	}
	static public void se( string[] words ){
		Sound.PlaySE("Sound/" + words[1] , 1 );
	}

	static public void objectmovein( string[] words ){
		// Looks up the object by name in the current room's GO table; a room outside 1 to 7 does
		// nothing and logs nothing.
		if( Globals.nowRoom == 1 ){
			GameScript.ObjectMoveIn ( Room1.GO[ words[1] ] );
		}else if( Globals.nowRoom == 2 ){
			GameScript.ObjectMoveIn ( Room2.GO[ words[1] ] );
		}else if( Globals.nowRoom == 3 ){
			GameScript.ObjectMoveIn ( Room3.GO[ words[1] ] );
		}else if( Globals.nowRoom == 4 ){
			GameScript.ObjectMoveIn ( Room4.GO[ words[1] ] );
		}else if( Globals.nowRoom == 5 ){
			GameScript.ObjectMoveIn ( Room5.GO[ words[1] ] );
		}else if( Globals.nowRoom == 6 ){
			GameScript.ObjectMoveIn ( Room6.GO[ words[1] ] );
		}else if( Globals.nowRoom == 7 ){
			GameScript.ObjectMoveIn ( Room7.GO[ words[1] ] );
		}
	}
	static public void objectmoveout( string[] words ){
		if( Globals.nowRoom == 1 ){
			GameScript.ObjectMoveOut ( Room1.GO[ words[1] ] );
		}else if( Globals.nowRoom == 2 ){
			GameScript.ObjectMoveOut ( Room2.GO[ words[1] ] );
		}else if( Globals.nowRoom == 3 ){
			GameScript.ObjectMoveOut ( Room3.GO[ words[1] ] );
		}else if( Globals.nowRoom == 4 ){
			GameScript.ObjectMoveOut ( Room4.GO[ words[1] ] );
		}else if( Globals.nowRoom == 5 ){
			GameScript.ObjectMoveOut ( Room5.GO[ words[1] ] );
		}else if( Globals.nowRoom == 6 ){
			GameScript.ObjectMoveOut ( Room6.GO[ words[1] ] );
		}else if( Globals.nowRoom == 7 ){
			GameScript.ObjectMoveOut ( Room7.GO[ words[1] ] );
		}
	}
	// ItemGetウィンドウで表示
	static public void itemgetwindow( string[] words ){
		// The item's picture comes from sprite "item_get_" + words[1], set before the window is
		// activated.
		ImageUtils.ChangeSprite ( Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_" + words[1]);
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/ItemGet",1);
	}
}
