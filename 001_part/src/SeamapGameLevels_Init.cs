using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class SeamapGameLevels_Init : MonoBehaviour
{
    public Transform building;
    public Transform buildingList;
    public Transform chapterName;
    public Transform camera_obj;
    public Transform ship_obj;
    public Transform leftBtn;
    public Transform rightBtn;
    public Transform userName;
    public Transform titleIconList;
    public Transform TeachPoint;
    public Material[] BuildingMaterial;
    public Transform GiftBoxObj;
    private bool isFirstInit;
    private ArrayList groupList;
    private bool[] itemBox;
    private Common_Param_function CommonJS;
    private int currChapter;

    public SeamapGameLevels_Init()
    {
        groupList = new ArrayList();
        // There are 13 slots, one per chapter, set once that chapter's buildings have been made.
        itemBox = new bool[13];
    }

    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameLevel_Init");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_TeachPoint_ReturnMain");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_SeamapStarRewardRefresh");
        isFirstInit = true;
        CommonJS = Common_Param_function.Instance();
    }

    public virtual void on_TeachPoint_ReturnMain(Notification e)
    {
    }

    public virtual void on_HxGameLevel_Init(Notification e)
    {
        // Only notifications whose EventThingsName is "Init" are handled; all others are ignored.
        if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
            return;
        object obj = Reflect.field(e.data, "EventParam");
        if (!(obj is DynamicObject))
            obj = RuntimeServices.Coerce(obj, typeof(DynamicObject));
        DynamicObject dynamicObject1 = (DynamicObject) obj;
        int num1 = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject1, "CurrentChapter"));
        currChapter = num1;
        object field1 = Reflect.field(dynamicObject1, "TotalGate");
        object field2 = Reflect.field(dynamicObject1, "LockGate");
        object field3 = Reflect.field(dynamicObject1, "UserName");
        object field4 = Reflect.field(dynamicObject1, "Color");
        object obj1 = Reflect.field(dynamicObject1, "TotalGate");
        if (!(obj1 is Array))
            obj1 = RuntimeServices.Coerce(obj1, typeof(Array));
        int length1 = HxArray.getLength((Array) obj1);
        object obj2 = Reflect.field(dynamicObject1, "LockGate");
        if (!(obj2 is Array))
            obj2 = RuntimeServices.Coerce(obj2, typeof(Array));
        int length2 = HxArray.getLength((Array) obj2);
        object field5 = Reflect.field(dynamicObject1, "CurrentGate");
        float mapX = 0.0f;
        float mapY = 0.0f;
        float btnX = 0.0f;
        float btnY = 0.0f;
        float posX = 0.0f;
        float posY = 0.0f;
        float posZ = 0.0f;
        DynamicObject dynamicObject2 = (DynamicObject) null;
        TextMesh textMesh = (TextMesh) null;
        DynamicObject dynamicObject3 = (DynamicObject) null;
        Transform transform1 = (Transform) null;
        BoxCollider boxCollider = (BoxCollider) null;
        Transform transform2 = (Transform) null;
        DotClick dotClick = (DotClick) null;
        object field6 = Reflect.field(dynamicObject1, "ChapterStar");
        object field7 = Reflect.field(dynamicObject1, "ChapterStarReward");
        SeamapGameLevels_Init levelsInit1 = this;
        object obj3 = field6;
        if (!(field6 is string))
            obj3 = RuntimeServices.Coerce(obj3, typeof(string));
        levelsInit1.setStarBar((string) obj3);
        setChapterRewardBar(field7);
        Vector3 vector3 = new Vector3();
        object field8 = Reflect.field(dynamicObject1, "CurrentGateId");
        setChapterTitle(num1);
        setTurnPageBtn((object) num1);
        TextMesh component1 = (TextMesh) userName.GetComponent("TextMesh");
        TextEffect component2 = (TextEffect) userName.GetComponent("TextEffect");
        TextMesh textMesh1 = component1;
        object obj4 = field3;
        if (!(field3 is string))
            obj4 = RuntimeServices.Coerce(obj4, typeof(string));
        textMesh1.text = (string) obj4;
        component2.rebuild_text();
        Renderer renderer = userName.GetComponent(typeof(MeshRenderer)).renderer;
        Common_Param_function commonParamFunction = CommonJS;
        object obj5 = field4;
        if (!(field4 is string))
            obj5 = RuntimeServices.Coerce(obj5, typeof(string));
        renderer.material = commonParamFunction.get_text_color((string) obj5);
        object field9 = Reflect.field(dynamicObject1, "HeroTitleList");
        object obj6 = field9;
        if (!(field9 is Array))
            obj6 = RuntimeServices.Coerce(obj6, typeof(Array));
        int length3 = HxArray.getLength((Array) obj6);
        // Title icons are named from 1 upward, one per HeroTitleList entry. This only shows icons
        // and never hides ones left over from a longer earlier list.
        for (int index2 = 0; index2 < length3; ++index2)
        {
            object obj7 = field9;
            if (!(field9 is Array))
                obj7 = RuntimeServices.Coerce(obj7, typeof(Array));
            object childByIndex = HxArray.getChildByIndex((Array) obj7, index2);
            Transform transform3 = titleIconList.Find("Title_Icon" + (index2 + 1) + "/" + "Title_Icon_" + (index2 + 1));
            The_2D_Tile_Sprite_MeshUV component3 = (The_2D_Tile_Sprite_MeshUV) transform3.GetComponent("The_2D_Tile_Sprite_MeshUV");
            component3.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(childByIndex, "X"));
            component3.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(childByIndex, "Y"));
            component3.set_mesh_uv();
            transform3.renderer.enabled = true;
        }

        // The page change is posted before the buildings are built or reused.
        NotificationCenter.DefaultCenter().PostNotification(this, "on_HxGameLevelsSetCurrentPage", (object) num1);
        // itemBox has 13 slots, one per chapter, and chapter numbers start at 1. A chapter below 1
        // or above 13 indexes out of range. The first visit builds and caches buildings; later
        // visits reuse them.
        if (!itemBox[num1 - 1])
        {
            ArrayList arrayList = new ArrayList();
            for (int index2 = 0; index2 < length1; ++index2)
            {
                object obj7 = field1;
                if (!(field1 is Array))
                    obj7 = RuntimeServices.Coerce(obj7, typeof(Array));
                object childByIndex = HxArray.getChildByIndex((Array) obj7, index2);
                if (!(childByIndex is DynamicObject))
                    childByIndex = RuntimeServices.Coerce(childByIndex, typeof(DynamicObject));
                dynamicObject2 = (DynamicObject) childByIndex;
                dynamicObject3 =
                    byItemGetBtnType(
                        RuntimeServices.UnboxBoolean(Reflect.field(dynamicObject2, "IsComplete")));
                transform1 = (Transform) UnityEngine.Object.Instantiate(building);
                arrayList.Add(transform1);
                transform1.transform.parent = buildingList.transform;
                (transform1.FindChild("Building").GetComponent(typeof(MeshRenderer))).renderer.material =
                    BuildingMaterial[0];
                posX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosX"));
                posY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosY"));
                posZ = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosZ"));
                mapX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "X"));
                mapY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "Y"));
                btnX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject3, "X"));
                btnY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject3, "Y"));
                int num3 = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject2, "MaxStar"));
                int num4 = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject2, "CurrentStar"));
                Transform transform3 = (Transform) null;
                // A one-star level uses the middle slot, Star1, so it lights only that one. Levels
                // with more stars fill the slots Star0 upwards, one per earned star.
                if (num3 == 1)
                {
                    if (num4 == 1)
                    {
                        transform3 = transform1.Find("Star1");
                        transform3.gameObject.SetActive(true);
                        setBuildingStar(transform3);
                    }
                }
                else
                {
                    for (int index3 = 0; index3 < num4; ++index3)
                    {
                        transform3 = transform1.Find("Star" + index3);
                        transform3.gameObject.SetActive(true);
                        setBuildingStar(transform3);
                    }
                }

                // Unused star slots are hidden. A one-star level hides Star0 and Star2. A two-star
                // level hides only Star2, because the loop runs from MaxStar up to 3.
                if (num3 == 1)
                {
                    transform3 = transform1.Find("Star0");
                    transform3.gameObject.SetActive(false);
                    transform3 = transform1.Find("Star2");
                    transform3.gameObject.SetActive(false);
                }
                else
                {
                    // MaxStar is expected to be at most 3. Only Star0 to Star2 are touched here,
                    // and CurrentStar above that would look up a missing Star3.
                    for (int index3 = num3; index3 < 3; ++index3)
                    {
                        transform3 = transform1.Find("Star" + index3);
                        transform3.gameObject.SetActive(false);
                    }
                }

                setBuilding(transform1, mapX, mapY, btnX, btnY, posX, posY, posZ);
                textMesh = (TextMesh) transform1.transform.Find("Name").GetComponent("TextMesh");
                TextMesh nameMesh = textMesh;
                object obj8 = Reflect.field(dynamicObject2, "Name");
                if (!(obj8 is string))
                    obj8 = RuntimeServices.Coerce(obj8, typeof(string));
                nameMesh.text = (string) obj8;
                dotClick = (DotClick) transform1.transform.Find("BigDot").GetComponent("DotClick");
                DotClick dotClick1 = dotClick;
                object obj9 = Reflect.field(dynamicObject2, "GateId");
                if (!(obj9 is string))
                    obj9 = RuntimeServices.Coerce(obj9, typeof(string));
                dotClick1.PointType = (string) obj9;
                if (RuntimeServices.EqualityOperator(Reflect.field(dynamicObject2, "GateId"), field8))
                    vector3 = dotClick.transform.position;

                // The ship is placed and its listeners told only on the first init after Awake.
                // Turning pages later leaves the ship where it is. CurrentGate is compared to the
                // loop index, so it is a zero-based position in TotalGate.
                if (RuntimeServices.EqualityOperator(index2, field5) && isFirstInit)
                {
                    ship_obj.position = new Vector3(posX, posY, posZ);
                    NotificationCenter.DefaultCenter().PostNotification(this, "setTargetAreaListener",
                        (object) num1.ToString());
                    NotificationCenter.DefaultCenter().PostNotification(this, "ship_setMoveStatus",
                        (object) true);
                    NotificationCenter.DefaultCenter().PostNotification(this, "ship_setNowPoint",
                        Reflect.field(dynamicObject2, "GateId"));
                }
            }

            for (int index2 = 0; index2 < length2; ++index2)
            {
                object obj7 = field2;
                if (!(field2 is Array))
                    obj7 = RuntimeServices.Coerce(obj7, typeof(Array));
                object childByIndex = HxArray.getChildByIndex((Array) obj7, index2);
                if (!(childByIndex is DynamicObject))
                    childByIndex = RuntimeServices.Coerce(childByIndex, typeof(DynamicObject));
                dynamicObject2 = (DynamicObject) childByIndex;
                transform1 = (Transform) UnityEngine.Object.Instantiate(building);
                arrayList.Add(transform1);
                transform1.transform.parent = buildingList.transform;
                (transform1.FindChild("Building").GetComponent(typeof(MeshRenderer))).renderer.material =
                    BuildingMaterial[1];
                posX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosX"));
                posY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosY"));
                posZ = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosZ"));
                mapX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "X"));
                mapY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "Y"));
                // Locked buildings always use this fixed dot sprite offset, where unlocked ones
                // pick theirs from byItemGetBtnType.
                btnX = 364f;
                btnY = 0.0f;
                for (int index3 = 0; index3 < 3; ++index3)
                {
                    Transform transform3 = transform1.Find("Star" + index3);
                    transform3.gameObject.SetActive(false);
                }

                setBuilding(transform1, mapX, mapY, btnX, btnY, posX, posY, posZ);
                boxCollider = (BoxCollider) transform1.transform.Find("BigDot").GetComponent("BoxCollider");
                // A locked level's dot takes no clicks and its title background is hidden, so it
                // cannot be selected.
                boxCollider.collider.enabled = false;
                transform2 = transform1.transform.Find("Title_Bg");
                transform2.renderer.enabled = false;
            }

            DynamicObject dynamicObject5 = new DynamicObject();
            Reflect.setField(dynamicObject5, "Index", (num1 - 1));
            Reflect.setField(dynamicObject5, "Array", arrayList);
            // Each cache entry pairs a zero-based chapter index with its buildings, and the else
            // branch looks entries up by that index. itemBox is set only after the list is stored.
            groupList.Add(dynamicObject5);
            itemBox[num1 - 1] = true;
        }
        else
        {
            ArrayList arrayList = (ArrayList) null;
            // This finds the cached list for this chapter by its zero-based Index. If no entry
            // matches, arrayList stays null and the loops below fail on their first access.
            for (int index2 = 0; index2 < groupList.Count; ++index2)
            {
                if (RuntimeServices.EqualityOperator(Reflect.field(groupList[index2], "Index"), (num1 - 1)))
                {
                    object obj7 = Reflect.field(groupList[index2], "Array");
                    if (!(obj7 is ArrayList))
                        obj7 = RuntimeServices.Coerce(obj7, typeof(ArrayList));
                    arrayList = (ArrayList) obj7;
                }
            }

            for (int index2 = 0; index2 < length1; ++index2)
            {
                object obj7 = field1;
                if (!(field1 is Array))
                    obj7 = RuntimeServices.Coerce(obj7, typeof(Array));
                object childByIndex = HxArray.getChildByIndex((Array) obj7, index2);
                if (!(childByIndex is DynamicObject))
                    childByIndex = RuntimeServices.Coerce(childByIndex, typeof(DynamicObject));
                dynamicObject2 = (DynamicObject) childByIndex;
                dynamicObject3 =
                    byItemGetBtnType(
                        RuntimeServices.UnboxBoolean(Reflect.field(dynamicObject2, "IsComplete")));
                // Cached buildings are stored in creation order: unlocked levels first, then
                // locked ones. Index i of TotalGate maps to slot i here, so the level counts must
                // match the first build of this chapter.
                object obj10 = arrayList[index2];
                if (!(obj10 is Transform))
                    obj10 = RuntimeServices.Coerce(obj10, typeof(Transform));
                transform1 = (Transform) obj10;
                (transform1.FindChild("Building").GetComponent(typeof(MeshRenderer))).renderer.material =
                    BuildingMaterial[0];
                posX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosX"));
                posY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosY"));
                posZ = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosZ"));
                mapX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "X"));
                mapY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "Y"));
                btnX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject3, "X"));
                btnY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject3, "Y"));
                setBuilding(transform1, mapX, mapY, btnX, btnY, posX, posY, posZ);
                textMesh = (TextMesh) transform1.transform.Find("Name").GetComponent("TextMesh");
                TextMesh nameMesh = textMesh;
                object obj8 = Reflect.field(dynamicObject2, "Name");
                if (!(obj8 is string))
                    obj8 = RuntimeServices.Coerce(obj8, typeof(string));
                nameMesh.text = (string) obj8;
                dotClick = (DotClick) transform1.transform.Find("BigDot").GetComponent("DotClick");
                DotClick dotClick1 = dotClick;
                object obj11 = Reflect.field(dynamicObject2, "GateId");
                if (!(obj11 is string))
                    obj11 = RuntimeServices.Coerce(obj11, typeof(string));
                dotClick1.PointType = (string) obj11;
                if (RuntimeServices.EqualityOperator(Reflect.field(dynamicObject2, "GateId"), field8))
                    vector3 = dotClick.transform.position;

                if (RuntimeServices.EqualityOperator(index2, field5) && isFirstInit)
                {
                    ship_obj.position = new Vector3(posX, posY, posZ);
                    NotificationCenter.DefaultCenter().PostNotification(this, "setTargetAreaListener",
                        (object) num1.ToString());
                    NotificationCenter.DefaultCenter().PostNotification(this, "ship_setMoveStatus",
                        (object) true);
                    NotificationCenter.DefaultCenter().PostNotification(this, "ship_setNowPoint",
                        Reflect.field(dynamicObject2, "GateId"));
                }
            }

            for (int index2 = 0; index2 < length2; ++index2)
            {
                object obj7 = field2;
                if (!(field2 is Array))
                    obj7 = RuntimeServices.Coerce(obj7, typeof(Array));
                object childByIndex = HxArray.getChildByIndex((Array) obj7, index2);
                if (!(childByIndex is DynamicObject))
                    childByIndex = RuntimeServices.Coerce(childByIndex, typeof(DynamicObject));
                dynamicObject2 = (DynamicObject) childByIndex;
                // Locked buildings sit after the TotalGate entries in the cached list, so the
                // offset is length1. With 5 unlocked and 3 locked, locked entry 0 is slot 5.
                object obj10 = arrayList[index2 + length1];
                if (!(obj10 is Transform))
                    obj10 = RuntimeServices.Coerce(obj10, typeof(Transform));
                transform1 = (Transform) obj10;
                (transform1.FindChild("Building").GetComponent(typeof(MeshRenderer))).renderer.material =
                    BuildingMaterial[1];
                posX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosX"));
                posY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosY"));
                posZ = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "PosZ"));
                mapX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "X"));
                mapY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "Y"));
                btnX = 364f;
                btnY = 0.0f;
                setBuilding(transform1, mapX, mapY, btnX, btnY, posX, posY, posZ);
                boxCollider = (BoxCollider) transform1.transform.Find("BigDot").GetComponent("BoxCollider");
                boxCollider.collider.enabled = false;
                transform2 = transform1.transform.Find("Title_Bg");
                transform2.renderer.enabled = false;
            }
        }

        // The camera jumps to the chapter only on the first init. This must come after the loops,
        // because they also test isFirstInit.
        if (isFirstInit)
        {
            camera_obj.position = SetCameraPosition(num1);
            isFirstInit = false;
        }
    }

    public virtual void setChapterTitle(int curChapter)
    {
        ((TextMesh) chapterName.GetComponent(typeof(TextMesh))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(
            string.Empty, (object) curChapter);
    }

    public virtual void setTurnPageBtn(object curChapter)
    {
        object obj = curChapter;
        // Chapter 1 hides the left button, and chapter 13 hides the right one. Neither branch
        // turns the other button back on; only the middle case enables both.
        if (RuntimeServices.EqualityOperator(obj, 1))
        {
            leftBtn.gameObject.renderer.enabled = false;
            leftBtn.GetComponent("BoxCollider").collider.enabled = false;
        }
        else if (RuntimeServices.EqualityOperator(obj, 13))
        {
            rightBtn.gameObject.renderer.enabled = false;
            rightBtn.GetComponent("BoxCollider").collider.enabled = false;
        }
        else
        {
            leftBtn.gameObject.renderer.enabled = true;
            leftBtn.GetComponent("BoxCollider").collider.enabled = true;
            rightBtn.gameObject.renderer.enabled = true;
            rightBtn.GetComponent("BoxCollider").collider.enabled = true;
        }
    }

    /// <summary>
    /// A completed level returns one sprite offset for its dot, and an incomplete one returns
    /// another. Both share Y 0.
    /// </summary>
    public virtual DynamicObject byItemGetBtnType(bool _b)
    {
        DynamicObject dynamicObject = new DynamicObject();
        if (_b)
        {
            Reflect.setField(dynamicObject, "X", 64);
            Reflect.setField(dynamicObject, "Y", 0);
        }
        else
        {
            Reflect.setField(dynamicObject, "X", 685);
            Reflect.setField(dynamicObject, "Y", 0);
        }

        return dynamicObject;
    }

    public virtual void setBuilding(Transform gameObj, float mapX, float mapY, float btnX, float btnY, float PosX,
        float PosY, float PosZ)
    {
        The_2D_Tile_Sprite_MeshUV component3 = (The_2D_Tile_Sprite_MeshUV) gameObj.transform.FindChild("Building")
            .GetComponent("The_2D_Tile_Sprite_MeshUV");
        component3.SpriteX = mapX;
        component3.SpriteY = mapY;
        component3.set_mesh_uv();
        The_2D_Tile_Sprite_MeshUV component4 = (The_2D_Tile_Sprite_MeshUV) gameObj.transform.FindChild("BigDot")
            .GetComponent("The_2D_Tile_Sprite_MeshUV");
        component4.SpriteX = btnX;
        component4.SpriteY = btnY;
        component4.set_mesh_uv();
        // Each axis is written back in turn through a copy, because Transform.position returns a
        // struct copy.
        Vector3 position = gameObj.transform.position;
        position.x = PosX;
        gameObj.transform.position = position;
        position = gameObj.transform.position;
        position.y = PosY;
        gameObj.transform.position = position;
        position = gameObj.transform.position;
        position.z = PosZ;
        gameObj.transform.position = position;
    }

    public virtual Vector3 SetCameraPosition(int curChapter)
    {
        // Each chapter moves the camera left by SHIP_STEP_DIS from x 500. Chapter 1 is at 500, and
        // chapter 3 is at 500 - 2 * SHIP_STEP_DIS.
        return new Vector3(500f - (curChapter - 1) * SeamapMenuData.SHIP_STEP_DIS, 0.0f, 0.0f);
    }

    public virtual void SetTitleIconBg(Transform icon, int x, int y)
    {
        The_2D_Tile_Sprite_MeshUV component =
            (The_2D_Tile_Sprite_MeshUV) icon.GetComponent("The_2D_Tile_Sprite_MeshUV");
        component.SpriteX = x;
        component.SpriteY = y;
        component.set_mesh_uv();
    }

    public virtual void setStarBar(string s)
    {
        Transform transform = this.transform.Find("StarBar/Title_txt");
        TinyUI.Instance().SetObjText(transform, s);
    }

    public virtual void setChapterRewardBar(object rewardArr)
    {
        object obj1 = rewardArr;
        if (!(rewardArr is Array))
            obj1 = RuntimeServices.Coerce(obj1, typeof(Array));
        int length = HxArray.getLength((Array) obj1);
        // Reward boxes are filled from the last slot backwards. The last reward goes into
        // GiftBox2, and num ends one below the lowest slot used. With 2 rewards, GiftBox2 and
        // GiftBox1 are filled and num ends at 0.
        int num = 2;
        Transform parent = (Transform) null;
        for (int index = length - 1; index > -1; --index)
        {
            parent = GiftBoxObj.Find("GiftBox" + num);
            parent.gameObject.SetActive(true);
            Transform transform1 = parent.Find("Box");
            // The icon is picked by the reward's index in the array, not by its slot. Indices
            // above 2 keep whatever sprite the box had before.
            setRewardIcon(transform1, index);
            object obj2 = rewardArr;
            if (!(rewardArr is Array))
                obj2 = RuntimeServices.Coerce(obj2, typeof(Array));
            object childByIndex = HxArray.getChildByIndex((Array) obj2, index);
            object field1 = Reflect.field(childByIndex, "Level");
            object field2 = Reflect.field(childByIndex, "State");
            Transform transform2 = parent.Find("Blink");
            object obj3 = field2;
            // The blink shows only for rewards whose State is "Complete".
            if (RuntimeServices.EqualityOperator(obj3, "Complete"))
                transform2.gameObject.SetActive(true);
            else
                transform2.gameObject.SetActive(false);
            Transform transform3 = parent.Find("Num");
            TinyUI.Instance()
                .SetObjText(transform3,
                    Boo.Lang.Runtime.RuntimeServices.op_Addition((object) field1, (object) string.Empty));
            --num;
        }

        // Every slot below the filled ones is hidden. With 2 rewards, only GiftBox0 is turned off.
        // With 0 rewards, all three are. More than 3 rewards would look up GiftBox-1.
        for (int index = 0; index < num + 1; ++index)
        {
            parent = GiftBoxObj.Find("GiftBox" + index);
            parent.gameObject.SetActive(false);
        }
    }

    public virtual void setRewardIcon(Transform boxIcon, int item)
    {
        switch (item)
        {
            case 0:
                TinyUI.Instance().SetObjMesh(boxIcon, 692, 959);
                break;
            case 1:
                TinyUI.Instance().SetObjMesh(boxIcon, 761, 959);
                break;
            case 2:
                TinyUI.Instance().SetObjMesh(boxIcon, 831, 959);
                break;
            default:
                break;
        }
    }

    public virtual void setBuildingStar(Transform t)
    {
        TinyUI.Instance().SetObjMesh(t, 231, 765);
    }

    public virtual void on_SeamapStarRewardRefresh(Notification e)
    {
        object obj1 = e.data;
        if (!(e.data is Array))
            obj1 = RuntimeServices.Coerce(obj1, typeof(Array));
        // Only the first element of the notification array is read.
        object childByIndex = HxArray.getChildByIndex((Array) obj1, 0);
        int num = RuntimeServices.UnboxInt32(Reflect.field(childByIndex, "Level"));
        Transform transform = (Transform) null;
        switch (num)
        {
            // Level 4 is matched to a box by chapter. In chapter 1 it sits in GiftBox2, which fits
            // chapter 1 having a single reward filled into the last slot. In other chapters it
            // sits in GiftBox0.
            case 4:
                if (currChapter == 1)
                    transform = GiftBoxObj.Find("GiftBox2/Blink");
                else
                    transform = GiftBoxObj.Find("GiftBox0/Blink");
                transform.gameObject.SetActive(false);
                break;
            case 8:
                transform = GiftBoxObj.Find("GiftBox1/Blink");
                transform.gameObject.SetActive(false);
                break;
            case 16:
                transform = GiftBoxObj.Find("GiftBox2/Blink");
                transform.gameObject.SetActive(false);
                break;
        }
    }

    public virtual void Main()
    {
    }
}
