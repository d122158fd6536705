using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// A hero head of the line-up page (scene version): its hero and whether it sits in the list
/// ("Left") or on a slot ("Right"). When its drag ends (on_button_drag_over from
/// BattleArrayHeadButtonMove, {EndPos}), the nearest slot within DropRadius of the drop point
/// decides: a list head goes onto it, a slot head swaps with the hero there or moves onto it when it
/// is empty; a slot head dropped away from every slot leaves the line-up.
/// </summary>
[Serializable]
public class Battle_Array_Hero_Info : MonoBehaviour
{
    public string HeroId;
    public string HeroType;
    public string HeroCurrenType;
    public float DropRadius = 0.5f;

    public virtual void on_button_drag_over(DynamicObject _drag_info)
    {
        Battle_Array_Set_Hero_Page page = null;
        for (Transform t = transform; t != null && page == null; t = t.parent)
        {
            page = (Battle_Array_Set_Hero_Page)t.GetComponent("Battle_Array_Set_Hero_Page");
        }
        if (page == null)
        {
            return;
        }
        Vector3 endPos = (Vector3)Reflect.field(_drag_info, "EndPos");
        int nearest = -1;
        float minDistance = DropRadius;
        for (int i = 0; i < page.EquipHeroPosition.Length; i++)
        {
            Vector3 slotPos = page.EquipHeroPosition[i].transform.position;
            float distance = Vector2.Distance(new Vector2(endPos.x, endPos.y), new Vector2(slotPos.x, slotPos.y));
            if (distance <= minDistance)
            {
                minDistance = distance;
                nearest = i;
            }
        }
        if (nearest == -1)
        {
            if (HeroType == "Right")
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "right_to_left_send_equip_info", HeroId);
            }
            return;
        }
        Battle_Array_Right_Box_Equip_Hero_Info slot = (Battle_Array_Right_Box_Equip_Hero_Info)page.EquipHeroPosition[nearest].GetComponent("Battle_Array_Right_Box_Equip_Hero_Info");
        if (HeroType == "Right" && slot != null && slot.Is_Equiped_Hero && slot.HeroInfo != null)
        {
            Battle_Array_Hero_Info other = (Battle_Array_Hero_Info)slot.HeroInfo.GetComponentInChildren(typeof(Battle_Array_Hero_Info));
            if (other != null && other.HeroId != HeroId)
            {
                page.right_to_right_send_equip_info(HeroId, other.HeroId);
            }
            return;
        }
        DynamicObject replace_info = new DynamicObject();
        Reflect.setField(replace_info, "HeroId", HeroId);
        Reflect.setField(replace_info, "Pos", nearest);
        NotificationCenter.DefaultCenter().PostNotification(this, "left_to_right_replace_hero", replace_info);
    }
}
