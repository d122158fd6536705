/*
 * Builds the ask page for unequipping a hero from the battle array and starts its model with the
 * event data passed to Build. Init runs only after the model has its view and messenger.
 */
using UnityEngine;
using haxe.lang;

public class C_BattleArray_Hero_UnEquip_Ask_Page : ControlBase
{
    public  C_BattleArray_Hero_UnEquip_Ask_Page():base(){
    }
    public virtual void Build (NotificationCenter _perDefinedMsger, DynamicObject _ev)
    {
        name = "M_BattleArray_Hero_UnEquip_Ask_Page";
        viewer = BuildView("V_BattleArray_Hero_UnEquip_Ask_Page", 1);
        modeler = BuildModel("M_BattleArray_Hero_UnEquip_Ask_Page");

        var msger = BuildMsger ( _perDefinedMsger );
        var model = modeler.GetComponent<M_BattleArray_Hero_UnEquip_Ask_Page>();
        model.Viewer = viewer.GetComponent<V_BattleArray_Hero_UnEquip_Ask_Page>();
        model.Msger = msger;
        model.Init ( _ev );
    }
}
