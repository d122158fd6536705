/*
 * Fills one gather-skill list item from a loosely typed info object. Deal_Info first calls init to
 * fetch the head, name, effect and target parts from the viewer's named map, then places the
 * viewer at the given position. It then sets the head sprite's tile from the info's Map X and Y
 * and writes the name, target and effect text, converting any non-string value to a string.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class M_GatherSkillItem : MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    private Transform head_t;
    private TextMesh name_t;
    private TextWarp effect_t;
    private TextMesh target_t;
    public M_GatherSkillItem()
    {
    }

    private void init()
    {
        var self = this;
        self.head_t = this.Viewer.HashMap["Head"].GameObj.transform;
        self.name_t = this.Viewer.HashMap["Name"].text;
        self.effect_t = (TextWarp) this.Viewer.HashMap["Effect"].GameObj.GetComponent("TextWarp");
        self.target_t = this.Viewer.HashMap["Target"].text;
    }

    public virtual void Deal_Info(Vector3 _pos, object ItemInfo)
    {
        var self = this;
        self.init();
        this.Viewer.transform.position = _pos;
        // Members are read by name, so ItemInfo needs Map, Name, Target and Effect members, and
        // Map needs X and Y.
        object mapInfo = Reflect.field(ItemInfo, "Map");
        The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV) this.head_t.GetComponent("The_2D_Tile_Sprite_MeshUV");
        sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(mapInfo, "X"));
        sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(mapInfo, "Y"));
        // The mesh UVs are rebuilt only after both coordinates are assigned.
        sprite.set_mesh_uv();
        object nameValue = Reflect.field(ItemInfo, "Name");
        if (!(nameValue is string))
            nameValue = RuntimeServices.Coerce(nameValue, typeof (string));
        string nameText = (string) nameValue;
        this.name_t.text = nameText;
        TextMesh targetMesh = this.target_t;
        object targetValue = Reflect.field(ItemInfo, "Target");
        if (!(targetValue is string))
            targetValue = RuntimeServices.Coerce(targetValue, typeof (string));
        targetMesh.text = (string) targetValue;
        TextWarp effectWarp = this.effect_t;
        object effectValue = Reflect.field(ItemInfo, "Effect");
        if (!(effectValue is string))
            effectValue = RuntimeServices.Coerce(effectValue, typeof (string));
        // The raw effect text is stored first and then laid out by fomat_text.
        effectWarp.or_text = (string) effectValue;
        this.effect_t.fomat_text();
    }
}
