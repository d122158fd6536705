/*
 * Assembles the bag window from four child controllers: goods grid, hero property panel, hero
 * model panel and the top-right info block. The children share the Msger channel, and this class
 * routes bag events to them. Start builds the children before subscribing, so Destroy and
 * SetViewerActive need Start to have run. Server data arriving as global notifications is
 * re-posted on Msger under per-child topic names, while sell-mode messages go straight to the
 * goods grid. Button presses leave as "main_on_event" with node "Bag", and "CreatePerfabDone" with
 * "c_bag" is posted once both the hero model and the property panel report creation.
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_Bag : MonoBehaviour
{
	public V_Bag Viewer;
	
	public NotificationCenter Msger;

	private C_BagGoodsCutSet c_goodsCutSet;// 背包格子
	private C_BagHeroPropertiesPanel c_properitesPanel;// 背包属性面板
	private C_BagHeroModelPanel c_heroModel;// 人物模型面板
	private C_AllInfoRightUp c_AllInfoRightUp;// 右上角信息公用模块
	
	private bool tattooIsOpened; //是否是全符文开启中，如果是开启的，符文显示
	private bool heroModelCreateDone;
	private bool propertyCreateDone;
	
	/// <summary>
	/// A value of -1 means the last Show message supplied no WinId.
	/// </summary>
	private int windows_id; //窗口显示ID
	
	public M_Bag()
	{
		windows_id = -1;
	}
	
	public virtual void Start()
	{
		this.init();
		
		AddEventListeners();
	}
	
	public virtual void Destroy()
	{
		// All four children are created in init, so calling this before Start throws on the null
		// fields.
		c_goodsCutSet.Destroy();
		c_properitesPanel.Destroy();
		c_heroModel.Destroy();
		c_AllInfoRightUp.Destroy();
	}
	
	public virtual void SetViewerActive(bool _active)
	{
		c_properitesPanel.SetViewerActive(_active);
		c_heroModel.SetViewerActive(_active);
		c_AllInfoRightUp.SetViewerActive(_active);
		this.c_goodsCutSet.SetViewerActive(_active);

		if (_active)
		{
			// When the viewers are shown, the current window id is paired with 7 through
			// Und3WindowId.SetId.
			Und3WindowId.SetId(Und3WindowId.Get_WIN_id(),7);

		}
	}
	
	public virtual void AddEventListeners()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBagFrameAccept");//服务器发送过来的总数据
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSell");// 批量出售
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBagFrameShowClose");// 显示或隐藏

		this.Viewer.HideBtn.AddObserver(this, "on_release"); //返回按键
		this.Viewer.TattooBtn.AddObserver(this, "on_release"); //符文按键

		// This listens on the shared Msger rather than the default center, so only children built
		// with this Msger report here.
		this.Msger.AddObserver(this, "childrenModelCreateDone");
	}

	
	private void childrenModelCreateDone(Notification e)
	{
		string which;
		
		object whichData = e.data;
		if (!(whichData is string))
		{
			whichData = RuntimeServices.Coerce(whichData, typeof(string));
		}
		which = (string)whichData;
		
		// Each flag is set once and never cleared. After both are true, every further done message
		// posts "CreatePerfabDone" again.
		if ("c_heroModel" == which)
		{
			heroModelCreateDone = true;
		}
		else if ("c_property" == which)
		{
			propertyCreateDone = true;
		}
		
		if (heroModelCreateDone && propertyCreateDone)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_bag");			
		}
	}

	//自附加函数
	private void init()
	{
		this.c_goodsCutSet = new C_BagGoodsCutSet();
		this.c_goodsCutSet.Build(Msger, this.Viewer.GoodsCutSetObj, this.transform);//格子面板
		
		this.c_properitesPanel = new C_BagHeroPropertiesPanel();
		this.c_properitesPanel.Build(Msger);//属性面板
		this.c_properitesPanel.Show(this.Viewer.BagAlBtnObj.position);

		this.c_heroModel = new C_BagHeroModelPanel();
		this.c_heroModel.Build(Msger, 1);//人物模型面板

		this.c_AllInfoRightUp = new C_AllInfoRightUp();
		// The arguments 3, 0, 0 are passed to the top-right block as they stand.
		this.c_AllInfoRightUp.Build(Msger, 3, 0, 0);//右上角公共模块
		
		Vector3 ss = this.Viewer.BagRightObj.localPosition;
		ss.x = 7.434628f;
		this.Viewer.BagRightObj.localPosition = ss;
	}

	//按钮响应函数
	private void on_release(Notification e)
	{
		
		M_Bag mbag = this;
		//背包关闭
		//e.data === this.Viewer.HideBtn.gameObject
		if (RuntimeServices.EqualityOperator(Viewer.HideBtn.gameObject, e.data))
		{
			//向C_bag.cs 传 UIBagFrameHide ,Hide  把按钮隐藏 关闭页面 等操作
			mbag.sendMessage(null, "UIBagFrameHide", "Hide");
		} 
		 //符文按钮
		else if (RuntimeServices.EqualityOperator(this.Viewer.TattooBtn.gameObject, e.data))
		{
			if (this.tattooIsOpened)
			{
				// Without a WinId from the Show message, the tattoo request falls back to window
				// id 7.
				if (-1 == windows_id)
				{
					windows_id = 7;
				}
				Und3WindowId.SetId(windows_id, 15);
				mbag.sendMessage(windows_id, "UIBagTattoo", "Center_Click");
			}
			else
			{
				// Tattoo access depends on TattooState from the last Show message; when it is
				// false, only a tip is shown.
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>穿戴符文未开启");			
			}
		}
	}
	
	
	private void on_HxBagFrameAccept(Notification e)
	{
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "Status"))
		{
			//A开战斗中等按钮
			Msger.PostNotification(this, "setBagContainer", Reflect.field(e.data, "EventParam"));


		} else if (RuntimeServices.EqualityOperator(thingsName, "GoodsInit"))
		{
			//E
			//格子物品初始化

			// 向 M_BagContainer (格子面板)  执行 bagFrameAcceptGoodsInit 函数处理
			Msger.PostNotification(this, "bagFrameAcceptGoodsInit", Reflect.field(e.data, "EventParam"));

			// 关闭对面板中物品的屏蔽
			NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Bag_frame_Show_Area");
		} else if (RuntimeServices.EqualityOperator(thingsName, "SelectInit"))
		{
			//B显示背包中是第几个人
			Msger.PostNotification(this, "on_HxPeoplePropertyPeople", e.data);// 显示当前英雄属性面板中人物头像和名字等资源
		} else if (RuntimeServices.EqualityOperator(thingsName, "EquipInit"))
		{
			//C
			//显示 当前英雄属性 
			Msger.PostNotification(this, "on_HxPeoplePropertyCenter", e.data);
		} else if (RuntimeServices.EqualityOperator(thingsName, "StrengthenEquip"))
		{
			//D背包强化 出售 重生 点击状态
			//改变羽毛 按钮 状态 以及 标签
			Msger.PostNotification(this, "bag_click_set_selected_item", Reflect.field(e.data, "EventParam"));
		}
	}
	
	//背包进去出售状态
	private void on_HxSell(Notification e)
	{
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "Select"))
		{
			this.c_goodsCutSet.BagFrameAcceptSelect((DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject)));
		} else if (RuntimeServices.EqualityOperator(thingsName, "Show"))
		{
			//进入出售模式
			this.c_goodsCutSet.SetOnSell(true);
			
			// Entering sell mode turns on the frame highlight for all goods. Leaving it turns off
			// both the frame and the select highlights.
			this.c_goodsCutSet.BagFrameAcceptALLGoodsSell(0, "button_frame", true, "button_frame_p");
		} else if (RuntimeServices.EqualityOperator(thingsName, "Hide"))
		{
			//出售模式结束
			this.c_goodsCutSet.SetOnSell(false);
			
			this.c_goodsCutSet.BagFrameAcceptALLGoodsSell(0, "button_frame", false, "button_frame_p");
			this.c_goodsCutSet.BagFrameAcceptALLGoodsSell(0, "button_select", false, "button_select_p");
		}
	}
	
	private void on_HxBagFrameShowClose(Notification e)
	{
		object brother_param = Reflect.field(e.data, "EventThingsName");
		
		if (RuntimeServices.EqualityOperator(brother_param, "Show"))
		{
			//A 展示
			object showParam = Reflect.field(e.data, "EventParam");
			if (!(showParam is DynamicObject))
			{
				showParam = RuntimeServices.Coerce(showParam, typeof(DynamicObject));
			}
			
			DynamicObject bag_state = (DynamicObject)showParam;
			
			ClickLayer.NowClickLayer = 1;
			
			// The viewer is placed at world z = 5 on every Show.
			this.Viewer.transform.position = new Vector3(0, 0, 5);
			
			if (!RuntimeServices.EqualityOperator(null, Reflect.field(bag_state, "WinId")))
			{
				this.windows_id = RuntimeServices.UnboxInt32(Reflect.field(bag_state, "WinId"));
			} else
			{
				this.windows_id = -1;
			}
			
			this.tattooIsOpened = RuntimeServices.UnboxBoolean(Reflect.field(bag_state, "TattooState"));

		} else if (RuntimeServices.EqualityOperator(brother_param, "Hide"))
		{
			//B 隐藏
			ClickLayer.NowClickLayer = 0;
			
			
			// If the current window id is not 15 and the bag was opened with WinId 14, the click
			// layer goes back to 1 and "onTattooTurnShow" is posted. This happens before the bag
			// asks to be destroyed.
			if (Und3WindowId.Get_WIN_id() != 15)
			{
				if (windows_id == 14)
				{
					ClickLayer.NowClickLayer = 1;
					Und3WindowId.SetId(Und3WindowId.Get_WIN_id(), 14);
					NotificationCenter.DefaultCenter().PostNotification(this, "onTattooTurnShow", "m_bag");
				}
			}
			
			
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_bag");

		}
	}
	
	//==============自定义函数
	private void sendMessage(object _param, string _eventForm, string _eventThingsName)
	{
		// Every outgoing bag event has type "click" and node "Bag"; only the source, action name
		// and parameter vary.
		DynamicObject sendObject = new DynamicObject();
		Reflect.setField(sendObject , "EventType", "click");
		Reflect.setField(sendObject , "EventNode", "Bag");
		Reflect.setField(sendObject , "EventFrom", _eventForm);
		Reflect.setField(sendObject , "EventThingsName", _eventThingsName);
		Reflect.setField(sendObject , "EventParam", _param);
		
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendObject);
	}
}
