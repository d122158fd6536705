/*
 * Drives the ranking screen. Start registers listeners and then builds the child controllers: tab
 * cuts, role, search box and top-right info. Tab and button clicks become main_on_event messages
 * through sendMessage. HxRankingAccept replies then update the view: Init highlights the selected
 * tab, shows the player's own rank and the column titles, and forwards the data on Msger as
 * InitRankingItems. Search resets paging, and Show and Hide set the click layer. The panel is
 * hidden and restored by moving its x position between -1100 and 0.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using haxe.lang;

[System.Serializable]
public class M_Ranking : MonoBehaviour
{
	public V_Ranking Viewer = null;
	public NotificationCenter Msger = null;
	/// <summary>
	/// Kept as a field, but only assigned in init; the role controller, by contrast, is built as a
	/// local and not kept.
	/// </summary>
	private C_RankingCutSet c_RankingCutSet = null;
	/// <summary>
	/// Used by Destroy, RankingHide and On_CheckEquip_Destroy, all of which assume that init has
	/// already built it.
	/// </summary>
	private C_AllInfoRightUp c_AllInfoRightUp = null;
	/// <summary>
	/// Search box; on_release reads its content when the search button is pressed.
	/// </summary>
	private C_EditText c_edit = null;
	public M_Ranking() {}
	public virtual  void Awake()
	{
	}
	/// <summary>
	/// Listeners are registered before init builds c_edit and c_AllInfoRightUp, and both steps run
	/// in the same call.
	/// </summary>
	public virtual  void Start()
	{
		this.AddEventListeners();
		this.init();
	}
	/// <summary>
	/// Posts DestroyPeopleDoll on the local Msger first, then tears down the top-right info; it
	/// requires init to have run.
	/// </summary>
	public virtual  void Destroy()
	{
		this.Msger.PostNotification((object) this, "DestroyPeopleDoll", (object) null);
		this.c_AllInfoRightUp.Destroy();
	}
	void  init()
	{
		this.c_RankingCutSet = new C_RankingCutSet();
		// Every HashMap key used here must exist on the viewer.
		this.c_RankingCutSet.Build(this.Msger, this.Viewer.HashMap["rank_cut_set"].GameObj, (UnityEngine.Transform) this.transform);
		C_RankingRole c_RankingRole = new C_RankingRole();
		c_RankingRole.Build(this.Msger, this.Viewer.HashMap["rank_role"].GameObj, (UnityEngine.Transform) this.transform);
		// Sets up the title drag area with 2, 1 and 6; Set_page_num uses the same call on the page
		// drag area.
		this.Viewer.TitleDragBack.init_page_info((int) 2, (int) 1, (float) 6);
		int length = (int) this.Viewer.TitleBtnMove.Length;
		for (int i = 0; i < length; i++)
		{
			// Each title button gets the drag area but cannot drag, so a press on it acts as a
			// tap.
			this.Viewer.TitleBtnMove[i].set_drag_back((GameObject) this.Viewer.TitleDragBack.gameObject);
			this.Viewer.TitleBtnMove[i].BtnCanDrag = (bool) false;
		}
		this.c_edit = new C_EditText();
		this.c_edit.Build(this.Msger, this.Viewer.HashMap["rank_search_name"].GameObj, (UnityEngine.Transform) this.transform);
		this.c_edit.setEnabled(true, (int) 20);
		this.c_AllInfoRightUp = new C_AllInfoRightUp();
		// Built with 4, 1 and 0 and with no parent object, unlike the other controllers.
		this.c_AllInfoRightUp.Build(this.Msger, (int) 4, (int) 1, (int) 0);
	}
	public virtual  void AddEventListeners()
	{
		int length = (int) this.Viewer.TitleBtnMove.Length;
		for (int i = 0; i < length; i++)
		{
			// Every title button reports to on_button_click, which identifies the tab by its
			// object.
			this.Viewer.TitleBtnMove[i].AddObserver((object) this, "on_button_click");
		}
		this.Viewer.HashMap["rank_search_btn"].Button.AddObserver((object) this, "on_release");
		this.Viewer.HashMap["rank_btn_hide"].Button.AddObserver((object) this, "on_release");
		NotificationCenter.DefaultCenter().AddObserver((object) this, "on_HxRankingAccept");
		this.Msger.AddObserver((object) this, "RankingHide");
		NotificationCenter.DefaultCenter().AddObserver((object) this, "On_CheckEquip_Destroy");
	}
	void  On_CheckEquip_Destroy(Notification e)
	{
		// e.data must be a boxed int; only code 12 restores the panel, and other codes are
		// ignored.
		int modeCode = (int) RuntimeServices.UnboxInt32((object) e.data);
		if (12 == modeCode)
		{
			int tox = 0;
			UnityEngine.Vector3 position = this.Viewer.transform.position;
			// Only x changes, back to 0; RankingHide moves it to -1100, and y and z are kept in
			// both cases.
			position.x = tox;
			this.Viewer.transform.position = position;
			this.c_AllInfoRightUp.SetViewerActive((bool) true);
		}
	}
	void  RankingHide(Notification e)
	{
		int x = -1100;
		UnityEngine.Vector3 position = this.Viewer.transform.position;
		position.x = x;
		this.Viewer.transform.position = position;
		this.c_AllInfoRightUp.SetViewerActive((bool) false);
	}
	/// <summary>
	/// Maps a tab object "head_X" to the name X, sent with UIRankingAceept as its source; for
	/// example, head_Pk sends "Pk". An object that matches no tab sends nothing.
	/// </summary>
	void  on_button_click(Notification e)
	{
		if (RuntimeServices.EqualityOperator((object) e.data, (object) this.Viewer.HashMap["head_Gather"].GameObj))
		{
			this.sendMessage((object) null, (string) "UIRankingAceept", (string) "Gather");
		}
		else if (RuntimeServices.EqualityOperator((object) e.data, (object) this.Viewer.HashMap["head_Hero"].GameObj))
		{
			this.sendMessage((object) null, (string) "UIRankingAceept", (string) "Hero");
		}
		else if (RuntimeServices.EqualityOperator((object) e.data, (object) this.Viewer.HashMap["head_Level"].GameObj))
		{
			this.sendMessage((object) null, (string) "UIRankingAceept", (string) "Level");
		}
		else if (RuntimeServices.EqualityOperator((object) e.data, (object) this.Viewer.HashMap["head_Pk"].GameObj))
		{
			this.sendMessage((object) null, (string) "UIRankingAceept", (string) "Pk");
		}
		else if (RuntimeServices.EqualityOperator((object) e.data, (object) this.Viewer.HashMap["head_Press"].GameObj))
		{
			this.sendMessage((object) null, (string) "UIRankingAceept", (string) "Press");
		}
		else if (RuntimeServices.EqualityOperator((object) e.data, (object) this.Viewer.HashMap["head_Putdown"].GameObj))
		{
			this.sendMessage((object) null, (string) "UIRankingAceept", (string) "Putdown");
		}
		else if (RuntimeServices.EqualityOperator((object) e.data, (object) this.Viewer.HashMap["head_Thegang"].GameObj))
		{
			this.sendMessage((object) null, (string) "UIRankingAceept", (string) "Thegang");
		}
		else if (RuntimeServices.EqualityOperator((object) e.data, (object) this.Viewer.HashMap["head_War"].GameObj))
		{
			this.sendMessage((object) null, (string) "UIRankingAceept", (string) "War");
		}
	}
	void  on_release(Notification e)
	{
		if (RuntimeServices.EqualityOperator((object) e.data, (object) this.Viewer.HashMap["rank_btn_hide"].GameObj))
		{
			this.sendMessage((object) null, (string) "UIRankingHide", (string) "Hide");
		}
		else if (RuntimeServices.EqualityOperator((object) e.data, (object) this.Viewer.HashMap["rank_search_btn"].GameObj))
		{
			// The search text travels as EventParam.
			this.sendMessage((object) this.c_edit.GetContent(), (string) "UIRankingSearch", (string) "Search");
		}
	}
	/// <summary>
	/// Builds the common envelope, with type "click" and node "Ranking", and posts it as
	/// main_on_event on the default center.
	/// </summary>
	void  sendMessage(object _eventParam, string _eventFrom, string _thingsName)
	{
		string _eventType = "click";
		string _eventNode = "Ranking";
		DynamicObject message = new DynamicObject();
		Reflect.setField((object) message, "EventType", (object) _eventType);
		Reflect.setField((object) message, "EventNode", (object) _eventNode);
		Reflect.setField((object) message, "EventFrom", (object) _eventFrom);
		Reflect.setField((object) message, "EventThingsName", (object) _thingsName);
		Reflect.setField((object) message, "EventParam", (object) _eventParam);
		NotificationCenter.DefaultCenter().PostNotification((object) this, "main_on_event", (object) message);
	}
	/// <summary>
	/// Resets the page drag to 10 with the given current page, then sends scroll_bar_init with 10
	/// and 1 in the first two slots of a three-slot array.
	/// </summary>
	public virtual  void Set_page_num(int nowNUm)
	{
		this.Viewer.PageDrag.init_page_info((int) 10, (int) nowNUm, (float) 3);
		object[] args = new object[3];
		args[0] = (object) 10;
		args[1] = (object) 1;
		this.Viewer.PageDragBar.SendMessage((string) "scroll_bar_init", (object) args);
	}
	public virtual  void on_HxRankingAccept(Notification e)
	{
		object thingsName = (object) Reflect.field((object) e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, (object) "Init"))
		{
			object eventParam = (object) Reflect.field((object) e.data, "EventParam");
			this.HxRankingAccept_Init((DynamicObject) RuntimeServices.Coerce(eventParam, typeof(DynamicObject)));
			// After the Init data has been applied, the hide camera is shown and the screen shield
			// is opened for the ranking cut area.
			NotificationCenter.DefaultCenter().PostNotification((object) this, "on_ShowHideCamera", (object) true);
			NotificationCenter.DefaultCenter().PostNotification((object) this, "mask_screen_set_all_shield_open", (object) "Ranking_cut_set_Show_Area");
		}
		else if (RuntimeServices.EqualityOperator(thingsName, (object) "Search"))
		{
			// A Search reply carries the page number as a boxed int in EventParam.
			this.Set_page_num((int) RuntimeServices.UnboxInt32((object) Reflect.field((object) e.data, "EventParam")));
		}
		else if (RuntimeServices.EqualityOperator(thingsName, (object) "Show"))
		{
			ClickLayer.NowClickLayer = 1;
		}
		else if (RuntimeServices.EqualityOperator(thingsName, (object) "Hide"))
		{
			// Hiding drops the click layer to 0 and asks for the c_ranking control to be
			// destroyed.
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification((object) this, "On_Destory_Control", (object) "c_ranking");
		}
	}
	/// <summary>
	/// A null payload is ignored. Otherwise, Select picks the highlighted tab, Rank sets the
	/// own-rank line, and the first element of RankingArray supplies five column titles, so it
	/// needs at least five entries.
	/// </summary>
	void  HxRankingAccept_Init(DynamicObject _v)
	{
		if (!RuntimeServices.EqualityOperator((object) _v, (object) null))
		{
			object select = (object) Reflect.field((object) _v, "Select");
			this.HxRankingGet_Head((string) RuntimeServices.Coerce(select, typeof(string)));
			// When Rank is false under RuntimeServices.ToBool, the fixed unranked text is shown
			// instead of a number.
			if (RuntimeServices.ToBool((object) Reflect.field((object) _v, "Rank")))
			{
				this.Viewer.MyPosition.text = ColorFont.getColorText((string) "#29f9f9", "我的名次：" + Reflect.field((object) _v, "Rank"));
			}
			else
			{
				this.Viewer.MyPosition.text = ColorFont.getColorText((string) "#29f9f9", (string) "我的名次：未上榜");
			}
			object arr_0 = (object) Reflect.field((object) _v, "ColorArray");
			object arr_1 = (object) Reflect.field((object) _v, "RankingArray");
			object colorArr = (object) HxArray.getChildByIndex((Array) RuntimeServices.Coerce(arr_1, typeof(Array)), (int) 0);
			for (int i = 0; i < 5; i++)
			{
				object title = (object) HxArray.getChildByIndex((Array) RuntimeServices.Coerce(colorArr, typeof(Array)), (int) i);
				this.Viewer.TitleText[i].text = ColorFont.getColorText((string) "#ffff00", (string) RuntimeServices.Coerce(title, typeof(string)));
			}
			// The full payload goes to the item list on the local Msger.
			this.Msger.PostNotification((object) this, "InitRankingItems", (object) _v);
		}
	}
	/// <summary>
	/// First resets paging to page 1 and all eight tabs to material 0 with green labels, then gives
	/// the selected tab material 1 and a white label. The reset must come first, or a tab
	/// highlighted earlier would stay lit. s_name must match a head_ key.
	/// </summary>
	public virtual  void HxRankingGet_Head(string s_name)
	{
		ViewBase view = (ViewBase) null;
		this.Set_page_num((int) 1);
		view = (ViewBase) this.Viewer.HashMap["head_Gather"].GameObj.GetComponent((string) "ViewBase");
		view.HashMap["btn"].GameObj.GetComponent((System.Type) typeof(MeshRenderer)).renderer.material = this.Viewer.material[0];
		view.HashMap["btn"].text.text = ColorFont.getColorText((string) "#55bf0b", (string) "参悟排行");
		view = (ViewBase) this.Viewer.HashMap["head_Hero"].GameObj.GetComponent((string) "ViewBase");
		view.HashMap["btn"].GameObj.GetComponent((System.Type) typeof(MeshRenderer)).renderer.material = this.Viewer.material[0];
		view.HashMap["btn"].text.text = ColorFont.getColorText((string) "#55bf0b", (string) "伙伴资质");
		view = (ViewBase) this.Viewer.HashMap["head_Level"].GameObj.GetComponent((string) "ViewBase");
		view.HashMap["btn"].GameObj.GetComponent((System.Type) typeof(MeshRenderer)).renderer.material = this.Viewer.material[0];
		view.HashMap["btn"].text.text = ColorFont.getColorText((string) "#55bf0b", (string) "等级排行");
		view = (ViewBase) this.Viewer.HashMap["head_Pk"].GameObj.GetComponent((string) "ViewBase");
		view.HashMap["btn"].GameObj.GetComponent((System.Type) typeof(MeshRenderer)).renderer.material = this.Viewer.material[0];
		view.HashMap["btn"].text.text = ColorFont.getColorText((string) "#55bf0b", (string) "竞技实力");
		view = (ViewBase) this.Viewer.HashMap["head_Press"].GameObj.GetComponent((string) "ViewBase");
		view.HashMap["btn"].GameObj.GetComponent((System.Type) typeof(MeshRenderer)).renderer.material = this.Viewer.material[0];
		view.HashMap["btn"].text.text = ColorFont.getColorText((string) "#55bf0b", (string) "通关进度");
		view = (ViewBase) this.Viewer.HashMap["head_Putdown"].GameObj.GetComponent((string) "ViewBase");
		view.HashMap["btn"].GameObj.GetComponent((System.Type) typeof(MeshRenderer)).renderer.material = this.Viewer.material[0];
		view.HashMap["btn"].text.text = ColorFont.getColorText((string) "#55bf0b", (string) "深海监狱");
		view = (ViewBase) this.Viewer.HashMap["head_Thegang"].GameObj.GetComponent((string) "ViewBase");
		view.HashMap["btn"].GameObj.GetComponent((System.Type) typeof(MeshRenderer)).renderer.material = this.Viewer.material[0];
		view.HashMap["btn"].text.text = ColorFont.getColorText((string) "#55bf0b", (string) "联盟排行");
		view = (ViewBase) this.Viewer.HashMap["head_War"].GameObj.GetComponent((string) "ViewBase");
		view.HashMap["btn"].GameObj.GetComponent((System.Type) typeof(MeshRenderer)).renderer.material = this.Viewer.material[0];
		view.HashMap["btn"].text.text = ColorFont.getColorText((string) "#55bf0b", (string) "阵营混战");
		view = (ViewBase) this.Viewer.HashMap["head_" + s_name].GameObj.GetComponent((string) "ViewBase");
		view.HashMap["btn"].GameObj.GetComponent((System.Type) typeof(MeshRenderer)).renderer.material = this.Viewer.material[1];
		view.HashMap["btn"].text.text = ColorFont.getColorText((string) "#ffffff", (string) this.getName((string) s_name));
	}
	/// <summary>
	/// Maps a tab name to its display label, using the same labels as HxRankingGet_Head; unknown
	/// names return an empty string.
	/// </summary>
	string  getName(string _str)
	{
		string returnStr = string.Empty;
		if (_str == "Gather")
		{
			returnStr = "参悟排行";
		}
		else if (_str == "Hero")
		{
			returnStr = "伙伴资质";
		}
		else if (_str == "Level")
		{
			returnStr = "等级排行";
		}
		else if (_str == "Pk")
		{
			returnStr = "竞技实力";
		}
		else if (_str == "Press")
		{
			returnStr = "通关进度";
		}
		else if (_str == "Putdown")
		{
			returnStr = "深海监狱";
		}
		else if (_str == "Thegang")
		{
			returnStr = "联盟排行";
		}
		else if (_str == "War")
		{
			returnStr = "阵营混战";
		}
		return returnStr;
	}
}
