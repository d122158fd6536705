/*
 * When a "send_CrossWar_Click_Event" notification arrives whose EventThingsName is "MyGuest", this
 * rebuilds the bet list under AllList. It reads the event's guessinfo array and the userInfo array
 * held by the CrossServerWar_Data component. Old rows are destroyed, then one myGuessItem clone is
 * built for each guess whose winners array has exactly three entries. Each row is filled with
 * texts, sprite cells and click ids, and its profit is added to totalMoney. The scroll area is
 * then resized, and only the first completed build posts the show-window event and hides loading.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;
using UnityScript.Lang;

//竞猜初始化
//在这里进行初始化
[Serializable]
public class MyGuess_Init : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned once per shown guess. AllList is the parent of those clones, and its
    /// CaculateAllBound component sizes the scroll range.
    /// </summary>
    public Transform myGuessItem;
    public Transform AllList;

    //按钮材质
    public Material[] btnMaterial;
    public Material[] textMaterial;

    /// <summary>
    /// Per-row scratch values, overwritten on every loop pass; none of them carries meaning from
    /// one event to the next.
    /// </summary>
    private Transform _myGuessItem;
    private TextMesh tempTextMesh;
    private TextMesh tempTextMesh1;

    private int userGender;
    private int userChips;
    private string userName;
    private int userBill;
    private The_2D_Tile_Sprite_MeshUV tempMeshUV;
    private DynamicObject tempDO;
    private int giftStatus;
    private string race;
    private string gameType;
    /// <summary>
    /// Looked up on each accepted event and reused by showMyGuessWin, so showMyGuessWin depends on
    /// this handler having set it first.
    /// </summary>
    private CrossServerWar_Data csw_data;

    private DynamicObject ev;

    /// <summary>
    /// Stays false until the first build reaches showMyGuessWin; later rebuilds skip the show step.
    /// </summary>
    private bool isInited;
    /// <summary>
    /// Sum of every built row's profit; reset here and again at the start of each rebuild.
    /// </summary>
    private int totalMoney;

    public virtual void Awake()
    {
        // Subscribes to the notification named like the handler below.
        NotificationCenter.DefaultCenter().AddObserver(this, "send_CrossWar_Click_Event");
        isInited = false;
        totalMoney = 0;
    }

    public virtual void send_CrossWar_Click_Event(Notification e)
    {
        // Events meant for other targets are ignored.
        if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "MyGuest")) return;

        var _e = (DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject));
        var guessInfo = Reflect.field(_e, "guessinfo");

        // These early returns happen before AllList is cleared, so a missing guessinfo or userInfo
        // leaves the old rows on screen.
        if (RuntimeServices.EqualityOperator(guessInfo, null)) return;

        csw_data = (CrossServerWar_Data)GameObject.Find("CrossServerWar(Clone)").GetComponent(typeof(CrossServerWar_Data));

        var userInfo = csw_data.userInfo;
        if (RuntimeServices.EqualityOperator(userInfo, null)) return;

        var count = 0;
        totalMoney = 0;
        // Both lengths are read once; UserNum bounds every getUserInfo scan in the loop.
        var Num = RuntimeServices.UnboxInt32(HxArray.getLength((Array)RuntimeServices.Coerce(guessInfo, typeof(Array))));
        var UserNum = RuntimeServices.UnboxInt32(HxArray.getLength((Array)RuntimeServices.Coerce(userInfo, typeof(Array))));
        // An empty guess list shows the default text but does not return, so old rows are still
        // cleared and the total reads 0.
        if (Num == 0)
        {
            tempTextMesh = (TextMesh)GameObject.Find("MyGuess_Default_Text").GetComponent(typeof(TextMesh));
            tempTextMesh.renderer.enabled = true;
        }
        {
            // Destroys every existing row. Unity's Destroy takes effect at the end of the frame,
            // not immediately.
            System.Collections.IEnumerator _in = UnityRuntimeServices.GetEnumerator(AllList);
            while (_in.MoveNext())
            {
                Transform a = (Transform)RuntimeServices.Coerce(_in.Current, typeof(Transform));
                Destroy(a.gameObject);
                UnityRuntimeServices.Update(_in, a);
            }
        }

        // count grows only for rows actually built, so skipped guesses leave no gaps in the
        // layout.
        for (int i = 0; i < Num; i++)
        {
            tempDO = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex((Array)RuntimeServices.Coerce(guessInfo, typeof(Array)), (int)i), typeof(DynamicObject));
            var fightData = (DynamicObject)RuntimeServices.Coerce(Reflect.field(tempDO, "fightdata"), typeof(DynamicObject));
            var ids = Reflect.field(fightData, "ids");
            var winners = Reflect.field(fightData, "winners");
            
            // Guesses with no winners, or with any count other than three, get no row. Three is
            // also how many numbered buttons the loop at the end fills.
            if (RuntimeServices.EqualityOperator(winners, null)) continue;

            var scores = RuntimeServices.UnboxInt32(HxArray.getLength((Array)RuntimeServices.Coerce(winners, typeof(Array))));

            if (scores != 3) continue;
            _myGuessItem = (Transform)Instantiate(myGuessItem);

            var guessWinner = Reflect.field(tempDO, "guesswinner");
            var winner = Reflect.field(tempDO, "winner");
            var result = false;


            tempTextMesh = (TextMesh)_myGuessItem.Find("MyGuessItem_Item_Status_Text").GetComponent(typeof(TextMesh));
            // The bet counts as won when the guessed uid equals the recorded winner.
            if (RuntimeServices.EqualityOperator(guessWinner, winner))
            {
                tempTextMesh.text = "下注成功";
                result = true;
            }
            else
            {
                tempTextMesh.text = "下注失败";
                result = false;
            }

            userGender = RuntimeServices.UnboxInt32(getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "gender", userInfo, UserNum));
            var myGuessItem_HeroHead = _myGuessItem.Find("MyGuessItem_HeroHead");
            // The head icon's click component gets the guessed player's uid.
            var clickId = (MyGuess_Click_Id)myGuessItem_HeroHead.GetComponent("MyGuess_Click_Id");
            clickId.info_id = (string)RuntimeServices.Coerce(guessWinner, typeof(string));
            tempMeshUV = (The_2D_Tile_Sprite_MeshUV)myGuessItem_HeroHead.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));

            // If the player has no soul value, or an empty one, the head sprite cell is chosen by
            // gender, which may come as a string or a number. Otherwise it is chosen by the soul
            // name. An unlisted gender or soul keeps the prefab's cell. Each getUserInfo call
            // repeats a full scan of userInfo.
            if (RuntimeServices.EqualityOperator(getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "soul", userInfo, UserNum), null) || RuntimeServices.EqualityOperator(getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "soul", userInfo, UserNum), String.Empty))
            {
                if (RuntimeServices.EqualityOperator(getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "gender", userInfo, UserNum), "1") || RuntimeServices.EqualityOperator(getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "gender", userInfo, UserNum), 1))
                {
                    tempMeshUV.SpriteX = 1378;
                    tempMeshUV.SpriteY = 487;
                }
                if (RuntimeServices.EqualityOperator(getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "gender", userInfo, UserNum), "0") || RuntimeServices.EqualityOperator(getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "gender", userInfo, UserNum), 0))
                {
                    tempMeshUV.SpriteX = 1459;
                    tempMeshUV.SpriteY = 1;
                }
                if (RuntimeServices.EqualityOperator(getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "gender", userInfo, UserNum), "2") || RuntimeServices.EqualityOperator(getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "gender", userInfo, UserNum), 2))
                {
                    tempMeshUV.SpriteX = 1459;
                    tempMeshUV.SpriteY = 487;
                }
            }

            else
            {
                var soul = getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "soul", userInfo, UserNum);
                if (RuntimeServices.EqualityOperator(soul, "BAIHU"))
                {
                    tempMeshUV.SpriteX = 1621;
                    tempMeshUV.SpriteY = 730;
                }
                else if (RuntimeServices.EqualityOperator(soul, "QINGLONG"))
                {
                    tempMeshUV.SpriteX = 1702;
                    tempMeshUV.SpriteY = 730;
                }
                else if (RuntimeServices.EqualityOperator(soul, "XUANWU"))
                {
                    tempMeshUV.SpriteX = 1459;
                    tempMeshUV.SpriteY = 730;
                }
                else if (RuntimeServices.EqualityOperator(soul, "YANDI"))
                {
                    tempMeshUV.SpriteX = 1783;
                    tempMeshUV.SpriteY = 730;
                }
                else if (RuntimeServices.EqualityOperator(soul, "ZHUQUE"))
                {
                    tempMeshUV.SpriteX = 1540;
                    tempMeshUV.SpriteY = 730;
                }
            }

            // SpriteX and SpriteY only show after set_mesh_uv is called.
            tempMeshUV.set_mesh_uv();

            userChips = RuntimeServices.UnboxInt32(Reflect.field(tempDO, "chips"));
            tempTextMesh = (TextMesh)_myGuessItem.Find("MyGuessItem_Des_Money_Text").GetComponent(typeof(TextMesh));
            // Shows the bet amount taken from the guess's chips field.
            tempTextMesh.text = RuntimeServices.op_Addition("下注金额：", userChips);

            userName = (string)RuntimeServices.Coerce(getUserInfo((string)RuntimeServices.Coerce(guessWinner, typeof(string)), "nickname", userInfo, UserNum), typeof(string));
            tempTextMesh = (TextMesh)_myGuessItem.Find("MyGuessItem_Des_Player_Name_Text").GetComponent(typeof(TextMesh));
            tempTextMesh.text = RuntimeServices.op_Addition("下注对象: ", userName);


            // A win shows double the chips and a loss half of them, using integer division. For
            // example, 100 chips gives 200 on a win and 50 on a loss, and 7 chips lost gives 3.
            if (result) userBill = userChips * 2;
            else userBill = userChips / 2;

            tempTextMesh = (TextMesh)_myGuessItem.Find("MyGuessItem_Des_Profit_Text").GetComponent(typeof(TextMesh));
            tempTextMesh.text = RuntimeServices.op_Addition("盈亏：", userBill);
            totalMoney += userBill;

            tempTextMesh = (TextMesh)_myGuessItem.Find("MyGuessItem_Fixed_Des_Text").GetComponent(typeof(TextMesh));

            // Type "A" and type "M" get their own labels; any other type leaves the prefab's text.
            gameType = (string)RuntimeServices.Coerce(Reflect.field(tempDO, "type"), typeof(string));

            if (gameType == "A") tempTextMesh.text = "大区赛";
            else if (gameType == "M") tempTextMesh.text = "全球赛" ;


            tempTextMesh = (TextMesh)_myGuessItem.Find("MyGuessItem_Btn_Receive/MyGuessItem_Btn_Text").GetComponent(typeof(TextMesh));
            tempTextMesh1 = (TextMesh)_myGuessItem.Find("MyGuessItem_Btn_Receive/MyGuessItem_Btn_Text1").GetComponent(typeof(TextMesh));
            tempMeshUV = (The_2D_Tile_Sprite_MeshUV)_myGuessItem.Find("MyGuessItem_Btn_Receive").GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));

            // A rewardtime of 0 gives status 1, which shows the claim-reward look with the button
            // still clickable. Any other value gives status 0, which shows the claimed look and
            // disables the button's collider so it can no longer be pressed. Both text meshes get
            // the same label in two colours.
            if (RuntimeServices.EqualityOperator(Reflect.field(tempDO, "rewardtime"), 0)) giftStatus = 1;
            else giftStatus = 0;
            switch (giftStatus)
            {
                case 0:
                    tempTextMesh.text = ColorFont.getColorText("ffd1ca", "已领取");
                    tempTextMesh1.text = ColorFont.getColorText("#401003", "已领取");
                    tempMeshUV.SpriteX = 838;
                    tempMeshUV.SpriteY = 283;
                    tempMeshUV.set_mesh_uv();
                    tempMeshUV.gameObject.collider.enabled = false;
                    break;
                case 1:
                    tempMeshUV.SpriteX = 838;
                    tempMeshUV.SpriteY = 214;
                    tempMeshUV.set_mesh_uv();
                    tempTextMesh.text = ColorFont.getColorText("ffd1ca", "领取奖励");
                    tempTextMesh1.text = ColorFont.getColorText("#401003", "领取奖励");
                    break;
            }

            var myGuessItem_Btn_Recieve = (MyGuess_Click_Id)_myGuessItem.Find("MyGuessItem_Btn_Receive").GetComponent(typeof(MyGuess_Click_Id));
            // The receive button carries this guess's id for its click handler.
            myGuessItem_Btn_Recieve.id = RuntimeServices.UnboxInt32(Reflect.field(tempDO, "id"));

            tempTextMesh = (TextMesh)_myGuessItem.Find("MyGuessItem_Title_Des_Text").GetComponent(typeof(TextMesh));
            race = (string)RuntimeServices.Coerce(Reflect.field(tempDO, "race"), typeof(string));

            // The race string is split on '-', with the second part used as the round key and the
            // third as the number. For example, "x-08-4" shows "8进4强". A key outside the four
            // listed cases, such as "x-32-16", falls to the default branch and becomes "32进16强".
            var raceString = race.Split('-')[1];
            var raceNumber = race.Split('-')[2];

            switch (raceString)
            {
                case "16":
                    tempTextMesh.text = "16进8强";
                    break;
                case "08":
                    tempTextMesh.text = "8进4强";
                    break;
                case "04":
                    tempTextMesh.text = "半决赛";
                    break;
                case "02":
                    tempTextMesh.text = "决赛";
                    break;
                default:
                    tempTextMesh.text = raceString + "进" + raceNumber + "强";
                    break;
            }

            // Fills MyGuessItem_1_Btn, MyGuessItem_2_Btn and MyGuessItem_3_Btn with the matching
            // entries of fightdata's ids.
            for (int n = 0; n < scores; n++)
            {
                var jx = (MyGuess_Click_Id)_myGuessItem.Find("MyGuessItem_" + (n + 1) + "_Btn").GetComponent(typeof(MyGuess_Click_Id));
                jx.id = RuntimeServices.UnboxInt32(HxArray.getChildByIndex((Array)RuntimeServices.Coerce(ids, typeof(Array)), n));
            }

            // The parent is set before localPosition so that the position is relative to AllList.
            // Row y is 1.2854538 times count minus 0.7224311, so row 0 sits near -0.722 and row 1
            // near 0.563.
            _myGuessItem.parent = AllList;
            _myGuessItem.localPosition = new Vector3(-1.480048f, 1.2854538f * count - 0.7224311f, (float)0);
            count++;
        }
        tempTextMesh = (TextMesh)GameObject.Find("MyGuess_TotalMoney_Text").GetComponent(typeof(TextMesh));
        // Uses the type of the last row built, with the same codes the rows test.
        if (gameType == "A") tempTextMesh.text = RuntimeServices.op_Addition("大区赛总计领取贝里：", totalMoney);
        else if (gameType == "M") tempTextMesh.text = RuntimeServices.op_Addition("全球赛总计领取贝里：", totalMoney);

        // Bounds are measured after all rows are placed. Their Height then becomes the drag box's
        // end edge, set after reset_page_pos.
        var cab = (CaculateAllBound)AllList.GetComponent(typeof(CaculateAllBound));
        cab.caculate();

        var slip = (Slip)GameObject.Find("MyGuess_DragBox").GetComponent(typeof(Slip));
        slip.reset_page_pos();
        slip.set_end_edge_pos_dis(new Vector3((float)0, cab.Height, (float)0));

        if (!isInited) this.showMyGuessWin();
        // Posted on every build, not only the first.
        NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "MyGuess_Show_Area");
    }

    /// <summary>
    /// Scans the first userNum entries of users in order and returns the named field of the first
    /// one whose uid equals id. It returns null when none matches, and callers treat that null like
    /// a missing soul or gender.
    /// </summary>
    public virtual object getUserInfo(string id, string info, object users, int userNum)
    {
        for (var i = 0; i < userNum; i++)
        {
            var user = HxArray.getChildByIndex((Array)RuntimeServices.Coerce(users, typeof(Array)), i);
            if (RuntimeServices.EqualityOperator(id, Reflect.field(user, "uid")))
            {
                return Reflect.field(user, info);
            }
        }
        return null;
    }

    /// <summary>
    /// Asks MyGuess_ShowHideWin to play its show animation, then hides loading through the csw_data
    /// set by the current event.
    /// </summary>
    private void showMyGuessWin()
    {
        this.ev = new DynamicObject();
        Reflect.setField(this.ev, "EventThingsName", "show");
        NotificationCenter.DefaultCenter().PostNotification(this, "on_CSWMyGuessShowHideWin", this.ev);

        csw_data.showHideLoading("Hide");
        isInited = true;
    }
}
