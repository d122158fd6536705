/*
 * Builds one chapter's gate map when an "on_HxGameLevel_Init" notification arrives with
 * EventThingsName "Init". The handler first fills the header: chapter number, star text, reward
 * gift boxes, page buttons, player name and colour, and hero title icons. It then places one
 * building clone per gate, unlocked gates from TotalGate first and locked gates from LockGate
 * after them. Each chapter's clones are made once, kept in groupList under the zero-based chapter
 * index, flagged in itemBox, and re-textured in the same order on later visits. The ship and
 * camera are placed only on the first Init, and on_SeamapStarRewardRefresh later clears gift box
 * blinks by reward level.
 */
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
    /// <summary>
    /// Index 0 is given to every TotalGate building and index 1 to every LockGate building, so at
    /// least two materials must be assigned.
    /// </summary>
    public Material[] BuildingMaterial;
    public Transform GiftBoxObj;
    /// <summary>
    /// True from Awake until the end of the first Init that passes the EventThingsName check. While
    /// it is true, the ship is placed on the current gate and the camera is moved to the chapter.
    /// </summary>
    private bool isFirstInit;
    /// <summary>
    /// One DynamicObject per built chapter, with "Index" set to chapter - 1 and "Array" set to that
    /// chapter's clone list. The list holds unlocked gates first and locked gates after them, and
    /// reuse depends on that order.
    /// </summary>
    private ArrayList groupList;
    /// <summary>
    /// One flag per chapter, 13 in all, indexed by chapter - 1. A chapter outside 1..13 makes the
    /// indexing throw IndexOutOfRangeException.
    /// </summary>
    private bool[] itemBox;
    private Common_Param_function CommonJS;
    /// <summary>
    /// Stores the chapter from the latest Init. on_SeamapStarRewardRefresh reads it to pick a gift
    /// box.
    /// </summary>
    private int currChapter;

    public SeamapGameLevels_Init()
    {
        groupList = new ArrayList();
        itemBox = new bool[13];
    }

    public virtual void Awake()
    {
        // Each notification name here is the same as the name of a handler method on this class.
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameLevel_Init");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_TeachPoint_ReturnMain");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_SeamapStarRewardRefresh");
        isFirstInit = true;
        // The shared Common_Param_function instance is used later to turn a colour name into a
        // text material.
        CommonJS = Common_Param_function.Instance();
    }

    /// <summary>
    /// Registered in Awake, but receiving this notification has no effect.
    /// </summary>
    public virtual void on_TeachPoint_ReturnMain(Notification e)
    {
    }

    public virtual void on_HxGameLevel_Init(Notification e)
    {
        // Any event with a different EventThingsName leaves the whole screen unchanged.
        if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
            return;
        object rawParam = Reflect.field(e.data, "EventParam");
        // Every value read through Reflect.field is an object. This coerce-if-needed-then-cast
        // pattern repeats for each typed value below.
        if (!(rawParam is DynamicObject))
            rawParam = RuntimeServices.Coerce(rawParam, typeof(DynamicObject));
        DynamicObject eventParam = (DynamicObject) rawParam;
        // CurrentChapter is 1-based. It is used directly for the title and page buttons, and as
        // chapter - 1 for itemBox and the cache.
        int chapter = RuntimeServices.UnboxInt32(Reflect.field(eventParam, "CurrentChapter"));
        currChapter = chapter;
        object totalGates = Reflect.field(eventParam, "TotalGate");
        object lockGates = Reflect.field(eventParam, "LockGate");
        object playerName = Reflect.field(eventParam, "UserName");
        object nameColor = Reflect.field(eventParam, "Color");
        object totalGateArr = Reflect.field(eventParam, "TotalGate");
        if (!(totalGateArr is Array))
            totalGateArr = RuntimeServices.Coerce(totalGateArr, typeof(Array));
        int totalGateCount = HxArray.getLength((Array) totalGateArr);
        object lockGateArr = Reflect.field(eventParam, "LockGate");
        if (!(lockGateArr is Array))
            lockGateArr = RuntimeServices.Coerce(lockGateArr, typeof(Array));
        int lockGateCount = HxArray.getLength((Array) lockGateArr);
        // It is compared with the loop index of TotalGate, so it acts as a zero-based position in
        // that array and not as a GateId.
        object currentGate = Reflect.field(eventParam, "CurrentGate");
        // These locals are reused across both gate loops and overwritten for every gate.
        float mapX = 0.0f;
        float mapY = 0.0f;
        float btnX = 0.0f;
        float btnY = 0.0f;
        float posX = 0.0f;
        float posY = 0.0f;
        float posZ = 0.0f;
        DynamicObject gate = (DynamicObject) null;
        TextMesh nameMesh = (TextMesh) null;
        DynamicObject btnSprite = (DynamicObject) null;
        Transform gateBuilding = (Transform) null;
        BoxCollider boxCollider = (BoxCollider) null;
        Transform titleBg = (Transform) null;
        DotClick dotClick = (DotClick) null;
        object chapterStar = Reflect.field(eventParam, "ChapterStar");
        object chapterStarReward = Reflect.field(eventParam, "ChapterStarReward");
        object starText = chapterStar;
        if (!(chapterStar is string))
            starText = RuntimeServices.Coerce(starText, typeof(string));
        // The chapter star value is shown as text. The reward array separately decides which gift
        // boxes appear.
        setStarBar((string) starText);
        setChapterRewardBar(chapterStarReward);
        Vector3 currentGatePos = new Vector3();
        object currentGateId = Reflect.field(eventParam, "CurrentGateId");
        setChapterTitle(chapter);
        // The chapter is passed boxed as an object, and setTurnPageBtn compares it with the
        // numbers 1 and 13.
        setTurnPageBtn((object) chapter);
        TextMesh userNameMesh = (TextMesh) userName.GetComponent("TextMesh");
        TextEffect userNameEffect = (TextEffect) userName.GetComponent("TextEffect");
        object nameText = playerName;
        if (!(playerName is string))
            nameText = RuntimeServices.Coerce(nameText, typeof(string));
        userNameMesh.text = (string) nameText;
        // The TextMesh text is set first and the TextEffect is rebuilt after it, so the effect
        // uses the new name.
        userNameEffect.rebuild_text();
        Renderer renderer = userName.GetComponent(typeof(MeshRenderer)).renderer;
        object colorName = nameColor;
        if (!(nameColor is string))
            colorName = RuntimeServices.Coerce(colorName, typeof(string));
        // The Color field is a colour name that CommonJS maps to a material for the name text.
        renderer.material = CommonJS.get_text_color((string) colorName);
        object heroTitleList = Reflect.field(eventParam, "HeroTitleList");
        object titleListArr = heroTitleList;
        if (!(heroTitleList is Array))
            titleListArr = RuntimeServices.Coerce(titleListArr, typeof(Array));
        int titleCount = HxArray.getLength((Array) titleListArr);
        // Title i is drawn on the node "Title_Icon{i+1}/Title_Icon_{i+1}", so index 0 uses
        // "Title_Icon1/Title_Icon_1". Icons past titleCount are left unchanged.
        for (int titleIndex = 0; titleIndex < titleCount; ++titleIndex)
        {
            object titleArr = heroTitleList;
            if (!(heroTitleList is Array))
                titleArr = RuntimeServices.Coerce(titleArr, typeof(Array));
            object childByIndex = HxArray.getChildByIndex((Array) titleArr, titleIndex);
            Transform titleIcon = titleIconList.Find("Title_Icon" + (titleIndex + 1) + "/" + "Title_Icon_" + (titleIndex + 1));
            The_2D_Tile_Sprite_MeshUV iconSprite = (The_2D_Tile_Sprite_MeshUV) titleIcon.GetComponent("The_2D_Tile_Sprite_MeshUV");
            iconSprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(childByIndex, "X"));
            iconSprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(childByIndex, "Y"));
            iconSprite.set_mesh_uv();
            titleIcon.renderer.enabled = true;
        }

        // Sends the chapter number on to any observer of "on_HxGameLevelsSetCurrentPage" before
        // the buildings are built or refreshed.
        NotificationCenter.DefaultCenter().PostNotification(this, "on_HxGameLevelsSetCurrentPage", (object) chapter);
        // A chapter seen for the first time gets new clones. A chapter seen before takes its clone
        // list back from groupList.
        if (!itemBox[chapter - 1])
        {
            ArrayList arrayList = new ArrayList();
            for (int gateIndex = 0; gateIndex < totalGateCount; ++gateIndex)
            {
                object gateArr = totalGates;
                if (!(totalGates is Array))
                    gateArr = RuntimeServices.Coerce(gateArr, typeof(Array));
                object childByIndex = HxArray.getChildByIndex((Array) gateArr, gateIndex);
                if (!(childByIndex is DynamicObject))
                    childByIndex = RuntimeServices.Coerce(childByIndex, typeof(DynamicObject));
                gate = (DynamicObject) childByIndex;
                btnSprite =
                    byItemGetBtnType(
                        RuntimeServices.UnboxBoolean(Reflect.field(gate, "IsComplete")));
                // Each clone is added to arrayList in creation order. In the reuse branch,
                // position gateIndex refers to this same clone.
                gateBuilding = (Transform) UnityEngine.Object.Instantiate(building);
                arrayList.Add(gateBuilding);
                gateBuilding.transform.parent = buildingList.transform;
                (gateBuilding.FindChild("Building").GetComponent(typeof(MeshRenderer))).renderer.material =
                    BuildingMaterial[0];
                posX = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosX"));
                posY = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosY"));
                posZ = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosZ"));
                mapX = RuntimeServices.UnboxSingle(Reflect.field(gate, "X"));
                mapY = RuntimeServices.UnboxSingle(Reflect.field(gate, "Y"));
                // Completed gates get dot sprite (64, 0) and the rest get (685, 0) from
                // byItemGetBtnType.
                btnX = RuntimeServices.UnboxSingle(Reflect.field(btnSprite, "X"));
                btnY = RuntimeServices.UnboxSingle(Reflect.field(btnSprite, "Y"));
                int maxStar = RuntimeServices.UnboxInt32(Reflect.field(gate, "MaxStar"));
                int currentStar = RuntimeServices.UnboxInt32(Reflect.field(gate, "CurrentStar"));
                Transform star = (Transform) null;
                // With MaxStar 1, only the middle star "Star1" can light up, and only when
                // CurrentStar is 1. Otherwise stars Star0 to Star{CurrentStar-1} are shown. For
                // example, CurrentStar 2 shows Star0 and Star1.
                if (maxStar == 1)
                {
                    if (currentStar == 1)
                    {
                        star = gateBuilding.Find("Star1");
                        star.gameObject.SetActive(true);
                        setBuildingStar(star);
                    }
                }
                else
                {
                    for (int starIndex = 0; starIndex < currentStar; ++starIndex)
                    {
                        star = gateBuilding.Find("Star" + starIndex);
                        star.gameObject.SetActive(true);
                        setBuildingStar(star);
                    }
                }

                // Hides the star slots a gate cannot earn. With MaxStar 1, Star0 and Star2 are
                // hidden. With MaxStar 2, only Star2 is hidden, and with MaxStar 3 the loop hides
                // nothing.
                if (maxStar == 1)
                {
                    star = gateBuilding.Find("Star0");
                    star.gameObject.SetActive(false);
                    star = gateBuilding.Find("Star2");
                    star.gameObject.SetActive(false);
                }
                else
                {
                    for (int starIndex = maxStar; starIndex < 3; ++starIndex)
                    {
                        star = gateBuilding.Find("Star" + starIndex);
                        star.gameObject.SetActive(false);
                    }
                }

                // Sets the building and dot sprites and then the world position of the clone.
                setBuilding(gateBuilding, mapX, mapY, btnX, btnY, posX, posY, posZ);
                nameMesh = (TextMesh) gateBuilding.transform.Find("Name").GetComponent("TextMesh");
                object gateName = Reflect.field(gate, "Name");
                if (!(gateName is string))
                    gateName = RuntimeServices.Coerce(gateName, typeof(string));
                nameMesh.text = (string) gateName;
                dotClick = (DotClick) gateBuilding.transform.Find("BigDot").GetComponent("DotClick");
                object gateId = Reflect.field(gate, "GateId");
                if (!(gateId is string))
                    gateId = RuntimeServices.Coerce(gateId, typeof(string));
                // The clickable dot gets the gate's GateId as its PointType.
                dotClick.PointType = (string) gateId;
                if (RuntimeServices.EqualityOperator(Reflect.field(gate, "GateId"), currentGateId))
                    currentGatePos = dotClick.transform.position;

                // Runs only for the gate at position CurrentGate, and only on the first Init. It
                // moves the ship there and posts the chapter as a string, the move status true,
                // and the GateId.
                if (RuntimeServices.EqualityOperator(gateIndex, currentGate) && isFirstInit)
                {
                    ship_obj.position = new Vector3(posX, posY, posZ);
                    NotificationCenter.DefaultCenter().PostNotification(this, "setTargetAreaListener",
                        (object) chapter.ToString());
                    NotificationCenter.DefaultCenter().PostNotification(this, "ship_setMoveStatus",
                        (object) true);
                    NotificationCenter.DefaultCenter().PostNotification(this, "ship_setNowPoint",
                        Reflect.field(gate, "GateId"));
                }
            }

            // Locked gates are appended after all unlocked clones in arrayList. They get
            // BuildingMaterial[1] and no star handling beyond hiding all three.
            for (int lockIndex = 0; lockIndex < lockGateCount; ++lockIndex)
            {
                object lockArr = lockGates;
                if (!(lockGates is Array))
                    lockArr = RuntimeServices.Coerce(lockArr, typeof(Array));
                object childByIndex = HxArray.getChildByIndex((Array) lockArr, lockIndex);
                if (!(childByIndex is DynamicObject))
                    childByIndex = RuntimeServices.Coerce(childByIndex, typeof(DynamicObject));
                gate = (DynamicObject) childByIndex;
                gateBuilding = (Transform) UnityEngine.Object.Instantiate(building);
                arrayList.Add(gateBuilding);
                gateBuilding.transform.parent = buildingList.transform;
                (gateBuilding.FindChild("Building").GetComponent(typeof(MeshRenderer))).renderer.material =
                    BuildingMaterial[1];
                posX = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosX"));
                posY = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosY"));
                posZ = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosZ"));
                mapX = RuntimeServices.UnboxSingle(Reflect.field(gate, "X"));
                mapY = RuntimeServices.UnboxSingle(Reflect.field(gate, "Y"));
                // Every locked gate uses the fixed dot sprite (364, 0) instead of a
                // byItemGetBtnType result.
                btnX = 364f;
                btnY = 0.0f;
                for (int starIndex = 0; starIndex < 3; ++starIndex)
                {
                    Transform star = gateBuilding.Find("Star" + starIndex);
                    star.gameObject.SetActive(false);
                }

                setBuilding(gateBuilding, mapX, mapY, btnX, btnY, posX, posY, posZ);
                boxCollider = (BoxCollider) gateBuilding.transform.Find("BigDot").GetComponent("BoxCollider");
                // The BigDot collider is disabled and the title background is hidden on locked
                // buildings. These gates also get no DotClick PointType or name text.
                boxCollider.collider.enabled = false;
                titleBg = gateBuilding.transform.Find("Title_Bg");
                titleBg.renderer.enabled = false;
            }

            // Caches the clone list under the zero-based chapter index and marks the chapter as
            // built, so the next Init for this chapter takes the reuse branch.
            DynamicObject chapterCache = new DynamicObject();
            Reflect.setField(chapterCache, "Index", (chapter - 1));
            Reflect.setField(chapterCache, "Array", arrayList);
            groupList.Add(chapterCache);
            itemBox[chapter - 1] = true;
        }
        else
        {
            ArrayList arrayList = (ArrayList) null;
            // The scan does not break, so the last entry with a matching Index wins. The itemBox
            // check means only one entry per index is ever added.
            for (int groupIndex = 0; groupIndex < groupList.Count; ++groupIndex)
            {
                if (RuntimeServices.EqualityOperator(Reflect.field(groupList[groupIndex], "Index"), (chapter - 1)))
                {
                    object cachedList = Reflect.field(groupList[groupIndex], "Array");
                    if (!(cachedList is ArrayList))
                        cachedList = RuntimeServices.Coerce(cachedList, typeof(ArrayList));
                    arrayList = (ArrayList) cachedList;
                }
            }

            for (int gateIndex = 0; gateIndex < totalGateCount; ++gateIndex)
            {
                object gateArr = totalGates;
                if (!(totalGates is Array))
                    gateArr = RuntimeServices.Coerce(gateArr, typeof(Array));
                object childByIndex = HxArray.getChildByIndex((Array) gateArr, gateIndex);
                if (!(childByIndex is DynamicObject))
                    childByIndex = RuntimeServices.Coerce(childByIndex, typeof(DynamicObject));
                gate = (DynamicObject) childByIndex;
                btnSprite =
                    byItemGetBtnType(
                        RuntimeServices.UnboxBoolean(Reflect.field(gate, "IsComplete")));
                // Uses the clone at the same position it was created in. The cached list must
                // still have at least as many entries as the current TotalGate and LockGate
                // counts.
                object cachedBuilding = arrayList[gateIndex];
                if (!(cachedBuilding is Transform))
                    cachedBuilding = RuntimeServices.Coerce(cachedBuilding, typeof(Transform));
                gateBuilding = (Transform) cachedBuilding;
                (gateBuilding.FindChild("Building").GetComponent(typeof(MeshRenderer))).renderer.material =
                    BuildingMaterial[0];
                posX = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosX"));
                posY = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosY"));
                posZ = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosZ"));
                mapX = RuntimeServices.UnboxSingle(Reflect.field(gate, "X"));
                mapY = RuntimeServices.UnboxSingle(Reflect.field(gate, "Y"));
                btnX = RuntimeServices.UnboxSingle(Reflect.field(btnSprite, "X"));
                btnY = RuntimeServices.UnboxSingle(Reflect.field(btnSprite, "Y"));
                setBuilding(gateBuilding, mapX, mapY, btnX, btnY, posX, posY, posZ);
                nameMesh = (TextMesh) gateBuilding.transform.Find("Name").GetComponent("TextMesh");
                object gateName = Reflect.field(gate, "Name");
                if (!(gateName is string))
                    gateName = RuntimeServices.Coerce(gateName, typeof(string));
                nameMesh.text = (string) gateName;
                dotClick = (DotClick) gateBuilding.transform.Find("BigDot").GetComponent("DotClick");
                object gateId = Reflect.field(gate, "GateId");
                if (!(gateId is string))
                    gateId = RuntimeServices.Coerce(gateId, typeof(string));
                dotClick.PointType = (string) gateId;
                if (RuntimeServices.EqualityOperator(Reflect.field(gate, "GateId"), currentGateId))
                    currentGatePos = dotClick.transform.position;

                if (RuntimeServices.EqualityOperator(gateIndex, currentGate) && isFirstInit)
                {
                    ship_obj.position = new Vector3(posX, posY, posZ);
                    NotificationCenter.DefaultCenter().PostNotification(this, "setTargetAreaListener",
                        (object) chapter.ToString());
                    NotificationCenter.DefaultCenter().PostNotification(this, "ship_setMoveStatus",
                        (object) true);
                    NotificationCenter.DefaultCenter().PostNotification(this, "ship_setNowPoint",
                        Reflect.field(gate, "GateId"));
                }
            }

            for (int lockIndex = 0; lockIndex < lockGateCount; ++lockIndex)
            {
                object lockArr = lockGates;
                if (!(lockGates is Array))
                    lockArr = RuntimeServices.Coerce(lockArr, typeof(Array));
                object childByIndex = HxArray.getChildByIndex((Array) lockArr, lockIndex);
                if (!(childByIndex is DynamicObject))
                    childByIndex = RuntimeServices.Coerce(childByIndex, typeof(DynamicObject));
                gate = (DynamicObject) childByIndex;
                // Locked buildings sit after the TotalGate entries in the cached list, so the
                // offset is totalGateCount. With 5 unlocked and 3 locked, locked entry 0 is slot 5.
                object cachedBuilding = arrayList[lockIndex + totalGateCount];
                if (!(cachedBuilding is Transform))
                    cachedBuilding = RuntimeServices.Coerce(cachedBuilding, typeof(Transform));
                gateBuilding = (Transform) cachedBuilding;
                (gateBuilding.FindChild("Building").GetComponent(typeof(MeshRenderer))).renderer.material =
                    BuildingMaterial[1];
                posX = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosX"));
                posY = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosY"));
                posZ = RuntimeServices.UnboxSingle(Reflect.field(gate, "PosZ"));
                mapX = RuntimeServices.UnboxSingle(Reflect.field(gate, "X"));
                mapY = RuntimeServices.UnboxSingle(Reflect.field(gate, "Y"));
                btnX = 364f;
                btnY = 0.0f;
                setBuilding(gateBuilding, mapX, mapY, btnX, btnY, posX, posY, posZ);
                boxCollider = (BoxCollider) gateBuilding.transform.Find("BigDot").GetComponent("BoxCollider");
                boxCollider.collider.enabled = false;
                titleBg = gateBuilding.transform.Find("Title_Bg");
                titleBg.renderer.enabled = false;
            }
        }

        // The camera is positioned and isFirstInit is cleared only after every gate is handled.
        // Later Inits therefore move neither the camera nor the ship.
        if (isFirstInit)
        {
            camera_obj.position = SetCameraPosition(chapter);
            isFirstInit = false;
        }
    }

    /// <summary>
    /// Adding the chapter number to an empty string gives its decimal text, for example 7 becomes
    /// "7".
    /// </summary>
    public virtual void setChapterTitle(int curChapter)
    {
        ((TextMesh) chapterName.GetComponent(typeof(TextMesh))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(
            string.Empty, (object) curChapter);
    }

    /// <summary>
    /// Chapter 1 hides and disables only the left button, and chapter 13 hides and disables only
    /// the right one. In those two cases the other button keeps its previous state. Every other
    /// chapter shows and enables both buttons.
    /// </summary>
    public virtual void setTurnPageBtn(object curChapter)
    {
        object obj = curChapter;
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
    /// Returns the sprite-sheet coordinates for a gate's dot as X and Y fields. A true flag
    /// (completed) gives (64, 0) and false gives (685, 0).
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

    /// <summary>
    /// The map coordinates set the "Building" child's sprite and the button coordinates set the
    /// "BigDot" child's sprite. Both sprites are applied with set_mesh_uv.
    /// </summary>
    public virtual void setBuilding(Transform gameObj, float mapX, float mapY, float btnX, float btnY, float PosX,
        float PosY, float PosZ)
    {
        The_2D_Tile_Sprite_MeshUV buildingSprite = (The_2D_Tile_Sprite_MeshUV) gameObj.transform.FindChild("Building")
            .GetComponent("The_2D_Tile_Sprite_MeshUV");
        buildingSprite.SpriteX = mapX;
        buildingSprite.SpriteY = mapY;
        buildingSprite.set_mesh_uv();
        The_2D_Tile_Sprite_MeshUV dotSprite = (The_2D_Tile_Sprite_MeshUV) gameObj.transform.FindChild("BigDot")
            .GetComponent("The_2D_Tile_Sprite_MeshUV");
        dotSprite.SpriteX = btnX;
        dotSprite.SpriteY = btnY;
        dotSprite.set_mesh_uv();
        // Transform.position returns a Vector3 struct copy, so each axis is changed on the copy
        // and written back. The three writes leave the clone at (PosX, PosY, PosZ).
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

    /// <summary>
    /// Each chapter moves the camera SHIP_STEP_DIS further from x = 500. Chapter 1 gives x = 500
    /// and chapter 3 gives 500 - 2 * SHIP_STEP_DIS, with y and z at 0.
    /// </summary>
    public virtual Vector3 SetCameraPosition(int curChapter)
    {
        return new Vector3(500f - (curChapter - 1) * SeamapMenuData.SHIP_STEP_DIS, 0.0f, 0.0f);
    }

    /// <summary>
    /// Applies sprite-sheet coordinates to the icon's The_2D_Tile_Sprite_MeshUV and rebuilds its
    /// UVs.
    /// </summary>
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
        // The text node is found by path under this component's own transform,
        // "StarBar/Title_txt".
        Transform transform = this.transform.Find("StarBar/Title_txt");
        TinyUI.Instance().SetObjText(transform, s);
    }

    /// <summary>
    /// Rewards are filled from the last one to the first, right-aligned into GiftBox2, GiftBox1,
    /// then GiftBox0. Each box gets an icon chosen by reward index, a blink when State is
    /// "Complete", and its Level as text.
    /// </summary>
    public virtual void setChapterRewardBar(object rewardArr)
    {
        object rewardArray = rewardArr;
        if (!(rewardArr is Array))
            rewardArray = RuntimeServices.Coerce(rewardArray, typeof(Array));
        int length = HxArray.getLength((Array) rewardArray);
        // Holds the next slot to fill. After the loop, slots 0 to num are the ones left empty.
        int num = 2;
        Transform parent = (Transform) null;
        // With two rewards, index 1 goes to GiftBox2 and index 0 goes to GiftBox1, which leaves
        // num at 0.
        for (int index = length - 1; index > -1; --index)
        {
            parent = GiftBoxObj.Find("GiftBox" + num);
            parent.gameObject.SetActive(true);
            Transform boxIcon = parent.Find("Box");
            setRewardIcon(boxIcon, index);
            object rewards = rewardArr;
            if (!(rewardArr is Array))
                rewards = RuntimeServices.Coerce(rewards, typeof(Array));
            object childByIndex = HxArray.getChildByIndex((Array) rewards, index);
            object rewardLevel = Reflect.field(childByIndex, "Level");
            object rewardState = Reflect.field(childByIndex, "State");
            Transform blink = parent.Find("Blink");
            if (RuntimeServices.EqualityOperator(rewardState, "Complete"))
                blink.gameObject.SetActive(true);
            else
                blink.gameObject.SetActive(false);
            Transform levelText = parent.Find("Num");
            TinyUI.Instance()
                .SetObjText(levelText,
                    Boo.Lang.Runtime.RuntimeServices.op_Addition(rewardLevel, (object) string.Empty));
            --num;
        }

        // Hides the unfilled boxes GiftBox0 to GiftBox{num}. With three rewards num is -1 and
        // nothing is hidden, and with none all three boxes are hidden.
        for (int index = 0; index < num + 1; ++index)
        {
            parent = GiftBoxObj.Find("GiftBox" + index);
            parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reward indices 0, 1 and 2 each select a different sprite-sheet position for the box icon.
    /// </summary>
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
            // Any other index leaves the icon mesh unchanged.
            default:
                break;
        }
    }

    /// <summary>
    /// Every earned star gets the same sprite-sheet position.
    /// </summary>
    public virtual void setBuildingStar(Transform t)
    {
        TinyUI.Instance().SetObjMesh(t, 231, 765);
    }

    /// <summary>
    /// Only the first element of the data array is read. Its Level picks the gift box whose blink
    /// is turned off.
    /// </summary>
    public virtual void on_SeamapStarRewardRefresh(Notification e)
    {
        object dataArray = e.data;
        if (!(e.data is Array))
            dataArray = RuntimeServices.Coerce(dataArray, typeof(Array));
        object childByIndex = HxArray.getChildByIndex((Array) dataArray, 0);
        int num = RuntimeServices.UnboxInt32(Reflect.field(childByIndex, "Level"));
        Transform transform = (Transform) null;
        switch (num)
        {
            // Level 4 uses GiftBox2 in chapter 1 and GiftBox0 in any other chapter. Level 8 always
            // uses GiftBox1 and level 16 always uses GiftBox2. Other levels change nothing.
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

    /// <summary>
    /// Empty, so calling it has no effect.
    /// </summary>
    public virtual void Main()
    {
    }
}
