/*
 * Shows a hero-unlock reward popup and handles its two buttons. Start calls init, which registers
 * for a notification and for releases of SureBtn and GoGatherBtn. SetData fills the hero head
 * sprite and the quality-coloured occupation and name texts, sets the click layer to 2 and turns
 * on the unlock effect. SureBtn closes the popup, resets the click layer to 0 and reports two
 * guide conditions to HxNewGuide. GoGatherBtn closes the popup and posts an event that shows the
 * UIMenuGatherHero menu.
 */
using System;
using haxe.lang;
using StringBuilder = System.Text.StringBuilder;

using UnityEngine;


[System.Serializable]
public class M_GameLevelRewardHeroUnlock : MonoBehaviour
{


	public V_GameLevelRewardHeroUnlock Viewer = default(V_GameLevelRewardHeroUnlock);


	public NotificationCenter Msger = default(NotificationCenter);	public M_GameLevelRewardHeroUnlock()
	{
	}

	public virtual void  Start()
	{
		M_GameLevelRewardHeroUnlock temp_class = this;
		temp_class.init();
	}

	private void  init()
	{
		NotificationCenter.DefaultCenter().AddObserver(((object)this), new StringBuilder().Append("").Append("on_HxHangUpTipShowClose").ToString());
		Viewer.HashMap[new StringBuilder().Append("").Append("SureBtn").ToString()].Button.AddObserver(((object)this), new StringBuilder().Append("").Append("on_release").ToString());
		Viewer.HashMap[new StringBuilder().Append("").Append("GoGatherBtn").ToString()].Button.AddObserver(((object)this), new StringBuilder().Append("").Append("on_release").ToString());
	}

	/// <summary>
	/// Expects _data.EventParam to carry a Coordinate with X and Y, plus Quality, Occupation and
	/// HeroName. Quality is coerced to a string and colours both texts.
	/// </summary>
	public virtual void  SetData(object _data)
	{
		object temp_evevtparam = Reflect.field(_data, "EventParam");
		ClickLayer.NowClickLayer = 2;
		Viewer.HeroUnlock_Head_Bmp.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(temp_evevtparam, "Coordinate"), "X"));
		Viewer.HeroUnlock_Head_Bmp.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(temp_evevtparam, "Coordinate"), "Y"));
		Viewer.HeroUnlock_Head_Bmp.set_mesh_uv();
		((TextMesh)Viewer.HeroUnlock_Occupation_Text).text = new StringBuilder().Append("").Append(ColorFont.getColorTextByQuality(((string)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(temp_evevtparam, "Quality"), typeof(string))), ((TinyUI
)TinyUI.Instance()).GetCarrerChar(((string)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(temp_evevtparam, "Occupation"), typeof(string))))))
			.ToString();
		((TextMesh)Viewer.HeroUnlock_Name_Text).text = new StringBuilder().Append("").Append(ColorFont.getColorTextByQuality(((string)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(temp_evevtparam, "Quality"), typeof(string))), ((string)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(temp_evevtparam
			, "HeroName"), typeof(string))))).ToString();
		Viewer.HeroUnlockEffect.SetActive(true);
	}

	private void  on_release(Notification e)
	{
		M_GameLevelRewardHeroUnlock temp_class = this;
		// Data that is not a GameObject becomes null here and is compared as such.
		GameObject temp_gameObj = e.data as GameObject;
		if (temp_gameObj == ((UnityEngine.Object)Viewer.HashMap[new StringBuilder
			().Append("").Append("SureBtn").ToString()].GameObj))
		{
			// Unity defers the destroy to the end of the frame, so the lines after it in this
			// handler still run.
			temp_class.destroyMySelf();
			ClickLayer.NowClickLayer = 0;
			// The second guide report passes the current point from HxTollgateManager.
			HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CUSTOM, HxGuideCondition.PARAMS_BACK);
			HxNewGuide.instance().listenerGuide(HxGuideCondition.ACT_CLICK_OPEN_MENU, HxTollgateManager.instance().getCurrentPoint());
		}
		else if (temp_gameObj == ((UnityEngine.Object)Viewer.HashMap[new StringBuilder().Append(""
		).Append("GoGatherBtn").ToString()].GameObj))
		{
			temp_class.destroyMySelf();
			DynamicObject temp_gameObjGreet = new DynamicObject();
			Reflect.setField(temp_gameObjGreet, "EventType", "click");
			Reflect.setField(temp_gameObjGreet, "EventNode", "Menu");
			Reflect.setField(temp_gameObjGreet, "EventFrom", "UIMenuGatherHero");
			Reflect.setField(temp_gameObjGreet, "EventThingsName", "Show");
			Reflect.setField(temp_gameObjGreet, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(((object)this), new StringBuilder().Append("").Append("main_on_event").ToString()
				, temp_gameObjGreet);
		}
	}

	/// <summary>
	/// Destroys the view's GameObject and this component's GameObject. If both are the same object,
	/// both calls target it.
	/// </summary>
	private void  destroyMySelf()
	{
		UnityEngine.Object.DestroyObject(((UnityEngine.Component)Viewer).gameObject);
		UnityEngine.Object.DestroyObject(((UnityEngine.Component)this).gameObject);
	}
}
