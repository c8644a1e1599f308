/*
 * Runs one game room: Initialize finds the room layout and four detail layouts, caches their child
 * objects in static name-keyed dictionaries and attaches click handlers. OnChangeRoom and every
 * item use redraw the room through ChangeImagesByFlag, which moves objects in or out based only on
 * Globals.flags. Click handlers read Globals.selectedItem, set flags, redraw, then start a
 * scripted message sequence through GameScript.StartEventMode. All state is static and shared with
 * GameScript, Control and Globals. Initialize must run first, because the other handlers and the
 * redraw index the fields and dictionaries it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using System; // Action部分

using com.dornetro.unityLibraries.LS;

/*
このスクリプトの設計。

- ゲームのルーム単位で作る。
- プレハブクローンインスタンス内のオブジェクトを GameObject 名でアクセスする際は、辞書型 GO_detail1 で取得するのがよい。こっちなら、GameScript のページ遷移でSetActive(false)しても大丈夫だから。クローンの方にも遷移メソッドをつくればchildrenでもいいけど、GameScriptの方でやっておいた。
*/
public class Room4 : MonoBehaviour
{
    /// <summary>
    /// Root layouts of the four detail views; handlers switch them on, and OnChangeRoom switches
    /// all four off.
    /// </summary>
    public static GameObject detailLayout1;
    public static GameObject detailLayout2;
    public static GameObject detailLayout3;
    public static GameObject detailLayout4;
    /// <summary>
    /// Children of Layout_Room4 by name; indexing a name not present throws KeyNotFoundException,
    /// so every key used below must exist in the scene.
    /// </summary>
    public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
    /// <summary>
    /// Built from the detail layout objects, so lookups keep working after GameScript or
    /// OnChangeRoom deactivates those layouts.
    /// </summary>
    public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();

    /// <summary>
    /// Start
    /// </summary>
    public static void Initialize()
    {
        // detail オブジェクト群を activeSelf = false にするため。
        detailLayout1 = GameObject.Find("Layout_Room4_Detail1");
        // GameObject.Find returns only active objects, so these detail layouts must still be
        // active when Initialize runs, or the fields are null and the later SetActive calls throw.
        detailLayout2 = GameObject.Find("Layout_Room4_Detail2");
        detailLayout3 = GameObject.Find("Layout_Room4_Detail3");
        detailLayout4 = GameObject.Find("Layout_Room4_Detail4");

        // Replaces the empty dictionaries from the field initializers; a second Initialize call
        // rebuilds them and adds the click handlers again.
        GO = GameObjectUtils.FindAllChildrenGameObject(GameObject.Find("Layout_Room4"));
        GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
        GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
        GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
        GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);

        // アイテムのクリックイベント
        ClickEvent.SetOnClickEvent(GO["room4_plate"], () => { OnClick_Plate(); });                   // 入口と関係ない方の掛け皿
        ClickEvent.SetOnClickEvent(GO["room4_plate_totte"], () => { OnClick_Plate(); });            // 入口と関係ない方の掛け皿(とって付き)
        {
            // detail4
            ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_plate"], () => { OnClickDetail4_Plate(); });        // プレート(皿の裏付き)
        }

        // Only the blue button gets its own handler; the red one only shows a message, set near
        // the end of this method.
        ClickEvent.SetOnClickEvent(GO["room4_button_blue"], () => { OnClick_ButtonBlue(); });       // 青いボタン

        // The collider is resized before the handler is attached, and each hole variant gets its
        // own size pair.
        ClickEvent.ModificationColliderSize(GO["room4_hole"], 10.0f, 8.0f);
        ClickEvent.SetOnClickEvent(GO["room4_hole"], () => { OnClick_Hole(); });                    // 穴
        ClickEvent.ModificationColliderSize(GO["room4_hole_driver"], 10.0f, 3.0f);
        ClickEvent.SetOnClickEvent(GO["room4_hole_driver"], () => { OnClick_HoleDriver(); });       // 穴＆ドライバー
        {
            // detail3
            ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_hole_big"], () => { OnClickDetail3_Hole(); });          // 穴詳細大
            ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_driver_off"], () => { OnClickDetail3_Driver(); });      // ドライバー詳細off
        }

        // White and black vases share OnClick_Flower, so the detail view opens whichever vase the
        // redraw currently shows.
        ClickEvent.ModificationColliderSize(GO["room4_flower_white"], 2.0f, 2.0f);
        ClickEvent.SetOnClickEvent(GO["room4_flower_white"], () => { OnClick_Flower(); });          // 花瓶(白)
        ClickEvent.ModificationColliderSize(GO["room4_flower_black"], 2.0f, 2.0f);
        ClickEvent.SetOnClickEvent(GO["room4_flower_black"], () => { OnClick_Flower(); });          // 花瓶(黒)
        {
            // detail1 
            ClickEvent.SetOnClickEvent(GO_detail1["room4detail1_flower_white"], () => { OnClickDetail1_Flower(); }); // 白い花
            ClickEvent.SetOnClickEvent(GO_detail1["room4detail1_flower_black"], () => { OnClickDetail1_Flower(); }); // 黒い花
        }

        // Objects with no puzzle role only show a fixed message through the text-only event
        // command.
        ClickEvent.SetOnClickEvent(GO["room_background"], () => { GameScript.StartEventMode(new string[] { "textonly 你瞅啥。 " }); });  // 壁
        ClickEvent.SetOnClickEvent(GO["room4_button_red"], () => { GameScript.StartEventMode(new string[] { "textonly 按了几下也没反应。 " }); });    // 赤いボタン
        ClickEvent.SetOnClickEvent(GO["room4_table"], () => { GameScript.StartEventMode(new string[] { "textonly 桌子" }); });              // 机
        // The driver-on state has no action of its own, so it is wired here and does nothing
        // besides showing a message.
        ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_driver_on"], () => { GameScript.StartEventMode(new string[] { "textonly 没啥反应。   " }); });  // ドライバー詳細on

    }

    /// <summary>
    /// GameScript のページ遷移関数で呼んでもらう
    /// </summary>
    public static void OnChangeRoom()
    {
        // Hiding all four detail layouts makes entering the room always start on the main room
        // view, whatever detail was open when the player left.
        detailLayout1.SetActive(false);
        detailLayout2.SetActive(false);
        detailLayout3.SetActive(false);
        detailLayout4.SetActive(false);

        // Arrows are set before the redraw and before the event, the same order the detail
        // handlers use with SetDetailModeArrow.
        GameScript.SetRoomModeArrow();
        ChangeImagesByFlag();
        // Ends with an event entry holding only the textonly command and no message.
        GameScript.StartEventMode(new string[] { "textonly" });
    }

    public static void Loop() { }

    /// <summary>
    /// 状態遷移によるオブジェクト画像・オブジェクト移動
    /// </summary>
    public static void ChangeImagesByFlag()
    {
        // The shared ItemGet sub-layout from Control is hidden on every redraw, including redraws
        // started by item use.
        Control.subLayouts["ItemGet"].SetActive(false);

        // Each block below picks one tier from a chain of flags and moves exactly one of its
        // objects in, or none in the first tier. Example: R3_PlateQuestClear true and item9UseHole
        // false shows only the blue button; once the driver is used, only the blue-hand button
        // stays.
        if (!Globals.flags["R3_PlateQuestClear"])
        {
            GameScript.ObjectMoveIn(GO["room4_button_red"]);
            GameScript.ObjectMoveOut(GO["room4_button_blue"]);
            GameScript.ObjectMoveOut(GO["room4_button_blue_hand"]);
        }
        else if (!Globals.flags["item9UseHole"])
        {
            GameScript.ObjectMoveOut(GO["room4_button_red"]);
            GameScript.ObjectMoveIn(GO["room4_button_blue"]);
            GameScript.ObjectMoveOut(GO["room4_button_blue_hand"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO["room4_button_red"]);
            GameScript.ObjectMoveOut(GO["room4_button_blue"]);
            GameScript.ObjectMoveIn(GO["room4_button_blue_hand"]);
        }

        // item8UseFlower switches the white flower for the black one in both the room and detail
        // 1, so the two views always agree.
        if (!Globals.flags["item8UseFlower"])
        {
            GameScript.ObjectMoveIn(GO["room4_flower_white"]);
            GameScript.ObjectMoveOut(GO["room4_flower_black"]);
            GameScript.ObjectMoveIn(GO_detail1["room4detail1_flower_white"]);
            GameScript.ObjectMoveOut(GO_detail1["room4detail1_flower_black"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO["room4_flower_white"]);
            GameScript.ObjectMoveIn(GO["room4_flower_black"]);
            GameScript.ObjectMoveOut(GO_detail1["room4detail1_flower_white"]);
            GameScript.ObjectMoveIn(GO_detail1["room4detail1_flower_black"]);
        }

        // item9UseHole also drives the button tier above, so inserting the driver changes the
        // button and the hole together. room4_three stays in for both tiers after
        // R2_LeverOpenButton.
        if (!Globals.flags["R2_LeverOpenButton"])
        {
            GameScript.ObjectMoveOut(GO["room4_hole"]);
            GameScript.ObjectMoveOut(GO["room4_hole_driver"]);
            GameScript.ObjectMoveOut(GO["room4_three"]);
        }
        else if (!Globals.flags["item9UseHole"])
        {
            GameScript.ObjectMoveIn(GO["room4_hole"]);
            GameScript.ObjectMoveOut(GO["room4_hole_driver"]);
            GameScript.ObjectMoveIn(GO["room4_three"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO["room4_hole"]);
            GameScript.ObjectMoveIn(GO["room4_hole_driver"]);
            GameScript.ObjectMoveIn(GO["room4_three"]);
        }

        // The plate appears only after item5Get; after item6Use the plain plate is swapped for the
        // one with a handle.
        if (!Globals.flags["item5Get"])
        {
            GameScript.ObjectMoveOut(GO["room4_plate"]);
            GameScript.ObjectMoveOut(GO["room4_plate_totte"]);
        }
        else if (!Globals.flags["item6Use"])
        {
            GameScript.ObjectMoveIn(GO["room4_plate"]);
            GameScript.ObjectMoveOut(GO["room4_plate_totte"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO["room4_plate"]);
            GameScript.ObjectMoveIn(GO["room4_plate_totte"]);
        }

        // Example: item11UseTotte true and item11UseDoorKnob false shows rope1 only; with both
        // flags set, rope2 replaces it.
        if (!Globals.flags["item11UseTotte"])
        {
            // ロープないver
            GameScript.ObjectMoveOut(GO["room4_plate_rope1"]);
            GameScript.ObjectMoveOut(GO["room4_plate_rope2"]);
        }
        else if (!Globals.flags["item11UseDoorKnob"])
        {
            // ロープに取っ手を付けた、引っ掛けただけ ver
            GameScript.ObjectMoveIn(GO["room4_plate_rope1"]);
            GameScript.ObjectMoveOut(GO["room4_plate_rope2"]);
        }
        else
        {
            // 引っ張った、部屋からロープが消えていたり
            GameScript.ObjectMoveOut(GO["room4_plate_rope1"]);
            GameScript.ObjectMoveIn(GO["room4_plate_rope2"]);
        }

        // Detail 3 has three states: large hole before the driver, hole with driver off after item
        // 9, then hole with driver on after R4_DriverOn.
        if (!Globals.flags["item9UseHole"])
        {
            GameScript.ObjectMoveIn(GO_detail3["room4detail3_hole_big"]);
            GameScript.ObjectMoveOut(GO_detail3["room4detail3_hole"]);
            GameScript.ObjectMoveOut(GO_detail3["room4detail3_driver_off"]);
            GameScript.ObjectMoveOut(GO_detail3["room4detail3_driver_on"]);
        }
        else if (!Globals.flags["R4_DriverOn"])
        {
            GameScript.ObjectMoveOut(GO_detail3["room4detail3_hole_big"]);
            GameScript.ObjectMoveIn(GO_detail3["room4detail3_hole"]);
            GameScript.ObjectMoveIn(GO_detail3["room4detail3_driver_off"]);
            GameScript.ObjectMoveOut(GO_detail3["room4detail3_driver_on"]);
        }
        else        // driverOn
        {
            GameScript.ObjectMoveOut(GO_detail3["room4detail3_hole_big"]);
            GameScript.ObjectMoveIn(GO_detail3["room4detail3_hole"]);
            GameScript.ObjectMoveOut(GO_detail3["room4detail3_driver_off"]);
            GameScript.ObjectMoveIn(GO_detail3["room4detail3_driver_on"]);
        }

        // Unlike the other blocks, the last tier keeps the handle in and adds the rope, so the
        // detail view builds up in layers.
        if (!Globals.flags["item6Use"])
        {
            GameScript.ObjectMoveOut(GO_detail4["room4detail4_plate_totte"]);
            GameScript.ObjectMoveOut(GO_detail4["room4detail4_plate_rope"]);
        }
        else if (!Globals.flags["item11UseTotte"])
        {
            GameScript.ObjectMoveIn(GO_detail4["room4detail4_plate_totte"]);
            GameScript.ObjectMoveOut(GO_detail4["room4detail4_plate_rope"]);
        }
        else
        {
            GameScript.ObjectMoveIn(GO_detail4["room4detail4_plate_totte"]);
            GameScript.ObjectMoveIn(GO_detail4["room4detail4_plate_rope"]);
        }
    }

    // アイテムクリックイベント
    public static void OnClick_Plate()
    {
        // Opens detail 4 over the room; OnChangeRoom closes it again.
        GameScript.SetDetailModeArrow();
        detailLayout4.SetActive(true);
    }
    /// <summary>
    /// Branches on the selected item first, so the fallback messages show only when neither item 6
    /// nor item 11 is selected.
    /// </summary>
    public static void OnClickDetail4_Plate()
    {
        // プレートに手を付ける
        if (Globals.selectedItem == 6) // 手
        {
            // The item is removed and the flags are set before ChangeImagesByFlag, so the redraw
            // already shows the plate with the handle in the room and detail 4.
            GameScript.LostItem(6);
            Globals.flags["item6Use"] = true;
            Globals.flags["hint6"] = true;
            dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "5");
            ChangeImagesByFlag();
            GameScript.StartEventMode(new string[] { "se object",
                "textonly 附近有声音。@  ",
                "se vibe", "text 『～♪』@ smartphone ",
                "voice 8", "textBig 「喂喂？我打了几次都没打通好担心你知道吗！？」@ chiaki_hannnaki     ",
                "voice 9", "textBig 「…啊…信号不是很好听不清啊…」@ chiaki_komari      ",
                "voice 10", "textBig 「…你在哪…被囚禁！？是真奈美酱！？」@ chiaki_odoroki        ",
                "voice 11", "textBig 「炸弹什么…真奈美酱、怎么会…！不管怎么说要先逃离那里！」@ chiaki_hannnaki          ",
                "voice 12", "textBig 「一定要想办法找到真奈美！」@ chiaki_ikari         ",
                "voice 13", "textBig 「不用担心…绝对可以逃出去的！相信我…」@ chiaki_hohoemi         ",
                "text 『咔嗒！　………』 smartphone " });
            // Set after the event sequence is queued, so code that reads this flag sees it only
            // once the handler returns.
            Globals.flags["R4_secondEvent"] = true;
        }
        else if (Globals.selectedItem == 11) // リングロープ
        {
            // Rope item 11 is consumed only when item11UseDoorKnob is already set. Otherwise it
            // stays in the inventory, and this branch shows a prompt that the next step is still
            // to come.
            Globals.flags["item11UseTotte"] = true;
            ChangeImagesByFlag();
            if (Globals.flags["item11UseDoorKnob"])
            {
                GameScript.LostItem(11);
                GameScript.StartEventMode(new string[] { "se heavy_door_open", "textonly 门打开的声音。@  " });
            }
            else
            {
                GameScript.StartEventMode(new string[] { "textonly 在这打个结、之后・・・   " });
            }
        }
        else if (!Globals.flags["item6Use"])
        {
            // Without item 6, the detail shows the bare holes. With item 6 used, it shows the
            // trace on the handle.
            GameScript.StartEventMode(new string[] { "textonly 墙壁上有两个孔。     " });
        }
        else
        {
            GameScript.StartEventMode(new string[] { "textonly 把手有被拧过的痕迹。     " });
        }
    }
    /// <summary>
    /// Runs its flag change, redraw and sound only on the first tap; later taps do nothing.
    /// </summary>
    public static void OnClick_ButtonBlue()
    {
        // お手付きR4
        if (!Globals.flags["R4_ButtonBlueTap"])
        {
            Globals.flags["R4_ButtonBlueTap"] = true;
            ChangeImagesByFlag();
            GameScript.StartEventMode(new string[] { "se door_open", "textonly …！哪里发出了很大的声音。@ " });
        }
    }
    /// <summary>
    /// The empty hole and the hole with the driver both open detail 3. Only the empty hole also
    /// shows a message.
    /// </summary>
    public static void OnClick_Hole()
    {
        GameScript.SetDetailModeArrow();
        detailLayout3.SetActive(true);
        GameScript.StartEventMode(new string[] { "textonly 有一个洞   " });
    }
    public static void OnClick_HoleDriver()
    {
        GameScript.SetDetailModeArrow();
        detailLayout3.SetActive(true);
    }
    /// <summary>
    /// Only item 9 is accepted. It is removed, and the redraw replaces the large hole with the hole
    /// and driver in detail 3, and the hole and button in the room.
    /// </summary>
    public static void OnClickDetail3_Hole()
    {
        if (Globals.selectedItem == 9) // 螺丝刀
        {
            GameScript.LostItem(9);
            Globals.flags["item9UseHole"] = true;
            ChangeImagesByFlag();
            GameScript.StartEventMode(new string[] { "se monooto", "textonly 插入螺丝刀。@      " });
        }
        else
        {
            GameScript.StartEventMode(new string[] { "textonly 没有什么能放入。  " });
        }
    }
    /// <summary>
    /// Has no item check; the click sets R4_DriverOn, and the redraw moves driver_off out and
    /// driver_on in.
    /// </summary>
    public static void OnClickDetail3_Driver()
    {
        Globals.flags["R4_DriverOn"] = true;
        Globals.flags["hint10"] = true;
        dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "9");
        ChangeImagesByFlag();
        GameScript.StartEventMode(new string[] { "se object", "textonly 有什么声音@      " });
    }
    /// <summary>
    /// Opens detail 1 for either vase and shows the flower message.
    /// </summary>
    public static void OnClick_Flower()
    {
        GameScript.SetDetailModeArrow();
        detailLayout1.SetActive(true);
        GameScript.StartEventMode(new string[] { "textonly 花瓶里有花。   " });
    }
    /// <summary>
    /// Item 7 and item 8 lead to different results: item 7 switches to detail 2, and item 8 changes
    /// the flowers.
    /// </summary>
    public static void OnClickDetail1_Flower()
    {
        // 花と暗号
        if (Globals.selectedItem == 7) // 暗号
        {
            // Switches detail 1 for detail 2 directly, with no redraw. SetDetailModeArrow is
            // called again so the arrows match the new view.
            Globals.flags["item7UseFlower"] = true;
            GameScript.SetDetailModeArrow();
            detailLayout1.SetActive(false);
            detailLayout2.SetActive(true);
            GameScript.StartEventMode(new string[] { "textonly 这是…什么暗号吗？   " });
        }
        else if (Globals.selectedItem == 8)
        {
            // Item 8 is removed only if item8UseMemo was set earlier, so both uses are needed
            // before it leaves the inventory; item8UseFlower is set either way.
            if (Globals.flags["item8UseMemo"])
            {
                GameScript.LostItem(8);
            }
            Globals.flags["item8UseFlower"] = true;
            ChangeImagesByFlag();
            GameScript.StartEventMode(new string[] { "textonly 白色的花和黑色的花…对了！折掉一朵      " });
        }
        else
        {
            // Any other selection, including none, just shows the unreadable-writing message.
            GameScript.StartEventMode(new string[] { "textonly 好像写了什么东西、看不清。       " });
        }
    }
}
