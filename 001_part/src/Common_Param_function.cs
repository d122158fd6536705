/*
 * Builds coloured text materials. Each builder makes a new Material from TextShader[type], with 0
 * for the plain methods and 1 for the mask methods, reuses Color_Material_Base's texture and sets
 * "_Color". The colour comes from a name, 0–255 RGB values, a Color, or a hex string via
 * HexColorTools. The class also offers a lazily found instance via the "Common" tag, and forwards
 * "OpenParam" recharge events to Bonjour.SetPayType.
 */
using UnityEngine;
using System;
using haxe.lang;

[System.Serializable]
public class Common_Param_function : MonoBehaviour {
		
	public Material Color_Material_Base;
	public Shader[] TextShader;
	[System.NonSerialized]
	static private Material _material;
	[System.NonSerialized]
	static public Common_Param_function instance;
	
	public Material get_text_color(string _color){
		return _get_text_color(_color , 0);
	}
	
	public Material get_text_color_mask(string _color){
		return _get_text_color(_color , 1);
	}
	
	public Material get_rgb_text_color(float _r , float _g , float _b){
		return get_diy_text_color(_r , _g , _b , 0);
	}
	
	public Material get_rgb_text_color_mask(float _r , float _g , float _b){
		return get_diy_text_color(_r , _g , _b , 1);
	}
	
	public Material get_rgb_text_color2(Color _color){
		return creat_Material(_color , 0);
	}
	
	public Material get_rgb_text_color_mask2(Color _color){
		return creat_Material(_color , 1);
	}
	
	public Material get_rgb_text_color_string(string hex){
		Color _color = HexColorTools.HexToRGB(hex);
		return creat_Material(_color , 0);
	}
	
	
	public Material get_rgb_text_color_string_mask(string hex){
		Color _color = HexColorTools.HexToRGB(hex);
		return creat_Material(_color , 1);
	}
	
	private Material get_diy_text_color(float _r , float _g , float _b , int type){
		return creat_Material(color_change(_r,_g,_b) , type);
	}
	
	/// <summary>
	/// type indexes TextShader, so mask variants need at least two shaders assigned.
	/// </summary>
	private Material creat_Material(Color _color , int type){
		_material = new Material(TextShader[type]);
		_material.mainTexture = Color_Material_Base.mainTexture;
		_material.SetColor("_Color",_color);
		return _material;
	}
	
	private Material _get_text_color(string _color , int type){
		_material = new Material(TextShader[type]);
		_material.mainTexture = Color_Material_Base.mainTexture;
		// Any name not listed falls through to white.
		switch(_color){
		case "Green":
			_material.SetColor("_Color",Color.green);
			break;
		case "Blue":
			_material.SetColor("_Color",color_change(0,200,255));
			break;
		case "Orange":
			_material.SetColor("_Color",color_change(250,100,0));
			break;
		case "Purple":
			_material.SetColor("_Color",color_change(250,0,255));
			break;
		case "Red":
			_material.SetColor("_Color",Color.red);
			break;
		case "Yellow":
			_material.SetColor("_Color",Color.yellow);
			break;
		case "White":
			_material.SetColor("_Color",Color.white);
			break;
		case "Gold":
			_material.SetColor("_Color",(color_change(250,255,0)));
			break;
		case "Gray":
			_material.SetColor("_Color",Color.gray);
			break;
		case "Brown":
			_material.SetColor("_Color",(color_change(204,199,167)));
			break;
		case "Grey":
			_material.SetColor("_Color",Color.grey);
			break;
		case "White_Gold_Text":
			_material.SetColor("_Color",(color_change(242,241,167)));
			break;
		default:
			_material.SetColor("_Color",Color.white);
			break;
		}
		return _material;
	}
	
	/// <summary>
	/// Scales 0–255 channels to Unity's 0–1 range; e.g. Orange (250,100,0) becomes about (0.980,
	/// 0.392, 0).
	/// </summary>
	private Color color_change(float _R , float _G , float _B){
		Color _color = new Color (_R/255 , _G/255 , _B/255);
		return _color;
	}
	
	/// <summary>
	/// Maps a colour name to a one-character label; unknown names get the Green label.
	/// </summary>
	public string get_color_chinese_text(string _color){
		switch(_color){
		case "Green":
			return "绿";
		case "Blue":
			return "蓝";
		case "Orange":
			return "橙";
		case "Purple":
			return "紫";
		case "Red":
			return "红";
		case "Yellow":
			return "黄";
		case "White":
			return "白";
		case "Gold":
			return "金";
		case "Gray":
			return "灰";
		case "Brown":
			return "灰";
		default:
			return "绿";
		}
	}
	
	public void Awake(){
		//创建监听充值类型事件
		NotificationCenter .DefaultCenter().AddObserver(this, "on_HxOpenRechargeType");
	}
	
	/// <summary>
	/// Cached after the first lookup until OnDestroy clears it; needs an object tagged "Common"
	/// carrying this component.
	/// </summary>
	static public Common_Param_function Instance(){
		if(instance == null){
			instance = (Common_Param_function)GameObject.FindWithTag("Common").GetComponent("Common_Param_function");
		}
		
		return instance;
	}
	
	public void OnDestroy() {
		// Clearing the static lets the next Instance() call find the component again after this
		// one is destroyed.
		instance = null;
		Bonjour.MainScenceOver(this);
	}
	
	public void on_HxOpenRechargeType(Notification e){
		DynamicObject _obj = (DynamicObject)e.data;
		// Only events whose EventThingsName is "OpenParam" pass their EventParam on as the pay
		// type.
		if(object.Equals(Reflect.field(_obj,"EventThingsName") , "OpenParam")){
			Bonjour.SetPayType(Reflect.field(_obj,"EventParam"));
		}
	}
}
