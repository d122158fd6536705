using UnityEngine;
using System;
using Boo.Lang.Runtime;

/// <summary>
/// The market's item details panel (scene version). It holds the quantity being bought (1 to 99,
/// kept by the plus and minus buttons) and the unit price; it slides in when the logic sends an
/// item's details (HxMarketInit MarketInfo).
/// </summary>
[Serializable]
public class Market_Item_Info_Show_Close : MonoBehaviour
{
	public int buyItemNums = 1;

	public int buyItemPrice;

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "HxMarketInit");
	}

	public virtual void HxMarketInit(Notification e)
	{
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "MarketInfo"))
		{
			ClickLayer.NowClickLayer = 2;
			set_x(0f);
		}
	}

	private void set_x(float x)
	{
		Vector3 pos = transform.localPosition;
		pos.x = x;
		transform.localPosition = pos;
	}
}
