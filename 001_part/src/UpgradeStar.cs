/*
 * Fills in the star-upgrade panel from a notification. Awake registers for on_UpgradeStar_info and
 * caches the text and sprite components. When the event is named StarUpInit, the handler copies
 * tip text, a current/max count, a sprite offset, a price and a checkbox state out of the event's
 * EventParam. It ends by broadcasting the user id down the hierarchy so that components there can
 * include it in events they post later. Awake must run before the handler, which uses the cached
 * components without looking them up again.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class UpgradeStar : MonoBehaviour {
    public GameObject UpgradeStarText;
    public GameObject StarStoneNum;
    public GameObject StarStoneBmp;
    public GameObject StarStonePrice;
    public GameObject Tick;
    private TextMesh UpgradeStarTextMesh;
    private TextMesh StarStoneNumMesh;
    private The_2D_Tile_Sprite_MeshUV StarStoneBmpMesh;
    private TextMesh StarStonePriceMesh;
    public virtual void Awake() {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_UpgradeStar_info");
        // GetComponent by type name returns a plain Component, hence the casts to the concrete
        // types.
        this.UpgradeStarTextMesh = (TextMesh) this.UpgradeStarText.GetComponent("TextMesh");
        this.StarStoneNumMesh = (TextMesh) this.StarStoneNum.GetComponent("TextMesh");
        this.StarStoneBmpMesh = (The_2D_Tile_Sprite_MeshUV) this.StarStoneBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
        this.StarStonePriceMesh = (TextMesh) this.StarStonePrice.GetComponent("TextMesh");
    }
    
    public virtual void on_UpgradeStar_info(Notification e) {
        object data;
        data = e.data;
        // Payloads that are not already a DynamicObject are converted by the Boo runtime before
        // the cast. Events with any other EventThingsName are ignored.
        if (!(data is haxe.lang.DynamicObject)) data = RuntimeServices.Coerce(data, typeof(haxe.lang.DynamicObject));
        haxe.lang.DynamicObject dynObj;
        dynObj = (haxe.lang.DynamicObject) data;
        if (RuntimeServices.EqualityOperator(Reflect.field(dynObj, "EventThingsName"), "StarUpInit")) {
            object UserId;
            UserId = Reflect.field(Reflect.field(dynObj, "EventParam"), "UserId");
            if (!(UserId is string)) UserId = RuntimeServices.Coerce(UserId, typeof(string));
            string _useID;
            _useID = (string) UserId;
            object tips;
            tips = Reflect.field(Reflect.field(dynObj, "EventParam"), "Tips");
            if (!(tips is string)) tips = RuntimeServices.Coerce(tips, typeof(string));
            this.UpgradeStarTextMesh.text = (string) tips;
            string curNum;
            curNum = Std.@string(Reflect.field(Reflect.field(dynObj, "EventParam"), "CurNum"));
            string maxNum;
            maxNum = Std.@string(Reflect.field(Reflect.field(dynObj, "EventParam"), "MaxNum"));
            // Shows the pair as, for example, CurNum 3 and MaxNum 10 giving "3/10".
            this.StarStoneNumMesh.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(curNum, "/"), maxNum);
            // set_mesh_uv is called only after both SpriteX and SpriteY are assigned, so it works
            // from the new pair.
            this.StarStoneBmpMesh.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(Reflect.field(dynObj, "EventParam"), "HeadBmp"), "X"));
            this.StarStoneBmpMesh.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(Reflect.field(dynObj, "EventParam"), "HeadBmp"), "Y"));
            this.StarStoneBmpMesh.set_mesh_uv();
            int gold;
            gold = RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(dynObj, "EventParam"), "Gold"));
            Vector3 buyStarPos;
            // A Gold of -1 leaves the price text as it was, while 50 gives "（50钻石）". The button x
            // set in this block is always replaced by the ShowBtn step below, so only the price
            // text depends on Gold.
            if (gold == -1) {
                buyStarPos = this.transform.Find("UpgradeStar_Sub/UpgradeStar_BuyStar").localPosition;
                buyStarPos.x = -100;
                this.transform.Find("UpgradeStar_Sub/UpgradeStar_BuyStar").localPosition = buyStarPos;
            }
            else {
                buyStarPos = this.transform.Find("UpgradeStar_Sub/UpgradeStar_BuyStar").localPosition;
                buyStarPos.x = 11.51942f;
                this.transform.Find("UpgradeStar_Sub/UpgradeStar_BuyStar").localPosition = buyStarPos;
                this.StarStonePriceMesh.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("（", Std.@string(gold)), "钻石）");
            }
            // ShowBtn alone decides the buy button's final x: 11.51942 when true and -100 when
            // false.
            if (RuntimeServices.ToBool(Reflect.field(Reflect.field(dynObj, "EventParam"), "ShowBtn"))) {
                buyStarPos = this.transform.Find("UpgradeStar_Sub/UpgradeStar_BuyStar").localPosition;
                buyStarPos.x = 11.51942f;
                this.transform.Find("UpgradeStar_Sub/UpgradeStar_BuyStar").localPosition = buyStarPos;
            }
            else {
                buyStarPos = this.transform.Find("UpgradeStar_Sub/UpgradeStar_BuyStar").localPosition;
                buyStarPos.x = -100;
                this.transform.Find("UpgradeStar_Sub/UpgradeStar_BuyStar").localPosition = buyStarPos;
            }
            bool useGold;
            useGold = RuntimeServices.UnboxBoolean(Reflect.field(Reflect.field(dynObj, "EventParam"), "UseGold"));
            // The Tick's visibility doubles as the use-gold choice; the select-box and buy-star
            // components toggle and read their own Tick's renderer the same way.
            this.Tick.renderer.enabled = useGold;
            // Calls getUseId on every component of this object and its children, such as
            // UpgradeStar_BuyStarStone, which stores the id as the heroId it later posts.
            this.BroadcastMessage("getUseId", _useID);
        }
    }
}
