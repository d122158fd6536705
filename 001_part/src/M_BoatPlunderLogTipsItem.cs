/*
 * Turns one plunder-log record into a single log row. Set_infoData places the row through
 * SetLocalPoint, reads the record's fields by reflection, chooses an icon tile and row text from
 * the record's type, and then pushes both to the Viewer.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class M_BoatPlunderLogTipsItem : MonoBehaviour
{
    public V_BoatPlunderLogTipsItem Viewer;
    public NotificationCenter Msger;

    /// <summary>
    /// Added to a record's raw "time" value before it is formatted; only the three text-built types
    /// use it.
    /// </summary>
    [NonSerialized]
    public static double EightTime = 28800000;

    public virtual void Start()
    {
    }
    
    public virtual void init()
    {
    }

    /// <summary>
    /// The string types HARVEST, ROB and ROBBED read "time" and build marked-up row text. The
    /// numeric types 1, 2 and 3 show "content" as given. Any other type leaves the text empty and
    /// the tile coordinates unchanged, but the mesh and text are still refreshed.
    /// </summary>
    public virtual void Set_infoData(Vector3 _pos, object itemInfo)
    {
        SetLocalPoint(_pos);
        object type;
        string logStr = string.Empty;
        type = Reflect.field(itemInfo, "type");
        object storeName = Reflect.field(itemInfo, "storeName");
        object content = Reflect.field(itemInfo, "content");
        double itemTime = 0;
        The_2D_Tile_Sprite_MeshUV sprTileMeshUV = (The_2D_Tile_Sprite_MeshUV)Viewer.Icon.GetComponent("The_2D_Tile_Sprite_MeshUV");
        // HARVEST and type 3 use the same tile coordinates, ROB and type 1 share another pair, and
        // ROBBED and type 2 share a third.
        if (RuntimeServices.EqualityOperator(type, "HARVEST"))
        {
                sprTileMeshUV.SpriteX = 989;
                sprTileMeshUV.SpriteY = 34;
            itemTime = RuntimeServices.UnboxDouble(Reflect.field(itemInfo, "time"));
                // A HARVEST row shows the store name, then the time, then the content.
                logStr += "<s:0.048><c:FFFFFF>" + Reflect.field(itemInfo, "storeName") + "<c:FFFF33>" + HxDate.time_to_string_format(itemTime + EightTime, "HH点mm分") + "<c:FFFFFF>收获了<c:FFFF33>" + content + "<n>";
        }
        else if (RuntimeServices.EqualityOperator(type, "ROB"))
        {
                sprTileMeshUV.SpriteX = 989;
                sprTileMeshUV.SpriteY = 5;
            itemTime = RuntimeServices.UnboxDouble(Reflect.field(itemInfo, "time"));
                // A ROB row starts with the time and puts the record's "name" in brackets before
                // the content.
                logStr += "<s:0.048><c:FFFF33>" + HxDate.time_to_string_format(itemTime + EightTime, "HH点mm分") + "<c:FFFFFF>成功抢夺[<c:FFFF33>" + Reflect.field(itemInfo, "name") + "<c:FFFFFF>]" + content + "<n>";
        }
        else if (RuntimeServices.EqualityOperator(type, "ROBBED"))
        {
                sprTileMeshUV.SpriteX = 989;
                sprTileMeshUV.SpriteY = 64;
            itemTime = RuntimeServices.UnboxDouble(Reflect.field(itemInfo, "time"));
                // A ROBBED row starts with the store name, like HARVEST, and also brackets "name"
                // like ROB.
                logStr += "<s:0.048><c:FFFFFF>" + storeName + "<c:FFFF33>" + HxDate.time_to_string_format(itemTime + EightTime, "HH点mm分") + "<c:FFFFFF>被[<c:FFFF33>" + Reflect.field(itemInfo, "name") + "<c:FFFFFF>]" + content + "<n>";
        }
        else if (RuntimeServices.EqualityOperator(type, 1))
        {
                sprTileMeshUV.SpriteX = 989;
                sprTileMeshUV.SpriteY = 5;
                logStr = content is string ? (string)content : (string)RuntimeServices.Coerce(content, typeof(string));
        }
        else if (RuntimeServices.EqualityOperator(type, 2))
        {
                sprTileMeshUV.SpriteX = 989;
                sprTileMeshUV.SpriteY = 64;
                logStr = content is string ? (string)content : (string)RuntimeServices.Coerce(content, typeof(string));
        }
        else if (RuntimeServices.EqualityOperator(type, 3))
        {
                sprTileMeshUV.SpriteX = 989;
                sprTileMeshUV.SpriteY = 34;
                logStr = content is string ? (string)content : (string)RuntimeServices.Coerce(content, typeof(string));
        }
        // Runs once after whichever branch ran, so the tile coordinates set above take effect.
        sprTileMeshUV.set_mesh_uv();
        Viewer.LogTipItem_colorText.Text = logStr;
        // The text is given both to the Text property and to change_text.
        Viewer.LogTipItem_colorText.change_text(logStr);
    }

    public virtual void SetLocalPoint(Vector3 _pos)
    {
        Viewer.transform.localPosition = _pos;
    }
}
