/*
 * Fills a horizontally scrolling list of player entries from a notification and reuses entry
 * objects between fills. Set_infoData reads a thing name and an array from the event: an empty
 * array posts a notice message, and a non-empty one resets the drag area and the scroll bar, then
 * places one entry per element. Entries are kept in SlaversObjArr and never freed between fills;
 * destoryItemList only moves them off screen and rewinds NowArrayIndex, so the next fill reuses
 * them before it creates new ones. M_Destroy is the one place that destroys the entries and
 * empties the pool.
 */
using System.Collections;
using System;
using haxe.lang;
using System.Linq;
using System.Text;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class M_BoatSlaverList : UnityEngine.MonoBehaviour
{
        public V_BoatSlaverList Viewer = null;
	
	public NotificationCenter Msger = null;

	/// <summary>
	/// Horizontal distance between neighbouring entries; it also sets the scroll extent, so 3
	/// entries give a drag width of 4.23 and x positions of 0, 1.41 and 2.82.
	/// </summary>
	private float SlaverItem_padding = 1.41f;

	/// <summary>
	/// Pool of every entry built so far. NowArrayIndex counts how many of them the current fill has
	/// used; slots below it are in use and slots at or above it are parked off screen.
	/// </summary>
	private ArrayList SlaversObjArr = new ArrayList();
	private int NowArrayIndex = 0;

	/// <summary>
	/// Far-away position that parked entries are moved to so they cannot be seen.
	/// </summary>
	private UnityEngine.Vector3 DisAppearPoint = new UnityEngine.Vector3(-100000, -1111 ,-10000);

	public virtual void  Start (  ) 
	{
		this.init();
	}

	private void  init (  ) 
	{
				this.Viewer.HashMap["ListHide"].Button.AddObserver(this, "on_release");
	}

	private void  on_release ( Notification e  ) 
	{
		string name = (e.data as UnityEngine.GameObject).name;
		if ( name == "BoatSlaverList_Hide" )
		{
			StartCoroutine_Auto(this.Msger.AsynPostNotification(this, "btn_HxBlackShopSlaversListHide", null));
		}
	}

	/// <summary>
	/// e.data must carry EventThingsName (expected to be ServantList, SaveList or HelpList) and
	/// EventParam, an array of entry records.
	/// </summary>
	public virtual void  Set_infoData ( Notification e  ) 
	{
		object thingsName = Reflect.field(e.data, "EventThingsName");
		object infoArr = Reflect.field(e.data, "EventParam");
		object infoArrObj = infoArr;
		// EventParam is coerced to an Array when it is not one already, so that its length and
		// children can be read with HxArray.
		if ( !(infoArrObj is Array) ) infoArrObj = (Array)RuntimeServices.Coerce(infoArrObj, typeof(Array));
		int count = HxArray.getLength((Array)infoArrObj);
		// With no entries, a notice line is built from a fixed style prefix and a message chosen
		// by list name; any other name sends the prefix alone. The current entries are left in
		// place.
		if ( count < 1 )
		{
			string infoArr__ = "<s:0.042><c:ffff00>";
			if ( RuntimeServices.EqualityOperator(thingsName, "ServantList") ) infoArr__ = RuntimeServices.op_Addition(infoArr__, new StringBuilder("暂时还没有可俘虏的玩家哦！").ToString());
			else
				if ( RuntimeServices.EqualityOperator(thingsName, "SaveList") ) infoArr__ = RuntimeServices.op_Addition(infoArr__, new StringBuilder("暂时还没有可求救的伙伴哦！").ToString());
				else
					if ( RuntimeServices.EqualityOperator(thingsName, "HelpList") ) infoArr__ = RuntimeServices.op_Addition(infoArr__, new StringBuilder("暂时还没有要解救的伙伴哦！").ToString());
			this.showNoticeMsg(infoArr__);
		}
		else
		{
			// The pool is parked and its index rewound before filling, so entries from the
			// previous fill that are not reused stay off screen.
			ClickLayer.NowClickLayer = 2;
			this.destoryItemList();
			UnityEngine.Vector3 s1 = new UnityEngine.Vector3(SlaverItem_padding * count, 0, 0);
			this.Set_Drag_nums(s1);
			// The scroll bar gets the content width (padding times count), the on-screen distance
			// between the start and end markers, and 0.
			this.Set_Slip_Scroll_Bar( new object[] { SlaverItem_padding * count, UnityEngine.Mathf.Abs(this.Viewer.SlaverItem_End.transform.position.x - this.Viewer.SlaverItem_Start.transform.position.x), 0 }, 0);
			this.Viewer.Tips_text.text = string.Empty;
			for ( int index = 0; index < count; index++ )
			{
				C_BoatSlaverListItem tempObj = null;
				// Pooled entries are reused while there are any left; past that, a new entry is
				// built under List_partent and added to the pool, so the pool only ever grows.
				if ( NowArrayIndex < this.SlaversObjArr.Count )
				{
					tempObj = (this.SlaversObjArr[NowArrayIndex] as C_BoatSlaverListItem);
					object listName = thingsName;
					// The list name is coerced to string before it is passed to each entry.
					if ( !(thingsName is string) ) listName = (string)RuntimeServices.Coerce(listName, typeof(string));
					tempObj.Set_infoData((string)listName, new UnityEngine.Vector3(SlaverItem_padding * index, 0, 0 + 11), HxArray.getChildByIndex((Array)infoArrObj, index));
					NowArrayIndex ++;
				}
				else
				{
					tempObj = new C_BoatSlaverListItem();
					tempObj.Build(this.Msger, this.Viewer.List_partent);
					object listName = thingsName;
					if ( !(thingsName is string) ) listName = (string)RuntimeServices.Coerce(listName, typeof(string));
					tempObj.Set_infoData((string)listName, new UnityEngine.Vector3(SlaverItem_padding * index, 0, 0 + 11), HxArray.getChildByIndex((Array)infoArrObj, index));
					this.SlaversObjArr.Add(tempObj);
					NowArrayIndex ++;
				}
			}
			// Posted only after every entry has been placed.
			NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "BlackShop_Slaver_SlaverList_Page_Show_Area");
		}
	}

	/// <summary>
	/// Parks every pooled entry instead of destroying it; the entries stay in SlaversObjArr so the
	/// next fill can use them again.
	/// </summary>
	private void  destoryItemList (  ) 
	{
		int i = 0;
		for ( ; i < this.SlaversObjArr.Count ; i++ )
		{
			C_BoatSlaverListItem tempObj = (this.SlaversObjArr[i] as C_BoatSlaverListItem);
			   tempObj.SetPoint( DisAppearPoint );
		}
		NowArrayIndex = 0;
	}

	/// <summary>
	/// Destroys each entry and clears the pool, unlike destoryItemList; the next fill then has to
	/// build all of its entries again.
	/// </summary>
	public virtual void  M_Destroy (  ) 
	{
		int i = 0;
		for ( ; i < this.SlaversObjArr.Count ; i++ )
		{
			C_BoatSlaverListItem tempObj = (this.SlaversObjArr[i] as C_BoatSlaverListItem);
			   tempObj.Destroy();
		}
		this.SlaversObjArr.Clear();
	}

	/// <summary>
	/// Sends the text as a Msg event to HxNoticeCommon, in the same five-field record used for
	/// click events.
	/// </summary>
	private void  showNoticeMsg ( string _str  ) 
	{
		haxe.lang.DynamicObject showData = new haxe.lang.DynamicObject();
		Reflect.setField(showData, "EventType", "click");
		Reflect.setField(showData, "EventNode", "Notice_Send");
		Reflect.setField(showData, "EventFrom", "HxNoticeCommon");
		Reflect.setField(showData, "EventThingsName", "Msg");
		Reflect.setField(showData, "EventParam", _str);
		NotificationCenter.DefaultCenter().PostNotification(this, "on_event_out", showData);
	}

	/// <summary>
	/// Resets the page position before the new end distance is set, so a new list starts from its
	/// beginning.
	/// </summary>
	private void  Set_Drag_nums ( UnityEngine.Vector3 _v  ) 
	{
		this.Viewer.SlaverItem_Drag_back_T.reset_page_pos();
		this.Viewer.SlaverItem_Drag_back_T.set_end_edge_pos_dis(_v);
	}

	/// <summary>
	/// Finds the GatherHero_Scroll_Bar component on Page_Drag_Bar and passes it the three-value
	/// array unchanged.
	/// </summary>
	private void  Set_Slip_Scroll_Bar ( object[] _v, int index  ) 
	{
		GatherHero_Scroll_Bar tempobj = (GatherHero_Scroll_Bar)(((UnityEngine.Component)this.Viewer.Page_Drag_Bar).GetComponent(typeof(GatherHero_Scroll_Bar)));
		tempobj.scroll_bar_init(_v);
	}
}
