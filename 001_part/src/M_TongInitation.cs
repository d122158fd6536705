/*
 * A Unity component that runs a paged list view. It listens on the default notification center and
 * on its viewer's controls, and turns button releases into "main_on_event" notifications. It fills
 * a pool of 24 item controllers from list data that arrives under "Init", as three slots of 8:
 * previous, current and next page. Drag notifications change NowPage and LastPage. The direction
 * of the last change then decides how the next "Init" batch is laid out. Start must run before any
 * handler, because it creates the item list.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_TongInitation : MonoBehaviour
{
	public V_TongInitation Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Stays true until the first "Init". That call builds the 24 items; later calls only refill
	/// them.
	/// </summary>
	private bool FirstTimeInit;
	private int TongListNum;
	/// <summary>
	/// Holds the "Items" value of the last "Init" payload. Every read coerces it to Array, so it
	/// must be set before any page or button handler runs.
	/// </summary>
	private object TongListArr;
	private int TotalPage;
	private int LastPage;
	private int NowPage;
	private int StartPage;
	/// <summary>
	/// After the first "Init" this holds 24 item controllers. Indices 0-7, 8-15 and 16-23 are the
	/// previous, current and next page slots. A slot's y position is 0.00973 times its index.
	/// </summary>
	private ArrayList TongsElementArr;
	private C_TongCreateTongPop c_createTongPop;
	public M_TongInitation()
	{
		FirstTimeInit = true;
		LastPage = 1;
		NowPage = 1;
		StartPage = 1;
	}

	public virtual void Start()
	{
		this.init();
		AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "On_HxOn_HxJoinGuildScene");
		NotificationCenter.DefaultCenter().AddObserver(this, "On_HxOn_HxAcceptCreateGuild");
		Msger.PostNotification(this, "CreatePerfabDone", "pageInitation");
		Msger.AddObserver(this, "tongPageAutoFixCameraSet");
		Viewer.PageDrag.AddObserver(this, "on_drag_over_page_change");
		Viewer.HideBtn.AddObserver(this, "on_release");
		Viewer.CreateTongBtn.AddObserver(this, "on_release");
	}

	private void init()
	{
		TongsElementArr = new ArrayList();
	}

	private void on_release(Notification e)
	{
		// Both buttons share this handler, and the sender's game object in e.data tells which one
		// fired. A release from any other object does nothing.
		if (RuntimeServices.EqualityOperator(Viewer.HideBtn.gameObject, e.data))
		{
			this.sendMessage(null, "UIGang", "Hide");
		}
		else
		{
			if (RuntimeServices.EqualityOperator(Viewer.CreateTongBtn.gameObject, e.data))
			{
				ClickLayer.NowClickLayer = 2;
				this.sendMessage(null, "UICreateGang", "Create");
			}
		}
	}

	private void sendMessage(object _eventParam, string _eventFrom, string _thingsName)
	{
		// Every outgoing event is a click on node "Gang". The caller supplies only the source, the
		// action name and an optional parameter, which may be null.
		DynamicObject o = new DynamicObject();
		Reflect.setField(o, "EventType", "click");
		Reflect.setField(o, "EventNode", "Gang");
		Reflect.setField(o, "EventFrom", _eventFrom);
		Reflect.setField(o, "EventThingsName", _thingsName);
		Reflect.setField(o, "EventParam", _eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", o);
	}

	private void On_HxOn_HxAcceptCreateGuild(Notification e)
	{
		// Values other than "Show" and "Hide" fall through and are ignored.
		string thingsName = ((string)(RuntimeServices.Coerce(Reflect.field(e.data, "EventThingsName"), typeof(string))));
		string _sw0_ = thingsName;
		if (_sw0_ == "Show")
		{
			c_createTongPop = (new C_TongCreateTongPop());
			c_createTongPop.Build(Msger);
		}
		else
		{
			if (_sw0_ == "Hide")
			{
				// Relies on an earlier "Show" having set c_createTongPop.
				c_createTongPop.Destroy();
			}
		}
	}

	private void On_HxOn_HxJoinGuildScene(Notification e)
	{
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "Show"))
		{
			ClickLayer.NowClickLayer = 1;
			Viewer.transform.position = new Vector3(0, 0, 0);
			// Msger is also observed for "tongPageAutoFixCameraSet", so posting -1 here runs
			// tongPageAutoFixCameraSet on the four view objects.
			Msger.PostNotification(this, "tongPageAutoFixCameraSet", -1);
		}
		else
		{
			if (RuntimeServices.EqualityOperator(thingsName, "Hide"))
			{
				int eventParam = RuntimeServices.UnboxInt32(Reflect.field(e.data, "EventParam"));
				// An EventParam of 1 turns "Hide" into a no-op. The view stays in place and no
				// destroy notice is posted.
				if (eventParam == 1)
				{
					return;
				}
				Viewer.transform.position = new Vector3(-1000, -1000, 0);
				ClickLayer.NowClickLayer = 0;
				NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_tongPage");
			}
			else
			{
				if (RuntimeServices.EqualityOperator(thingsName, "Init"))
				{
					// The payload must carry Items, ItemsLength, MaxPage and StartPage; see
					// tongInitationInitData.
					tongInitationInitData(((DynamicObject)(RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject)))));
				}
				else
				{
					if (RuntimeServices.EqualityOperator(thingsName, "ChangeBtn"))
					{
						DynamicObject info = ((DynamicObject)(RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject))));
						int rank = RuntimeServices.UnboxInt32(Reflect.field(info, "Rank"));
						bool status = RuntimeServices.UnboxBoolean(Reflect.field(info, "Status"));
						// Forwards the change to the item views and records BtnStatus in the
						// stored list, so that later refills of the slots carry the new state.
						Msger.PostNotification(this, "TongItemBtnChange", info);
						this.onTongListBtnClicked(rank, status);
					}
				}
			}
		}
	}

	private void on_drag_over_page_change(Notification e)
	{
		// e.data is the page number as a string. int.Parse throws if it is not numeric.
		int thisPage = int.Parse(((string)(RuntimeServices.Coerce(e.data, typeof(string)))));
		if (NowPage != thisPage)
		{
			LastPage = NowPage;
			NowPage = thisPage;
			this.setTongListBackPosAfterDrag();
			NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Tong_Initiation_List_set_Show_Area");
			// Data comes in batches of five pages. Moving forward onto page 6, 11, ... requests
			// the batch from NowPage, for example 5→6 asks for 6. Moving back from such a page
			// requests LastPage - 5, for example 6→5 asks for 1. Page 1 never triggers a forward
			// request.
			if (LastPage < NowPage)
			{
				if (NowPage % 5 == 1 && NowPage != 1)
				{
					this.sendMessage(NowPage, "UIGangAskIn", "ChangePage");
				}
			}
			else
			{
				if (LastPage % 5 == 1)
				{
					this.sendMessage(LastPage - 5, "UIGangAskIn", "ChangePage");
				}
			}
		}
		else
		{
			this.setTongListBackPos();
		}
	}

	private void setTongListBackPosAfterDrag()
	{
		C_TongInitationTongItem item = null;
		DynamicObject itemInfo = null;
		// Refills all three slots from the current batch, with indices relative to StartPage.
		// Example: StartPage 1 and NowPage 3 gives indices 16-23 in the current slot, 8-15 in the
		// previous slot and 24-31 in the next slot, each capped at TongListNum.
		this.initTongListArray(8, 8);
		int j = 8;
		for (int i = (NowPage - StartPage) * 8; i >= 0 && i < this.TongListNum && j < 16; i++, j++)
		{
			itemInfo = ((DynamicObject)(RuntimeServices.Coerce(HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(this.TongListArr, typeof(Array)))), i), typeof(DynamicObject))));
			item = (TongsElementArr[j] as C_TongInitationTongItem);
			item.SetItemInfo(itemInfo, Viewer.PageDrag.gameObject);
			item.SetItemPosition((new Vector3(-0.0689371f, 0.00973f * j, 1.0f)));
		}
		this.setTongListBackPos();
		this.initTongListArray(0, 8);
		j = 0;
		// When NowPage equals StartPage the start index is -8. The i >= 0 guard then leaves the
		// previous slot hidden.
		for (int i = (NowPage - StartPage - 1) * 8; i >= 0 && i < this.TongListNum && j < 8; i++, j++)
		{
			itemInfo = ((DynamicObject)(RuntimeServices.Coerce(HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(this.TongListArr, typeof(Array)))), i), typeof(DynamicObject))));
			item = (TongsElementArr[j] as C_TongInitationTongItem);
			item.SetItemInfo(itemInfo, Viewer.PageDrag.gameObject);
			item.SetItemPosition((new Vector3(-0.0689371f, 0.00973f * j, 1.0f)));
		}
		this.initTongListArray(16, 8);
		j = 16;
		for (int i = (NowPage - StartPage + 1) * 8; i >= 0 && i < this.TongListNum && j < 24; i++, j++)
		{
			itemInfo = ((DynamicObject)(RuntimeServices.Coerce(HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(this.TongListArr, typeof(Array)))), i), typeof(DynamicObject))));
			item = (TongsElementArr[j] as C_TongInitationTongItem);
			item.SetItemInfo(itemInfo, Viewer.PageDrag.gameObject);
			item.SetItemPosition((new Vector3(-0.0689371f, 0.00973f * j, 1.0f)));
		}
	}

	private void tongInitationInitData(DynamicObject info)
	{
		this.TongListArr = Reflect.field(info, "Items");
		this.TongListNum = RuntimeServices.UnboxInt32(Reflect.field(info, "ItemsLength"));
		this.TotalPage = RuntimeServices.UnboxInt32(Reflect.field(info, "MaxPage"));
		this.StartPage = RuntimeServices.UnboxInt32(Reflect.field(info, "StartPage"));
		if (FirstTimeInit)
		{
			// Only the first batch sets up the page drag, passing TotalPage and StartPage.
			Viewer.PageDrag.init_page_info(TotalPage, StartPage, 3.114744f);
			this.initCreateListArrayInfo();
			FirstTimeInit = false;
		}
		else
		{
			this.setListArrayInfo();
		}
	}

	private void setListArrayInfo()
	{
		int j = 0;
		C_TongInitationTongItem item = null;
		DynamicObject itemInfo = null;
		// A forward move loads the new batch from index 0 into the current and next slots. A
		// backward move fills slots 15 down to 0 from the end of the batch. Example: with
		// ItemsLength 40, indices 39..32 go to slots 15..8 and indices 31..24 go to slots 7..0.
		if (LastPage < NowPage)
		{
			this.initTongListArray(8, 16);
			j = 8;
			for (int i = 0; i < TongListNum && j < 24; i++, j++)
			{
				itemInfo = ((DynamicObject)(RuntimeServices.Coerce(HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(this.TongListArr, typeof(Array)))), i), typeof(DynamicObject))));
				item = (TongsElementArr[j] as C_TongInitationTongItem);
				item.SetItemInfo(itemInfo, Viewer.PageDrag.gameObject);
				item.SetItemPosition((new Vector3(-0.0689371f, 0.00973f * j, 1.0f)));
			}
		}
		else
		{
			this.initTongListArray(0, 16);
			// Same ordering rule as the forward loop: the batch's later pages land in the higher
			// slots.
			j = 15;
			for (int i = TongListNum - 1; i >= 0 && j >= 0; i--, j--)
			{
				itemInfo = ((DynamicObject)(RuntimeServices.Coerce(HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(this.TongListArr, typeof(Array)))), i), typeof(DynamicObject))));
				item = (TongsElementArr[j] as C_TongInitationTongItem);
				item.SetItemInfo(itemInfo, Viewer.PageDrag.gameObject);
				item.SetItemPosition((new Vector3(-0.0689371f, 0.00973f * j, 1.0f)));
			}
		}
		this.setTongListBackPos();
	}

	private void initCreateListArrayInfo()
	{
		C_TongInitationTongItem item = null;
		// Creates all 24 item views under the drag object. Each item's drag handle is pointed back
		// at that object.
		for (int i = 0; i < 24; i++)
		{
			Transform item_temp = (Transform)UnityEngine.Object.Instantiate(Viewer.TongsElement);
			item_temp.parent = Viewer.PageDrag.transform;
			item = (new C_TongInitationTongItem());
			item.Build(Msger, item_temp.gameObject, this.transform);
			item_temp.GetComponent<V_TongInitationTongItem>().BtnMove.set_drag_back(Viewer.PageDrag.gameObject);
			TongsElementArr.Add(item);
		}
		this.initTongListArray(0, TongsElementArr.Count);
		int i2 = 0;
		DynamicObject itemInfo = null;
		// The first batch fills the current and next slots from index 0, which leaves the previous
		// slot hidden.
		for (int j = 8; i2 < TongListNum && j < 24; i2++, j++)
		{
			itemInfo = ((DynamicObject)(RuntimeServices.Coerce(HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(this.TongListArr, typeof(Array)))), i2), typeof(DynamicObject))));
			item = (TongsElementArr[j] as C_TongInitationTongItem);
			item.SetItemInfo(itemInfo, Viewer.PageDrag.gameObject);
			item.SetItemPosition((new Vector3(-0.0689371f, 0.00973f * j, 1.0f)));
		}
		this.setTongListBackPos();
	}

	/// <summary>
	/// Hides an item by moving it to (-1000,-1000,1). start_pos + _len must not exceed the 24
	/// pooled items.
	/// </summary>
	private void initTongListArray(int start_pos, int _len)
	{
		C_TongInitationTongItem item = null;
		for (int i = start_pos; i < start_pos + _len; i++)
		{
			item = (TongsElementArr[i] as C_TongInitationTongItem);
			item.SetItemPosition((new Vector3(-1000, -1000, 1)));
		}
	}

	private void setTongListBackPos()
	{
		// Stops any tween on the cut object, found by its name, and then snaps the object to
		// BackMidPos, so the two calls cannot conflict.
		Viewer.Tween.StopTweenById(Viewer.TongsElementCut.name);
		Viewer.TongsElementCut.transform.position = Viewer.BackMidPos.position;
	}

	private void onTongListBtnClicked(int _rank, bool _state)
	{
		// Updates every entry with a matching Rank, not only the first. The comparison uses
		// RuntimeServices equality on the boxed value.
		int len = HxArray.getLength(((Array)(RuntimeServices.Coerce(this.TongListArr, typeof(Array)))));
		for (int i = 0; i < len; i++)
		{
			DynamicObject itemInfo = ((DynamicObject)(RuntimeServices.Coerce(HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(this.TongListArr, typeof(Array)))), i), typeof(DynamicObject))));
			if (RuntimeServices.EqualityOperator(Reflect.field(itemInfo, "Rank"), _rank))
			{
				Reflect.setField(itemInfo, "BtnStatus", _state);
			}
		}
	}

	private void tongPageAutoFixCameraSet(Notification e)
	{
		// Only -1 has an effect; any other value is ignored.
		int sw = RuntimeServices.UnboxInt32(e.data);
		if (sw == -1)
		{
			this.set_fix_screen_init(Viewer.Instruction);
			this.set_fix_screen_init(Viewer.Leftbg);
			this.set_fix_screen_init(Viewer.InitationList);
			this.set_fix_screen_init(Viewer.Close_ButtonFix);
		}
	}

	private void set_fix_screen_init(GameObject _trans)
	{
		// Looks the component up by its name string and assumes it is present on the object.
		AutoFixScreen comp = ((AutoFixScreen)(_trans.GetComponent("AutoFixScreen")));
		comp.set_location_autoIsFalse();
	}
}
