using System;
using System.Collections;
using Boo.Lang.Runtime;

/// <summary>
/// The zodiac window's answer side: a draw that succeeded turns the wheel for TurnTime seconds
/// (m_isPlayAnimation: the draw buttons wait meanwhile), then tells what was drawn; a refused one
/// shows the server's message. The logic shows and hides the window (on_HxZodiacShowClose); its
/// close button asks the logic to (ManageUI/UIManage/Hide).
/// </summary>
[System.Serializable]
public class Twelve_Animals_Accept : UnityEngine.MonoBehaviour
{
	public bool m_isPlayAnimation;

	public float TurnTime = 2f;
	public GuiButtonWithEvent m_closeBtn;

	public virtual void Start()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxZodiacShowClose");
		this.m_closeBtn.AddObserver(this, "on_release");
	}

	public virtual void on_HxZodiacShowClose(Notification e)
	{
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Show"))
		{
			ClickLayer.NowClickLayer = 1;
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Hide"))
		{
			ClickLayer.NowClickLayer = 0;
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void on_release(Notification e)
	{
		haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
		Reflect.setField(eventData, "EventType", "click");
		Reflect.setField(eventData, "EventNode", "ManageUI");
		Reflect.setField(eventData, "EventFrom", "UIManage");
		Reflect.setField(eventData, "EventThingsName", "Hide");
		Reflect.setField(eventData, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
	}

	public virtual void on_draw(object _serverData)
	{
		object content = Reflect.field(_serverData, "content");
		if (!RuntimeServices.EqualityOperator(Reflect.field(_serverData, "code"), 0))
		{
			if (Reflect.field(content, "php_msg") != null)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.048><c:ffff00>" + Reflect.field(content, "php_msg"));
			}
			return;
		}
		this.StartCoroutine_Auto(this.turn(Reflect.field(content, "Name")));
	}

	private IEnumerator turn(object _name)
	{
		this.m_isPlayAnimation = true;
		yield return new UnityEngine.WaitForSeconds(this.TurnTime);
		this.m_isPlayAnimation = false;
		NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", RuntimeServices.op_Addition("<s:0.048><c:ffff00>恭喜你获得", _name));
	}
}
