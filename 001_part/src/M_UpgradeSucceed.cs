/*
 * Controls the upgrade-success panel: SetInfo fills the skill picture, name and description, and
 * the close button notifies Msger, restores the click layer and destroys the panel.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_UpgradeSucceed : MonoBehaviour {
	
	public V_UpgradeSucceed Viewer;
	public NotificationCenter Msger;
	public int LastLayer;
	
	public M_UpgradeSucceed()
	{
	}
	
	public virtual void Start()
	{
		M_UpgradeSucceed self = this;
		self.init();
	}
	
	
	private  void  init (){
		Viewer.btn_close.AddObserver(this,"on_release");
	}

	/// <summary>
	/// Raises the click layer to 3. SkillMap's X and Y place the sprite before set_mesh_uv
	/// refreshes it, and adding an empty string turns the name and description objects into text.
	/// </summary>
	public virtual void SetInfo (DynamicObject  info){
		ClickLayer.NowClickLayer =  3 ;
		object skill = Reflect.field(info, "SkillMap");
		Viewer.skill_img.SpriteX =  ((( (float)(global::Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(skill, "X"))) )) );
		Viewer.skill_img.SpriteY =  ((( (float)(global::Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(skill, "Y"))) )) );
		Viewer.skill_img.set_mesh_uv();
		object skillName = Reflect.field(info, "SkillName");
		Viewer.skill_name.text = ColorFont.getColorText("#ffffff", global::Boo.Lang.Runtime.RuntimeServices.op_Addition(skillName, string.Empty));
		object skillDes = Reflect.field(info, "SkillDes");
		Viewer.skill_desc.or_text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(skillDes, string.Empty);
		Viewer.skill_desc.fomat_text();
	}

	
	/// <summary>
	/// Posts the close notice on Msger first, then restores LastLayer and destroys both view and
	/// controller.
	/// </summary>
	private  void  on_release (Notification  e){
		Msger.PostNotification(this,"on_UpgradeStar_Suceeed_Close", ((object) null));
		ClickLayer.NowClickLayer =  LastLayer ;
		HxPeopleProperty.instance().checkNewTeach();
		UnityEngine.Object.Destroy(((Component) Viewer).gameObject);
		UnityEngine.Object.Destroy(((Component) this).gameObject);
	}
	
}
