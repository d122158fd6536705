/*
 * Fills a hero explanation panel when an on_HxGatherHeroExplain notification with EventThingsName
 * "Explain" arrives. It saves the current click layer in old_layer and raises the layer to 3. It
 * then reads the DynamicObject in EventParam and writes its fields into the portrait sprite, the
 * star sprites, the strengthen-level text and a colour-text block. The height of that text becomes
 * the drag range of the child slip board. GatherHero_ShowCloseExplainWin reads old_layer back when
 * the window closes.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using haxe.lang;
[Serializable]
public class GatherHero_ShowHeroExplain : MonoBehaviour
{
	public GameObject HeroBmp;
	public GameObject[] StarNum;
	public GameObject HeroName;
	public GameObject HeroOccupation;
	public GameObject HeroQuality;
	public GameObject HeroSkill;
	public GameObject BuyCost;
	public GameObject LifeQuality;
	public GameObject AttackQuality;
	public GameObject DefenseQuality;
	public GameObject SpeedQuality;
	public GameObject AddAttack;
	public GameObject CurrentAddAttack;
	public GameObject NextStarAddAttack;
	public GameObject BriefIntroduction;
	public Material[] TextMaterials;
	public Transform StrengthNum;
	public Transform ColorFontText;
	private The_2D_Tile_Sprite_MeshUV HeroBmpMeshUV;
	private The_2D_Tile_Sprite_MeshUV StarNumMeshUV;
	private TextMesh HeroNameTextMesh;
	private TextMesh HeroOccupationTextMesh;
	private TextMesh HeroQualityTextMesh;
	private TextMesh HeroSkillTextMesh;
	private TextMesh BuyCostTextMesh;
	private TextMesh LifeQualityTextMesh;
	private TextMesh AttackQualityTextMesh;
	private TextMesh DefenseQualityTextMesh;
	private TextMesh SpeedQualityTextMesh;
	private TextMesh CurrentAddAttackTextMesh;
	private TextMesh NextStarAddAttackTextMesh;
	private TextWarp BriefIntroductionTextMesh;
	/// <summary>
	/// Stays -1 until the first Explain notification, and afterwards holds the click layer to
	/// restore on close.
	/// </summary>
	public int old_layer = -1;
	
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxGatherHeroExplain");
	}
	
	public virtual void on_HxGatherHeroExplain(Notification e)
	{
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"), "Explain"))
		{
			old_layer = ClickLayer.NowClickLayer;
			ClickLayer.NowClickLayer = 3;
			DynamicObject HeroData = new DynamicObject();
			object EventParam = Reflect.field(e.data,"EventParam");
			// The payload must provide HeadPoint (with X and Y), HeroStatus and Info;
			// StrengthenLevel is optional. A payload that is not already a DynamicObject is
			// coerced to one.
			if (EventParam is DynamicObject)
			{
				
			}
			else
			{
				EventParam = RuntimeServices.Coerce(EventParam, typeof(DynamicObject));
			}
			
			HeroData = (DynamicObject)EventParam;
			HeroBmpMeshUV = (The_2D_Tile_Sprite_MeshUV)HeroBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
			HeroBmpMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(HeroData,"HeadPoint"),"X"));
			HeroBmpMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(HeroData,"HeadPoint"),"Y"));
			HeroBmpMeshUV.set_mesh_uv();
			int HeroStatus = RuntimeServices.UnboxInt32(Reflect.field(HeroData,"HeroStatus"));
			
			// Only the first HeroStatus stars get SpriteX 235; the rest keep their prefab sprite.
			// The loop bound caps HeroStatus at the array length. Example: HeroStatus 3 with five
			// stars changes stars 0 to 2.
			int i = 0;
			while (i < UnityScript.Lang.Extensions.get_length(StarNum)){
				if (i < HeroStatus)
				{
					StarNumMeshUV = (The_2D_Tile_Sprite_MeshUV)StarNum[i].GetComponent("The_2D_Tile_Sprite_MeshUV");
					StarNumMeshUV.SpriteX = 235;
					StarNumMeshUV.set_mesh_uv();
				}
				i++;
			}
			
			TextMesh StrengthenLevelTextMesh = (TextMesh)StrengthNum.GetComponentInChildren(typeof(TextMesh));
			// A missing StrengthenLevel leaves the text untouched. A present value is truncated to
			// an int, so 2.7 shows "+2", and a value of 0 or less clears the text.
			if (!RuntimeServices.EqualityOperator(Reflect.field(HeroData,"StrengthenLevel"), null))
			{
				int StrengthenLevel = Std.@int((double)RuntimeServices.UnboxDouble(Reflect.field(HeroData,"StrengthenLevel")));
				if (StrengthenLevel > 0)
				{
					StrengthenLevelTextMesh.text = RuntimeServices.op_Addition("+", StrengthenLevel);
				}
				else
				{
					StrengthenLevelTextMesh.text = string.Empty;
				}
			}
			
			ColorTextMain colorTextMain = (ColorTextMain)ColorFontText.GetComponent("ColorTextMain");
			ColorTextMain colorTextMain2 = colorTextMain;
			object Info = Reflect.field(HeroData,"Info");
			if (Info is string)
			{
				
			}
			else
			{
				Info = RuntimeServices.Coerce(Info, typeof(string));
			}
			
			// FontTotalHeight is read after change_text, so the drag range reflects the newly set
			// text.
			colorTextMain2.change_text((string)Info);
			Vector3 _v3 = new Vector3(0, colorTextMain.FontTotalHeight, 0);
			Set_Drag_nums(_v3);
		}
	}
	
	/// <summary>
	/// Finds the child GatherHero_List_Drag_Back by name and passes the vector to its Slip as the
	/// end-edge distance. If that child is missing, Find returns null and reading .gameObject
	/// throws.
	/// </summary>
	public virtual void Set_Drag_nums(Vector3 _v)
	{
		GameObject tool_back_drag = transform.Find("GatherHero_List_Drag_Back").gameObject;
		Slip slip_back = (Slip)tool_back_drag.GetComponent("Slip");
		slip_back.set_end_edge_pos_dis(_v);
	}
	
	/// <summary>
	/// Maps a quality to TextMaterials indices 0 to 5 in the order Green, Blue, Purple, Orange,
	/// Red, Gold. TextMaterials therefore needs six entries, and an unknown quality returns null.
	/// </summary>
	public virtual Material getMaterials(string _param)
	{
		Material _mat = null;
		string value = _param;
		switch (value)
		{
			case "Green":
				_mat = TextMaterials[0];
				break;
			case "Blue":
				_mat = TextMaterials[1];
				break;
			case "Purple":
				_mat = TextMaterials[2];
				break;
			case "Orange":
				_mat = TextMaterials[3];
				break;
			case "Red":
				_mat = TextMaterials[4];
				break;
			case "Gold":
				_mat = TextMaterials[5];
				break;
		}
		return _mat;
	}
	
	/// <summary>
	/// Uses the same quality-to-label table as GatherHero_Hero_Info_Base.getQualityValue and
	/// returns null for unknown input.
	/// </summary>
	public virtual string getQualityValue(string _param)
	{
		string _str = null;
		string value = _param;
		switch (value)
		{
			case "Green":
				_str = "\x7eff";
				break;
			case "Blue":
				_str = "\x84dd";
				break;
			case "Purple":
				_str = "\x7d2b";
				break;
			case "Orange":
				_str = "\x6a59";
				break;
			case "Red":
				_str = "\x7ea2";
				break;
			case "Gold":
				_str = "\x91d1";
				break;
		}
		return _str;
	}
	
	public virtual void Main()
	{
	}
}
