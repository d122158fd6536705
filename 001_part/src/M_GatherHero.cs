/*
 * Runs a hero-collection panel built from chapters. On Start it registers observers on the global
 * NotificationCenter and on its own Msger, and builds the two title-button controllers and an info
 * widget. An "Init" notification stores the payload and fills the bonus labels. On the first Init
 * it also builds one chapter controller per chapter, stacked upward, and records each chapter's
 * starting local position. Each Init then lays out hero entries under the current chapter in rows,
 * pushes the later chapters down by the list height, and refits the Slip and scroll bar. Hero
 * entry controllers are pooled and parked off-screen rather than destroyed until M_Destroy.
 */
using System;
using UnityEngine;
[System.Serializable]
public class M_GatherHero : MonoBehaviour
{
	public V_GatherHero Viewer;
	public NotificationCenter Msger;
	private GameObject titleBtn1;
	private C_WingBtn C_titleBtn1;
	private GameObject titleBtn2;
	private C_WingBtn C_titleBtn2;
	private C_AllInfoRightUp _CommonInfo_Control;
	private C_GatherInfoExplain _infoExplain;
	private C_GatherSkillExplain _skillExplain;
	/// <summary>
	/// Becomes true once the chapter controllers exist, so later layouts only restore the saved
	/// positions instead of building the chapters again.
	/// </summary>
	private bool hasCreated = false;
	/// <summary>
	/// Total height of the chapter stack, equal to (MaxChapterNum + 1) * ChapterDisY; for example,
	/// MaxChapterNum 4 gives 5 * 0.7 = 3.5.
	/// </summary>
	private float _chapter_page_len = 0;
	private Slip _slip;
	private haxe.lang.DynamicObject info;
	private object PerfectLoyaltyInfo;
	private object PicInfo;
	/// <summary>
	/// C_GatherChapter controllers indexed by chapter number, kept parallel to point_init_arr.
	/// </summary>
	private System.Collections.ArrayList AllChapter = new System.Collections.ArrayList();
	/// <summary>
	/// Each chapter's local position right after it was built; reset_position uses these to undo
	/// the push-down done by a layout.
	/// </summary>
	private System.Collections.ArrayList point_init_arr = new System.Collections.ArrayList();
	private GameObject select_obj;
	private float select_obj_mesh_size;
	private float ChapterDisY = 0.7f;
	private int MaxChapterNum;
	private int NowChaptertNum;
	private string collectStr;
	private UnityEngine.Transform SlipStartPos;
	/// <summary>
	/// Off-screen point where pooled hero entries are parked while they are not in use.
	/// </summary>
	private Vector3 DisAppearPoint = new Vector3(-100000, -1111, 0f);
	/// <summary>
	/// Pool of C_GatherHeroInfo controllers that layouts reuse; NowArrayIndex counts how many are
	/// in use for the current layout.
	/// </summary>
	private System.Collections.ArrayList AllHeroInfo = new System.Collections.ArrayList();
	private int NowArrayIndex;
	private float HeroDisX = 1.1f;
	private float HeroDisY = 1.34f;
	/// <summary>
	/// Kept as a float, so the row test (i + 1) % EachLineHeroNum is computed in floating point.
	/// </summary>
	private float EachLineHeroNum = 6;
	private GameObject HeroStartPoint;
	/// <summary>
	/// While false, gather_info_list_set_Chapter_position runs its first-layout branch, which also
	/// moves the slip's end edge.
	/// </summary>
	private bool hasFirstSet = false;
	private bool HasInit = false;
	private float EachTipDis = 0.8f;
	private int SkillTotalNum;
	private System.Collections.ArrayList SkillArr = new System.Collections.ArrayList();
	private C_GetHeroEffect getHeroEffect;
	public virtual void  Start()
	{
		M_GatherHero self = this;
		self.init();
	}
	private void  init()
	{
		// The Slip and the start point are read here, before any observer below is registered,
		// because a chapter layout needs both.
		this._slip = ((Slip) this.Viewer.SlipBack.GetComponent(typeof(Slip)));
		this.SlipStartPos = this.Viewer.ChapterStarPoint;
		NotificationCenter.DefaultCenter().AddObserver(this, "on_GatherHero_info");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGatherHeroShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSkillExplain_Init");
		this.Msger.AddObserver(this, "on_GatherHero_List_Hide");
		// Posted only after the observers above are in place.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
		((ObjGameObject) this.Viewer.HashMap["CloseBtn"]).Button.AddObserver(this, "on_release");
		((ObjGameObject) this.Viewer.HashMap["CardBtn"]).Button.AddObserver(this, "on_release");
		((ObjGameObject) this.Viewer.HashMap["SkillBtn"]).Button.AddObserver(this, "on_release");
		this.Msger.AddObserver(this, "DestroyGetHeroEffect");
		this._CommonInfo_Control = new C_AllInfoRightUp();
		this._CommonInfo_Control.Build(this.Msger, 5, 5, 2);
		this.titleBtn1 = ((ObjGameObject) this.Viewer.HashMap["CardBtn"]).GameObj;
		this.titleBtn2 = ((ObjGameObject) this.Viewer.HashMap["SkillBtn"]).GameObj;
		// The first entry matches the "btn1" or "btn2" value that on_release later posts with
		// set_Btn_status.
		string[] titleBtnHashObj = new string[]{
			"btn1",
			"0",
			"0",
			"89",
			"221"};
		this.C_titleBtn1 = new C_WingBtn();
		this.C_titleBtn1.Build(this.Msger, this.titleBtn1, ((Transform) this.transform), titleBtnHashObj);
		titleBtnHashObj = new string[]{
			"btn2",
			"0",
			"0",
			"133",
			"177"};
		this.C_titleBtn2 = new C_WingBtn();
		this.C_titleBtn2.Build(this.Msger, this.titleBtn2, ((Transform) this.transform), titleBtnHashObj);
	}
	/// <summary>
	/// "Show" raises the click layer to 1 unless it is already 3. "Hide" resets the layer to 0 and
	/// posts "On_Destory_Control" for "c_gather". Any other name is ignored.
	/// </summary>
	public virtual void  on_HxGatherHeroShowClose(Notification e)
	{
		object EventThingsName = Reflect.field(e.data, "EventThingsName");

		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Show"))
		{
			if (ClickLayer.NowClickLayer != 3)
			{
				ClickLayer.NowClickLayer = 1;
			}
		}
		else
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
			{
				ClickLayer.NowClickLayer = 0;
				NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_gather");
			}
		}
	}
	/// <summary>
	/// Creates the skill explainer on the first "Init" and reuses it afterwards; Set_Data runs on
	/// every Init either way.
	/// </summary>
	private void  on_HxSkillExplain_Init(Notification e)
	{
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			return;
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this._skillExplain, null))
		{
			this._skillExplain = new C_GatherSkillExplain();
			this._skillExplain.Build(this.Msger, this.Viewer.transform);
			this._skillExplain.Set_Data(e);
		}
		else
		{
			this._skillExplain.Set_Data(e);
		}
	}
	/// <summary>
	/// Acts only when a buy effect exists. It destroys the effect, then reports a panel close to
	/// the guide with the current point plus "_3".
	/// </summary>
	public virtual void  DestroyGetHeroEffect(Notification e)
	{
		if (this.getHeroEffect != null)
		{
			this.getHeroEffect.Destroy();
			HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CLOSE_PANEL, HxTollgateManager.instance().getCurrentPoint() + "_3");
		}
	}
	/// <summary>
	/// Dispatches on EventThingsName. "Init", "BuySuccess" and "GatherHeroDetailInfo" do work;
	/// "StarUp", "GatherSuccess" and "StrengthSuccess" match but do nothing; any other name is
	/// ignored.
	/// </summary>
	private void  on_GatherHero_info(Notification e)
	{
		M_GatherHero self = this;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			M_GatherHero owner = this;
			owner.info = (haxe.lang.DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(haxe.lang.DynamicObject));
			this.PerfectLoyaltyInfo = Reflect.field(this.info, "PerfectLoyaltyInfo");
			this.PicInfo = Reflect.field(this.info, "StageHeroPointList");
			// Chapter values are zero-based indexes into AllChapter. A ChapterNum of -1 makes
			// getChapterNum skip the whole layout.
			this.MaxChapterNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(this.info, "MaxChapterNum"));
			this.NowChaptertNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(this.info, "ChapterNum"));
			if (this.NowChaptertNum != 0)
			{
				HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CLOSE_PANEL, HxGuideCondition.PARAMS_BACK);
			}
			// Fills the four bonus labels before any chapter is built.
			self.set_gatherhero_all_add_effect(Reflect.field(this.info, "GatherHeroAdd"));
			float CurrentProgress = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(this.info, "CurrentProgress"));
			float MaxProgress = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(this.info, "MaxProgress"));
			// Text shared by every chapter; for example, progress 12 of 40 gives "12/40".
			this.collectStr = CurrentProgress + "/" + MaxProgress;
			// The field is passed boxed, and getChapterNum unboxes it again.
			this.getChapterNum(this.NowChaptertNum);
		}
		else
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "StarUp"))
			{
			}
			else
			{
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "BuySuccess"))
				{
					this.getHeroEffect = new C_GetHeroEffect();
					this.getHeroEffect.Build(this.Msger);
					this.getHeroEffect.SetHeroData((haxe.lang.DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(haxe.lang.DynamicObject)));
				}
				else
				{
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "GatherSuccess"))
					{
					}
					else
					{
						if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "StrengthSuccess"))
						{
						}
						else
						{
							if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "GatherHeroDetailInfo"))
							{
								// Any previous detail explainer is destroyed first, so only one
								// exists at a time.
								if (this._infoExplain != null)
								{
									this._infoExplain.Destroy();
								}
								this._infoExplain = new C_GatherInfoExplain();
								this._infoExplain.Build();
								this._infoExplain.on_detail_info_come((haxe.lang.DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(haxe.lang.DynamicObject)));
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// The -1 guard reads the NowChaptertNum field, not the argument it was given.
	/// </summary>
	public virtual void  getChapterNum(System.Object _chapterNum)
	{
		M_GatherHero self = this;
		if (this.NowChaptertNum == -1)
		{
			return;
		}
		self.showChapterPages(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(_chapterNum));
	}
	/// <summary>
	/// The first call builds every chapter. Later calls put the chapters back at their recorded
	/// positions. Both paths then lay out the hero list.
	/// </summary>
	private void  showChapterPages(int _chapterNum)
	{
		M_GatherHero self = this;
		if (!this.hasCreated)
		{
			this.hasCreated = true;
			UnityEngine.Vector3 pos = this.SlipStartPos.position;
			this._chapter_page_len = 0;
			C_GatherChapter tempController = null;
			M_GatherChapter TempModel = null;
			string chapterStr;
			// The bound is inclusive, so MaxChapterNum 3 builds four chapters with indexes 0 to 3.
			for (int i = 0; i <= this.MaxChapterNum; i++)
			{
				tempController = new C_GatherChapter();
				tempController.Build(this.Msger, this.Viewer.ChapterContainer);
				TempModel = tempController._model;
				// The label number is one-based, so index 0 shows 第1章.
				chapterStr = "第" + (i + 1) + "章";
				UnityScript.Lang.Array picList = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(this.PicInfo, typeof(UnityScript.Lang.Array));
				// Each chapter gets the picture entry whose index matches its own.
				TempModel.Set_chapter_data(i, pos, this.Viewer.SlipBack, chapterStr, this.collectStr, this.NowChaptertNum, this.PerfectLoyaltyInfo, HxArray.getChildByIndex(picList, i));
				// Each next chapter sits ChapterDisY higher in world y than the previous one.
				pos.y = pos.y + this.ChapterDisY;
				this.AllChapter.Add(tempController);
				// The position is read after Set_chapter_data has placed the chapter, so the saved
				// value is its settled starting point.
				this.point_init_arr.Add(TempModel.get_localPosition());
				this._chapter_page_len += this.ChapterDisY;
			}
		}
		else
		{
			self.reset_position();
		}
		this.on_GatherHero_Chapter_Done();
	}
	/// <summary>
	/// Reads list indexes 3, 1, 2 and 4 into the Hp, At, De and Sp labels; index 0 is not read.
	/// </summary>
	private void  set_gatherhero_all_add_effect(System.Object _arr)
	{
		UnityScript.Lang.Array addList = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(_arr, typeof(UnityScript.Lang.Array));
		this.Viewer.HashMap["Hp"].text.text = "+" + HxArray.getChildByIndex(addList, 3);
		this.Viewer.HashMap["At"].text.text = "+" + HxArray.getChildByIndex(addList, 1);
		this.Viewer.HashMap["De"].text.text = "+" + HxArray.getChildByIndex(addList, 2);
		this.Viewer.HashMap["Sp"].text.text = "+" + HxArray.getChildByIndex(addList, 4);
	}
	/// <summary>
	/// Every chapter after currentNum moves up by width_add in local y; for example, 2.1 plus 1.44
	/// gives 3.54. The current chapter instead refits the Slip and the scroll bar. With width_add
	/// 0, the chapters stay where they are.
	/// </summary>
	private void  gather_info_list_set_Chapter_position(int currentNum, float width_add, bool boo)
	{
		M_GatherHero self = this;
		GatherHero_Scroll_Bar scroll_Bar = ((GatherHero_Scroll_Bar) ((GatherHero_Scroll_Bar) this.Viewer.SlipScrollBar.GetComponent("GatherHero_Scroll_Bar")));
		for (int num_Chapter = 0; num_Chapter < this.AllChapter.Count; num_Chapter++)
		{
			if (num_Chapter > currentNum)
			{
				UnityEngine.GameObject chapter_trans = self.get_chapter_transform(num_Chapter, false);
				float width1 = ((Transform) chapter_trans.transform).localPosition.y + width_add;
				Vector3 tempPos = ((Transform) chapter_trans.transform).localPosition;
				float width;
				tempPos.y = width = width1;
				((Transform) chapter_trans.transform).localPosition = tempPos;
			}
			if (num_Chapter == currentNum)
			{
				object[] tempHashObj = new object[3];
				// Slot 0 is the stack height plus the expansion, and slot 1 is the visible span
				// between the slip's start and end edges. scroll_bar_init receives all three
				// slots.
				tempHashObj[0] = this._chapter_page_len + width_add;
				tempHashObj[1] = UnityEngine.Mathf.Abs(this._slip.StartEdgePosObj.transform.position.y - this._slip.EndEdgePosObj.transform.position.y);
				tempHashObj[2] = 1;
				M_GatherChapter tempModel = (this.AllChapter[num_Chapter] as C_GatherChapter)._model;
				tempModel.Set_collect_txt(this.collectStr);
				UnityEngine.Transform ShowObj = tempModel.Viewer.ChapterBtn;
				this.select_obj_mesh_size = ShowObj.renderer.bounds.size.y;
				// The later-layout branch only scrolls to show the chapter, sized by its button
				// height. The first-layout branch also moves the end edge and adds the span minus
				// 0.68 to the show size.
				if (!boo)
				{
					this._slip.set_obj_in_slipback_show(self.get_chapter_transform(num_Chapter, false), this.select_obj_mesh_size);
				}
				else
				{
					this._slip.set_end_edge_pos_dis(new Vector3(0f, Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempHashObj[0]), 0f));
					float width2 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempHashObj[1]);
					this._slip.set_obj_in_slipback_show(self.get_chapter_transform(num_Chapter, false), this.select_obj_mesh_size + width2 - 0.68f);
				}
				scroll_Bar.scroll_bar_init(tempHashObj);
			}
		}
	}
	/// <summary>
	/// Parks the pooled entries, then places the heroes from the current chapter's start point. x
	/// grows by HeroDisX per entry; after every sixth entry x returns to the start and y grows by
	/// HeroDisY. For example, 8 heroes wrap once after index 5, so HighLine is 1.34.
	/// </summary>
	public virtual void  on_GatherHero_Chapter_Done()
	{
		M_GatherHero self = this;
		System.Object heroInfoArr = Reflect.field(this.info, "HeroInfo");
		UnityScript.Lang.Array heroInfoList = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(heroInfoArr, typeof(UnityScript.Lang.Array));
		float num = HxArray.getLength(heroInfoList);
		self.destoryHeroList();
		// Passing true selects the chapter's Chapter_StartPoint rather than its root transform.
		UnityEngine.Transform Node = self.get_chapter_transform(this.NowChaptertNum, true).transform;
		float HighLine = 0;
		Vector3 tempVector = (((Transform) Node).transform).position;
		int i;
		for (i = 0; i < num; i++)
		{
			M_GatherHero owner = this;
			owner.create_hero_info(tempVector, i, HxArray.getChildByIndex(heroInfoList, i));
			tempVector.x = tempVector.x + this.HeroDisX;
			// A full last row also counts: 12 heroes wrap twice and give a HighLine of 2.68.
			if ((i + 1) % this.EachLineHeroNum == 0)
			{
				tempVector.x = ((Transform) Node).transform.position.x;
				tempVector.y = tempVector.y + this.HeroDisY;
				HighLine += this.HeroDisY;
			}
		}
		float width2;
		// Sets the push-down amount. Chapter 0 uses twice HighLine plus 0.1, chapters 10 to 13
		// always use one row plus 0.1, and other chapters use HighLine plus 0.1 (1.44 for 8
		// heroes).
		if (this.NowChaptertNum == 0)
		{
			width2 = 2 * HighLine + 0.1f;
		}
		else
		{
			if (this.NowChaptertNum == 10 || this.NowChaptertNum == 11 || this.NowChaptertNum == 12 || this.NowChaptertNum == 13)
			{
				width2 = this.HeroDisY + 0.1f;
			}
			else
			{
				width2 = HighLine + 0.1f;
			}
		}
		bool boo;
		if (!this.hasFirstSet)
		{
			boo = true;
		}
		else
		{
			boo = false;
		}
		self.gather_info_list_set_Chapter_position(this.NowChaptertNum, width2, boo);
		// Posted after every entry and chapter has been placed.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "HeroList_Show_Area");
	}
	/// <summary>
	/// Reuses the pooled entry at NowArrayIndex when there is one, repositioning it and parenting
	/// it under the current chapter. Otherwise it builds a new entry and appends it. The index must
	/// be reset by destoryHeroList before each layout so that reuse starts at slot 0.
	/// </summary>
	private void  create_hero_info(Vector3 _pos, int _index, System.Object _info)
	{
		M_GatherHero self = this;
		C_GatherHeroInfo tempHeroInfo = null;
		if (this.NowArrayIndex < this.AllHeroInfo.Count)
		{
			tempHeroInfo = (this.AllHeroInfo[this.NowArrayIndex] as C_GatherHeroInfo);
			tempHeroInfo.SetPoint(_pos);
			tempHeroInfo.Set_infoData(_index, (haxe.lang.DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(_info, typeof(haxe.lang.DynamicObject)), this.Viewer.SlipBack.gameObject, _pos);
			tempHeroInfo.SetVeiwChild(self.get_chapter_transform(this.NowChaptertNum, false).transform);
		}
		else
		{
			tempHeroInfo = new C_GatherHeroInfo();
			tempHeroInfo.Build(this.Msger, self.get_chapter_transform(this.NowChaptertNum, false).transform);
			tempHeroInfo.Set_infoData(_index, (haxe.lang.DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(_info, typeof(haxe.lang.DynamicObject)), this.Viewer.SlipBack.gameObject, _pos);
			this.AllHeroInfo.Add(tempHeroInfo);
		}
		this.NowArrayIndex++;
	}
	/// <summary>
	/// The order matters. Chapters return to their saved positions first, the entries are parked,
	/// and a zero-width pass then refits the Slip and scroll bar to the collapsed list.
	/// </summary>
	private void  on_GatherHero_List_Hide(Notification e)
	{
		M_GatherHero self = this;
		self.reset_position();
		self.destoryHeroList();
		self.gather_info_list_set_Chapter_position(this.NowChaptertNum, 0, false);
	}
	/// <summary>
	/// Entries are moved to DisAppearPoint, not destroyed, and the reuse index returns to 0.
	/// </summary>
	private void  destoryHeroList()
	{
		for (int i = 0; i < this.AllHeroInfo.Count; i++)
		{
			C_GatherHeroInfo tempHeroInfo = (this.AllHeroInfo[i] as C_GatherHeroInfo);
			tempHeroInfo.SetPoint(this.DisAppearPoint);
		}
		this.NowArrayIndex = 0;
	}
	/// <summary>
	/// Depends on point_init_arr holding one saved position per entry in AllChapter, in the same
	/// order.
	/// </summary>
	private void  reset_position()
	{
		M_GatherHero self = this;
		for (int i = 0; i < this.AllChapter.Count; i++)
		{
			UnityEngine.GameObject chapter_trans = self.get_chapter_transform(i, false);
			chapter_trans.transform.localPosition = ((Vector3) this.point_init_arr[i]);
		}
	}
	/// <summary>
	/// Scans AllChapter for the matching index. If no chapter matches, Node stays null and the
	/// final .gameObject throws a NullReferenceException; for example, a chapter number above
	/// MaxChapterNum does this.
	/// </summary>
	private UnityEngine.GameObject get_chapter_transform(int num, bool isPoint)
	{
		Transform Node = null;
		int i;
		for (i = 0; i < this.AllChapter.Count; i++)
		{
			if (i == num)
			{
				M_GatherChapter TempModel = (this.AllChapter[i] as C_GatherChapter)._model;
				if (isPoint)
				{
					Node = TempModel.Viewer.Chapter_StartPoint;
				}
				else
				{

					Node = TempModel.Viewer.transform;
				}
			}
		}
		return Node.gameObject;
	}
	/// <summary>
	/// Destroys the title buttons, the info widget, every chapter and pooled entry, and any
	/// explainers. It then clears the chapter, position and pool lists.
	/// </summary>
	public virtual void  M_Destroy()
	{
		((C_WingBtn) this.C_titleBtn1).Destroy();
		((C_WingBtn) this.C_titleBtn2).Destroy();
		((C_AllInfoRightUp) this._CommonInfo_Control).Destroy();
		int i;
		for (i = 0; i < this.AllChapter.Count; i++)
		{
			C_GatherChapter controller = (this.AllChapter[i] as C_GatherChapter);
			controller.Destroy();
		}
		this.AllChapter.Clear();
		this.point_init_arr.Clear();
		for (i = 0; i < this.AllHeroInfo.Count; i++)
		{
			C_GatherHeroInfo controller = (this.AllHeroInfo[i] as C_GatherHeroInfo);
			controller.Destroy();
		}
		this.AllHeroInfo.Clear();
		if (this._infoExplain != null)
		{
			this._infoExplain.Destroy();
		}
		if (this._skillExplain != null)
		{
			this._skillExplain.Destroy();
		}
	}
	/// <summary>
	/// Shows the detail explainer at offset 0 or moves it to -1000. It does nothing when no
	/// explainer exists.
	/// </summary>
	public virtual void  M_SetPointion(bool b)
	{
		if (this._infoExplain != null)
		{
			if (b)
			{
				this._infoExplain.SetPotion(0);
			}
			else
			{
				this._infoExplain.SetPotion(-1000);
			}
		}
	}
	/// <summary>
	/// Copies X and Y from HeadPoint into the sprite component, then has it rebuild its mesh UVs.
	/// </summary>
	private void  setMesh_UV(UnityEngine.Transform obj, System.Object HeadPoint)
	{
		The_2D_Tile_Sprite_MeshUV titleMesh = ((The_2D_Tile_Sprite_MeshUV) ((The_2D_Tile_Sprite_MeshUV) obj.GetComponent("The_2D_Tile_Sprite_MeshUV")));
		titleMesh.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(HeadPoint, "X"));
		titleMesh.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(HeadPoint, "Y"));
		titleMesh.set_mesh_uv();
	}
	/// <summary>
	/// "Show" sets the colored text from EventParam, plays Windows_Show and sets the click layer to
	/// 2. "Hide" plays Windows_Hide and returns the layer to 1.
	/// </summary>
	public virtual void  on_HxHangUpTipShowClose(Notification e)
	{
		object EventThingsName = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Show"))
		{
			string text = Std.@string(Reflect.field(e.data, "EventParam"));
			ColorTextMain cs_ColorTextMain = ((ColorTextMain) this.Viewer.HashMap["ColorText"].GameObj.GetComponent("ColorTextMain"));
			cs_ColorTextMain.change_text(text);
			this.Viewer.HashMap["Page"].GameObj.animation.Play("Windows_Show");
			ClickLayer.NowClickLayer = 2;
		}
		else
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
			{
				this.Viewer.HashMap["Page"].GameObj.animation.Play("Windows_Hide");
				ClickLayer.NowClickLayer = 1;
			}
		}
	}
	/// <summary>
	/// Branches on the released GameObject's name. Close resets the click layer and asks for the
	/// panel to hide. Title1 selects btn1, shows the hero container and calls Hide(true) on the
	/// skill explainer. Title2 selects btn2, requests UISkillDes, moves the container away and
	/// calls Hide(false).
	/// </summary>
	private void  on_release(Notification e)
	{
		M_GatherHero self = this;
		string _goName = ((UnityEngine.Object)(e.data as GameObject)).name;
		if (_goName == "GatherHero_Button_Close")
		{
			ClickLayer.NowClickLayer = 0;
			self.sendData("Hide", "UIGatherHero");
		}
		else
		{
			if (_goName == "GatherHero_Button_Title1")
			{
				this.Msger.PostNotification(this, "set_Btn_status", "btn1");
				self.isShowContainer(true);
				if (this._skillExplain != null)
				{
					this._skillExplain.Hide(true);
				}
			}
			else
			{
				if (_goName == "GatherHero_Button_Title2")
				{
					this.Msger.PostNotification(this, "set_Btn_status", "btn2");
					self.sendData("Show", "UISkillDes");
					self.isShowContainer(false);
					if (this._skillExplain != null)
					{
						this._skillExplain.Hide(false);
					}
				}
			}
		}
	}
	//通用功能--------------------------
	private void  sendData(string EventThingsName, string EventFrom)
	{
		// Builds the click event for "main_on_event"; EventParam is always null here.
		haxe.lang.DynamicObject tempData = new haxe.lang.DynamicObject();
		Reflect.setField(tempData, "EventType", "click");
		Reflect.setField(tempData, "EventNode", "GatherHero");
		Reflect.setField(tempData, "EventThingsName", EventThingsName);
		Reflect.setField(tempData, "EventParam", null);
		Reflect.setField(tempData, "EventFrom", EventFrom);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", tempData);
	}
	/// <summary>
	/// Hides the container by moving it to (-1000, -1000, -1000) instead of deactivating it, and
	/// shows it by returning it to the local origin.
	/// </summary>
	private void  isShowContainer(bool isShow)
	{
		UnityEngine.Transform Node = ((Transform) this.Viewer.GatherHero_Container).transform;
		if (isShow)
		{
			Node.localPosition = new Vector3(0, 0, 0);
		}
		else
		{
			Node.localPosition = new Vector3(-1000, -1000, -1000);
		}
	}
}
