/*
 * Runs the tattoo bag screen: it builds four child panels on the shared Msger and turns button
 * taps into "main_on_event" messages on the default notification center. It also tracks the window
 * id given by the frame's Show event. Start registers listeners first and then builds the children
 * with init. childrenModelCreateDone waits until both the hero model and the property panel report
 * ready, then announces the bag as created. Frame events from the default center are either
 * forwarded to the children through Msger or change the click layer and window routing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class M_TattooBag : MonoBehaviour
{
	public V_TattooBag Viewer;

	public NotificationCenter Msger;

	private C_BagHeroModelPanel c_heroModel;

	private C_TattooBagCutSet c_tattooCutSet;

	private C_TattooHeroPropertiesPanel c_heroProperties;

	private C_AllInfoRightUp c_AllInfoRightUp;

	/// <summary>
	/// These two flags are set by childrenModelCreateDone and are never cleared.
	/// </summary>
	private bool heroModelCreateDone;

	private bool propertyCreateDone;

	/// <summary>
	/// Starts at -1 and is set from the Show event's EventParam; the value 14 changes what BagBtn
	/// sends and what Hide does.
	/// </summary>
	private int windows_id;

	public M_TattooBag()
	{
		windows_id = -1;
	}

	/// <summary>
	/// Only the hero model and property panels are null-checked; the cut set and the top-right info
	/// panel are destroyed directly.
	/// </summary>
	public virtual void Destroy()
	{
		if (!RuntimeServices.EqualityOperator(null, c_heroModel))
		{
			c_heroModel.Destroy();
		}
		if (!RuntimeServices.EqualityOperator(null, c_heroProperties))
		{
			c_heroProperties.Destroy();
		}
		c_tattooCutSet.Destroy();
		c_AllInfoRightUp.Destroy();
	}

	public virtual void SetViewerActive(bool _active)
	{
		if (!RuntimeServices.EqualityOperator(null, c_heroModel))
		{
			c_heroModel.SetViewerActive(_active);
		}
		if (!RuntimeServices.EqualityOperator(null, c_heroProperties))
		{
			c_heroProperties.SetViewerActive(_active);
		}
		c_AllInfoRightUp.SetViewerActive(_active);
	}

	public virtual void Start()
	{
		M_TattooBag m_TattooBag = this;
		AddEventListeners();
		m_TattooBag.init();
	}

	public virtual void AddEventListeners()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxTattooFrameShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxTattooFrameAccept");
		this.Viewer.HideBtn.AddObserver(this, "on_release");
		this.Viewer.BagBtn.AddObserver(this, "on_release");
		this.Msger.AddObserver(this, "childrenModelCreateDone");
	}

	/// <summary>
	/// The sender names the child that finished. Once both flags are true, every later notification
	/// posts "CreatePerfabDone" again.
	/// </summary>
	private void childrenModelCreateDone(Notification e)
	{
		object data = e.data;
		if (data is string)
		{
		}
		else
		{
			data = RuntimeServices.Coerce(data, typeof(string));
		}
		string text = (string)data;
		if ("c_heroModel" == text)
		{
			this.heroModelCreateDone = true;
		}
		else if ("c_property" == text)
		{
			this.propertyCreateDone = true;
		}
		if (this.heroModelCreateDone && this.propertyCreateDone)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_tattooBag");
		}
	}

	/// <summary>
	/// The hero model and the top-right info panel get only Msger and numbers; the cut set and the
	/// property panel also get their viewer part and this object's transform as parent.
	/// </summary>
	private void init()
	{
		c_heroModel = new C_BagHeroModelPanel();
		c_heroModel.Build(Msger, 1);
		c_tattooCutSet = new C_TattooBagCutSet();
		c_tattooCutSet.Build(Msger, Viewer.TattooBagCutSet, ((Component)this).transform);
		c_heroProperties = new C_TattooHeroPropertiesPanel();
		c_heroProperties.Build(Msger, Viewer.TattooHeroPropertiesPanel, ((Component)this).transform);
		c_AllInfoRightUp = new C_AllInfoRightUp();
		c_AllInfoRightUp.Build(Msger, 3, 0, 0);
		float x = 7.5f;
		Vector3 localPosition = Viewer.BagRightObj.localPosition;
		float newX;
		// Only x of BagRightObj is changed, to 7.5; y and z stay as they are.
		localPosition.x = (newX = x);
		Vector3 newPosition;
		Viewer.BagRightObj.localPosition = (newPosition = localPosition);
	}

	/// <summary>
	/// e.data holds the released button's GameObject, and it is compared with each button to find
	/// the source.
	/// </summary>
	private void on_release(Notification e)
	{
		M_TattooBag m_TattooBag = this;
		if (RuntimeServices.EqualityOperator(((Component)Viewer.HideBtn).gameObject, e.data))
		{
			m_TattooBag.sendMessage(null, "UITattooFrame", "Hide");
		}
		else if (RuntimeServices.EqualityOperator(((Component)Viewer.BagBtn).gameObject, e.data))
		{
			int turnWindowId = 14;
			// If Show gave window id 14, BagBtn sends 14 as the parameter once and sets windows_id
			// to 7. Example: windows_id 14 sends (14, "WearEquip"), and a second press sends null.
			if (windows_id == turnWindowId)
			{
				windows_id = 7;
				m_TattooBag.sendMessage(turnWindowId, "UITattooFrame", "WearEquip");
			}
			else
			{
				m_TattooBag.sendMessage(null, "UITattooFrame", "WearEquip");
			}
		}
	}

	private void on_HxTattooFrameShowClose(Notification e)
	{
		// Frame events carry a dynamic object with EventThingsName and an optional EventParam.
		object eventName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(eventName, "Show"))
		{
			ClickLayer.NowClickLayer = 1;
			if (!RuntimeServices.EqualityOperator(null, Reflect.field(e.data, "EventParam")))
			{
				windows_id = RuntimeServices.UnboxInt32(Reflect.field(e.data, "EventParam"));
			}
		}
		else if (RuntimeServices.EqualityOperator(eventName, "Hide"))
		{
			ClickLayer.NowClickLayer = 0;
			// When hiding with windows_id 14 and a current window id other than 7, the click layer
			// is set back to 1, the window id is stored, and "onTattooTurnShow" is posted.
			// "On_Destory_Control" is posted on every Hide.
			if (Und3WindowId.Get_WIN_id() != 7 && windows_id == 14)
			{
				ClickLayer.NowClickLayer = 1;
				Und3WindowId.SetId(Und3WindowId.Get_WIN_id(), 14);
				NotificationCenter.DefaultCenter().PostNotification(this, "onTattooTurnShow", "m_tattooBag");
			}
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_tattooBag");
		}
	}

	private void on_HxTattooFrameAccept(Notification e)
	{
		object eventName = Reflect.field(e.data, "EventThingsName");
		// Each event name either forwards EventParam to the children through Msger or calls the
		// cut set directly. Unknown names do nothing.
		if (RuntimeServices.EqualityOperator(eventName, "SelectInit"))
		{
			Msger.PostNotification(this, "on_HxPeoplePropertyPeople", e.data);
			// On "SelectInit" the whole event object is forwarded, not just EventParam, and the
			// cut set's buttons are hidden.
			c_tattooCutSet.SetBtnShowHide(false);
		}
		else if (RuntimeServices.EqualityOperator(eventName, "TattooInit"))
		{
			Msger.PostNotification(this, "on_HxTattooFrameTattooInit", Reflect.field(e.data, "EventParam"));
		}
		else if (RuntimeServices.EqualityOperator(eventName, "UpgradeInit"))
		{
			Msger.PostNotification(this, "on_HxTattooFrameUpgradeInit", Reflect.field(e.data, "EventParam"));
		}
		else if (RuntimeServices.EqualityOperator(eventName, "ExpPool"))
		{
			c_tattooCutSet.SetExpPool(RuntimeServices.UnboxInt32(Reflect.field(e.data, "EventParam")));
		}
		else if (RuntimeServices.EqualityOperator(eventName, "TattooAllInit"))
		{
			C_TattooBagCutSet c_TattooBagCutSet = c_tattooCutSet;
			object eventParam = Reflect.field(e.data, "EventParam");
			if (eventParam is haxe.lang.DynamicObject)
			{
			}
			else
			{
				eventParam = RuntimeServices.Coerce(eventParam, typeof(haxe.lang.DynamicObject));
			}
			c_TattooBagCutSet.TattooAllInit((haxe.lang.DynamicObject)eventParam);
		}
	}

	/// <summary>
	/// Builds the event in the form the frame handlers read: type "click", node "TattooPack", then
	/// source, action name and parameter.
	/// </summary>
	private void sendMessage(object _param, string _eventForm, string _eventThingsName)
	{
		haxe.lang.DynamicObject dynamicObject = new haxe.lang.DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", "TattooPack");
		Reflect.setField(dynamicObject, "EventFrom", _eventForm);
		Reflect.setField(dynamicObject, "EventThingsName", _eventThingsName);
		Reflect.setField(dynamicObject, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}
}
