/*
 * Builds the hero effect display and connects its model to the view and to a message center.
 * SetHeroData runs the model's SetHeroData as a coroutine started on the model itself. Because of
 * that, the work can span several frames and stops if the model's object is destroyed.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GetHeroEffect : ControlBase{
								 private M_GetHeroEffect model ;
								
								public override void Build (NotificationCenter _perDefinedMsger) 
								{
											name = "M_GetHeroEffect";
											this.viewer = base.BuildView("V_GetHeroEffect", 2);
											this.modeler = base.BuildModel("M_GetHeroEffect");
											NotificationCenter center = base.BuildMsger(_perDefinedMsger);
											this.model = this.modeler.GetComponent<M_GetHeroEffect>();
											this.model.Viewer = this.viewer.GetComponent<V_GetHeroEffect>();
											this.model.Msger = center;

								}
								
								
								public override void Destroy () 
								{
											// The click layer held by the model is restored before
											// M_Destroy and the base teardown run.
											ClickLayer.NowClickLayer = this.model.lastClickLayer;
											this.model.M_Destroy();
											base.Destroy();
								}
								
								
								public virtual void SetHeroData (DynamicObject _data) 
								{
											this.model.StartCoroutine(this.model.SetHeroData(_data));

								}
								
} 
