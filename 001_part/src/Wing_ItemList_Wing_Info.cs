/*
 * Component that stores a wing id, starting empty, and two integer sprite coordinates.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using Reflect = Reflect_ComponentLib_;
using UnityScript.Lang;

[Serializable]
public class Wing_ItemList_Wing_Info : MonoBehaviour {

	public string WingId;

	public int WingPointX;

	public int WingPointY;

	public Wing_ItemList_Wing_Info() {
		this.WingId = string.Empty;
	}

	public virtual void Main() {
	}

}
