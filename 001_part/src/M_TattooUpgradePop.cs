/*
 * Controls a tattoo upgrade popup. Start registers for an init notification on Msger and a
 * show/close notification on the default center, announces that the popup exists, and hooks the
 * confirm and cancel buttons. The init notification fills the view, shows it and stores SampleId
 * and Index in p. Each button click then forwards p as EventParam in a "main_on_event" message.
 * Until an init notification arrives, p is null, so a click sends a null parameter.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_TattooUpgradePop : MonoBehaviour 
{
	public V_TattooUpgradePop Viewer;
	public NotificationCenter Msger;
	private DynamicObject p;

	public virtual void Start()
	{
		AddEventListeners();
		init();
	}

	public virtual void Destroy()
	{
	}

	public virtual void AddEventListeners()
	{
		// Init data comes through this component's own Msger, while show/close requests come
		// through the default center.
		Msger.AddObserver(this,"on_HxTattooFrameUpgradeInit");
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxTattooUpgradeShowClose");
		// Posted only after both observers above are in place.
		Msger.PostNotification(this,"tattooUpgradePopCreateDone",null);
		Viewer.ConfirmBtn.AddObserver(this,"on_release");
		Viewer.CancelBtn.AddObserver(this,"on_release");
	}

	private void init()
	{
	}

	public virtual void Show()
	{
		// While shown, the click layer is 2. Hide sets it back to a fixed 1 rather than to the
		// value it had before.
		ClickLayer.NowClickLayer = 2;
		// Show and Hide only change depth: Show puts local z at 0 and Hide pushes world z to
		// -1100. x and y are kept.
		Viewer.transform.localPosition = new Vector3(Viewer.transform.localPosition.x,Viewer.transform.localPosition.y,0);
	}

	public virtual void Hide()
	{
		ClickLayer.NowClickLayer = 1;
		Viewer.transform.position = new Vector3(Viewer.transform.position.x,Viewer.transform.position.y,-1100);
		Msger.PostNotification(this,"upgradePopHide",null);
	}

	private void on_release(Notification e)
	{
		// e.data is the pressed button's GameObject, matched by reference. A click from any other
		// object does nothing.
		if (object.ReferenceEquals(Viewer.CancelBtn.gameObject,e.data))
		{
			sendMessage(this.p,"UIUpgrade","Hide");
		}
		else
		{
			if (object.ReferenceEquals(Viewer.ConfirmBtn.gameObject,e.data))
			{
				sendMessage(this.p,"UIUpgrade","Upgrade");
			}
		}
	}

	private void on_HxTattooFrameUpgradeInit(Notification e)
	{
		// e.data must carry Desc, Map (with X and Y), Name, LV, SampleId and Index. Desc, Name and
		// LV are cast to String, so they must arrive as strings.
		Viewer.TipsColorFont.change_text(((String)(Reflect.field(e.data,"Desc"))));
		DynamicObject map = ((DynamicObject)(Reflect.field(e.data,"Map")));
		// Convert.ToSingle accepts a boxed number of any numeric type here, so X and Y need not be
		// floats.
		Viewer.TattooBmpSpriteMeshUV.SpriteX = Convert.ToSingle(Reflect.field(map,"X"));
		Viewer.TattooBmpSpriteMeshUV.SpriteY = Convert.ToSingle(Reflect.field(map,"Y"));
		Viewer.TattooBmpSpriteMeshUV.set_mesh_uv();
		Viewer.TattooNameText.text = ColorFont.getColorText("#00c8ff",((String)(Reflect.field(e.data,"Name"))));
		Viewer.TattooLevelText.text = ColorFont.getColorText("#ffff00",((String)(Reflect.field(e.data,"LV"))));
		Show();
		// p is replaced on every init, so clicks always refer to the most recent tattoo.
		this.p = new DynamicObject();
		Reflect.setField(this.p,"Id",Reflect.field(e.data,"SampleId"));
		Reflect.setField(this.p,"Index",Reflect.field(e.data,"Index"));
	}

	private void on_HxTattooUpgradeShowClose(Notification e)
	{
		object thingsName = ((object)(Reflect.field(e.data,"EventThingsName")));
		// Any value other than "Hide" or "Show" is ignored.
		if (object.Equals(thingsName,"Hide"))
		{
			Hide();
		}
		else
		{
			if (object.Equals(thingsName,"Show"))
			{
				Show();
			}
		}
	}

	/// <summary>
	/// Builds the common click payload with a fixed EventNode. It goes to the default center, not
	/// to Msger.
	/// </summary>
	private void sendMessage(object _param,string _from,string _thingsName)
	{
		DynamicObject _data = new DynamicObject();
		Reflect.setField(_data,"EventType","click");
		Reflect.setField(_data,"EventThingsName",_thingsName);
		Reflect.setField(_data,"EventParam",_param);
		Reflect.setField(_data,"EventNode","TattooPack");
		Reflect.setField(_data,"EventFrom",_from);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",_data);
	}
}
