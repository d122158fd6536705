/*
 * Drives one chapter tile in a hero-gathering list. It places the tile, fills its title and
 * collection text, sets the hero-head sprite UV, and shows a perfect background when the loyalty
 * flags mark the chapter. Each tile observes "gather_hero_chapter_button_clicked" on the shared
 * Msger, and every tile receives the chapter number that one tile posts on release. A tile opens
 * its text panel only when that number equals its own chapter, and otherwise collapses it. Start
 * must run before any clicks arrive, and Set_chapter_data must run before on_release, which reads
 * SlipBack.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class M_GatherChapter : MonoBehaviour
{
	public V_GatherChapter Viewer;

	public NotificationCenter Msger;

	public Transform ChapterBtn;

	private Slip SlipBack;

	private TextMesh title_t;

	private TextMesh collect_t;

	private string CollectTextStr;

	private int MyChapter;

	private object PerfectLoyaltyInfo;

	/// <summary>
	/// Release toggle for this tile. True means the next release opens this chapter.
	/// chaper_btn_statu sets it back to true whenever another selection arrives.
	/// </summary>
	private bool IsSameClick;

	public virtual void Start()
	{
		M_GatherChapter mGatherChapter = this;
		mGatherChapter.init();
	}

	private void init()
	{
		this.Viewer.HashMap["Btn"].Button.AddObserver((object)this, "on_release");
		this.ChapterBtn = this.Viewer.HashMap["Btn"].GameObj.transform;
		this.Msger.AddObserver((object)this, "gather_hero_chapter_button_clicked");
	}

	/// <summary>
	/// _perfect is indexed by chapter number, and _hero_point must carry X and Y fields that unbox
	/// as floats. The call ends by applying _curChapter, so the tile starts opened or closed.
	/// </summary>
	public virtual void Set_chapter_data(int _chapter, Vector3 _point, Transform slip_back, string _str, string _colectTxt, int _curChapter, object _perfect, object _hero_point)
	{
		M_GatherChapter mGatherChapter = this;
		this.MyChapter = _chapter;
		this.SlipBack = (Slip)((Component)slip_back).GetComponent(typeof(Slip));
		this.PerfectLoyaltyInfo = _perfect;
		((Component)this.Viewer).transform.position = _point;
		this.title_t = this.Viewer.HashMap["TitleTxt"].text;
		this.collect_t = this.Viewer.HashMap["CollectTxt"].text;
		this.title_t.text = _str;
		this.collect_t.text = this.CollectTextStr = _colectTxt;
		mGatherChapter.setMesh_UV(((Component)this.Viewer.GatherHero_HeroHead).transform, _hero_point);
		object perfectLoyaltyInfo = this.PerfectLoyaltyInfo;
		// The loyalty info is stored as object, so it is coerced to an Array before it is indexed
		// by chapter.
		if (!(perfectLoyaltyInfo is UnityScript.Lang.Array))
		{
			perfectLoyaltyInfo = RuntimeServices.Coerce(perfectLoyaltyInfo, typeof(UnityScript.Lang.Array));
		}
		if (RuntimeServices.ToBool(HxArray.getChildByIndex((UnityScript.Lang.Array)perfectLoyaltyInfo, _chapter)))
		{
			((Component)this.Viewer.GatherHero_Pages_Bg_Gather).renderer.enabled = true;
			Vector3 perfectPos = this.Viewer.GatherHero_Pages_Text_Con.localPosition;
			// A y of -1000 moves the text container out of view. That is how the panel is hidden
			// throughout.
			perfectPos.y = -1000;
			this.Viewer.GatherHero_Pages_Text_Con.localPosition = perfectPos;
		}
		mGatherChapter.chaper_btn_statu(_curChapter);
	}

	public virtual void Set_collect_txt(string txt)
	{
		this.collect_t.text = txt;
	}

	public virtual void set_position(Vector3 _point)
	{
		((Component)this.Viewer).transform.localPosition = _point;
	}

	public virtual Vector3 get_localPosition()
	{
		return ((Component)this.Viewer).transform.localPosition;
	}

	private void gather_hero_chapter_button_clicked(Notification e)
	{
		M_GatherChapter mGatherChapter = this;
		mGatherChapter.chaper_btn_statu(RuntimeServices.UnboxInt32(e.data));
	}

	private void chaper_btn_statu(object selected_chapter)
	{
		// A posted -1 matches no tile with a non-negative chapter, so every such tile takes the
		// closing branch.
		if (RuntimeServices.EqualityOperator(selected_chapter, this.MyChapter))
		{
			((Component)this.Viewer.GatherHero_Pages_Arrow90).renderer.enabled = true;
			((Component)this.Viewer.GatherHero_Pages_Arrow1).renderer.enabled = false;
			Vector3 openPos = this.Viewer.GatherHero_Pages_Text_Con.localPosition;
			openPos.y = 0;
			this.Viewer.GatherHero_Pages_Text_Con.localPosition = openPos;
			object perfectLoyaltyInfo = this.PerfectLoyaltyInfo;
			if (!(perfectLoyaltyInfo is UnityScript.Lang.Array))
			{
				perfectLoyaltyInfo = RuntimeServices.Coerce(perfectLoyaltyInfo, typeof(UnityScript.Lang.Array));
			}
			// A perfect chapter pushes the text back out of view right after opening and shows the
			// gathered background instead.
			if (RuntimeServices.ToBool(HxArray.getChildByIndex((UnityScript.Lang.Array)perfectLoyaltyInfo, RuntimeServices.UnboxInt32(selected_chapter))))
			{
				((Component)this.Viewer.GatherHero_Pages_Bg_Gather).renderer.enabled = true;
				Vector3 perfectPos = this.Viewer.GatherHero_Pages_Text_Con.localPosition;
				perfectPos.y = -1000;
				this.Viewer.GatherHero_Pages_Text_Con.localPosition = perfectPos;
			}
		}
		else
		{
			Vector3 closedPos = this.Viewer.GatherHero_Pages_Text_Con.localPosition;
			closedPos.y = -1000;
			this.Viewer.GatherHero_Pages_Text_Con.localPosition = closedPos;
			((Component)this.Viewer.GatherHero_Pages_Arrow90).renderer.enabled = false;
			((Component)this.Viewer.GatherHero_Pages_Arrow1).renderer.enabled = true;
			// Resets the toggle so that the next release on this tile opens it again.
			this.IsSameClick = true;
		}
	}

	private void setMesh_UV(Transform obj, object HeadPoint)
	{
		The_2D_Tile_Sprite_MeshUV componentOfType = (The_2D_Tile_Sprite_MeshUV)((Component)obj).GetComponent("The_2D_Tile_Sprite_MeshUV");
		// Both coordinates are set before set_mesh_uv applies them to the mesh.
		componentOfType.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(HeadPoint, "X"));
		componentOfType.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(HeadPoint, "Y"));
		componentOfType.set_mesh_uv();
	}

	private void on_release(Notification e)
	{
		HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CLOSE_PANEL, HxGuideCondition.PARAMS_BACK);
		// The release is ignored unless the Slip's back-click check allows it.
		if (this.SlipBack.is_btn_on_back_can_click())
		{
			if (this.IsSameClick)
			{
				this.IsSameClick = false;
				this.send_chapterNum(this.MyChapter);
				// Example: releasing tile 3 with the toggle true posts 3, which opens tile 3 and
				// closes and resets all other tiles. A second release on tile 3 posts -1 and hides
				// the list.
				this.Msger.PostNotification(this, "gather_hero_chapter_button_clicked", this.MyChapter);
			}
			else
			{
				this.IsSameClick = true;
				this.Msger.PostNotification(this, "gather_hero_chapter_button_clicked", -1);
				this.Msger.PostNotification(this, "on_GatherHero_List_Hide", null);
			}
		}
	}

	public virtual void send_chapterNum(int _ChapterNum)
	{
		// Builds a dynamic click-event record and posts it as "main_on_event" on the default
		// center, not on Msger.
		haxe.lang.DynamicObject tbObj = new haxe.lang.DynamicObject();
		Reflect.setField(tbObj, "EventType", "click");
		Reflect.setField(tbObj, "EventNode", "GatherHero");
		Reflect.setField(tbObj, "EventFrom", "UIGatherHero");
		Reflect.setField(tbObj, "EventThingsName", "ChapterNum");
		Reflect.setField(tbObj, "EventParam", _ChapterNum);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", tbObj);
	}
}
