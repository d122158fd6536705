/*
 * Drives an experience bar from a notification: Awake subscribes to On_HxExpInit, and an Init
 * event carrying CurrentExp and MaxExp scales the Exp_current sprite by their ratio and writes the
 * figures to Exp_text.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class ExpInit : UnityEngine.MonoBehaviour
{
    private object contentsData;
    private double totalNums;
    private double progessWidth;

    public ExpInit()
    {
        this.totalNums = 7.507813f;
        this.progessWidth = 961;
    }

    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this,"On_HxExpInit");
    }

    public virtual void On_HxExpInit(Notification e)
    {
        object EventThingsName = Reflect.field(e.data, "EventThingsName");
        if(RuntimeServices.EqualityOperator(EventThingsName, "Init"))
        {
            object data = Reflect.field(e.data, "EventParam");
            double cur_num = RuntimeServices.UnboxDouble(Reflect.field(data, "CurrentExp"));
            double total_num = RuntimeServices.UnboxDouble(Reflect.field(data, "MaxExp"));
            // A MaxExp of zero skips the bar, avoiding a division by zero, and the label then
            // shows Max instead of the numbers.
            if(total_num != 0) this.set_progess(cur_num,total_num);
            UnityEngine.TextMesh info_text = (UnityEngine.TextMesh)(((UnityEngine.Component)this.transform.Find("Exp_text")).GetComponent("TextMesh"));
            info_text.text = cur_num + "/" + total_num;
            if(total_num == 0) info_text.text = "Max";
        }
    }

    public virtual void set_progess(double cur_num, double total_num)
    {
        // The ratio drives both sprite height and y scale: 30 of 120 exp gives 0.25, so height 961
        // × 0.25 = 240.25 and y scale 7.507813 × 0.25 ≈ 1.877.
        double progess_num = cur_num/total_num;
        UnityEngine.Transform exp_p = this.transform.Find("Exp_current");
        The_2D_Tile_Sprite_MeshUV exp_sp = (The_2D_Tile_Sprite_MeshUV)(((UnityEngine.Component)exp_p).GetComponent("The_2D_Tile_Sprite_MeshUV"));
        exp_sp.SpriteHeight=((float)(this.progessWidth*progess_num));
        exp_sp.set_mesh_uv();
        UnityEngine.Vector3 temp = ((UnityEngine.Component)exp_p).transform.localScale;
        temp.y=((float)(this.totalNums*progess_num));
        ((UnityEngine.Component)exp_p).transform.localScale=temp;
    }

    public virtual void Main()
    {
    }
}
