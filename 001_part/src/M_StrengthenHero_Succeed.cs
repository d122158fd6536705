/*
 * Fills and runs the result popup shown after a hero is gathered or strengthened. Start calls
 * init, which copies the view's object references into fields, raises the click layer to 4,
 * subscribes to "on_GatherSuccess_Init" and only then posts "CreatePerfabDone", so a data
 * notification sent in reply is not missed. on_GatherSuccess_Init reads the hero data from the
 * notification and picks one of two panels by its EventThingsName, then builds a 3D model of the
 * hero through createRole. The confirm button posts a destroy request for this control and lowers
 * the click layer to 3.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class M_StrengthenHero_Succeed : MonoBehaviour {

    public V_StrengthenHero_Succeed Viewer;
    public NotificationCenter Msger;

    private GameObject heroName;	// 对应  伙伴名称
    /// <summary>
    /// Each pair holds the before and after value labels; init fills them from Viewer.
    /// </summary>
    private GameObject strengthenLevel_old, strengthenLevel_result;
    private GameObject speedQualification_old, speedQualification_result;	//	【速度】	
    private GameObject defenseQualification_old, defenseQualification_result;
    /// <summary>
    /// Public, but init overwrites this and the other public view fields below with the Viewer's
    /// references, so inspector assignments do not survive Start.
    /// </summary>
    public GuiButtonWithEvent confirmBtn;		//	对应 确定按钮
    public GameObject gatherhero_description;	// 对应  聚仙成功描述

    public GameObject allHero_attack;
    public GameObject max_attack;

    public GameObject property1, property2;

    /// <summary>
    /// Replaced by a new doll on every createRole call.
    /// </summary>
    private C_PeopleDoll _C_PeopleDoll;

    // Use this for initialization
    public virtual void Start()
    {
        init();
    }
    // 数据初始化
    void init()
    {
        // Click layer 4 is held while this popup is open; on_release sets it back to 3.
        ClickLayer.NowClickLayer = 4;
        heroName = this.Viewer.HeroName;
        strengthenLevel_old = Viewer.StrengthenLevel_old;
        strengthenLevel_result = Viewer.StrengthenLevel_result;
        speedQualification_old = Viewer.SpeedQualification_old;
        speedQualification_result = Viewer.SpeedQualification_result;
        defenseQualification_old = Viewer.DefenseQualification_old;
        defenseQualification_result = Viewer.DefenseQualification_result;
        confirmBtn = Viewer.ConfirmBtn;
        gatherhero_description = Viewer.Gatherhero_description;
        allHero_attack = Viewer.AllHero_attack;
        max_attack = Viewer.Max_attack;
        property1 = Viewer.Property1;
        property2 = Viewer.Property2;
        NotificationCenter.DefaultCenter().AddObserver(this, "on_GatherSuccess_Init");
        NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
        confirmBtn.AddObserver(this, "on_release");
    }
    void on_GatherSuccess_Init(Notification e)
    {
        // This local shadows the field of the same name and holds the ColorTextMain component used
        // for the description at the "Init" branch.
        ColorTextMain gatherhero_description = (ColorTextMain)Viewer.Gatherhero_description.GetComponent("ColorTextMain");
        ColorTextMain max_property = (ColorTextMain)Viewer.Max_property.GetComponent("ColorTextMain");
        ColorTextMain heroname = (ColorTextMain)Viewer.HeroName.GetComponent("ColorTextMain");
        // The hero data both branches read by field name, such as Name, Quality, NickName and
        // ModelName.
        DynamicObject obj = (DynamicObject)Reflect.field(e.data, "EventParam");
        // Three slots, filled only in the "StrengthInit" branch.
        UnityScript.Lang.Array strengthenArr = new UnityScript.Lang.Array(3);

        // object.Equals compares the string values; any EventThingsName other than "Init" or
        // "StrengthInit" leaves the popup unchanged.
        if (object.Equals(Reflect.field(e.data, "EventThingsName"), "Init"))
        {
            // The gather layout uses panel P2; the strengthen layout uses P1.
            Viewer.P1.active = false;
            Viewer.P2.active = true;
            ((TextMesh)property1.GetComponent(typeof(TextMesh))).text = "" + Reflect.field(obj, "AddType");
            ((TextMesh)property2.GetComponent(typeof(TextMesh))).text = "" + Reflect.field(obj, "AddType");
            ((TextMesh)allHero_attack.GetComponent(typeof(TextMesh))).text = "" + Reflect.field(obj, "AddAttr");
            ((TextMesh)max_attack.GetComponent(typeof(TextMesh))).text = "" + Reflect.field(obj, "AddAttrMax");
            // getQualityValue puts the quality's color tag before the nickname, e.g. Quality
            // "Blue" gives "<c:00c8ff>" + NickName, and the closing bracket switches back to
            // fff799. An unknown quality returns null, which C# concatenates as an empty string,
            // so the nickname keeps the previous color.
            gatherhero_description.change_text("<s:0.1><c:fff799>以后人们称呼【" + Reflect.field(obj, "Name") + "】为【" + getQualityValue((string)Reflect.field(obj, "Quality")) + Reflect.field(obj, "NickName") + "<c:fff799>】");
            max_property.change_text("<s:0.075><c:00c8ff>提升【" + getQualityValue((string)Reflect.field(obj, "Quality")) + Reflect.field(obj, "NickName") + "<c:00c8ff>】霸气最多可以获得参悟属性：");
            // Both branches end by building the hero's 3D model from ModelName.
            createRole(Reflect.field(obj, "ModelName").ToString());
        }
        else if (object.Equals(Reflect.field(e.data, "EventThingsName"), "StrengthInit"))
        {
            Viewer.P1.active = true;
            Viewer.P2.active = false;
            // Takes the first three StrengthenAttr entries; below, index 0 feeds the strengthen
            // level, 1 the defense labels and 2 the speed labels.
            for (int i = 0; i < 3; i++)
            {
                strengthenArr[i] = HxArray.getChildByIndex((Array)Reflect.field(obj, "StrengthenAttr"), i);
            }
            // Quality's color tag sits before the bracketed name; the trailing tag restores
            // yellow.
            heroname.change_text("<s:0.075><c:ffff00>强化伙伴" + getQualityValue((string)Reflect.field(obj, "Quality")) + "【" + Reflect.field(obj, "Name") + "】" + "<c:ffff00>挑战成功");
            ((TextMesh)strengthenLevel_old.GetComponent(typeof(TextMesh))).text = "" + Reflect.field(strengthenArr[0], "LastLv");
            ((TextMesh)strengthenLevel_result.GetComponent(typeof(TextMesh))).text = "" + Reflect.field(strengthenArr[0], "NowLv");
            ((TextMesh)speedQualification_old.GetComponent(typeof(TextMesh))).text = "" + Reflect.field(strengthenArr[2], "LastLv");
            ((TextMesh)speedQualification_result.GetComponent(typeof(TextMesh))).text = "" + Reflect.field(strengthenArr[2], "NowLv");
            ((TextMesh)defenseQualification_old.GetComponent(typeof(TextMesh))).text = "" + Reflect.field(strengthenArr[1], "LastLv");
            ((TextMesh)defenseQualification_result.GetComponent(typeof(TextMesh))).text = "" + Reflect.field(strengthenArr[1], "NowLv");
            createRole(Reflect.field(obj, "ModelName").ToString());
        }
    }
    
    void on_release(Notification e)
    {
        // Asks the owner to destroy this control, then restores click layer 3.
        NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_strengthenhero_succeed");
        ClickLayer.NowClickLayer = 3;
    }
    /// <summary>
    /// Maps a quality name to its color tag, e.g. "Purple" gives "&lt;c:ff00ff&gt;"; unmatched
    /// names, including null, return null.
    /// </summary>
    public virtual string getQualityValue(string _param){

        string _color = null;

        switch(_param){

            case "Green":	_color = "<c:00ff00>";	break;
            case "Blue":	_color = "<c:00c8ff>";	break;
            case "Purple":	_color = "<c:ff00ff>";	break;
            case "Orange":	_color = "<c:ff6400>";	break;
            case "Red":		_color = "<c:ff0000>";	break;
            case "Gold":	_color = "<c:ffff00>";	break;
            default:									break;
        }
        return _color;
    }
    /// <summary>
    /// Builds a doll for the given model name under the Viewer's transform with no messenger, then
    /// places it at a fixed spot, turned 180 degrees about z, with no blood bar or name, playing
    /// "idle" at 1.3 times scale.
    /// </summary>
    private void  createRole(  string  AniName  ){
        _C_PeopleDoll = new C_PeopleDoll();
        _C_PeopleDoll.Build((NotificationCenter)null, AniName, this.Viewer.transform);
        M_PeopleDoll _Modeler = _C_PeopleDoll.Modeler;
        Vector3 _Pos = new Vector3( 0.19f,-0.2004919f,15 );
        Vector3 _Rt = new Vector3( 0,0,180 );
        _Modeler.SetPeopleLocationAndRoate( _Pos, _Rt );
        _Modeler.HideBloodBar();
        _Modeler.SetName("");
        _Modeler.Play("idle");
        _Modeler.Viewer.Model3D.localScale = new Vector3( 1.3f, 1.3f, 1.3f ); 

    }
}
