/*
 * Shows a newly obtained hero. SetHeroData runs as a coroutine: it fills the name, profession,
 * skill and quality visuals from a record and builds a 3D doll of the hero under the viewer. After
 * 0.2 seconds it stores the current click layer and sets the layer to 4. Pressing confirm posts
 * DestroyGetHeroEffect on Msger, and M_Destroy tears down the doll.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

	[System.Serializable]
	public class M_GetHeroEffect : MonoBehaviour
	{
		public V_GetHeroEffect Viewer;
		public NotificationCenter Msger;
		C_PeopleDoll _C_PeopleDoll;

		public int lastClickLayer;
		
		
	public	virtual void  Start()
		{
Viewer.ConfirmBtn.AddObserver(this, "on_release");
		}
		
	/// <summary>
	/// Must be started with StartCoroutine, because calling it alone runs none of the body. The
	/// click layer changes only after the 0.2 s wait.
	/// </summary>
	public	virtual IEnumerator  SetHeroData(DynamicObject _data)
		{
string _quality = (string)(global::Reflect.field(_data, "Quality"));
Viewer.NameText.text = ColorFont.getColorTextByQuality(_quality, (string)(global::Reflect.field(_data, "HeroName")));
Viewer.ProfessionText.text = TinyUI.Instance().GetCarrerChar((global::Reflect.field(_data, "Occupation")).ToString());
Viewer.SkillNameText.text = (string)(global::Reflect.field(_data, "SkillName"));
UtilTools.get_Materials_Grade(Viewer.QualityIcon, _quality);

DynamicObject _skillPointData = (DynamicObject)(global::Reflect.field(_data, "SkillCoordinate"));
Viewer.SkillIcon.SpriteX = RuntimeServices.UnboxSingle(global::Reflect.field(_skillPointData, "X"));
Viewer.SkillIcon.SpriteY = RuntimeServices.UnboxSingle(global::Reflect.field(_skillPointData, "Y"));
Viewer.SkillIcon.set_mesh_uv();

createRole((string)(global::Reflect.field(_data, "ModelName")));
yield return new WaitForSeconds(0.2f);

lastClickLayer = ClickLayer.NowClickLayer;
ClickLayer.NowClickLayer = 4;}
 /// <summary>
 /// A fixed position, a 180 degree rotation and a 1.3 scale place the model in this panel. The doll
 /// reference is kept so M_Destroy can release it.
 /// </summary>
 void createRole(string AniName)
		{
			_C_PeopleDoll = new C_PeopleDoll();
_C_PeopleDoll.Build(null, AniName, Viewer.transform);
M_PeopleDoll _Modeler = null;
_Modeler = _C_PeopleDoll.Modeler;
_Modeler.SetPeopleLocationAndRoate(new Vector3(0.1013892f, 0.5281062f, 3), new Vector3(0, 0, 180));
_Modeler.HideBloodBar();
_Modeler.SetName(string.Empty);
_Modeler.Play("idle");
_Modeler.Viewer.Model3D.localScale = new Vector3(1.3f, 1.3f, 1.3f);
}
 
 
		
	public	virtual void  M_Destroy()
		{
			// Null when SetHeroData never reached createRole.
			if (_C_PeopleDoll != null)
			_C_PeopleDoll.Destroy();
		}
		
	public	virtual void  on_release(Notification e)
		{
			var self_ = this;
if (RuntimeServices.EqualityOperator(e.data, Viewer.ConfirmBtn.transform.gameObject))
Msger.PostNotification(this, "DestroyGetHeroEffect");
		}
		
		public M_GetHeroEffect(){}
	}
