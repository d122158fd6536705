/*
 * Builds the deify fail view on layer 1 and keeps its model so the animation can be started later
 * through this control.
 */
using System;

[System.Serializable]
public class C_DeifyFail : ControlBase
{
	private M_DeifyFail _model;

	public C_DeifyFail()
	{
	}

	public override void Build(NotificationCenter _perDefinedMsger)
	{
		viewer = BuildView("V_DeifyFail", 1);
		base.name = "M_DeifyFail";
		modeler = BuildModel("M_DeifyFail");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_DeifyFail>();
		_model.Viewer = viewer.GetComponent<V_DeifyFail>();
		_model.Msger = msger;
	}

	public virtual void AnimaPlay()
	{
		// _model is only set by Build, so calling this first throws a NullReferenceException.
		_model.AnimaPlay();
	}
}
