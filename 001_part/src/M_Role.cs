/*
 * Shows one wing on the main role. A set_zhujue_wing notification on Msger, or a setArrObj call
 * with a non-null value, passes an int module, and setZhujueWing activates only that wing.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class M_Role : UnityEngine.MonoBehaviour
{
	public V_Role Viewer;
	
	public NotificationCenter Msger;
	
	public M_Role()
	{
	}
	
	public virtual void  Start()
	{
		AddEventListeners();
	}
	
	public virtual void  AddEventListeners()
	{
		Msger.AddObserver(this, "set_zhujue_wing");
	}
	
	public virtual void  set_zhujue_wing(Notification e)
	{
		M_Role self = this;
		int module = RuntimeServices.UnboxInt32(e.data);
		self.setZhujueWing(module);
	}
	
	public virtual void  setArrObj(object arrObj)
	{
		M_Role self = this;
		if (!RuntimeServices.EqualityOperator(null, arrObj))
			self.setZhujueWing(RuntimeServices.UnboxInt32(arrObj));
	}
	
	/// <summary>
	/// Module k turns on Wings[k - 1] and turns off the rest of Wings[0..15]. A module outside 1 to
	/// 16 turns all 16 off.
	/// </summary>
	internal virtual void  setZhujueWing(int module)
	{
		int i = 1;
		while (i <= 16)
		{
			//显示特定模式的翅膀，关闭其他模式的翅膀
			if (i == module)
				Viewer.Wings[i - 1].active = true;
			else
				Viewer.Wings[i - 1].active = false;
			i++;
		}
	}
}
