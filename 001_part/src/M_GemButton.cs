/*
 * Sets up the look of one gem slot: which sprite cell it shows, its name text, and where its
 * background, level and perfect markers sit. initGem stores the caller's list of slot transforms
 * and passes the gem record at the given index to initAllGem. initAllGem reads fields from that
 * dynamic record by name and moves objects looked up in Viewer. type_tag picks a tag sprite cell
 * from the static arry_float table, which Start fills, so Start must have run on at least one
 * instance before type_tag is called. On_HxGemSell reads the event name and changes no state.
 */
using System;
using System.Collections;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[Serializable]
public class M_GemButton : UnityEngine.MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    /// <summary>
    /// Slot transforms indexed by slot number. Start sets an empty list, and initGem replaces it
    /// with the caller's list before initAllGem reads from it.
    /// </summary>
    private ArrayList AllGem;
    private int index;
    private UnityEngine.Transform sell_Bar;
    private UnityEngine.Transform sell_OK;
    /// <summary>
    /// Static, so one table is shared by every instance and is rebuilt each time any instance runs
    /// Start.
    /// </summary>
    [System.NonSerializedAttribute]
    static int[] arry_float;
    
    public M_GemButton()
    {
    }
    
    public virtual void Start()
    {
        this.AddEventListeners();
    }
    
    public virtual void AddEventListeners()
    {
        this.AllGem = new ArrayList();
        // type_tag reads indexes 0 to 4 only, so this must keep five entries.
        M_GemButton.arry_float = new int[5] {279, 302, 325, 346, 368};
    }
    
    public virtual void On_HxGemSell(Notification e)
    {
        // Reflect.field reads the field by name, and a value that is not a string is coerced so
        // the string comparisons below work for any type.
        object EventThingsName = ((object)Reflect.@field((object)e.data, "EventThingsName"));
        string s1;
        if (!(EventThingsName is string))
        {
            s1 = ((string)RuntimeServices.Coerce(EventThingsName, typeof(string)));
        }
        else
        {
            s1 = (string)EventThingsName;
        }
        string s2 = s1;
        if (s2 == "Show")
        {
            return;
        }
        else
        {
            if (s2 == "Hide")
            {
                return;
            }
            else
            {
                if (s2 == "SellSelect")
                {
                    object EventParam = ((object)Reflect.@field((object)e.data, "EventParam"));
                }
            }
        }
    }
    
    /// <summary>
    /// With tag true, info supplies the name (Property), the sprite cell (HeadPoint X/Y), Level and
    /// IsPerfect. With tag false, only null_uv's X/Y are used. AllGem[num] must be a Transform that
    /// carries a The_2D_Tile_Sprite_MeshUV, or the next line throws a NullReferenceException.
    /// </summary>
    private void initAllGem(int num, object info, DynamicObject null_uv, bool tag)
    {
        UnityEngine.Transform gemButton = this.AllGem[num] as UnityEngine.Transform;
        The_2D_Tile_Sprite_MeshUV gemSprite = (The_2D_Tile_Sprite_MeshUV)gemButton.GetComponent("The_2D_Tile_Sprite_MeshUV");
        UnityEngine.Transform gemBG = ((UnityEngine.Transform)this.Viewer.HashMap["GemInlaidBg"].GameObj.transform);
        UnityEngine.TextMesh Msg = this.Viewer.HashMap["ButtonText"].text;
        UnityEngine.Transform PerfectEffect = ((UnityEngine.Transform)this.Viewer.HashMap["PerfectEffect"].GameObj.transform);
        UnityEngine.Transform LevelEffect = ((UnityEngine.Transform)this.Viewer.HashMap["LevelText"].GameObj.transform);
        // The level text is first pushed to z = -1000, and any path below that does not set z
        // leaves it there, for example a missing Level or tag false.
        int _g_depth = -1000;
        UnityEngine.Vector3 tempPos = LevelEffect.localPosition;
        tempPos.z = ((float)_g_depth);
        LevelEffect.localPosition = tempPos;
        if (tag)
        {
            object s2;
            object g = s2 = Reflect.@field(info, "Property");
            string s1;
            if (!(g is string))
            {
                s1 = ((string)RuntimeServices.Coerce(g, typeof(string)));
            }
            else
            {
                s1 = (string)g;
            }
            string sp_name = s1;
            object uv = s2 = Reflect.@field(info, "HeadPoint");
            bool SellStatus = ((bool)RuntimeServices.UnboxBoolean(Reflect.@field(info, "SellStatus")));
            gemSprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.@field(s2, "X"));
            gemSprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.@field(s2, "Y"));
            gemSprite.set_mesh_uv();
            float tempPosY = 0.8199193f;
            UnityEngine.Vector3 tempPos1 = gemBG.localPosition;
            tempPos1.y = tempPosY;
            gemBG.localPosition = tempPos1;
            Msg.text = sp_name;
            // If Level is missing, the level text's y is unchanged. Level 2 or more moves it to y
            // 0.0999466 and z 0.1000004. Level 1 or less puts it at z -1000 and y -20000.
            if (!RuntimeServices.EqualityOperator(Reflect.@field(info, "Level"), null))
            {
                if (RuntimeServices.UnboxInt32(Reflect.@field(info, "Level")) > 1)
                {
                    float tempPosY_effect = 0.0999466f;
                    UnityEngine.Vector3 tempPos_effect = LevelEffect.localPosition;
                    tempPos_effect.y = tempPosY_effect;
                    LevelEffect.localPosition = tempPos_effect;
                    float _g_depthTempPosZ_effect = (0.1000004f);
                    UnityEngine.Vector3 tempPosA_effect = LevelEffect.localPosition;
                    tempPosA_effect.z = _g_depthTempPosZ_effect;
                    LevelEffect.localPosition = tempPosA_effect;
                }
                else
                {
                    float _g_depthTempPosZ_effect = ((float)_g_depth);
                    UnityEngine.Vector3 tempPosA_effect = LevelEffect.localPosition;
                    tempPosA_effect.z = _g_depthTempPosZ_effect;
                    LevelEffect.localPosition = tempPosA_effect;
                    int tempPosY_effect = (-20000);
                    UnityEngine.Vector3 tempPos_effect = LevelEffect.localPosition;
                    tempPos_effect.y = tempPosY_effect;
                    LevelEffect.localPosition = tempPos_effect;
                }
            }
            // ToBool decides the flag. If true, the perfect marker goes to y 0; otherwise it goes
            // to y -20000.
            if (RuntimeServices.ToBool(Reflect.@field(info, "IsPerfect")))
            {
                int tempPosY_effect = 0;
                UnityEngine.Vector3 tempPos_effect = PerfectEffect.localPosition;
                tempPos_effect.y = tempPosY_effect;
                PerfectEffect.localPosition = tempPos_effect;
            }
            else
            {
                int tempPosY_effect = (-20000);
                UnityEngine.Vector3 tempPos_effect = PerfectEffect.localPosition;
                tempPos_effect.y = tempPosY_effect;
                PerfectEffect.localPosition = tempPos_effect;
            }
            object level = Reflect.@field(info, "Index");
        }
        else
        {
            // Empty slot: the sprite shows the null_uv cell, and the background and perfect marker
            // move to y -20000. Msg is not written, so it keeps the text from any earlier call.
            gemSprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.@field((object)null_uv, "X"));
            gemSprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.@field((object)null_uv, "Y"));
            gemSprite.set_mesh_uv();
            float tempPosY = (-20000F);
            UnityEngine.Vector3 tempPos1 = gemBG.localPosition;
            tempPos1.y = tempPosY;
            gemBG.localPosition = tempPos1;
            float tempPosY_effect = (-20000F);
            UnityEngine.Vector3 tempPos_effect = PerfectEffect.localPosition;
            tempPos_effect.y = tempPosY_effect;
            PerfectEffect.localPosition = tempPos_effect;
        }
    }
    
    /// <summary>
    /// index picks both the entry of info's Gems and the transform in Gem, so the two lists must
    /// line up. tag is always true here, so the null_uv branch of initAllGem is never taken from
    /// this method.
    /// </summary>
    public virtual void initGem(int index, DynamicObject info, ArrayList Gem, UnityEngine.Transform GemObj)
    {
        this.AllGem = Gem;
        object Gems = Reflect.@field((object)info, "Gems");
        object emptyUV = Reflect.@field((object)info, "EmptyUV");
        object gemList = Gems;
        this.initAllGem(index, HxArray.getChildByIndex(((Array)RuntimeServices.Coerce(gemList, typeof(Array))), index), ((DynamicObject)RuntimeServices.Coerce(emptyUV, typeof(DynamicObject))), true);
    }
    
    /// <summary>
    /// For t from 2 to 10, the column is 441 up to 5 and 477 above. The row comes from arry_float:
    /// t = 3 gives 325, t = 6 gives 279 and t = 10 gives 368. Any other t, including 1, 0 and
    /// negatives, gets the fixed cell 477, 258.
    /// </summary>
    public virtual void type_tag(UnityEngine.Transform obj, int t)
    {
        The_2D_Tile_Sprite_MeshUV GemButtonTag = null;
        GemButtonTag = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        if (t > 1 && t <= 10)
        {
            if (t > 5)
            {
                GemButtonTag.SpriteX = 477;
            }
            else
            {
                GemButtonTag.SpriteX = 441;
            }
            if (t < 6)
            {
                // Here t % 6 - 1 equals t - 1, an index from 1 to 4, since t is at least 2.
                GemButtonTag.SpriteY = M_GemButton.arry_float[t % 6 - 1];
            }
            else
            {
                GemButtonTag.SpriteY = M_GemButton.arry_float[t % 6];
            }
            GemButtonTag.set_mesh_uv();
        }
        else
        {
            GemButtonTag.SpriteX = 477;
            GemButtonTag.SpriteY = 258;
            GemButtonTag.set_mesh_uv();
        }
    }
}
