/*
 * Builds a loading screen from a view chosen by _viewName and pairs it with the M_Loading model
 * and a message center. This lets one controller serve several loading layouts.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_Loading : ControlBase{
		
	public virtual void Build (NotificationCenter _perDefinedMsger, string _viewName) 
	{
			name = "M_Loading";
			this.viewer = base.BuildView(_viewName, 1);
			this.modeler = base.BuildModel("M_Loading");
			NotificationCenter _Msger = base.BuildMsger(_perDefinedMsger);
			M_Loading _Loading = this.modeler.GetComponent<M_Loading>();
			_Loading.Viewer = this.viewer.GetComponent<V_Loading>(); 
			_Loading.Msger = _Msger;
	}
} 
