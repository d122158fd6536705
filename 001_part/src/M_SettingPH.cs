/*
 * Runs the buy-health, buy-stamina and HP pages of a settings panel. It turns button clicks into
 * notifications on Msger and fills page text from notifications it receives. on_release maps each
 * button to a "Set_..." notification that carries a tag or the new state; check boxes toggle a
 * renderer, and the HP add and subtract buttons change a shared count shown in HPNum.
 * Set_HealthPage, Set_StaminaPage and Set_HpPage are registered on Msger and copy fields from the
 * notification data into the page labels.
 */
using UnityEngine;
using global::haxe.lang;

[System.Serializable]
public class M_SettingPH : MonoBehaviour
{
	public ViewBase Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Static, so the chosen HP count is shared by all instances and kept between openings of the
	/// panel; it starts at 1.
	/// </summary>
	[System.NonSerialized]
	private static int HpNum = 1;
	
	// Use this for initialization
	public virtual void  Awake()
	{
	}
	
	public virtual void  Start()
	{
		AddEventListeners();
	}
	
	public virtual void  AddEventListeners()
	{
		Viewer.HashMap["HealthOK"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["HealthCancel"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["HealthCheckBox"].Button.AddObserver(this, "on_release");
		
		Viewer.HashMap["StaminaOK"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["StaminaCancel"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["StaminaCheckBox"].Button.AddObserver(this, "on_release");
		
		Viewer.HashMap["HPLeftBox"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["HPRightBox"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["HPAdd"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["HPSub"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["HPOK"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["HPCancel"].Button.AddObserver(this, "on_release");
		
		((TextMesh) Viewer.HashMap["HPNum"].GameObj.GetComponent("TextMesh")).text = HpNum + "";
		
		// As with on_release above, the string given to AddObserver matches the name of the
		// handler method here.
		Msger.AddObserver(this, "Set_HealthPage");
		Msger.AddObserver(this, "Set_HpPage");
		Msger.AddObserver(this, "Set_StaminaPage");
	}
	
	public virtual void  on_release(Notification e)
	{
		// OK and Cancel post Set_OK or Set_Cancel with a tag naming the page, and that tag is what
		// tells health, stamina and HP apart.
		if (e.data == Viewer.HashMap["HealthOK"].GameObj)
			Msger.PostNotification(this, "Set_OK", "BuyHealth");
		if (e.data == Viewer.HashMap["HealthCancel"].GameObj)
			Msger.PostNotification(this, "Set_Cancel", "BuyHealth");
		if (e.data == Viewer.HashMap["HealthCheckBox"].GameObj)
		{
			// Flips the tick's visibility and posts the new state, so the renderer flag is the
			// only place the check box state is stored.
			Viewer.HashMap["HealthCheck"].GameObj.renderer.enabled = !Viewer.HashMap["HealthCheck"].GameObj.renderer.enabled;
			Msger.PostNotification(this, "Set_HealthCheckBox", Viewer.HashMap["HealthCheck"].GameObj.renderer.enabled);
		}
		
		if (e.data == Viewer.HashMap["StaminaOK"].GameObj)
			Msger.PostNotification(this, "Set_OK", "BuyStamina");
		if (e.data == Viewer.HashMap["StaminaCancel"].GameObj)
			Msger.PostNotification(this, "Set_Cancel", "BuyStamina");
		if (e.data == Viewer.HashMap["StaminaCheckBox"].GameObj)
		{
			Viewer.HashMap["StaminaCheck"].GameObj.renderer.enabled = !Viewer.HashMap["StaminaCheck"].GameObj.renderer.enabled;
			Msger.PostNotification(this, "Set_StaminaCheckBox", Viewer.HashMap["StaminaCheck"].GameObj.renderer.enabled);
		}
		
		if (e.data == Viewer.HashMap["HPLeftBox"].GameObj)
		{
			Viewer.HashMap["HPLeftCheck"].GameObj.renderer.enabled = true;
			Viewer.HashMap["HPRightCheck"].GameObj.renderer.enabled = false;
			// Both boxes post Set_PHRightBox with the left tick's state, so choosing left sends
			// true and choosing right sends false.
			Msger.PostNotification(this, "Set_PHRightBox", Viewer.HashMap["HPLeftCheck"].GameObj.renderer.enabled);
		}
		if (e.data == Viewer.HashMap["HPRightBox"].GameObj)
		{
			Viewer.HashMap["HPRightCheck"].GameObj.renderer.enabled = true;
			Viewer.HashMap["HPLeftCheck"].GameObj.renderer.enabled = false;
			Msger.PostNotification(this, "Set_PHRightBox", Viewer.HashMap["HPLeftCheck"].GameObj.renderer.enabled);
		}
		if (e.data == Viewer.HashMap["HPAdd"].GameObj)
		{
			HpNum = HpNum + 1;
			((TextMesh) Viewer.HashMap["HPNum"].GameObj.GetComponent("TextMesh")).text = HpNum + "";
		}
		// Subtracting is clamped at 1: at 1, HPSub leaves the count at 1 and redraws it. HPAdd
		// raises it with no limit in this code.
		if (e.data == Viewer.HashMap["HPSub"].GameObj)
		{
			HpNum = HpNum - 1;
			if (HpNum < 1)
				HpNum = 1;
			((TextMesh) Viewer.HashMap["HPNum"].GameObj.GetComponent("TextMesh")).text = HpNum + "";
		}
		// HPOK sends the count itself instead of a tag.
		if (e.data == Viewer.HashMap["HPOK"].GameObj)
			Msger.PostNotification(this, "Set_HPOK", HpNum);
		if (e.data == Viewer.HashMap["HPCancel"].GameObj)
			Msger.PostNotification(this, "Set_Cancel", "BuyHp");
	}
	
	public virtual void  Set_HealthPage(Notification e)
	{
		// The labels change only when Result is true; otherwise the page keeps its old text. Title
		// goes through ColorTextMain.change_text, and TimesLeft is shown through ToString.
		if ((bool) Reflect.field(e.data, "Result") == true)
		{
			ColorTextMain _txt = (ColorTextMain) Viewer.HashMap["HealthInfo"].GameObj.GetComponent("ColorTextMain");
			_txt.change_text((System.String) Reflect.field(e.data, "Title"));
			((TextMesh) Viewer.HashMap["HealthValue"].GameObj.GetComponent("TextMesh")).text = Reflect.field(e.data, "TimesLeft").ToString();
		}
	}
	
	public virtual void  Set_StaminaPage(Notification e)
	{
		if ((bool) Reflect.field(e.data, "Result") == true)
		{
			ColorTextMain _txt = (ColorTextMain) Viewer.HashMap["StaminaInfo"].GameObj.GetComponent("ColorTextMain");
			_txt.change_text((System.String) Reflect.field(e.data, "Title"));
			((TextMesh) Viewer.HashMap["StaminaValue"].GameObj.GetComponent("TextMesh")).text = Reflect.field(e.data, "TimesLeft").ToString();
		}
	}
	
	/// <summary>
	/// There is no Result check here: BigPrice fills the right label and SmallPrice fills the left
	/// one.
	/// </summary>
	public virtual void  Set_HpPage(Notification e)
	{
		((TextMesh) Viewer.HashMap["HPRightValue"].GameObj.GetComponent("TextMesh")).text = Reflect.field(e.data, "BigPrice").ToString();
		((TextMesh) Viewer.HashMap["HPLeftValue"].GameObj.GetComponent("TextMesh")).text = Reflect.field(e.data, "SmallPrice").ToString();
	}

	/// <summary>
	/// Empty; nothing is released here.
	/// </summary>
	public virtual void  Setting_Destroy()
	{
	}
}
