/*
 * Runs one room as static state. Initialize caches the children of the room layout and its two
 * detail layouts by name and binds every click handler, so it must run before OnChangeRoom or any
 * handler. Progress lives in Globals.flags: each handler changes flags and then calls
 * ChangeImagesByFlag, which moves objects in or out to match them. The chain is to pick up item
 * 18, use it on the yellow paper, then use item 17 there, which reveals the door and leads to the
 * ending event.
 */
using UnityEngine;
using System.Collections.Generic;

using com.dornetro.unityLibraries.LS;

// Room7
public class Room7 : MonoBehaviour {

	static public Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	static public Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	static public Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();

	/// <summary>
	/// These are the detail views opened by the two paper clicks; every room change hides them
	/// again.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;

	public static void Initialize(){
		detailLayout1 = GameObject.Find("Layout_Room7_Detail1");
		detailLayout2 = GameObject.Find("Layout_Room7_Detail2");

		// The dictionary indexers below throw KeyNotFoundException if a layout lacks a named
		// child.
		GO = GameObjectUtils.FindAllChildrenGameObject( GameObject.Find("Layout_Room7") );
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);

		// Only the two papers have their collider size changed before their clicks are bound; the
		// doors and backgrounds keep theirs.
		ClickEvent.ModificationColliderSize( GO["room7_paper_black"] , 2f , 2f );
		ClickEvent.SetOnClickEvent( GO["room7_paper_black"] , OnClick_PaperBlack);
		ClickEvent.ModificationColliderSize( GO["room7_paper_yellow"] , 2f , 2f );
		ClickEvent.SetOnClickEvent( GO["room7_paper_yellow"] , OnClick_PaperYellow);

		ClickEvent.SetOnClickEvent( GO["room7_door_close"] , OnClick_DoorClose);
		ClickEvent.SetOnClickEvent( GO["room7_door_open"] , OnClick_DoorOpen);

		ClickEvent.SetOnClickEvent( GO_detail1["room7detail1_match" ] , OnClickDetail1_Match);
		ClickEvent.SetOnClickEvent( GO_detail2["room7detail2_paper_yellow" ] , OnClickDetail2_PaperYellow);
		ClickEvent.SetOnClickEvent( GO["room7_background1"] , () => {
			GameScript.StartEventMode ( new string[]{"textonly 一面墙、被「我爱你」和「喜欢你」填满…     "} );
		});
		ClickEvent.SetOnClickEvent( GO_detail1["room7detail1_paper_black"] , () => {
			GameScript.StartEventMode ( new string[]{"textonly …\n"} );
		});
	}

	public static void OnChangeRoom(){
		// Entering the room always starts from the room view: both detail overlays are closed and
		// the arrows are turned off before the images are synced.
		detailLayout1.SetActive (false);
		detailLayout2.SetActive (false);
		GameScript.SetArrowOff();
		ChangeImagesByFlag ();
		GameScript.StartEventMode ( new string[]{"textonly"} );
	}

	public static void Loop(){
	}

	// Flagによって画像変更
	static public void ChangeImagesByFlag(){
		// The item-get popup is hidden on every sync; OnClickDetail1_Match shows it again after
		// calling this.
		Control.subLayouts["ItemGet"].SetActive(false);
		if(!Globals.flags["R7_EndingEvent"]){
			GameScript.ObjectMoveOut (GO["black_out"]);
		}else{
			GameScript.ObjectMoveIn (GO["black_out"]);
		}
		// Two flags give three room states. Before item 17 is used, the papers and the first
		// background show. After that, with R7_DoorClose unset, the closed door shows, and once
		// that flag is set the open door shows. R7_DoorClose is read only once item17Use is true.
		if(!Globals.flags["item17Use"]){
			GameScript.ObjectMoveIn (GO["room7_background1"]);
			GameScript.ObjectMoveOut (GO["room7_background2"]);
			GameScript.ObjectMoveIn (GO["room7_paper_black"]);
			GameScript.ObjectMoveIn (GO["room7_paper_yellow"]);
			GameScript.ObjectMoveOut (GO["room7_door_close"]);
			GameScript.ObjectMoveOut (GO["room7_door_open"]);
		}else if(!Globals.flags["R7_DoorClose"]){
			GameScript.ObjectMoveOut (GO["room7_background1"]);
			GameScript.ObjectMoveIn (GO["room7_background2"]);
			GameScript.ObjectMoveOut (GO["room7_paper_black"]);
			GameScript.ObjectMoveOut (GO["room7_paper_yellow"]);
			GameScript.ObjectMoveIn (GO["room7_door_close"]);
			GameScript.ObjectMoveOut (GO["room7_door_open"]);
		}else{
			GameScript.ObjectMoveOut (GO["room7_background1"]);
			GameScript.ObjectMoveIn (GO["room7_background2"]);
			GameScript.ObjectMoveOut (GO["room7_paper_black"]);
			GameScript.ObjectMoveOut (GO["room7_paper_yellow"]);
			GameScript.ObjectMoveOut (GO["room7_door_close"]);
			GameScript.ObjectMoveIn (GO["room7_door_open"]);
		}
		// The match in detail 1 stays until it is picked up, and the match in detail 2 appears
		// once it is used, so the match seems to move between the two views.
		if(!Globals.flags["item18Get"] ){
			GameScript.ObjectMoveIn( GO_detail1["room7detail1_match"] );
		}else{
			GameScript.ObjectMoveOut( GO_detail1["room7detail1_match"] );
		}
		if(!Globals.flags["item18Use"]){
			GameScript.ObjectMoveOut( GO_detail2["room7detail2_match"] );
		}else{
			GameScript.ObjectMoveIn( GO_detail2["room7detail2_match"] );
		}
		// The burning paper shares item17Use with the background swap above, so both change
		// together.
		if(!Globals.flags["item17Use"]){
			GameScript.ObjectMoveOut( GO_detail2["room7detail2_paper_yellow_fire"] );
		}else{
			GameScript.ObjectMoveIn( GO_detail2["room7detail2_paper_yellow_fire"] );
		}
	}

	static public void OnClick_PaperBlack(){
		GameScript.SetDetailModeArrow();
		detailLayout1.SetActive(true);
		GameScript.StartEventMode(new string[]{"textonly …「想被解放吧」…    "});
	}
	static public void OnClick_PaperYellow(){
		GameScript.SetDetailModeArrow();
		detailLayout2.SetActive(true);
		GameScript.StartEventMode(new string[]{"textonly 一张泛黄的纸。        "});
	}

	/// <summary>
	/// This only sets the flag; the sync then hides the closed door and shows the open one.
	/// </summary>
	static public void OnClick_DoorClose(){
		Globals.flags["R7_DoorClose"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/door_open", 1);
	}
	static public void OnClick_DoorOpen(){
		// The flag is set before the sync so black_out moves in before the ending dialogue starts.
		Globals.flags["R7_EndingEvent"] = true;
		ChangeImagesByFlag();
		// Each voice command comes just before the line it goes with, and the list ends with
		// gameclear.
		GameScript.StartEventMode(new string[]{
			"voice 29",
			"textbig 你出来了！还以为再也见不到你了呢…太好了…真是太好了…！@ chiaki_hannnaki      ",
			"voice 30",
			"textbig 诶？真奈美酱在哪里呢？@ chiaki_komari    ",
			"voice 31",
			"textbig …@ chiaki_hohoemi",
			"voice 32",
			"textbig 真奈美、和你是同样的遭遇呢@ chiaki_hohoemi          ",
			"voice 33",
			"textbig 嗯？不明白我在说什么？所以说、真奈美在另一个密室里哦♪@ chiaki_hohoemi           ",
			"voice 34",
			"textbig 总是在那里呜啦呜啦的吵死了、只要关在密室里不就会老实多了吗？啊哈哈哈哈！@ chiaki_warai                    ",
			"voice 35",
			"textbig 这样事情不是在最初就被平稳的解决了吗？那家伙像笨蛋一样一直说着「谢谢你最后选择和我在一起」真是可笑！！@ chiaki_komari            ",
			"voice 36",
			"textbig 本来还想和她谈谈、不过现在看来也没必要了！哈哈哈哈！真是的！这就是、这就是因果报应啊！！@ chiaki_nigawarai                ",
			"voice 37",
			"textbig 话说那个女人…、居然说「选择了她」！脑子是进了多少水？@ chiaki_hannnaki        ",
			"voice 38",
			"textbig 你的四周总是聚集着一群苍蝇一样的女人、真是超～碍眼的呢！！@ chiaki_nigawarai         ",
			"voice 39",
			"textbig …不过、没关系的。我啊、可是把你从那个臭女人那里解放出来了哦？@ chiaki_hohoemi",
			"voice 40",
			"textbig 很高兴吧？已经…阻碍我和你的家伙、已经没有了哦…♪@ chiaki_hajirai          ",
			"voice 41",
			"textbig …今后要一直一直一直～在一起哦…♪亲・爱・的。@ chiaki_hajirai      ",
			"voice 42",
			"textbig ……哈！咕嘿嘿…@ chiaki_nigawarai ",
			"voice 43",
			"textonly 啊哈哈哈！哈哈哈哈哈哈哈！…@ ",
			"gameclear"});
		Globals.flags["R7_EndingEvent"] = true;
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","20");
	}

	static public void OnClickDetail1_Match(){
		// The flag is set before the sync so the match in detail 1 is hidden. The popup sprite is
		// set and shown only after the sync, because the sync hides the popup.
		GameScript.GetItem (18);
		Globals.flags["item18Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite ( Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_18");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/Item_get",1);
		// The changeimagesbyflag() command after the text syncs the images again when the event
		// reaches it.
		GameScript.StartEventMode(new string[]{"textonly 火柴。@  " , "changeimagesbyflag()" });
	}
	static public void OnClickDetail2_PaperYellow(){
		// The paper takes two items in order. While item18Use is false, only item 18 is accepted;
		// after that, only item 17. Any other selected item does nothing. For example, selecting
		// 17 first does nothing because item18Use is still false.
		if(!Globals.flags["item18Use"]){
			if(Globals.selectedItem == 18){
				GameScript.LostItem(18);
				Globals.flags["item18Use"] = true;
				ChangeImagesByFlag();
				GameScript.StartEventMode(new string[]{"textonly 幸好火柴没有受潮         "});
			}
		}else{
			if(Globals.selectedItem == 17){
				GameScript.LostItem(17);
				Globals.flags["item17Use"] = true;
				ChangeImagesByFlag();
				GameScript.StartEventMode(new string[]{"se fire" , "textonly ………@"});
			}
		}
	}
}
