/*
 * Fills a hero detail panel from a dynamic hero record and shows it, then hides it again when its
 * background is released. on_HxGroupBuy_HeroExplain_Init reads each field by name through Reflect.
 * It sets the head sprite, the coloured name, the stats, the role list and the gather bonus lines,
 * then sets ClickLayer to 2 and plays the show animation. on_release sets the layer back to 1 and
 * plays the hide animation. The background object is the panel's only close control.
 */
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class M_GroupBuy_HeroExplain : MonoBehaviour {
	public V_GroupBuy_HeroExplain Viewer;
	public NotificationCenter Msger;
	
	public virtual void Start() {
		init();
	}
	
	private void init() {
		Viewer.GatherHero_HeroExplainBg.AddObserver(this, "on_release");
	}
	
	/// <summary>
	/// Needs HeadPoint, Quality, HeroName, Career, SkillName, GesteBuy, the four quality stats,
	/// RoleList, Progress, IsGather, GatherAttr and GatheredAttr. The unboxing casts to float,
	/// string and bool throw if a field holds another type.
	/// </summary>
	public virtual void on_HxGroupBuy_HeroExplain_Init(DynamicObject HeroExplain) {
		
		Viewer.GroupBuy_HeadBmp.SpriteX = (float)Reflect.field(Reflect.field(HeroExplain, "HeadPoint"), "X");	
		Viewer.GroupBuy_HeadBmp.SpriteY = (float)Reflect.field(Reflect.field(HeroExplain, "HeadPoint"), "Y");
		
		Viewer.GroupBuy_HeadBmp.set_mesh_uv();

		// Quality drives both the name colour here and the quality label below, so this one field
		// sets two views.
		Viewer.HeroExplain_Text_HeroName.text = ColorFont.getColorTextByQuality((string)Reflect.field(HeroExplain, "Quality"),(string)Reflect.field(HeroExplain, "HeroName"));
		Viewer.HeroExplain_Text_Occupation_Value.text = (string)Reflect.field(HeroExplain, "Career");
		
		Viewer.HeroExplain_Text_Quality_Value.text = ColorFont.getChineseColorText((string)Reflect.field(HeroExplain, "Quality"));
		Viewer.HeroExplain_Text_Skill_Value.text = (string)Reflect.field(HeroExplain, "SkillName");
		
		// GesteBuy and the stat fields go through ToString, so any value type is accepted, unlike
		// the cast fields.
		Viewer.HeroExplain_Text_Buy_Value.text = Reflect.field(HeroExplain, "GesteBuy").ToString()+"钻石";
		Viewer.HeroExplain_Text_LifeQuality_Value.text = Reflect.field(HeroExplain, "LifeQuality").ToString();
		
		Viewer.HeroExplain_Text_AttackQuality_Value.text = Reflect.field(HeroExplain, "AttackQuality").ToString();
		Viewer.HeroExplain_Text_DefenseQuality_Value.text = Reflect.field(HeroExplain, "DefenseQuality").ToString();
		Viewer.HeroExplain_Text_SpeedQuality_Value.text = Reflect.field(HeroExplain, "SpeedQuality").ToString();

		// The role list goes into or_text and is then laid out by fomat_text; writing text
		// directly would skip that formatting step.
		Viewer.HeroExplain_Text_RoleList.or_text = "激活角色列表：" + Reflect.field(HeroExplain, "RoleList");
		Viewer.HeroExplain_Text_RoleList.fomat_text();
		Viewer.HeroExplain_Text_Progress.text = "激活进度：" + Reflect.field(HeroExplain, "Progress");
		
		// IsGather picks the bonus lines. If true, the current bonus value and the next-star bonus
		// are shown. If false, the current bonus label and value renderers are switched off and
		// only the after-gather bonus text is set.
		if((bool)Reflect.field(HeroExplain, "IsGather")){
			Viewer.HeroExplain_Text_AddAttack_Value.text = (string)Reflect.field(HeroExplain, "GatherAttr");
			Viewer.HeroExplain_Text_NextStarAddAttack_Value.text = "下一星阶聚义加成：" + Reflect.field(HeroExplain, "GatheredAttr");
		}else{
			Viewer.HeroExplain_Text_AddAttack_Value.renderer.enabled = false;
			Viewer.HeroExplain_Text_AddAttack.renderer.enabled = false;
			Viewer.HeroExplain_Text_NextStarAddAttack_Value.text = "聚义后加成：" + Reflect.field(HeroExplain, "GatheredAttr");
		}
		
		ClickLayer.NowClickLayer = 2;
		Viewer.GroupBuy_HeroExplain.animation.Play("Battle_Array_Hero_Info_Page_Show");
	}
	
	private void on_release(Notification e) {
		string button_name = (e.data as GameObject).name;
		// Only a release on the background's name closes the panel; releases with any other name
		// are ignored.
		if (button_name == "GatherHero_HeroExplainBg") {
			ClickLayer.NowClickLayer = 1;
			Viewer.GroupBuy_HeroExplain.animation.Play("Battle_Array_Hero_Info_Page_Hide");
		}
	}
}
