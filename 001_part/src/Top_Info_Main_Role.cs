/*
 * Drives the top player-info bar from "top_info_main_role_info_come" notifications, which
 * Main_Scence_On_Init_Msg_Come reposts for "Player_Info_Init". Awake stores this instance in the
 * static HeroNowInfo, records each bar's starting scale and sprite width, registers the observer
 * and hides the warning circles. The handler fills texts, bars, circles, head and camp sprites and
 * the VIP text from the payload. It then posts the gold, money and exploit strings to
 * "all_info_right_up_refresh", and the static getters return the texts this instance last
 * displayed.
 */
using UnityEngine;
using System;
using haxe.lang;
using Boo;
using Boo.Lang.Runtime;

[Serializable]
public class Top_Info_Main_Role : Parent_Set_Player_Info
{
	public GameObject TypeBmp = null;
	public TextMesh TypeText = null;
	public GameObject HeadBmp = null;
	public GameObject VIPBmp = null;
	public TextMesh PowerText = null;
	public TextMesh LevelText = null;
	public TextMesh GoldText = null;
	public TextMesh MoneyText = null;
	public TextMesh ExploitText = null;
	public TextMesh VipText = null;
	/// <summary>
	/// Indexed directly by the payload's HeroSex, so only 0, 1 and 2 are valid.
	/// </summary>
	[NonSerialized]
	public static Vector2[] HeroSexMvPos = new Vector2[]{new Vector2((float)719, (float)415), new Vector2((float)664, (float)415), new Vector2((float)609, (float)415)};
	/// <summary>
	/// Set in Awake. The static getters throw NullReferenceException before any instance has woken,
	/// and after that they read whichever instance woke last.
	/// </summary>
	[NonSerialized]
	public static Top_Info_Main_Role HeroNowInfo = null;
	public virtual void Awake()
	{
		Top_Info_Main_Role.HeroNowInfo = this;
		// These starting values are passed to every set_progress_bar call below as the bars' base
		// scale and width.
		HpBmpOrginScale = HpBmp.transform.localScale;
		HealthBmpOrginScale = HealthBmp.transform.localScale;
		StaminaBmpOrginScale = StaminaBmp.transform.localScale;
		HpBmpOrginSpriteX = ((The_2D_Tile_Sprite_MeshUV)(HpBmp.GetComponent("The_2D_Tile_Sprite_MeshUV"))).SpriteWidth;
		HealthBmpOrginSpriteX = ((The_2D_Tile_Sprite_MeshUV)(HealthBmp.GetComponent("The_2D_Tile_Sprite_MeshUV"))).SpriteWidth;
		StaminaBmpOrginSpriteX = ((The_2D_Tile_Sprite_MeshUV)(StaminaBmp.GetComponent("The_2D_Tile_Sprite_MeshUV"))).SpriteWidth;
		NotificationCenter.DefaultCenter().AddObserver(this, "top_info_main_role_info_come");
		red_circle_init();
	}
	public virtual void top_info_main_role_info_come(Notification e)
	{
		Top_Info_Main_Role t = this;
		DynamicObject e_data = (DynamicObject)(e.data is DynamicObject ? e.data : Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(DynamicObject)));
		int Hp = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_data, "Hp"));
		int MaxHp = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_data, "MaxHp"));
		int Health = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_data, "Health"));
		int MaxHealth = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_data, "MaxHealth"));
		int Stamina = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_data, "Stamina"));
		int MaxStamina = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_data, "MaxStamina"));
		TextEffect e_text_effect = (TextEffect)(HpText.gameObject.GetComponent("TextEffect"));
		HpText.text = (Hp).ToString();
		e_text_effect.rebuild_text();
		e_text_effect = (TextEffect)(HealthText.gameObject.GetComponent("TextEffect"));
		HealthText.text = (Health).ToString();
		e_text_effect.rebuild_text();
		e_text_effect = (TextEffect)(StaminaText.gameObject.GetComponent("TextEffect"));
		// Only stamina shows its maximum, as current/max such as "40/100"; HP and health show the
		// current value alone.
		StaminaText.text = (Stamina).ToString() + "/" + (MaxStamina).ToString();
		e_text_effect.rebuild_text();
		// These five fields go through ToString, so each must be present in the payload.
		PowerText.text = (((object)Reflect.field(e_data, "Power"))).ToString();
		LevelText.text = (((object)Reflect.field(e_data, "Level"))).ToString();
		GoldText.text = (((object)Reflect.field(e_data, "Gold"))).ToString();
		MoneyText.text = (((object)Reflect.field(e_data, "Money"))).ToString();
		ExploitText.text = (((object)Reflect.field(e_data, "Exploit"))).ToString();
		// Circles are hidden first and then shown again only for stats that are exactly zero, so a
		// stat that has recovered since the last message loses its circle.
		red_circle_init();
		red_circle_set_state(Hp, Health, Stamina);
		Battle_Array_Set_Hero_Page.set_progress_bar(t.HpBmp, Hp, MaxHp, t.HpBmpOrginScale.x, t.HpBmpOrginSpriteX);
		Battle_Array_Set_Hero_Page.set_progress_bar(t.HealthBmp, Health, MaxHealth, t.HealthBmpOrginScale.x, t.HealthBmpOrginSpriteX);
		Battle_Array_Set_Hero_Page.set_progress_bar(t.StaminaBmp, Stamina, MaxStamina, t.StaminaBmpOrginScale.x, t.StaminaBmpOrginSpriteX);
		The_2D_Tile_Sprite_MeshUV e_2d_head_tile = (The_2D_Tile_Sprite_MeshUV)(HeadBmp.GetComponent("The_2D_Tile_Sprite_MeshUV"));
		Vector2 e_2D_head_pos = t.set_hero_head_bmp_by_sex(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_data, "HeroSex")));
		e_2d_head_tile.SpriteX = ((float)(e_2D_head_pos.x));
		e_2d_head_tile.SpriteY = ((float)(e_2D_head_pos.y));
		e_2d_head_tile.set_mesh_uv();
		e_2d_head_tile = (The_2D_Tile_Sprite_MeshUV)(t.TypeBmp.GetComponent("The_2D_Tile_Sprite_MeshUV"));
		int e_Pro_num = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_data, "Type"));
		get_hero_type_position(e_Pro_num, t.TypeBmp, t.TypeText.gameObject);
		// The VIP level is shown as plain text here, not through the base class's vip_set_value
		// sprite.
		top_info_vip_set_value(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_data, "VIP_Level")));
		// Posted last, built from the texts just written, as one pipe-joined string such as
		// "1200|35|800".
		send_right_up_refresh_info(GoldText.text, MoneyText.text, ExploitText.text);
	}
	private void top_info_vip_set_value(int VipLevel)
	{
		VipText.text = (VipLevel).ToString();
	}
	private Vector2 set_hero_head_bmp_by_sex(int HeroSex)
	{
		return Top_Info_Main_Role.HeroSexMvPos[HeroSex];
	}
	/// <summary>
	/// These return the displayed text, not a number, so callers must parse it themselves.
	/// </summary>
	public static string get_player_money()
	{
		return ((TextMesh)(Top_Info_Main_Role.HeroNowInfo.MoneyText)).text;
	}
	public static string get_player_gold()
	{
		return ((TextMesh)(Top_Info_Main_Role.HeroNowInfo.GoldText)).text;
	}
	public static string get_player_exploit()
	{
		return ((TextMesh)(Top_Info_Main_Role.HeroNowInfo.ExploitText)).text;
	}
	public static string get_player_level()
	{
		return ((TextMesh)(Top_Info_Main_Role.HeroNowInfo.LevelText)).text;
	}
	public virtual void send_right_up_refresh_info(string _gold, string _money, string _exploit)
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "all_info_right_up_refresh", _gold + "|" + _money + "|" + _exploit);
	}
	public virtual void Main()
	{
	}
}
