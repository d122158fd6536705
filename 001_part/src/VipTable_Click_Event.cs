using System;

/// <summary>
/// A button of the VIP wheel, by ClickName: a reward picture (CheckInfo: the item's details, by
/// the sample id set_id gave) and Recharge (open the recharge window) as the diamond wheel's buttons
/// do; Turn (spin the wheel) and Hide (close it) go to the VIP wheel. VipTable_Accept gives each
/// reward picture its id and index.
/// </summary>
[System.SerializableAttribute()]
public class VipTable_Click_Event : DiamondsTable_Click_Event
{
	public VipTable_Click_Event()
	{
		this.ClickName = "CheckInfo";
	}

	public override void  on_release()
	{
		if (this.ClickName == "CheckInfo" || this.ClickName == "Recharge")
		{
			base.on_release();
			return;
		}
		NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "main_on_event", HxMain.evt("UIVipTable", "VipTable", this.ClickName, null));
	}
}
