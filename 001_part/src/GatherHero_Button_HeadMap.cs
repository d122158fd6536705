/*
 * Handles the head image of one hero entry in a scrolling list. A release, when the Slip scroller
 * allows clicks, requests that hero's detail info by SampleId and broadcasts the hero's id. Every
 * listening head image then sets its sprite coordinates: the matching one takes the first pair and
 * is scrolled into view, and the others take the second pair. set_slip_back must run before any
 * release or broadcast, since both paths use SlipBack.
 */
using System;
using haxe.lang;
using UnityEngine;
[Serializable]
public class GatherHero_Button_HeadMap : MonoBehaviour
{
	private The_2D_Tile_Sprite_MeshUV GatherHero_muv;

	private GatherHero_EachHeroInfo GatherHero_EachHeroInfo;

	private Slip SlipBack;

	public virtual void Awake()
	{
		GatherHero_muv = (The_2D_Tile_Sprite_MeshUV)((UnityEngine.Component)this.gameObject.GetComponent("The_2D_Tile_Sprite_MeshUV"));
		// The hero data and id come from the GatherHero_EachHeroInfo on the parent object.
		this.GatherHero_EachHeroInfo = (GatherHero_EachHeroInfo)((UnityEngine.Component)((UnityEngine.Component)transform.parent).GetComponent("GatherHero_EachHeroInfo"));
		NotificationCenter.DefaultCenter().AddObserver(this, "gather_hero_head_map_clicked");
	}

	public virtual void set_slip_back(GameObject slip_back)
	{
		SlipBack = (Slip)((UnityEngine.Component)slip_back.GetComponent(typeof(Slip)));
	}

	public virtual void on_release()
	{
		if ((SlipBack.is_btn_on_back_can_click()))
		{
			DynamicObject heroInfo = new DynamicObject();
			heroInfo = this.GatherHero_EachHeroInfo.HeroInfo;
			DynamicObject eventData = new DynamicObject();
			Reflect.setField(eventData, "EventType", "click");
			Reflect.setField(eventData, "EventNode", "GatherHero");
			Reflect.setField(eventData, "EventFrom", "UIGatherHero");
			Reflect.setField(eventData, "EventThingsName", "GatherHeroDetailInfo");
			Reflect.setField(eventData, "EventParam", Reflect.field(heroInfo, "SampleId"));
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
			NotificationCenter.DefaultCenter().PostNotification(this, "gather_hero_head_map_clicked", (object)this.GatherHero_EachHeroInfo.HeroId);
		}
	}

	public virtual void gather_hero_head_map_clicked(Notification e)
	{
		int heroId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(e.data);
		if ((this.GatherHero_EachHeroInfo.HeroId == heroId))
		{
			// The two SpriteX/SpriteY pairs tell the matching head apart from the others.
			// set_mesh_uv below applies whichever pair was set.
			GatherHero_muv.SpriteX = 198;
			GatherHero_muv.SpriteY = 43;
			// Passes this object's world-space renderer height along with the object.
			SlipBack.set_obj_in_slipback_show(gameObject, ((UnityEngine.Component)transform).renderer.bounds.size.y);
		}
		else
		{
			GatherHero_muv.SpriteX = 0;
			GatherHero_muv.SpriteY = 42;
		}
		GatherHero_muv.set_mesh_uv();
	}

	public virtual void Main()
	{
	}
}
