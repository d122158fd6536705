/*
 * An empty MonoBehaviour: Start, Update and Main do nothing.
 */
using System;
using Boo.Lang.Runtime;
[System.SerializableAttribute()]
public class DiscountStoresHide : UnityEngine.MonoBehaviour
{
	public DiscountStoresHide()
	{
	}
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
	}
	
	public virtual void  Main()
	{
	}
}
