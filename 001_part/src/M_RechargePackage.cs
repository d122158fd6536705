/*
 * Drives a recharge-package panel. It registers for init and show/close notifications, fills three
 * package sections from the gift list that arrives with an Init event, and turns button clicks
 * into main_on_event notifications. on_HxRechargePackage_Init sizes the page drag, clears the four
 * record lists and hands each gift to set_first_gift, set_second_gift or set_third_gift according
 * to its Type. Those methods fill the sprites and captions and append records to the lists.
 * on_button_click later reads those lists by position, so a click resolves to data only after an
 * Init has filled them.
 */
using System.Collections;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class M_RechargePackage : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// View holding every transform, button and drag component this class reads; every method
	/// dereferences it without a null check, so it has to be assigned before Start runs.
	/// </summary>
	public V_RechargePackage Viewer;
	
	public NotificationCenter Msger;

	/// <summary>
	/// One record per reward slot of a Type 0 gift (SampleId, Index, Type, CurrentIndex), appended
	/// by set_first_gift in RechargePackagePic order; on_button_click maps RechargePackagebtn[k] to
	/// entry k.
	/// </summary>
	private ArrayList RechargePackageArr;
	
	/// <summary>
	/// One record per reward slot of a Type 1 gift, appended by set_second_gift in GoldPackagePic
	/// order; GoldPackagebtn[k] reads entry k.
	/// </summary>
	private ArrayList GoldPackageArr;
	
	/// <summary>
	/// One record per reward slot of a Type 2 gift, appended by set_third_gift in
	/// GoldenLotusPackagePic order; GoldenLotusPackagebtn[k] reads entry k.
	/// </summary>
	private ArrayList GoldenLotusPackageArr;
	
	/// <summary>
	/// One entry per handled gift of Type 0, 1 or 2, in arrival order. Each entry holds the gift's
	/// Id and, for the COMPLETED or IN_PROGRESS states, a Mark of 1 or 0. bottom_tbtn[0] reads the
	/// first entry, and bottom_tbtn[1] and [2] read the last two.
	/// </summary>
	private ArrayList bottom_tArr;
	
	/// <summary>
	/// Creating the lists here means the Clear and Add calls in the Init handler never meet a null
	/// list, even before the first Init arrives.
	/// </summary>
	public M_RechargePackage()
	{
		RechargePackageArr = new ArrayList();
		GoldPackageArr = new ArrayList();
		GoldenLotusPackageArr = new ArrayList();
		bottom_tArr = new ArrayList();
	}
	
	public virtual void  Start()
	{
		M_RechargePackage self = this;
		self.AddEventListeners();
		self.init();
	}
	
	/// <summary>
	/// Subscribes to the two panel notifications, announces the prefab as created, and routes page
	/// changes and every button of all four button arrays to their handlers. Each loop covers its
	/// whole array, whatever its length.
	/// </summary>
	internal virtual void  AddEventListeners()
	{
		int i = 0;
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxRechargePackage_Init");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxRechargePackageShowClose");
		// Posted only after both observers are in place, so an Init or Show notification sent in
		// direct response to this announcement already reaches this object.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_rechargepackage");
		Viewer.PageDrag.AddObserver(this, "on_drag_over_page_change");
		i = 0;
		// All four button groups share on_button_click, which tells them apart by comparing the
		// clicked GameObject.
		while (i < UnityScript.Lang.Extensions.get_length(((System.Array)(Viewer.RechargePackagebtn))))
		{
			Viewer.RechargePackagebtn[i].AddObserver(this, "on_button_click");
			i++;
		}
		i = 0;
		while (i < UnityScript.Lang.Extensions.get_length(((System.Array)(Viewer.GoldPackagebtn))))
		{
			Viewer.GoldPackagebtn[i].AddObserver(this, "on_button_click");
			i++;
		}
		i = 0;
		while (i < UnityScript.Lang.Extensions.get_length(((System.Array)(Viewer.GoldenLotusPackagebtn))))
		{
			Viewer.GoldenLotusPackagebtn[i].AddObserver(this, "on_button_click");
			i++;
		}
		i = 0;
		while (i < UnityScript.Lang.Extensions.get_length(((System.Array)(Viewer.bottom_tbtn))))
		{
			Viewer.bottom_tbtn[i].AddObserver(this, "on_button_click");
			i++;
		}
	}
	
	/// <summary>
	/// Receives the new page as a string in e.data, coercing it if needed, then parses it to an
	/// int. On page 3, tip_d gets z 0.1 and tip_t gets z -1000; on any other page the two values
	/// are swapped, so after each call exactly one of them sits at 0.1.
	/// </summary>
	internal virtual void  on_drag_over_page_change(Notification e)
	{
		object tempVar = e.data;
		if (!(tempVar is System.String))
			tempVar = RuntimeServices.Coerce(tempVar, typeof(System.String));
		System.String page_str = ((System.String)(tempVar));
		int temp = UnityBuiltins.parseInt(page_str);
		if (temp == 3)
		{
			float z_temp0 = ((float)(0.1f));
			// localPosition is a Vector3 struct, so it is copied, edited and written back;
			// changing z on the copy alone would not move the transform.
			UnityEngine.Vector3 localPosition_temp0 = Viewer.tip_d.localPosition;
			float appliedZ0;
			localPosition_temp0.z = appliedZ0 = z_temp0;
			UnityEngine.Vector3 appliedPos0;
			Viewer.tip_d.localPosition = appliedPos0 = localPosition_temp0;
			int z_temp1 = ((int)(- 1000));
			UnityEngine.Vector3 localPosition_temp1 = Viewer.tip_t.localPosition;
			float appliedZ1;
			localPosition_temp1.z = appliedZ1 = z_temp1;
			UnityEngine.Vector3 appliedPos1;
			Viewer.tip_t.localPosition = appliedPos1 = localPosition_temp1;
		}
		else
		{
			int z_temp2 = ((int)(- 1000));
			UnityEngine.Vector3 localPosition_temp2 = Viewer.tip_d.localPosition;
			float appliedZ2;
			localPosition_temp2.z = appliedZ2 = z_temp2;
			UnityEngine.Vector3 appliedPos2;
			Viewer.tip_d.localPosition = appliedPos2 = localPosition_temp2;
			float z_temp3 = ((float)(0.1f));
			UnityEngine.Vector3 localPosition_temp3 = Viewer.tip_t.localPosition;
			float appliedZ3;
			localPosition_temp3.z = appliedZ3 = z_temp3;
			UnityEngine.Vector3 appliedPos3;
			Viewer.tip_t.localPosition = appliedPos3 = localPosition_temp3;
		}
	}
	
	/// <summary>
	/// Sets up paging for total pages. With total 1, the BoxCollider on bg_drag is shrunk to zero
	/// size; any other value, including 0, gives it size 1,1,1. The page drag is then given total,
	/// 1 and the local y of bottom_t[0].
	/// </summary>
	public virtual void  SetPageNum(int total)
	{
		// bg_drag must carry a BoxCollider; otherwise box is null and the size assignment below
		// fails.
		UnityEngine.BoxCollider box = ((UnityEngine.BoxCollider)(((UnityEngine.Component)Viewer.bg_drag).GetComponent(typeof(UnityEngine.BoxCollider))));
		if (total == 1)
		{
			box.size = new UnityEngine.Vector3(((float)0), ((float)0), ((float)0));
		}
		else
		{
			box.size = new UnityEngine.Vector3(((float)1), ((float)1), ((float)1));
		}
		Viewer.PageDrag.init_page_info(total, 1, Viewer.bottom_t[0].localPosition.y);
	}
	
	/// <summary>
	/// Runs once from Start. The reward icons get the same drag link later, gift by gift, inside
	/// the set_*_gift methods.
	/// </summary>
	internal virtual void  init()
	{
		M_RechargePackage self = this;
		int i = 0;
		//循环设置所有的按钮元素拖拽
		while (i < UnityScript.Lang.Extensions.get_length(((System.Array)(Viewer.bottom_btn))))
		{
			self.set_page_drag_transform(Viewer.bottom_btn[i]);
			i++;
		}
	}
	
	/// <summary>
	/// Acts on the EventThingsName of e.data. Show raises ClickLayer.NowClickLayer to 1. Hide drops
	/// it to 0 and asks for C_RechargePackage to be destroyed. RewardHide also drops it to 0 but
	/// asks for C_GiftCommon first, then C_RechargePackage. Any other name is ignored.
	/// </summary>
	public virtual void  on_HxRechargePackageShowClose(Notification e)
	{
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "Show"))
		{
			ClickLayer.NowClickLayer = 1;
		}
		else if (RuntimeServices.EqualityOperator(thingsName, "Hide"))
		{
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_RechargePackage");
		}
		else if (RuntimeServices.EqualityOperator(thingsName, "RewardHide")){
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_GiftCommon");
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_RechargePackage");
		}
	}
	
	/// <summary>
	/// Only acts when EventThingsName is Init and EventParam is truthy; EventParam is treated as an
	/// array of gift objects. The page count is the full array length, even if some gifts have a
	/// Type other than 0, 1 or 2 and are skipped. All four lists are cleared before refilling, so a
	/// repeated Init replaces the earlier records instead of adding to them.
	/// </summary>
	public virtual void  on_HxRechargePackage_Init(Notification e)
	{
		M_RechargePackage self = this;
		if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
			return ;
		if (RuntimeServices.ToBool(Reflect.field(e.data, "EventParam")))
		{
			DynamicObject gift = new DynamicObject();
			object param = Reflect.field(e.data, "EventParam");
			object tempVar = param;
			if (!(tempVar is Array))
				tempVar = RuntimeServices.Coerce(tempVar, typeof(Array));
			// An empty array gives count 0. SetPageNum(0) still gives the collider unit size, the
			// loop never runs and all four lists stay empty.
			int count = HxArray.getLength(((Array)(tempVar)));
			SetPageNum(count);
			RechargePackageArr.Clear();
			GoldPackageArr.Clear();
			GoldenLotusPackageArr.Clear();
			bottom_tArr.Clear();
			int i = 0;
			while (i < count)
			{
				object tempVar2 = param;
				if (!(tempVar2 is Array))
					tempVar2 = RuntimeServices.Coerce(tempVar2, typeof(Array));
				object tempVar3 = HxArray.getChildByIndex(((Array)(tempVar2)), i);
				if (!(tempVar3 is DynamicObject))
					tempVar3 = RuntimeServices.Coerce(tempVar3, typeof(DynamicObject));
				gift = ((DynamicObject)(tempVar3));
				object giftType = Reflect.field(gift, "Type");
				// Type 0, 1 and 2 each own one section. screen_Trans[1], [2] or [3] is moved to x
				// 0 and y = screen_Trans[0].y * i. For example, with screen_Trans[0].y at -300, a
				// Type 1 gift at i = 2 puts screen_Trans[2] at y -600, while a gift at i = 0 sits
				// at y 0.
				if (RuntimeServices.EqualityOperator(giftType, 0))
				{
					float y_temp0 = Viewer.screen_Trans[0].localPosition.y * i;
					UnityEngine.Vector3 localPosition_temp0 = Viewer.screen_Trans[1].localPosition;
					float appliedY0;
					localPosition_temp0.y = appliedY0 = y_temp0;
					UnityEngine.Vector3 appliedPos0;
					Viewer.screen_Trans[1].localPosition = appliedPos0 = localPosition_temp0;
					int x_temp0 = ((int)(0));
					UnityEngine.Vector3 localPosition_temp1 = Viewer.screen_Trans[1].localPosition;
					float appliedX0;
					localPosition_temp1.x = appliedX0 = x_temp0;
					UnityEngine.Vector3 appliedPos1;
					Viewer.screen_Trans[1].localPosition = appliedPos1 = localPosition_temp1;
					// i is passed on and stored as CurrentIndex in every reward record of this
					// gift.
					self.set_first_gift(gift, i);
				}
				else
				{
					if (RuntimeServices.EqualityOperator(giftType, 1))
					{
						float y_temp1 = Viewer.screen_Trans[0].localPosition.y * i;
						UnityEngine.Vector3 localPosition_temp2 = Viewer.screen_Trans[2].localPosition;
						float appliedY1;
						localPosition_temp2.y = appliedY1 = y_temp1;
						UnityEngine.Vector3 appliedPos2;
						Viewer.screen_Trans[2].localPosition = appliedPos2 = localPosition_temp2;
						int x_temp1 = ((int)(0));
						UnityEngine.Vector3 localPosition_temp3 = Viewer.screen_Trans[2].localPosition;
						float appliedX1;
						localPosition_temp3.x = appliedX1 = x_temp1;
						UnityEngine.Vector3 appliedPos3;
						Viewer.screen_Trans[2].localPosition = appliedPos3 = localPosition_temp3;
						self.set_second_gift(gift, i);
					}
					else
					{
						// A Type outside 0 to 2 gets no section, no reward records and no
						// bottom_tArr entry.
						if (RuntimeServices.EqualityOperator(giftType, 2))
						{
							float y_temp2 = Viewer.screen_Trans[0].localPosition.y * i;
							UnityEngine.Vector3 localPosition_temp4 = Viewer.screen_Trans[3].localPosition;
							float appliedY2;
							localPosition_temp4.y = appliedY2 = y_temp2;
							UnityEngine.Vector3 appliedPos4;
							Viewer.screen_Trans[3].localPosition = appliedPos4 = localPosition_temp4;
							int x_temp2 = ((int)(0));
							UnityEngine.Vector3 localPosition_temp5 = Viewer.screen_Trans[3].localPosition;
							float appliedX2;
							localPosition_temp5.x = appliedX2 = x_temp2;
							UnityEngine.Vector3 appliedPos5;
							Viewer.screen_Trans[3].localPosition = appliedPos5 = localPosition_temp5;
							self.set_third_gift(gift, i);
						}
					}
				}
				i++;
			}
		}
	}
	
	/// <summary>
	/// Fills the Type 0 section from one gift. It sets the caption of ListContent_T[0] from State
	/// and records Id and Mark in bottom_tArr. It then walks RechargePackagePic, setting each
	/// slot's icon, count label and drag link from the matching Reward entry, and appends a record
	/// to RechargePackageArr. The loop length comes from the view, not from Reward, so Reward needs
	/// at least as many entries as RechargePackagePic has slots.
	/// </summary>
	internal virtual void  set_first_gift(DynamicObject info, int ii)
	{
		M_RechargePackage self = this;
		//礼包信息
		object reward = Reflect.field(info, "Reward");
		object temp = Reflect.field(info, "State");
		if (!(temp is System.String))
			temp = RuntimeServices.Coerce(temp, typeof(System.String));
		System.String state = ((System.String)(temp));
		UnityEngine.TextMesh gift_btn_t = ((UnityEngine.TextMesh)(((UnityEngine.Component)Viewer.ListContent_T[0]).GetComponent(typeof(UnityEngine.TextMesh))));
		DynamicObject tbtn_arr = new DynamicObject();
		// COMPLETED gives Mark 1 and IN_PROGRESS gives Mark 0. Any other state leaves the caption
		// as it was and adds no Mark, so the entry carries only Id.
		if (state == "COMPLETED")
		{
			gift_btn_t.text = "立即领取";
			Reflect.setField(tbtn_arr, "Mark", 1);
		}
		else if (state == "IN_PROGRESS")
		{
			gift_btn_t.text = "马上充值";
			Reflect.setField(tbtn_arr, "Mark", 0);
		}
		Reflect.setField(tbtn_arr, "Id", Reflect.field(info, "Id"));
		// Appended before the reward loop, so bottom_tArr gains exactly one entry per gift handled
		// here, in arrival order.
		bottom_tArr.Add(tbtn_arr);
		int i = 0;
		while (i < UnityScript.Lang.Extensions.get_length(((System.Array)(Viewer.RechargePackagePic))))
		{
			//golds数组
			object tempVar = reward;
			if (!(tempVar is Array))
				tempVar = RuntimeServices.Coerce(tempVar, typeof(Array));
			object tempVar2 = HxArray.getChildByIndex(((Array)(tempVar)), i);
			if (!(tempVar2 is DynamicObject))
				tempVar2 = RuntimeServices.Coerce(tempVar2, typeof(DynamicObject));
			DynamicObject gold = ((DynamicObject)(tempVar2));
			The_2D_Tile_Sprite_MeshUV sprite = ((The_2D_Tile_Sprite_MeshUV)(((UnityEngine.Component)Viewer.RechargePackagePic[i]).GetComponent("The_2D_Tile_Sprite_MeshUV")));
			UnityEngine.TextMesh text = ((UnityEngine.TextMesh)(((UnityEngine.Component)Viewer.RecharegePackageText[i]).GetComponent(typeof(UnityEngine.TextMesh))));
			self.set_page_drag_transform(Viewer.RechargePackagePic[i]);
			// Count is turned into text by adding an empty string, so the comparison below is made
			// on its text form.
			System.String countText = RuntimeServices.op_Addition(Reflect.field(gold, "Count"), System.String.Empty);
			// A Count other than 1 shows its value and moves RecharegePackageTextBg[i] to z 0.1,
			// with a × prefix for TATTOO items. A Count of 1 clears the label and puts the
			// background at z -1000. For example, Count 5 shows 5, a TATTOO with Count 5 shows ×5,
			// and Count 1 shows nothing.
			if (countText != "1")
			{
				//将字体赋值为物品数量
				text.text = RuntimeServices.op_Addition(Reflect.field(gold, "Count"), System.String.Empty);
				if (RuntimeServices.EqualityOperator(Reflect.field(gold, "Type"), "TATTOO"))
					//如果是纹身type，则调整个性纹身的显示
					text.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("×", Reflect.field(gold, "Count")), System.String.Empty);
				float z_temp0 = ((float)(0.1f));
				UnityEngine.Vector3 localPosition_temp0 = Viewer.RecharegePackageTextBg[i].localPosition;
				float appliedZ0;
				localPosition_temp0.z = appliedZ0 = z_temp0;
				UnityEngine.Vector3 appliedPos0;
				Viewer.RecharegePackageTextBg[i].localPosition = appliedPos0 = localPosition_temp0;
			}
			else
			{
				text.text = System.String.Empty;
				int z_temp1 = ((int)(- 1000));
				UnityEngine.Vector3 localPosition_temp1 = Viewer.RecharegePackageTextBg[i].localPosition;
				float appliedZ1;
				localPosition_temp1.z = appliedZ1 = z_temp1;
				UnityEngine.Vector3 appliedPos1;
				Viewer.RecharegePackageTextBg[i].localPosition = appliedPos1 = localPosition_temp1;
			}
			sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(gold, "X"));
			sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(gold, "Y"));
			sprite.set_mesh_uv();
			// This record is what an Explain click sends as EventParam: the reward's SampleId,
			// Index and Type, plus CurrentIndex, the gift's position in the Init array.
			DynamicObject item = new DynamicObject();
			Reflect.setField(item, "SampleId", Reflect.field(gold, "SampleId"));
			Reflect.setField(item, "Index", Reflect.field(gold, "Index"));
			Reflect.setField(item, "Type", Reflect.field(gold, "Type"));
			Reflect.setField(item, "CurrentIndex", ii);
			RechargePackageArr.Add(item);
			i++;
		}
	}
	
	/// <summary>
	/// Same flow as set_first_gift, but for the Type 1 section, using ListContent_T[1],
	/// GoldPackagePic and GoldPackageArr, and without count labels. Reward needs at least as many
	/// entries as GoldPackagePic has slots.
	/// </summary>
	internal virtual void  set_second_gift(DynamicObject info, int ii)
	{
		M_RechargePackage self = this;
		object reward = Reflect.field(info, "Reward");
		object temp = Reflect.field(info, "State");
		if (!(temp is System.String))
			temp = RuntimeServices.Coerce(temp, typeof(System.String));
		System.String state = ((System.String)(temp));
		UnityEngine.TextMesh gift_btn_t = ((UnityEngine.TextMesh)(((UnityEngine.Component)Viewer.ListContent_T[1]).GetComponent(typeof(UnityEngine.TextMesh))));
		DynamicObject tbtn_arr = new DynamicObject();
		if (state == "COMPLETED")
		{
			gift_btn_t.text = "立即领取";
			Reflect.setField(tbtn_arr, "Mark", 1);
		}
		else if (state == "IN_PROGRESS")
		{
			gift_btn_t.text = "马上充值";
			Reflect.setField(tbtn_arr, "Mark", 0);
		}
		Reflect.setField(tbtn_arr, "Id", Reflect.field(info, "Id"));
		bottom_tArr.Add(tbtn_arr);
		int i = 0;
		while (i < UnityScript.Lang.Extensions.get_length(((System.Array)(Viewer.GoldPackagePic))))
		{
			object tempVar = reward;
			if (!(tempVar is Array))
				tempVar = RuntimeServices.Coerce(tempVar, typeof(Array));
			object tempVar2 = HxArray.getChildByIndex(((Array)(tempVar)), i);
			if (!(tempVar2 is DynamicObject))
				tempVar2 = RuntimeServices.Coerce(tempVar2, typeof(DynamicObject));
			DynamicObject gold = ((DynamicObject)(tempVar2));
			The_2D_Tile_Sprite_MeshUV sprite = ((The_2D_Tile_Sprite_MeshUV)(((UnityEngine.Component)Viewer.GoldPackagePic[i]).GetComponent("The_2D_Tile_Sprite_MeshUV")));
			self.set_page_drag_transform(Viewer.GoldPackagePic[i]);
			sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(gold, "X"));
			sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(gold, "Y"));
			sprite.set_mesh_uv();
			DynamicObject item = new DynamicObject();
			Reflect.setField(item, "SampleId", Reflect.field(gold, "SampleId"));
			Reflect.setField(item, "Index", Reflect.field(gold, "Index"));
			Reflect.setField(item, "Type", Reflect.field(gold, "Type"));
			Reflect.setField(item, "CurrentIndex", ii);
			GoldPackageArr.Add(item);
			i++;
		}
	}
	
	/// <summary>
	/// Same flow as set_second_gift, but for the Type 2 section, using ListContent_T[2],
	/// GoldenLotusPackagePic and GoldenLotusPackageArr. Reward needs at least as many entries as
	/// GoldenLotusPackagePic has slots.
	/// </summary>
	internal virtual void  set_third_gift(DynamicObject info, int ii)
	{
		M_RechargePackage self = this;
		object reward = Reflect.field(info, "Reward");
		object temp = Reflect.field(info, "State");
		if (!(temp is System.String))
			temp = RuntimeServices.Coerce(temp, typeof(System.String));
		System.String state = ((System.String)(temp));
		UnityEngine.TextMesh gift_btn_t = ((UnityEngine.TextMesh)(((UnityEngine.Component)Viewer.ListContent_T[2]).GetComponent(typeof(UnityEngine.TextMesh))));
		DynamicObject tbtn_arr = new DynamicObject();
		if (state == "COMPLETED")
		{
			gift_btn_t.text = "立即领取";
			Reflect.setField(tbtn_arr, "Mark", 1);
		}
		else if (state == "IN_PROGRESS")
		{
			gift_btn_t.text = "马上充值";
			Reflect.setField(tbtn_arr, "Mark", 0);
		}
		Reflect.setField(tbtn_arr, "Id", Reflect.field(info, "Id"));
		bottom_tArr.Add(tbtn_arr);
		int i = 0;
		while (i < UnityScript.Lang.Extensions.get_length(((System.Array)(Viewer.GoldenLotusPackagePic))))
		{
			object tempVar = reward;
			if (!(tempVar is Array))
				tempVar = RuntimeServices.Coerce(tempVar, typeof(Array));
			object tempVar2 = HxArray.getChildByIndex(((Array)(tempVar)), i);
			if (!(tempVar2 is DynamicObject))
				tempVar2 = RuntimeServices.Coerce(tempVar2, typeof(DynamicObject));
			DynamicObject gold = ((DynamicObject)(tempVar2));
			The_2D_Tile_Sprite_MeshUV sprite = ((The_2D_Tile_Sprite_MeshUV)(((UnityEngine.Component)Viewer.GoldenLotusPackagePic[i]).GetComponent("The_2D_Tile_Sprite_MeshUV")));
			self.set_page_drag_transform(Viewer.GoldenLotusPackagePic[i]);
			sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(gold, "X"));
			sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(gold, "Y"));
			sprite.set_mesh_uv();
			DynamicObject item = new DynamicObject();
			Reflect.setField(item, "SampleId", Reflect.field(gold, "SampleId"));
			Reflect.setField(item, "Index", Reflect.field(gold, "Index"));
			Reflect.setField(item, "Type", Reflect.field(gold, "Type"));
			Reflect.setField(item, "CurrentIndex", ii);
			GoldenLotusPackageArr.Add(item);
			i++;
		}
	}
	
	/// <summary>
	/// slip_t must carry a ButtonMove component, which is given the bg_drag GameObject through
	/// set_drag_back. This is called for the bottom buttons once from init, and for every reward
	/// icon on each Init.
	/// </summary>
	internal virtual void  set_page_drag_transform(UnityEngine.Transform slip_t)
	{
		//将滑动列表的 拖拽控制组件 关联到 每个版面的按钮上面
		ButtonMove btn = ((ButtonMove)(((UnityEngine.Component)slip_t).GetComponent("ButtonMove")));
		btn.set_drag_back(((UnityEngine.Component)Viewer.bg_drag).gameObject);
	}
	
	/// <summary>
	/// Builds a click event for main_on_event. The clicked GameObject in e.data is compared in turn
	/// against RechargePackagebtn[0..7], GoldPackagebtn[0..5], GoldenLotusPackagebtn[0..1] and
	/// bottom_tbtn[0..2], and the first match wins. Icon buttons send Explain with the record at
	/// the same index in their list; bottom buttons send ClickButton with an entry of bottom_tArr.
	/// </summary>
	internal virtual void  on_button_click(Notification e)
	{
		DynamicObject param = new DynamicObject();
		DynamicObject eventInfo = new DynamicObject();
		Reflect.setField(eventInfo, "EventType", "click");
		Reflect.setField(eventInfo, "EventNode", "RechargePackage");
		Reflect.setField(eventInfo, "EventFrom", "UIRechargePackage");
		object clicked = e.data;
		// Each branch reads its button by a fixed index, and a match then needs the entry at that
		// same index in the record list, filled by an earlier Init.
		if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.RechargePackagebtn[0]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(RechargePackageArr[0]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.RechargePackagebtn[1]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(RechargePackageArr[1]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.RechargePackagebtn[2]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(RechargePackageArr[2]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.RechargePackagebtn[3]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(RechargePackageArr[3]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.RechargePackagebtn[4]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(RechargePackageArr[4]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.RechargePackagebtn[5]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(RechargePackageArr[5]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.RechargePackagebtn[6]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(RechargePackageArr[6]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.RechargePackagebtn[7]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(RechargePackageArr[7]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.GoldPackagebtn[0]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(GoldPackageArr[0]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.GoldPackagebtn[1]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(GoldPackageArr[1]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.GoldPackagebtn[2]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(GoldPackageArr[2]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.GoldPackagebtn[3]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(GoldPackageArr[3]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.GoldPackagebtn[4]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(GoldPackageArr[4]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.GoldPackagebtn[5]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(GoldPackageArr[5]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.GoldenLotusPackagebtn[0]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(GoldenLotusPackageArr[0]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.GoldenLotusPackagebtn[1]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "Explain");
			param = ((DynamicObject)(GoldenLotusPackageArr[1]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.bottom_tbtn[0]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "ClickButton");
			param = ((DynamicObject)(bottom_tArr[0]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.bottom_tbtn[1]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "ClickButton");
			param = ((DynamicObject)(bottom_tArr[bottom_tArr.Count - 2]));
		}
		else if (RuntimeServices.EqualityOperator(clicked, ((UnityEngine.Component)((UnityEngine.Component)Viewer.bottom_tbtn[2]).transform).gameObject))
		{
			Reflect.setField(eventInfo, "EventThingsName", "ClickButton");
			param = ((DynamicObject)(bottom_tArr[bottom_tArr.Count - 1]));
		}
		// A click that matches no button still posts, with no EventThingsName and the empty param
		// created above.
		Reflect.setField(eventInfo, "EventParam", param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventInfo);
	}
}
