/*
 * Builds 100 ranking rows from a template and fills them from a notification payload. Start first
 * runs init, which caches the start point and creates every row through C_RankingItem.Build, then
 * registers for "InitRankingItems" and posts "CreatePerfabDone" on the default center.
 * InitRankingItems reads a header row, finds the button column, and posts one "setItemInfo"
 * notification per row.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class M_RankingCutSet : MonoBehaviour {
	public ViewBase Viewer;
	public NotificationCenter Msger;
	private Transform startPoint;
	private float V_length = (float)7.078125;
	private float H_length = (float)0.2968751;
	private float page_length = (float)3;
	private int page_num = (int)10;
	private int page_has_num = (int)10;

	public M_RankingCutSet()
	{
		V_length = (float)7.078125;
		H_length = (float)0.2968751;
		page_length = (float)3;
		page_num = (int)10;
		page_has_num  = (int)10;
	}

	public virtual void Start()
	{
		// Rows are created here before the listener is registered and "CreatePerfabDone" is
		// posted, so they exist before any data notification.
		M_RankingCutSet self_ = this;
		self_.init();
		AddEventListeners();
	}
	
	public virtual void AddEventListeners()
	{
		Msger.AddObserver(this, "InitRankingItems");
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
	}
	
	private void init()
	{
		M_RankingCutSet self_ = this;
		startPoint = Viewer.HashMap["start_point"].GameObj.transform;
		self_.HxRanking_Create_all_Txt();
	}
	
	private void on_release(Notification e)
	{
		// The payload is expected to be a GameObject whose parent carries a V_Ranking component.
		GameObject selectObj = e.data as GameObject;
		Transform itemObj = selectObj.transform.parent;
		V_Ranking _RankingItem = itemObj.GetComponent<V_Ranking>();
		
		_RankingItem.HashMap["selected"].GameObj.renderer.enabled = true;
	}
	
	private void InitRankingItems(Notification e)
	{
		object itemmsg = e.data;
		object colorArray = Reflect.field(itemmsg, "ColorArray");
		object itemArray = Reflect.field(itemmsg, "RankingArray");
		int itemlength = default(int);
		
		if(!RuntimeServices.EqualityOperator(null, itemArray)) {
			itemlength = HxArray.getLength((Array) RuntimeServices.Coerce(itemArray, typeof(Array)));
		}
		
		// Element 0 of the ranking array is treated as the header row.
		object itemKey = HxArray.getChildByIndex((Array) RuntimeServices.Coerce(itemArray, typeof(Array)), 0);
		int key_v = -1;
		// Columns 0 to 4 of the header are checked for either label, and key_v keeps the 1-based
		// number of the last match, or -1 if neither appears.
		for(int k = 1;k < 6; k++) {
			if(!RuntimeServices.EqualityOperator(HxArray.getChildByIndex((Array) RuntimeServices.Coerce(itemKey, typeof(Array)), k - 1), "主角名称")) {
				if(!RuntimeServices.EqualityOperator(HxArray.getChildByIndex((Array) RuntimeServices.Coerce(itemKey, typeof(Array)), k - 1), "盟主")) {
					continue;
				}
			}
			key_v = k;
		}
		
		haxe.lang.DynamicObject item = null;
		// Indexes 1 to 100 skip the header, so status (index - 1) lines up with the row number q2
		// given to Build.
		for(int index = 1; index < 101; index++) {
			item = new haxe.lang.DynamicObject();
			
			Reflect.setField(item, "status", index - 1);
			Reflect.setField(item, "itemInfo", HxArray.getChildByIndex((Array) RuntimeServices.Coerce(itemArray, typeof(Array)), index));
			Reflect.setField(item, "colorInfo", HxArray.getChildByIndex((Array) RuntimeServices.Coerce(colorArray, typeof(Array)), index));
			Reflect.setField(item, "button_v", key_v);
			
			// itemlength counts the header, so with a length of 4 only rows 1 to 3 get flag true.
			if(index < itemlength)
				Reflect.setField(item, "flag", true);
			else
				Reflect.setField(item, "flag", false);
			Msger.PostNotification(this, "setItemInfo", item);
		}
	}
	
	private void on_button_click(Notification e)
	{
	}
	
	private void HxRanking_Create_all_Txt()
	{
		for(int q2 = 0; q2 < 100; q2++) {
			Vector3 pos = default(Vector3);
			pos.x = startPoint.transform.position.x;
			// Integer division picks the page: for q2 = 23, 23/10 = 2 pages of 3 units plus 23%10
			// = 3 rows of 0.2968751, an offset of about 6.89.
			pos.y = startPoint.transform.position.y + q2/page_has_num * page_length + q2%page_has_num * H_length;
			pos.z = startPoint.transform.position.z;
			
			Transform HxRanking_Item = (Transform) Instantiate(Viewer.HashMap["ranking_item"].GameObj.transform, pos, Quaternion.identity);
			HxRanking_Item.parent = this.Viewer.transform;
			HxRanking_Item.gameObject.name = "Ranking_message" + q2;
			C_RankingItem itemC = new C_RankingItem();
			itemC.Build(Msger, HxRanking_Item.gameObject, this.transform ,Viewer.HashMap["drag_back"].GameObj, q2);
		}
	}
}
