/*
 * Game_Accept holds the Inspector-assigned materials, transforms and prefabs for the game menu. In
 * Awake it creates its empty runtime lists and starts its parameter record at -1. It then
 * registers this component with the shared NotificationCenter under eight notification names.
 */
#pragma warning disable 1591
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using haxe.lang;
using System;
using System.Collections;

[Serializable]
public class Game_Accept_param  {
	public int Gmenu_type;
	public int Gmenu_id;
	public int Gmenu_insert;
}

[Serializable]
public class Game_Accept : MonoBehaviour {
	public Material[] Menu_material;
	public Transform[] SpecialEffect;
	private UnityScript.Lang.Array Menu_list_V;
	private UnityScript.Lang.Array Menu_list_H;
	private UnityScript.Lang.Array Menu_list_Special;
	private System.Collections.ArrayList Menu_list_FlashMenu;
	private System.Collections.ArrayList FlashObjArray;
	private Vector3 RechargePackageShowPos;
	private Vector3 VIPTableShowPos;
	public Transform[] Transform_parent;
	public Transform[] Transform_start_point;
	public Transform Transform_base;
	public Transform Transform_Base_Parent_Icon;
	public Transform Transform_Base_State_Time;
	public Transform Transform_Base_VIP_Table;
	public Transform Transform_Base_Diamond_Table;
	public Transform[] Flash_Transform;
	/// <summary>
	/// Being static and NonSerialized, this flag is shared by every instance and is not saved with
	/// the scene or prefab.
	/// </summary>
	[NonSerialized]
	public static bool DiamondUnlocked;
	public Transform[] HeroHeadMaps;
	public Transform[] Menus_All;
	public Transform Drug_perfab;
	public Transform Drug_start;
	/// <summary>
	/// Static, so one count is shared across all instances, and it is not serialized.
	/// </summary>
	[NonSerialized]
	private static int Drug_Length;
	private UnityScript.Lang.Array Drug_Arrlist;
	public GameObject SlipBoard_H;
	public GameObject SlipBoard_V;
	public GameObject SpecialLineStartPos;
	private float mene_v = .6f;
	private float mene_h = .5f;
	public Transform[] Gang_Transform;
	public Game_Accept_param Game_Accept_param_my;
	
	public virtual void Awake (){
		// The lists are built here rather than in field initializers, so each Awake starts from
		// empty collections.
		Menu_list_V=new UnityScript.Lang.Array();
		Menu_list_H=new UnityScript.Lang.Array();
		Menu_list_Special=new UnityScript.Lang.Array();
		Drug_Arrlist=new UnityScript.Lang.Array();
		FlashObjArray=new System.Collections.ArrayList();
		Menu_list_FlashMenu=new System.Collections.ArrayList();
		// Awake replaces any Inspector-assigned param object, so serialized values for these three
		// fields are discarded.
		Game_Accept_param_my=new Game_Accept_param();
		Game_Accept_param_my.Gmenu_type=-1;
		Game_Accept_param_my.Gmenu_id=-1;
		Game_Accept_param_my.Gmenu_insert=-1;
		
		// Registration comes after the lists and the param record are set up, so that state
		// already exists when the first notification arrives.
		NotificationCenter.DefaultCenter().AddObserver (this, "on_HxGameMenuAccept");
		NotificationCenter.DefaultCenter().AddObserver (this, "on_HxGameMenuFlash");
		NotificationCenter.DefaultCenter().AddObserver (this, "on_HxBuffDrug");
		NotificationCenter.DefaultCenter().AddObserver (this, "on_HxGangPrestige");
		NotificationCenter.DefaultCenter().AddObserver (this, "on_HxGangAddition");
		NotificationCenter.DefaultCenter().AddObserver (this, "on_HxHxGangMainTips");
		NotificationCenter.DefaultCenter().AddObserver (this, "main_task_scene_get_heros_headmap");
		NotificationCenter.DefaultCenter().AddObserver (this, "main_scene_set_menu_show");
	
	}
	
	public virtual void Main (){
	}
}
#pragma warning restore 1591
