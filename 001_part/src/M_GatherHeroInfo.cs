/*
 * Fills one hero slot on the gather screen from a dynamic info record and handles that slot's
 * button. Start registers this component with the shared message center and the slot button, and
 * caches the button's sprite. set_info_data stores the hero id, the sample id and the scroll
 * container, moves the view, and then deal_info sets the status markers, stars, portrait, name,
 * grade, count and strength label. When the container allows clicks, releasing the button posts a
 * detail event and broadcasts the hero id. Every slot registered on Msger, this one included, then
 * switches its button sprite to the selected or the unselected cell.
 */
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class M_GatherHeroInfo : UnityEngine.MonoBehaviour
{
	public  V_GatherHeroInfo  Viewer;
	
	public  NotificationCenter  Msger;
	
	/// <summary>
	/// on_release reads this scroll container, so set_info_data must run before the button can be
	/// released.
	/// </summary>
	private Slip SlipBack;
	
	private The_2D_Tile_Sprite_MeshUV GatherHero_muv;
	
	/// <summary>
	/// This is sent as EventParam in the detail event, while HeroId identifies the slot in the
	/// highlight broadcast.
	/// </summary>
	private string SampleId;
	
	private int HeroId;
	

	public virtual  void Start()
	{
		init();
	}

	
	/// <summary>
	/// This must run before any highlight broadcast arrives, because gather_hero_head_map_clicked
	/// uses the cached GatherHero_muv.
	/// </summary>
	private void  init()
	{
		Msger.AddObserver(this, "gather_hero_head_map_clicked");
		Viewer.HashMap["Btn"].Button.AddObserver(this, "on_release");
		GatherHero_muv = ((The_2D_Tile_Sprite_MeshUV)Viewer.HashMap["Btn"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV"));
	}

	
	
	/// <summary>
	/// The viewer is moved to _point before the record is drawn, and _info must carry every field
	/// that deal_info reads.
	/// </summary>
	public virtual void set_info_data(int _id, haxe.lang.DynamicObject _info, UnityEngine.GameObject slip_back, UnityEngine.Vector3 _point)
	{
		HeroId = _id;
		SampleId = ((string)RuntimeServices.Coerce(Reflect.field(_info, "SampleId"), typeof(string)));
		SlipBack = ((Slip)slip_back.GetComponent(typeof(Slip)));
		((UnityEngine.Component)Viewer).transform.position = _point;
		deal_info(_info);
	}

	
	
	
/// <summary>
/// Moves the slot without redrawing its contents.
/// </summary>
public virtual void SetViewPoint(UnityEngine.Vector3 _point)
	{
		((UnityEngine.Component)Viewer).transform.position = _point;
	}

	
	private void  deal_info(object _info)
	{
		// All five status markers are hidden first, so a reused slot keeps no marker from its
		// previous hero.
		UnityEngine.Transform GatherHero_status = Viewer.GatherHero_status;
		UnityEngine.Transform GatherHero_status_Text = Viewer.GatherHero_status_Text;
		((UnityEngine.Component)GatherHero_status).renderer.enabled = false;
		((UnityEngine.Component)GatherHero_status_Text).renderer.enabled = false;
		UnityEngine.Transform GatherHero_status_Buy = Viewer.GatherHero_status_Buy;
		((UnityEngine.Component)GatherHero_status_Buy).renderer.enabled = false;
		UnityEngine.Transform GatherHero_HeadBackShield = Viewer.GatherHero_HeadBackShield;
		UnityEngine.Transform GatherHero_HeadBackShieldLock = Viewer.GatherHero_HeadBackShieldLock;
		((UnityEngine.Component)GatherHero_HeadBackShield).renderer.enabled = false;
		((UnityEngine.Component)GatherHero_HeadBackShieldLock).renderer.enabled = false;
		// IsGather takes precedence over HeroStatus; otherwise -1 shows the buy marker, -2 shows
		// the shield and lock, and any other value shows no marker.
		if (RuntimeServices.ToBool(Reflect.field(_info, "IsGather")))
		{
			((UnityEngine.Component)GatherHero_status).renderer.enabled = true;
			((UnityEngine.Component)GatherHero_status_Text).renderer.enabled = true;
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(_info, "HeroStatus"), (- 1)))
		{
			((UnityEngine.Component)GatherHero_status_Buy).renderer.enabled = true;
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(_info, "HeroStatus"), (- 2)))
		{
			((UnityEngine.Component)GatherHero_HeadBackShield).renderer.enabled = true;
			((UnityEngine.Component)GatherHero_HeadBackShieldLock).renderer.enabled = true;
		}
		UnityEngine.Transform GatherHero_Star1 = Viewer.GatherHero_Star1;
		The_2D_Tile_Sprite_MeshUV GatherHero_Star1_t = ((The_2D_Tile_Sprite_MeshUV)((UnityEngine.Component)GatherHero_Star1).GetComponent("The_2D_Tile_Sprite_MeshUV"));
		UnityEngine.Transform GatherHero_Star2 = Viewer.GatherHero_Star2;
		The_2D_Tile_Sprite_MeshUV GatherHero_Star2_t = ((The_2D_Tile_Sprite_MeshUV)((UnityEngine.Component)GatherHero_Star2).GetComponent("The_2D_Tile_Sprite_MeshUV"));
		UnityEngine.Transform GatherHero_Star3 = Viewer.GatherHero_Star3;
		The_2D_Tile_Sprite_MeshUV GatherHero_Star3_t = ((The_2D_Tile_Sprite_MeshUV)((UnityEngine.Component)GatherHero_Star3).GetComponent("The_2D_Tile_Sprite_MeshUV"));
		// All three stars are reset to cell (297, 0); HeroStatus 1, 2 or 3 then moves that many
		// stars, starting from the first, to X 235. For example, HeroStatus 2 changes only stars 1
		// and 2, and any other value leaves all three reset.
		GatherHero_Star1_t.SpriteX = 297;
		GatherHero_Star1_t.SpriteY = 0;
		GatherHero_Star2_t.SpriteX = 297;
		GatherHero_Star2_t.SpriteY = 0;
		GatherHero_Star3_t.SpriteX = 297;
		GatherHero_Star3_t.SpriteY = 0;
		if (RuntimeServices.EqualityOperator(Reflect.field(_info, "HeroStatus"), 1))
		{
			GatherHero_Star1_t.SpriteX = 235;
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(_info, "HeroStatus"), 2))
		{
			GatherHero_Star1_t.SpriteX = 235;
			GatherHero_Star2_t.SpriteX = 235;
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(_info, "HeroStatus"), 3))
		{
			GatherHero_Star1_t.SpriteX = 235;
			GatherHero_Star2_t.SpriteX = 235;
			GatherHero_Star3_t.SpriteX = 235;
		}
		// The UV refresh is what makes the SpriteX and SpriteY changes visible on the meshes.
		GatherHero_Star1_t.set_mesh_uv();
		GatherHero_Star2_t.set_mesh_uv();
		GatherHero_Star3_t.set_mesh_uv();
		
		UnityEngine.Transform GatherHero_HeroHead = Viewer.GatherHero_HeroHead;
		The_2D_Tile_Sprite_MeshUV GatherHero_HeroHead_t = ((The_2D_Tile_Sprite_MeshUV)((UnityEngine.Component)GatherHero_HeroHead).GetComponent("The_2D_Tile_Sprite_MeshUV"));
		// The portrait cell is taken from the X and Y of the record's nested Coordinate.
		GatherHero_HeroHead_t.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_info, "Coordinate"), "X"));
		GatherHero_HeroHead_t.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_info, "Coordinate"), "Y"));
		GatherHero_HeroHead_t.set_mesh_uv();
		UnityEngine.TextMesh name_text = Viewer.HashMap["Name"].text;
		string Quality = ((string)RuntimeServices.Coerce(Reflect.field(_info, "Quality"), typeof(string)));
		string HeroName = ((string)RuntimeServices.Coerce(Reflect.field(_info, "HeroName"), typeof(string)));
		// The displayed name is coloured according to the hero's Quality string.
		name_text.text = ColorFont.getColorTextByQuality(Quality, HeroName);
		UnityEngine.Transform GatherHero_Hero_Score = Viewer.GatherHero_Hero_Score;
		string Quality2 = ((string)RuntimeServices.Coerce(Reflect.field(_info, "Quality"), typeof(string)));
		UtilTools.get_Materials_Grade(GatherHero_Hero_Score, Quality2);
		UnityEngine.TextMesh count_text = Viewer.HashMap["Count"].text;
		// GesteBuy is shown using its ToString text.
		count_text.text = Reflect.field(_info, "GesteBuy").ToString();
		
		UnityEngine.TextMesh Lab_Strength = Viewer.HashMap["Strength"].text;
		// When StrengthLev is absent, the label keeps whatever text it had before; a value of 5
		// shows "+5", and 0 or below clears the label.
		if (!RuntimeServices.EqualityOperator(Reflect.field(_info, "StrengthLev"), null))
		{
			int StrengthLev = Std.@int(RuntimeServices.UnboxDouble(Reflect.field(_info, "StrengthLev")));
			if (StrengthLev > 0)
			{
				Lab_Strength.text = RuntimeServices.op_Addition("+", StrengthLev);
			}
			else
			{
				Lab_Strength.text = string.Empty;
			}
		}
	}

	
	private void gather_hero_head_map_clicked(Notification e)
	{
		// e.data carries the HeroId of the released slot, so only the matching slot takes cell
		// (198, 43) and every other slot takes (0, 42).
		int id = ((int)e.data);
		if (HeroId == id)
		{
			GatherHero_muv.SpriteX = 198;
			GatherHero_muv.SpriteY = 43;
		}
		else
		{
			GatherHero_muv.SpriteX = 0;
			GatherHero_muv.SpriteY = 42;
		}
		GatherHero_muv.set_mesh_uv();
	}

	
	private void on_release(Notification e)
	{
		// Releases are ignored while the container reports that clicks are not allowed.
		if (SlipBack.is_btn_on_back_can_click())
		{
			haxe.lang.DynamicObject _itemInfo = new haxe.lang.DynamicObject();
			Reflect.setField(_itemInfo, "EventType", "click");
			Reflect.setField(_itemInfo, "EventNode", "GatherHero");
			Reflect.setField(_itemInfo, "EventFrom", "UIGatherHero");
			Reflect.setField(_itemInfo, "EventThingsName", "GatherHeroDetailInfo");
			Reflect.setField(_itemInfo, "EventParam", SampleId);
			// The detail request goes to the default center, while the highlight broadcast goes on
			// Msger so that only slots registered there react.
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _itemInfo);
			Msger.PostNotification(this, "gather_hero_head_map_clicked", HeroId);
		}
	}
}
