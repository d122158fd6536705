/*
 * Manages one chapter building marker on a map panel. The panel fills it with createMap, or with
 * createLockMap for a locked chapter, and on_release turns clicks on the building or its flag into
 * requests. createMap stores the chapter id, the completion state and the flag state. on_release
 * reads these later to choose between a tip and an "Activation" request. Every request goes
 * through sendMessage, which posts a dynamic event object as "main_on_event" on the default
 * notification center.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;


[Serializable]
public class M_TongBuilding : MonoBehaviour
{
    
    public V_TongBuilding Viewer;
    public NotificationCenter Msger;
    [NonSerialized]
    private static UnityEngine.Vector2[] FlagLocation = new UnityEngine.Vector2[] { new UnityEngine.Vector2(368f, 54f), new UnityEngine.Vector2(368f, 0f) };
    /// <summary>
    /// Only createMap sets this. createLockMap leaves it as it was (empty if createMap never ran),
    /// and that value is what sendMessage passes as EventParam.
    /// </summary>
    private string ChapterId;
    private bool IsActive;
    private bool ChapterIsComplete;

    public M_TongBuilding()
    {
        this.ChapterId = string.Empty;
    }

    public void Start()
    {
        this.init();
        this.AddEventListeners();
    }

    public void AddEventListeners()
    {
        // The string must match the name of the handler method below. If either is renamed without
        // the other, clicks are no longer delivered.
        this.Viewer.HashMap["building"].Button.AddObserver(this, "on_release");
        this.Viewer.HashMap["flag"].Button.AddObserver(this, "on_release");
    }

    private void init()
    {
    }

    private void on_release(Notification e)
    {
        // e.data holds the clicked GameObject. Comparing it with each stored GameObj tells which
        // button fired.
        if (RuntimeServices.EqualityOperator(this.Viewer.HashMap["flag"].GameObj, e.data))
        {
            // Completion is checked before activation, so an incomplete chapter gets the first tip
            // even if IsActive is true.
            if (!this.ChapterIsComplete)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>您未通关不能激活联盟旗帜!");
            }
            else if (this.IsActive)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>您已激活该关卡的联盟旗帜!");
            }
            else
            {
                this.sendMessage(this.ChapterId, "Activation");
            }
        }
        else if (RuntimeServices.EqualityOperator(this.Viewer.HashMap["building"].GameObj, e.data))
        {
            // The info box's anchor position goes out on this component's own Msger first. After
            // that, the gate info request goes out through the default center.
            this.Msger.PostNotification(this, "tongWeimingChapterInfoPos", this.Viewer.HashMap["infoBoxShowPos"].GameObj.transform.position);
            // Sets the global click layer to 2. The create popup's Cancel button sets it back to
            // 1.
            ClickLayer.NowClickLayer = 2;
            this.sendMessage(this.ChapterId, "CheckGateInfo");
        }
    }

    private void sendMessage(object _param, string _eventThingsName)
    {
        // The receiver reads these five fields. EventNode and EventFrom identify this panel, and
        // EventThingsName names the action.
        DynamicObject message = new DynamicObject();
        Reflect.setField(message, "EventType", "click");
        Reflect.setField(message, "EventNode", "TongPanel");
        Reflect.setField(message, "EventFrom", "UIWeiMing");
        Reflect.setField(message, "EventThingsName", _eventThingsName);
        Reflect.setField(message, "EventParam", _param);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", message);
    }

    /// <summary>
    /// Ignores _info and leaves ChapterId, IsActive and ChapterIsComplete untouched. It only sets
    /// the locked look: a fixed dot sprite, an empty name, a hidden flag and title background, and
    /// the viewer's building material.
    /// </summary>
    public void createLockMap(DynamicObject _info, UnityEngine.Vector3 _pos)
    {
        this.Viewer.transform.localPosition = _pos;
        this.Viewer.transform.localScale = new UnityEngine.Vector3(0.75f, 0.75f, 0.75f);
        int dotX = 364;
        int dotY = 0;
        The_2D_Tile_Sprite_MeshUV _uv = null;
        _uv = (The_2D_Tile_Sprite_MeshUV) this.Viewer.HashMap["bigDot"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        _uv.SpriteX = dotX;
        _uv.SpriteY = dotY;
        _uv.set_mesh_uv();
        this.Viewer.HashMap["name"].text.text = string.Empty;
        this.Viewer.HashMap["flag"].GameObj.active = false;
        this.Viewer.HashMap["title_bg"].GameObj.active = false;
        ((MeshRenderer) this.Viewer.HashMap["building"].GameObj.GetComponent(typeof(MeshRenderer))).renderer.material = this.Viewer.BuildingMaterial;
    }

    public void createMap(DynamicObject _info, UnityEngine.Vector3 _pos)
    {
        // Name and GateId are coerced to string when the record holds another type, so the casts
        // below do not fail on numeric ids.
        object nameValue = Reflect.@field(_info, "Name");
        if (!(nameValue is string))
        {
            nameValue = RuntimeServices.Coerce(nameValue, typeof(string));
        }
        string name = (string) nameValue;
        bool isComplete = RuntimeServices.UnboxBoolean(Reflect.@field(_info, "IsComplete"));
        float posX = RuntimeServices.UnboxSingle(Reflect.@field(_info, "PosX"));
        float posY = RuntimeServices.UnboxSingle(Reflect.@field(_info, "PosY"));
        object gateIdValue = Reflect.@field(_info, "GateId");
        if (!(gateIdValue is string))
        {
            gateIdValue = RuntimeServices.Coerce(gateIdValue, typeof(string));
        }
        string gateId = (string) gateIdValue;
        int activation = RuntimeServices.UnboxInt32(Reflect.@field(_info, "Activation"));
        The_2D_Tile_Sprite_MeshUV _uv = null;
        this.ChapterIsComplete = isComplete;
        this.ChapterId = gateId;
        this.Viewer.transform.localPosition = _pos;
        this.Viewer.transform.localScale = new UnityEngine.Vector3(0.75f, 0.75f, 0.75f);
        // X and Y select the building's tile within its sprite sheet. They are unboxed as floats
        // for the UV component.
        object spriteX = Reflect.@field(_info, "X");
        object spriteY = Reflect.@field(_info, "Y");
        _uv = (The_2D_Tile_Sprite_MeshUV) this.Viewer.HashMap["building"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        _uv.SpriteX = RuntimeServices.UnboxSingle(spriteX);
        _uv.SpriteY = RuntimeServices.UnboxSingle(spriteY);
        _uv.set_mesh_uv();
        int dotX = 0;
        int dotY = 0;
        // The dot sprite depends only on completion. Complete chapters use the first coordinates
        // and incomplete ones the second.
        if (isComplete)
        {
            dotX = 0x40;
            dotY = 0;
        }
        else
        {
            dotX = 0x2ad;
            dotY = 0;
        }
        _uv = (The_2D_Tile_Sprite_MeshUV) this.Viewer.HashMap["bigDot"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        _uv.SpriteX = dotX;
        _uv.SpriteY = dotY;
        _uv.set_mesh_uv();
        // Activation 0 clears IsActive and shows flag sprite 0, and 1 sets it and shows sprite 1.
        // Any other value, such as 2, changes neither, so the previous flag state stays.
        if (activation == 0)
        {
            this.IsActive = false;
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(this.Viewer.HashMap["flag"].GameObj, M_TongBuilding.FlagLocation[0].x, M_TongBuilding.FlagLocation[0].y);
        }
        else if (activation == 1)
        {
            this.IsActive = true;
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(this.Viewer.HashMap["flag"].GameObj, M_TongBuilding.FlagLocation[1].x, M_TongBuilding.FlagLocation[1].y);
        }
        this.Viewer.HashMap["name"].text.text = name;
    }
}
