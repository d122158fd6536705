/*
 * Builds and lays out the vertical list of chapter headers. The first showChapterPages call
 * creates MaxChapterNum + 1 headers spaced HeroDisY apart from SlipStartPos. It wires each
 * header's button and records each start position and the total length; later calls only restore
 * those positions. When a chapter opens, gather_info_list_set_Chapter_position pushes later
 * headers down by the hero list height and resizes the Slip scroller and scroll bar. The null
 * notification undoes this. getChapterNum fills MaxChapterNum and CollectText from GatherHero
 * before showing.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class GatherHero_Chapter : MonoBehaviour
{
	public int MaxChapterNum;

	public string CollectText;

	public Transform GatherHeroTrans;

	public GameObject ChapterObj;

	public GameObject SlipStartPos;

	public GameObject SlipBar;

	public UnityEngine.Material[] TextMaterial = new UnityEngine.Material[2];

	public GameObject Slipback;

	/// <summary>
	/// This is the world-space step between headers, and page_len grows by it once per header. For
	/// example, 8 headers give a page_len of 5.6.
	/// </summary>
	private float HeroDisY = 0.7f;

	private bool ChapterhasInit;

	private GatherHero gatherHero;

	/// <summary>
	/// Set on the first showChapterPages call, so the headers are created only once per instance.
	/// </summary>
	private bool hasCreated;

	private Slip _slip;

	private float page_len;

	/// <summary>
	/// AllChapter and point_init_arr are filled together, so index i in one matches index i in the
	/// other. reset_position depends on this.
	/// </summary>
	private ArrayList AllChapter = new ArrayList();

	private ArrayList point_init_arr = new ArrayList();

	private GameObject select_obj;

	private float select_obj_mesh_size;

	public virtual void Awake()
	{
		gatherHero = (GatherHero)((UnityEngine.Component)GatherHeroTrans).GetComponent("GatherHero");
		NotificationCenter.DefaultCenter().AddObserver(this, "gather_info_list_set_Chapter_position_null");
		NotificationCenter.DefaultCenter().AddObserver(this, "gather_info_list_set_Chapter_position");
		_slip = (Slip)(Slipback.GetComponent(typeof(Slip)));
	}

	private void gather_info_list_set_Chapter_position_null(Notification e)
	{
		GatherHero_Chapter gatherHero_Chapter = this;
		gatherHero_Chapter.reset_position();
	}

	public virtual void gather_info_list_set_Chapter_position(Notification e)
	{
		GatherHero_Scroll_Bar gatherHero_Scroll_Bar = (GatherHero_Scroll_Bar)(SlipBar.GetComponent("GatherHero_Scroll_Bar"));
		// The payload must carry ChapterNum as an int and HeroListWidth as a float.
		int chapterNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e.data, "ChapterNum"));
		float heroListWidth = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(e.data, "HeroListWidth"));
		for (int i = 0; i < AllChapter.Count; i++)
		{
			// Only headers after the opened one move down by HeroListWidth in local y. For
			// example, ChapterNum 2 with width 1.5 shifts headers 3 onward by 1.5.
			if ((i > chapterNum))
			{
				GameObject chapter = AllChapter[i] as GameObject;
				float y = chapter.transform.localPosition.y + heroListWidth;
				UnityEngine.Vector3 localPosition = chapter.transform.localPosition;
				localPosition.y = y;
				chapter.transform.localPosition = localPosition;
			}
			if ((i == chapterNum))
			{
				// Element 0 is the new content length and element 1 is the span between the Slip
				// edge objects. Element 2 is the constant 1. The same array goes to the scroll
				// bar.
				object[] scrollParams = new object[3]
				{
					page_len + heroListWidth,
					UnityEngine.Mathf.Abs(_slip.StartEdgePosObj.transform.position.y - _slip.EndEdgePosObj.transform.position.y),
					1
				};
				select_obj = AllChapter[i] as GameObject;
				Transform pagesBtn = select_obj.transform.FindChild("GatherHero_Pages").FindChild("GatherHero_Pages_Btn");
				select_obj_mesh_size = ((UnityEngine.Component)pagesBtn).renderer.bounds.size.y;
				// The boxed width is compared with false through the Boo runtime. Otherwise the
				// end edge moves to the content length, and the shown size adds the span minus
				// 0.68.
				if ((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "HeroListWidth"), false)))
				{
					_slip.set_obj_in_slipback_show(select_obj, select_obj_mesh_size);
				}
				else
				{
					_slip.set_end_edge_pos_dis(new UnityEngine.Vector3(0, Boo.Lang.Runtime.RuntimeServices.UnboxSingle(scrollParams[0]), 0));
					float slipLength = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(scrollParams[1]);
					_slip.set_obj_in_slipback_show(select_obj, select_obj_mesh_size + slipLength - 0.68f);
				}
				gatherHero_Scroll_Bar.scroll_bar_init(scrollParams);
			}
		}
	}

	public virtual void getChapterNum(int _chapterNum)
	{
		MaxChapterNum = gatherHero.get_max_chapter_num();
		CollectText = gatherHero.get_collectStr();
		changeChapterShowStates(_chapterNum);
	}

	public virtual void changeChapterShowStates(int _chapterNum)
	{
		// A chapter number of -1 skips the build or reset and skips the Chapter_Done notification.
		if ((_chapterNum == -1))
		{
			return;
		}
		showChapterPages(_chapterNum);
	}

	public virtual void showChapterPages(int _chapterNum)
	{
		GatherHero_Chapter gatherHero_Chapter = this;
		if ((!hasCreated))
		{
			hasCreated = true;
			UnityEngine.Vector3 position = SlipStartPos.transform.position;
			page_len = 0;
			// The bound is inclusive, so MaxChapterNum 5 creates headers 0 through 5, six in all.
			for (int i = 0; i <= MaxChapterNum; i++)
			{
				GameObject chapter = (GameObject)UnityEngine.Object.Instantiate(ChapterObj, position, UnityEngine.Quaternion.identity);
				((chapter.GetComponentInChildren(typeof(GatherHero_Button_Chapter))) as GatherHero_Button_Chapter).set_slip_back(Slipback);
				// Changing the parent after instantiation keeps the world position taken from
				// SlipStartPos plus the accumulated offset.
				chapter.transform.parent = this.transform;
				((UnityEngine.Object)chapter).name = "Chapter_Number_Title" + i;
				((chapter.GetComponentInChildren(typeof(GatherHero_Button_Chapter))) as GatherHero_Button_Chapter).set_my_chapter(i);
				Transform chapterText = chapter.transform.FindChild("GatherHero_Pages").FindChild("GatherHero_Pages_Chapter_Text");
				Transform pagesBtn = chapter.transform.FindChild("GatherHero_Pages").FindChild("GatherHero_Pages_Btn");
				Transform heroHead = chapter.transform.FindChild("GatherHero_Pages").FindChild("GatherHero_HeroHead");
				((chapterText.GetComponent(typeof(UnityEngine.TextMesh))) as UnityEngine.TextMesh).text = (("第" + (i + 1)) + "章");
				object perfect = Boo.Lang.Runtime.RuntimeServices.Coerce(gatherHero.get_Perfec(), typeof(Array));
				UnityEngine.Vector3 localPosition;
				// A truthy entry at index i in get_Perfec's array shows the completed background
				// and hides the text block.
				if ((Boo.Lang.Runtime.RuntimeServices.ToBool(HxArray.getChildByIndex((Array)perfect, i))))
				{
					((UnityEngine.Component)pagesBtn.FindChild("GatherHero_Pages_Bg_Gather")).renderer.enabled = true;
					localPosition = pagesBtn.FindChild("GatherHero_Pages_Text_Con").localPosition;
					localPosition.y = -1000;
					pagesBtn.FindChild("GatherHero_Pages_Text_Con").localPosition = localPosition;
				}
				object picPoints = Boo.Lang.Runtime.RuntimeServices.Coerce(gatherHero.get_chapter_pic_point(), typeof(Array));
				gatherHero_Chapter.setMesh_UV(heroHead, (object)HxArray.getChildByIndex((Array)picPoints, i));
				// Only the header whose index equals _chapterNum starts expanded, with the collect
				// text and the other arrow shown.
				if ((_chapterNum == i))
				{
					select_obj = chapter;
					select_obj_mesh_size = ((UnityEngine.Component)pagesBtn).renderer.bounds.size.y;
					localPosition = pagesBtn.FindChild("GatherHero_Pages_Text_Con").localPosition;
					localPosition.y = 0;
					pagesBtn.FindChild("GatherHero_Pages_Text_Con").localPosition = localPosition;
					Transform collectText = pagesBtn.FindChild("GatherHero_Pages_Text_Con").FindChild("GatherHero_Pages_Collect_Text");
					((collectText.GetComponent(typeof(UnityEngine.TextMesh))) as UnityEngine.TextMesh).text = CollectText;
					((UnityEngine.Component)pagesBtn.FindChild("GatherHero_Pages_Arrow90")).renderer.enabled = true;
					((UnityEngine.Component)pagesBtn.FindChild("GatherHero_Pages_Arrow1")).renderer.enabled = false;
				}
				else
				{
					localPosition = pagesBtn.FindChild("GatherHero_Pages_Text_Con").localPosition;
					localPosition.y = -1000;
					pagesBtn.FindChild("GatherHero_Pages_Text_Con").localPosition = localPosition;
					((UnityEngine.Component)pagesBtn.FindChild("GatherHero_Pages_Arrow90")).renderer.enabled = false;
					((UnityEngine.Component)pagesBtn.FindChild("GatherHero_Pages_Arrow1")).renderer.enabled = true;
				}
				position.y += HeroDisY;
				AllChapter.Add(chapter);
				// Local positions are recorded after parenting, so reset_position restores exactly
				// these values.
				point_init_arr.Add(chapter.transform.localPosition);
				page_len += HeroDisY;
			}
			gatherHero.set_ChapterWidth(page_len);
		}
		else
		{
			gatherHero_Chapter.reset_position();
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "on_GatherHero_Chapter_Done", gatherHero.get_info_data());
	}

	public virtual object get_Chapter_Perfec()
	{
		return gatherHero.get_Perfec();
	}

	private void reset_position()
	{
		for (int i = 0; i < AllChapter.Count; i++)
		{
			GameObject chapter = AllChapter[i] as GameObject;
			chapter.transform.localPosition = (UnityEngine.Vector3)point_init_arr[i];
		}
	}

	private void setMesh_UV(Transform obj, object HeadPoint)
	{
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)((obj.GetComponent("The_2D_Tile_Sprite_MeshUV")));
		// HeadPoint must expose X and Y fields that unbox as floats. set_mesh_uv then applies them
		// as the sprite coordinates.
		the_2D_Tile_Sprite_MeshUV.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(HeadPoint, "X"));
		the_2D_Tile_Sprite_MeshUV.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(HeadPoint, "Y"));
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
	}

	public virtual void Main()
	{
	}
}
