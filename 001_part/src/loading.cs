/*
 * Shows and hides a loading page, a full-screen shield and a background by moving them along z
 * between show_loading_z and hide_loading_z. Two notifications drive this, each carrying a dynamic
 * object with a State field. The normal page and the shield are child objects found in Awake. The
 * battle page is instantiated from a prefab on each Show and destroyed on Hide. State values other
 * than "Show" and "Hide" do nothing.
 */
using UnityEngine;

[System.Serializable]
public class loading : MonoBehaviour
{
	/// <summary>
	/// Depth for visible elements; hide_loading_z pushes them far back.
	/// </summary>
	float show_loading_z = 43;
	float hide_loading_z = 1000f;

	Transform loading_page;
	public Transform battle_loading_page_prefab;
	Transform battle_loading_page;
	Transform all_shield;
	public Transform loading_back;

	public virtual void Awake()
	{
		loading_page = transform.Find("Loading_Page");
		all_shield = transform.Find("Loading_Shield");

		// Both start hidden. This sets world z, while the handlers set local z.
		float __temp1 = hide_loading_z;
		Vector3 __temp2 = loading_page.position;
		loading_page.position = __temp2 = new Vector3(__temp2.x, __temp2.y, __temp1);

		__temp1 = hide_loading_z;
		__temp2 = all_shield.position;
		all_shield.position = __temp2 = new Vector3(__temp2.x, __temp2.y, __temp1);

		NotificationCenter.DefaultCenter().AddObserver(this, "system_show_loading");
		NotificationCenter.DefaultCenter().AddObserver(this, "system_show_battle_loading");
	}

	public virtual void system_show_loading(Notification e)
	{
		haxe.lang.DynamicObject evt_data = (haxe.lang.DynamicObject)e.data;
		var state = Reflect.field(evt_data, "State");

		// Compared through the Boo runtime because Reflect.field returns an untyped value.
		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(state, "Show"))
		{

			// A truthy Screen shows the page and shield and leaves loading_back alone; otherwise
			// loading_back is also pushed to hide_loading_z.
			if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(evt_data, "Screen")))
			{

				float __temp5 = show_loading_z;
				Vector3 __temp6 = loading_page.transform.localPosition;
				loading_page.transform.localPosition = __temp6 = new Vector3(__temp6.x, __temp6.y, __temp5);

				float __temp7 = show_loading_z;
				__temp6 = all_shield.transform.localPosition;
				all_shield.transform.localPosition = __temp6 = new Vector3(__temp6.x, __temp6.y, __temp7);
			}
			else
			{

				float __temp8 = show_loading_z;
				Vector3 __temp9 = loading_page.transform.localPosition;
				loading_page.transform.localPosition = __temp9 = new Vector3(__temp9.x, __temp9.y, __temp8);

				float __temp10 = show_loading_z;
				__temp9 = all_shield.transform.localPosition;

				all_shield.transform.localPosition = __temp9 = new Vector3(__temp9.x, __temp9.y, __temp10);

				float __temp11 = hide_loading_z;
				Vector3 __temp12 = loading_back.transform.localPosition;

				loading_back.transform.localPosition = __temp12 = new Vector3(__temp12.x, __temp12.y, __temp11);
			}
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(state, "Hide"))
		{

			// Hide also sets loading_back's local z to 0, undoing the push from a Show without
			// Screen.
			float __temp13 = hide_loading_z;
			Vector3 __temp14 = loading_page.transform.localPosition;
			loading_page.transform.localPosition = __temp14 = new Vector3(__temp14.x, __temp14.y, __temp13);

			float __temp15 = hide_loading_z;
			__temp14 = all_shield.transform.localPosition;
			all_shield.transform.localPosition = __temp14 = new Vector3(__temp14.x, __temp14.y, __temp15);

			int __temp16 = 0;
			Vector3 __temp17 = loading_back.transform.localPosition;

			loading_back.transform.localPosition = __temp17 = new Vector3(__temp17.x, __temp17.y, __temp16);

		}
	}

	public virtual void system_show_battle_loading(Notification e)
	{
		haxe.lang.DynamicObject evt_data = (haxe.lang.DynamicObject)e.data;
		var state = Reflect.field(evt_data, "State");

		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(state, "Show"))
		{
			// Each Show creates a new instance; the field keeps only the latest one, and that is
			// the one Hide destroys.
			battle_loading_page = (Transform)UnityEngine.Object.Instantiate(battle_loading_page_prefab);
			battle_loading_page.parent = transform;
			// Placed at a fixed local offset under this object, at show depth.
			battle_loading_page.localPosition = new Vector3(3.94f, 2.25f, show_loading_z);

			float __temp18 = show_loading_z;
			Vector3 __temp19 = all_shield.transform.localPosition;
			all_shield.transform.localPosition = __temp19 = new Vector3(__temp19.x, __temp19.y, __temp18);

		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(state, "Hide"))
		{

			float __temp20 = hide_loading_z;
			Vector3 __temp21 = battle_loading_page.transform.localPosition;
			battle_loading_page.transform.localPosition = __temp21 = new Vector3(__temp21.x, __temp21.y, __temp20);

			float __temp22 = hide_loading_z;
			__temp21 = all_shield.transform.localPosition;
			all_shield.transform.localPosition = __temp21 = new Vector3(__temp21.x, __temp21.y, __temp22);

			// Destroyed at once; the field still refers to the destroyed object until the next
			// Show replaces it.
			UnityEngine.Object.DestroyImmediate(battle_loading_page.gameObject);
		}
	}


}
