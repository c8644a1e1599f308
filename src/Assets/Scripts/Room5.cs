/*
 * Runs one room of a tap-driven puzzle game. Initialize looks up the room's objects and its detail
 * view by name, resizes some colliders and binds tap handlers; OnChangeRoom resets the view each
 * time the room is entered. ChangeImagesByFlag alone decides which objects are shown, reading
 * progress booleans from Globals.flags. Every handler that sets a flag calls it afterwards so the
 * scene matches the new state. The handlers that pick up an item also show the ItemGet banner with
 * that item's sprite, play a sound and start a scripted text event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class Room5 : MonoBehaviour
{
	//変数など//
	public static Dictionary<String , GameObject> GO = new Dictionary<String , GameObject>();
	/// <summary>
	/// Same kind of name-to-object map, built from the children of the detail layout that shows the
	/// picture close up.
	/// </summary>
	public static Dictionary<String , GameObject> GO_detail1 = new Dictionary<String , GameObject>();
	/// <summary>
	/// Detail view root; it is switched on when a picture is tapped and switched off again by
	/// OnChangeRoom.
	/// </summary>
	public static GameObject detailLayout1;

	/// <summary>
	/// Must run before any other member, since the maps and detailLayout1 are only filled here.
	/// Unity's GameObject.Find only returns active objects, so both layouts must be active at this
	/// point. Any name missing from a map makes the indexer throw KeyNotFoundException.
	/// </summary>
	public static void Initialize()
	{
		detailLayout1 = GameObject.Find("Layout_Room5_Detail1");

		GO = GameObjectUtils.FindAllChildrenGameObject(GameObject.Find("Layout_Room5"));
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		

		// The two numbers passed with each resize differ per object, for example 2 and 5 for the
		// key and 5 and 1 for the rope. Objects that are not resized keep the collider they
		// already have.
		ClickEvent.ModificationColliderSize(GO["room5_ribbon"] , 2 , 2);
		ClickEvent.SetOnClickEvent(GO["room5_ribbon"] , OnClick_Ribbon);
		ClickEvent.ModificationColliderSize(GO["room5_key"] , 2 , 5);
		ClickEvent.SetOnClickEvent(GO["room5_key"] , OnClick_Key);
		ClickEvent.ModificationColliderSize(GO["room5_wire"] , 2 , 2);
		ClickEvent.SetOnClickEvent(GO["room5_wire"] , OnClick_Wire);
		ClickEvent.ModificationColliderSize(GO["room5_ink_red"] , 2 , 2);
		ClickEvent.SetOnClickEvent(GO["room5_ink_red"] , OnClick_InkRed);
		ClickEvent.SetOnClickEvent(GO["room5_drop_picture_front"] , OnClick_DropPictureFront);
		// The back of the fallen picture shares the front's handler, so tapping either one opens
		// the same detail view.
		ClickEvent.SetOnClickEvent(GO["room5_drop_picture_back"] , OnClick_DropPictureFront);
		ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_drop_picture_front"] , OnClickDetail1_DropPictureFront);
		ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_card"] , OnClickDetail1_Card);
		ClickEvent.SetOnClickEvent(GO["room5_hashigo"] , OnClick_Hashigo);
		ClickEvent.ModificationColliderSize(GO["room5_rope"] , 5 , 1);
		ClickEvent.SetOnClickEvent(GO["room5_rope"] , OnClick_Rope);


		//背景はいつでも「★瞅啥」
		ClickEvent.SetOnClickEvent(GO["room_background"] , () => {
			GameScript.StartEventMode(new String[] { "textonly 你瞅啥。 " });
		});
		
		//天井の電球１
		ClickEvent.SetOnClickEvent(GO["room5_ceiling_light1"] , () => {
			GameScript.StartEventMode(new String[] { "textonly 天花板的灯里好像有什么。    " });
		});
		
		//絵の額
		ClickEvent.SetOnClickEvent(GO["room5_door_picture"] , () => {
			// Uses the same three steps as OnClick_DropPictureFront: detail arrows, detail layout
			// on, then the text.
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(true);
			GameScript.StartEventMode(new String[] { "textonly 挂着的画。   " });
		});
		
		//デジ時計
		ClickEvent.SetOnClickEvent(GO["room5_clock"] , () => {
			GameScript.StartEventMode(new String[] { "textonly 电子钟。但是卡着不动了。     " });
		});

	}

	public static void OnChangeRoom()
	{
		// Closes any detail view left open, so the room is always entered in room mode.
		detailLayout1.SetActive(false);
		GameScript.SetRoomModeArrow();
		// Brings visibility in line with flags that may have changed in other rooms.
		ChangeImagesByFlag();
		GameScript.StartEventMode(new String[] { "textonly" });
	}

	public static void Loop()
	{

	}

	/// 背景以外を変化させる
	public static void ChangeImagesByFlag()
	{
		//アイテム取得メッセージ
		Control.subLayouts["ItemGet"].SetActive(false);

		//天井の電球　電球１＝青ボタン　電球２＝赤ボタン　電球３＝黄ボタン　電球４＝脚立　電球５＝天井にイクわクイズ◆R6_KeypadQuestClear　電球６＝クリア
		if( !Globals.flags["R6_ButtonGreen"] )
		{
			GameScript.ObjectMoveIn(GO["room5_ceiling_light1"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light2"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light3"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light4"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light5"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light6"]);
		}
		else if( !Globals.flags["item12Use"] )
		{
			GameScript.ObjectMoveOut(GO["room5_ceiling_light1"]);
			GameScript.ObjectMoveIn(GO["room5_ceiling_light2"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light3"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light4"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light5"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light6"]);
		}
		else if( !Globals.flags["item5Use"] )
		{
			GameScript.ObjectMoveOut(GO["room5_ceiling_light1"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light2"]);
			GameScript.ObjectMoveIn(GO["room5_ceiling_light3"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light4"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light5"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light6"]);
		}
		else if( !Globals.flags["R6_ButtonBlue"] )
		{
			GameScript.ObjectMoveOut(GO["room5_ceiling_light1"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light2"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light3"]);
			GameScript.ObjectMoveIn(GO["room5_ceiling_light4"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light5"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light6"]);
		}
		else if( !Globals.flags["R6_KeypadQuestClear"] )
		{
			GameScript.ObjectMoveOut(GO["room5_ceiling_light1"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light2"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light3"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light4"]);
			GameScript.ObjectMoveIn(GO["room5_ceiling_light5"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light6"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room5_ceiling_light1"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light2"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light3"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light4"]);
			GameScript.ObjectMoveOut(GO["room5_ceiling_light5"]);
			GameScript.ObjectMoveIn(GO["room5_ceiling_light6"]);
		}

		//鍵　鍵＝アイテムを使う◆item12Use　鍵＝鍵がない（取得済み?出っぱなし!）
		if( !Globals.flags["item12Use"] )
		{
			GameScript.ObjectMoveOut(GO["room5_key"]);
		}
		else if( !Globals.flags["item13Get"] )
		{
			GameScript.ObjectMoveIn(GO["room5_key"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room5_key"]);
		}

		//細い針金　針金＝アイテムを使う◆item5Use　針金＝アイテムがない（取得済み?出っぱなし!）
		if( !Globals.flags["item5Use"] )
		{
			GameScript.ObjectMoveOut(GO["room5_wire"]);
		}
		else if( !Globals.flags["item14Get"] )
		{
			GameScript.ObjectMoveIn(GO["room5_wire"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room5_wire"]);
		}

		//赤いインク　赤いインク＝黄ボタン◆R6_ButtonBlue　アイテムがない（取得済み?出っぱなし!）
		if( !Globals.flags["R6_ButtonBlue"] )
		{
			GameScript.ObjectMoveOut(GO["room5_ink_red"]);
		}
		else if( !Globals.flags["item16Get"] )
		{
			GameScript.ObjectMoveIn(GO["room5_ink_red"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room5_ink_red"]);
		}

		//右手側の天井の幕「★天井」　天井空いてない＝アイテムを使う◆item16Use　天井空いてる
		if( !Globals.flags["item16Use"] )
		{
			GameScript.ObjectMoveOut(GO["room5_heaven"]);
		}
		else
		{
			GameScript.ObjectMoveIn(GO["room5_heaven"]);
		}

		//下りてる縄　縄＝天井にイクわクイズ◆R6_KeypadQuestClear　アイテムがない（取得済み?出っぱなし!）
		if( !Globals.flags["R6_KeypadQuestClear"] )
		{
			GameScript.ObjectMoveOut(GO["room5_rope"]);
		}
		else
		{
			GameScript.ObjectMoveIn(GO["room5_rope"]);
		}

		//床の白い「★ハシゴ」　ハシゴ＝青ボタン◆item12Get　ハシゴ赤＝アイテムを使う◆item16Use　ハシゴ白＝天井にイクわクイズ◆R6_KeypadQuestClear
		if( !Globals.flags["R6_ButtonGreen"] )
		{
			GameScript.ObjectMoveOut(GO["room5_hashigo"]);
			GameScript.ObjectMoveOut(GO["room5_hashigo_red"]);
			GameScript.ObjectMoveOut(GO["room5_ribbon"]);
		}
		else if( !Globals.flags["item12Get"] )
		{
			GameScript.ObjectMoveIn(GO["room5_hashigo"]);
			GameScript.ObjectMoveOut(GO["room5_hashigo_red"]);
			GameScript.ObjectMoveIn(GO["room5_ribbon"]);
		}
		else if( !Globals.flags["item16Use"] )
		{
			GameScript.ObjectMoveIn(GO["room5_hashigo"]);
			GameScript.ObjectMoveOut(GO["room5_hashigo_red"]);
			GameScript.ObjectMoveOut(GO["room5_ribbon"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room5_hashigo"]);
			GameScript.ObjectMoveIn(GO["room5_hashigo_red"]);
			GameScript.ObjectMoveOut(GO["room5_ribbon"]);
		}

		//ドアの上の絵　額　額＝アイテムを使う◆item14Use　額（絵奥）＝細い針金がない（取得済み?出っぱなし!）　額（絵手前）＝絵を外す
		if( !Globals.flags["item14Use"] )
		{
			GameScript.ObjectMoveIn(GO["room5_door_picture"]);
			GameScript.ObjectMoveOut(GO["room5_drop_picture_front"]);
			GameScript.ObjectMoveOut(GO["room5_drop_picture_back"]);
		}
		else if( !Globals.flags["item15Get"] )
		{
			GameScript.ObjectMoveOut(GO["room5_door_picture"]);
			GameScript.ObjectMoveIn(GO["room5_drop_picture_front"]);
			GameScript.ObjectMoveOut(GO["room5_drop_picture_back"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room5_door_picture"]);
			GameScript.ObjectMoveOut(GO["room5_drop_picture_front"]);
			GameScript.ObjectMoveIn(GO["room5_drop_picture_back"]);
		}
		//室内詳細　額（絵手前）
		if( !Globals.flags["R5_DetailDropPictureFront"] )
		{
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_drop_picture_front"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_drop_picture_back"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_card"]);
		}
		else if( !Globals.flags["item15Get"] )
		{
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_drop_picture_front"]);
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_drop_picture_back"]);
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_card"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_drop_picture_front"]);
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_drop_picture_back"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_card"]);
		}
	}

	/// 赤いリボン
	public static void OnClick_Ribbon()
	{
		GameScript.GetItem(12);
		Globals.flags["item12Get"] = true;
		// The refresh comes before the banner is switched on, because ChangeImagesByFlag first
		// switches it off; in the reverse order the banner would not show. Setting item12Get first
		// also makes the refresh hide the ribbon.
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_12");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/Item_get" , 1);
		GameScript.StartEventMode(new String[] { "textonly 红色的丝带。@ " , "changeimagesbyflag()" });
	}
	/// 細い鍵
	public static void OnClick_Key()
	{
		GameScript.GetItem(13);
		Globals.flags["item13Get"] = true;
		// Besides recording the pickup, this sets a hint flag and sends an analytics event with
		// the label "13". The wire and ink handlers repeat this with their own numbers.
		Globals.flags["hint14"] = true;
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director" , "clear" , "13");
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_13");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/Item_get" , 1);
		GameScript.StartEventMode(new String[] { "textonly 钥匙。…用在哪里的钥匙？@" , "changeimagesbyflag()" });
	}
	/// 針金
	public static void OnClick_Wire()
	{
		GameScript.GetItem(14);
		Globals.flags["item14Get"] = true;
		Globals.flags["hint15"] = true;
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director" , "clear" , "14");
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_14");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/Item_get" , 1);
		GameScript.StartEventMode(new String[] { "textonly 很细的铁丝。@" , "changeimagesbyflag()" });
	}

	/// 絵Detail1
	public static void OnClick_DropPictureFront()
	{
		GameScript.SetDetailModeArrow();
		detailLayout1.SetActive(true);
		GameScript.StartEventMode(new String[] { "textonly 墙壁上的画掉了。      " });
	}
	/// <summary>
	/// A tap here does nothing until item14Use is set. Once it is set, the tap moves the detail
	/// view to its card stage.
	/// </summary>
	public static void OnClickDetail1_DropPictureFront()
	{
		if( Globals.flags["item14Use"] )
		{
			Globals.flags["R5_DetailDropPictureFront"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(new String[] { "textonly 有什么东西… " });
		}
	}
	/// <summary>
	/// The card only appears in the detail stage between R5_DetailDropPictureFront and item15Get.
	/// Setting item15Get makes the refresh remove it and switch the room's picture to its back.
	/// </summary>
	public static void OnClickDetail1_Card()
	{
		GameScript.GetItem(15);
		Globals.flags["item15Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_15");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/Item_get" , 1);
		GameScript.StartEventMode(new String[] { "textonly 噢噢！@    " , "changeimagesbyflag()" });
	}
	/// 赤インク
	public static void OnClick_InkRed()
	{
		GameScript.GetItem(16);
		Globals.flags["item16Get"] = true;
		Globals.flags["hint17"] = true;
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director" , "clear" , "16");
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_16");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/Item_get" , 1);
		GameScript.StartEventMode(new String[] { "textonly 鲜红的墨水。@   " , "changeimagesbyflag()" });
	}

	/// ハシゴ白をタップ　ハシゴ白＝天井にイクわクイズ◆R6_KeypadQuestClear
	public static void OnClick_Hashigo()
	{
		// The red ink works only when item 16 is the selected item. It is removed from the
		// inventory, and item16Use makes the refresh swap in the red ladder and open room5_heaven.
		// Any other selection gives only the text line.
		if( Globals.selectedItem == 16 )
		{
			GameScript.LostItem(16);
			Globals.flags["item16Use"] = true;
			Globals.flags["hint18"] = true;
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director" , "clear" , "17");
			ChangeImagesByFlag();
			GameScript.StartEventMode(new String[] { "se object" , "textonly 有什么声音@      " });
		}
		else
		{
			GameScript.StartEventMode(new String[] { "textonly 非常常见的梯子。 " });
		}
	}

	/// 縄をタップ　縄＝アイテムがない（取得済み?出っぱなし!） ?R5_Rope=縄あり(R5_Rope)または縄無し(!R5_Rope)
	public static void OnClick_Rope()
	{
		// R5_Rope only separates the first pull from later taps. The first tap plays the door
		// sound and the text; every later tap gives the "nothing left" line.
		if( !Globals.flags["R5_Rope"] )
		{
			Globals.flags["R5_Rope"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(new String[] { "textonly 拉一下绳子。@    " ,
		                                            "se door",
		                                            "textonly 隔壁房间发出了好大的声音。@ " });
		}
		else
		{
			GameScript.StartEventMode(new String[] { "textonly 已经啥都没有了      " });
		}
	}
}
