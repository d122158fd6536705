/*
 * Drives one character figure: poses its 3D model, keeps a 2D name and health-bar panel placed
 * over it, plays animation clips and shows one wing option. Init needs Viewer assigned. It sets a
 * fixed starting rotation, places the panel, then registers on_release with the Viewer's VB
 * object. When on_release sees the object named "VB", it reposts the payload built by
 * SetVBMsgDynamic as "main_on_event".
 */
using UnityEngine;
using System;

[Serializable]
public class M_PeopleDoll : MonoBehaviour {
	public V_PeopleDoll Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Filled by SetVBMsgDynamic; until that runs, on_release posts null as its data.
	/// </summary>
	public haxe.lang.DynamicObject VBMsgDynamic;
	public M_PeopleDoll():base(){
	}
	
	public virtual void  Init (){
		roatePeople();
		Set2DPanelPostion();
		Viewer.VB.AddObserver(this, "on_release");
	}
	
	private void  roatePeople (){
		Viewer.Model3D.localEulerAngles = new Vector3(336.8F, 318.3F, 197.6F);
	}
	
	/// <summary>
	/// Position is overwritten, but Rotate adds _ry to the model's current rotation, so repeated
	/// calls accumulate; the two overloads below replace the rotation.
	/// </summary>
	public virtual void  SetPeopleLocationAndRoate (float _x, float _y, float _z, float _ry){
		Viewer.transform.localPosition = new Vector3(_x, _y, _z);
		Viewer.Model3D.Rotate(Vector3.up, _ry);
	}
	
	public virtual void  SetPeopleLocationAndRoate (Vector3 _vPosition, Vector3 _vEuler){
		Viewer.transform.localPosition = _vPosition;
		Viewer.Model3D.localEulerAngles = _vEuler;
	}
	
	public virtual void  SetPeopleLocationAndRoate (Vector3 _vPosition, Quaternion _q){
		Viewer.transform.localPosition = _vPosition;
		Viewer.Model3D.localRotation = _q;
	}
	
	public virtual void  SetName (String _Name){
		Viewer.NameTxt.Text = _Name;
		Viewer.NameTxt.change_text(_Name);
	}
	
	public virtual void  SetNameLocalPositionY (float _Y){
		var _position0 = (Viewer.Panel2D.localPosition);
        _position0.y = (_Y);
        Viewer.Panel2D.localPosition = (_position0);
	}
	
	/// <summary>
	/// _Hp acts as a percentage. For _Hp = 50 the x scale is 0.54 * 50 / 100 = 0.27 and the sprite
	/// width 70 * 50 / 100 = 35; the width uses integer division, so _Hp = 33 gives 23.
	/// </summary>
	public virtual void  SetBlood (int _Hp){
		float _32BitsCanvasLength = (float)(0.54);
		int _SpriteWidth = (int)(70.0);
		float newLength = _32BitsCanvasLength * _Hp/100;
		var _position0 = (Viewer.BloodBar.localScale);
        _position0.x = (newLength);
        Viewer.BloodBar.localScale = (_position0);
		var _x0 = ((The_2D_Tile_Sprite_MeshUV)Viewer.BloodBar.GetComponent("The_2D_Tile_Sprite_MeshUV"));
        _x0.SpriteWidth = (_SpriteWidth * _Hp/100);
        _x0.set_mesh_uv();
	}
	
	public virtual void  HideName (){
		Viewer.NameTxt.active = false;
	}
	
	public virtual void  ShowName (){
		Viewer.NameTxt.active = true;
	}
	
	public virtual void  HideBloodBar (){
		Viewer.BloodBar.active = false;
		Viewer.BloodBarBG.active = false;
	}
	
	public virtual void  ShowBloodBar (){
		Viewer.BloodBar.active = true;
		Viewer.BloodBarBG.active = true;
	}
	
	/// <summary>
	/// Both cameras are Camera.main. PanelPoint is projected to screen space, unprojected at depth
	/// 50 and placed with world z 0; local z is zeroed afterwards because a parent transform can
	/// make these differ.
	/// </summary>
	public virtual void  Set2DPanelPostion (){
		Camera TripleCamera = Camera.main;
		Camera TwoDCamera = Camera.main;
		Vector3 PeopleScreenPos = TripleCamera.WorldToScreenPoint(Viewer.PanelPoint.position);
		Vector3 CubeWorldPos = TwoDCamera.ScreenToWorldPoint(new Vector3(PeopleScreenPos.x, PeopleScreenPos.y, 50));
		Viewer.Panel2D.position = new Vector3(CubeWorldPos.x, CubeWorldPos.y, 0);
		var _position0 = (Viewer.Panel2D.localPosition);
        _position0.z = (0);
        Viewer.Panel2D.localPosition = (_position0);
	}
	
	public virtual void  SetVBMsgDynamic (String _ParamsBack){
		VBMsgDynamic = new haxe.lang.DynamicObject();
		Reflect.setField(VBMsgDynamic, "EventNode", "MainTaskScence");
		Reflect.setField(VBMsgDynamic, "EventType", "click");
		Reflect.setField(VBMsgDynamic, "EventFrom", "UIDuplicate");
		Reflect.setField(VBMsgDynamic, "EventThingsName", "people");
		Reflect.setField(VBMsgDynamic, "EventParam", _ParamsBack);
	}
	
	public virtual void  Play (String _Name){
		Viewer.Model3D.animation.Play(_Name);
	}
	
	public virtual AnimationClip  GetClip (String _name){
		return Viewer.Model3D.animation.GetClip(_name);
	}
	
	public virtual void  on_release (Notification e){
		var obj = ((GameObject)(e.data));
		if (((UnityEngine.Object)(obj)).name == "VB") {
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", VBMsgDynamic);
		}
	}
	
	public virtual void  SetPeopleScale (Vector3 _scale){
		Viewer.Model3D.localScale = _scale;
	}
	
	/// <summary>
	/// module is 1-based: with three wings and module 2 only Wings[1] is active; 0 or a value above
	/// the count leaves all wings inactive.
	/// </summary>
	public virtual void  SetWing (int module){
		var length = Viewer.Wings.Length;
		for (var i = 1; (i <= length); i++) {
			if (i == module) {
				Viewer.Wings[i - 1].active = true;
			}
			else {
				Viewer.Wings[i - 1].active = false;
			}
		}
	}
}
