/*
 * Lays out a tutorial hint from a dynamic data object: a screen anchor, a head portrait, a tip
 * text, a highlight circle, an arrow and a background panel. SetTeachData is the entry point. It
 * reads the fields, anchors the view through AutoFixScreen in set_auto_position, and picks the
 * portrait rectangle from headVO. It then sets the text, and finally calls setTeachDir to place
 * the circle, arrow and panel around the target point. mainV serves as a horizontal offset and
 * mainH as a vertical one in that layout.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_NewTeach:MonoBehaviour {
	public V_NewTeach Viewer;
	public AutoFixScreen ScriptAutoFixScreen;
	/// <summary>
	/// Six SpriteX/SpriteY pairs for the head icon, indexed by HeadType minus one.
	/// </summary>
	private Vector2[] headVO;
	public float mainH;
	public float mainV;
	/// <summary>
	/// These defaults are set in the constructor. For the public mainH and mainV, Unity
	/// serialization can replace them with inspector values after construction.
	/// </summary>
	public M_NewTeach()  {
		headVO = new Vector2[6]{new Vector2((float)2,(float)649),new Vector2((float)161,(float)649),new Vector2((float)320,(float)649),new Vector2((float)479,(float)649),new Vector2((float)2,(float)810),new Vector2((float)161,(float)810)};
		mainH = (float)1.34;
		mainV = (float)3.54;
	}
	
	/// <summary>
	/// Expects the fields Type, X, Y, Align, Content, IsShow and HeadType. Numeric fields are
	/// unboxed through the Boo runtime, and Align and Content are coerced to string.
	/// </summary>
	public virtual void SetTeachData(haxe.lang.DynamicObject _data) {
		M_NewTeach parentObj = this;
		int _type = (int)0;
		double _x = (double)0;
		double _y = (double)0;
		string _align = default(string);
		string _tips = default(string);
		bool _isShow = default(bool);
		int _headType = (int)0;
		_type = (int)(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data,"Type")));
		_x = (double)(Boo.Lang.Runtime.RuntimeServices.UnboxDouble(Reflect.field(_data,"X")));
		_y = (double)(Boo.Lang.Runtime.RuntimeServices.UnboxDouble(Reflect.field(_data,"Y")));
		System.Object _tmpAlign = Reflect.field(_data,"Align");
		if ( !(_tmpAlign is string) ) {
			_tmpAlign = (string)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpAlign, typeof(string)));
		}
		_align = ((string)(string)(_tmpAlign));
		System.Object _tmpContent = Reflect.field(_data,"Content");
		if ( !(_tmpContent is string) ) {
			_tmpContent = (string)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpContent, typeof(string)));
		}
		_tips = ((string)(string)(_tmpContent));
		_isShow = (bool)(Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(_data,"IsShow")));
		_headType = (int)(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data,"HeadType")));
		parentObj.set_auto_position(_align);
		// HeadType is 1-based: values 1 to 6 select an entry, and any other value throws
		// IndexOutOfRangeException before the text or layout is touched.
		Vector2 head = (Vector2)(headVO[_headType - 1]);
		Viewer.HeadIcon.SpriteX = (float)(head.x);
		Viewer.HeadIcon.SpriteY = (float)(head.y);
		Viewer.HeadIcon.set_mesh_uv();
		// The tip content is prefixed with a fixed formatting string before it is shown.
		_tips = (string)(Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.06><c:000000>",(_tips)));
		Viewer.TipsText.change_text(_tips);
		parentObj.setTeachDir((int)(_type),(float)((float)(_x)),(float)((float)(_y)));
	}
	
	/// <summary>
	/// The circle goes to the target point (x, y), and _type picks the side for the arrow and
	/// panel, each 0.3 units away from the point. Type 1 rotates the arrow to 90 degrees and places
	/// it on the right, 2 to 0 degrees below, 3 to -90 degrees on the left, and 4 to 180 degrees
	/// above. Any other type moves only the circle.
	/// </summary>
	private void setTeachDir(int _type,float _x,float _y) {
		// localPosition returns a struct copy, so each axis is written through a local Vector3 and
		// re-read before the next axis.
		Vector3 circlePos = Viewer.Circle.localPosition;
		circlePos.x = (float)(_x);
		Viewer.Circle.localPosition = circlePos;
		circlePos = Viewer.Circle.localPosition;
		circlePos.y = (float)(_y);
		Viewer.Circle.localPosition = circlePos;
		Vector3 arrowAngles;
		Vector3 arrowPos;
		Vector3 bgPos;
		switch (_type) {
		case (int)1:
			arrowAngles = Viewer.Arrow.localEulerAngles;
			// The rotation is set before the renderer bounds are read, so the size used is that of
			// the rotated arrow.
			arrowAngles.z = (float)((int)(90));
			Viewer.Arrow.localEulerAngles = arrowAngles;
			arrowPos = Viewer.Arrow.localPosition;
			// Example: x = 1 with an arrow 0.5 wide puts the arrow at x 1.8. The panel then takes
			// the same x and sits mainH * 0.5 = 0.67 below y.
			arrowPos.x = (float)(_x + ((UnityEngine.Component)(Viewer.Arrow)).renderer.bounds.size.x + 0.3f);
			Viewer.Arrow.localPosition = arrowPos;
			arrowPos = Viewer.Arrow.localPosition;
			arrowPos.y = (float)(_y - ((UnityEngine.Component)(Viewer.Arrow)).renderer.bounds.size.y * 0.5f);
			Viewer.Arrow.localPosition = arrowPos;
			bgPos = Viewer.MainBg.localPosition;
			bgPos.x = (float)(Viewer.Arrow.localPosition.x);
			Viewer.MainBg.localPosition = bgPos;
			bgPos = Viewer.MainBg.localPosition;
			bgPos.y = (float)(_y - mainH * 0.5f);
			Viewer.MainBg.localPosition = bgPos;
			break;
		case (int)2:
			arrowAngles = Viewer.Arrow.localEulerAngles;
			arrowAngles.z = (float)((int)(0));
			Viewer.Arrow.localEulerAngles = arrowAngles;
			arrowPos = Viewer.Arrow.localPosition;
			arrowPos.x = (float)(_x - ((UnityEngine.Component)(Viewer.Arrow)).renderer.bounds.size.x * 0.5f);
			Viewer.Arrow.localPosition = arrowPos;
			arrowPos = Viewer.Arrow.localPosition;
			arrowPos.y = (float)(_y - ((UnityEngine.Component)(Viewer.Arrow)).renderer.bounds.size.y - 0.3f);
			Viewer.Arrow.localPosition = arrowPos;
			bgPos = Viewer.MainBg.localPosition;
			// In type 2 the panel starts mainV * 0.3 (about 1.06) left of the point, and its y is
			// a full mainH (1.34) below the arrow.
			bgPos.x = (float)(_x - mainV * 0.3f);
			Viewer.MainBg.localPosition = bgPos;
			bgPos = Viewer.MainBg.localPosition;
			bgPos.y = (float)(Viewer.Arrow.localPosition.y - mainH);
			Viewer.MainBg.localPosition = bgPos;
			break;
		case (int)3:
			arrowAngles = Viewer.Arrow.localEulerAngles;
			arrowAngles.z = (float)((int)(-90));
			Viewer.Arrow.localEulerAngles = arrowAngles;
			arrowPos = Viewer.Arrow.localPosition;
			arrowPos.x = (float)(_x - ((UnityEngine.Component)(Viewer.Arrow)).renderer.bounds.size.x - 0.3f);
			Viewer.Arrow.localPosition = arrowPos;
			arrowPos = Viewer.Arrow.localPosition;
			arrowPos.y = (float)(_y + ((UnityEngine.Component)(Viewer.Arrow)).renderer.bounds.size.y * 0.5f);
			Viewer.Arrow.localPosition = arrowPos;
			bgPos = Viewer.MainBg.localPosition;
			// In type 3 the panel is shifted left of the arrow by the full mainV (3.54).
			bgPos.x = (float)(Viewer.Arrow.localPosition.x - mainV);
			Viewer.MainBg.localPosition = bgPos;
			bgPos = Viewer.MainBg.localPosition;
			bgPos.y = (float)(_y - mainH * 0.5f);
			Viewer.MainBg.localPosition = bgPos;
			break;
		case (int)4:
			arrowAngles = Viewer.Arrow.localEulerAngles;
			arrowAngles.z = (float)((int)(180));
			Viewer.Arrow.localEulerAngles = arrowAngles;
			arrowPos = Viewer.Arrow.localPosition;
			arrowPos.x = (float)(_x + ((UnityEngine.Component)(Viewer.Arrow)).renderer.bounds.size.x * 0.5f);
			Viewer.Arrow.localPosition = arrowPos;
			arrowPos = Viewer.Arrow.localPosition;
			arrowPos.y = (float)(_y + ((UnityEngine.Component)(Viewer.Arrow)).renderer.bounds.size.y + 0.3f);
			Viewer.Arrow.localPosition = arrowPos;
			bgPos = Viewer.MainBg.localPosition;
			bgPos.x = (float)(Viewer.Arrow.localPosition.x - mainV * 0.3f);
			Viewer.MainBg.localPosition = bgPos;
			bgPos = Viewer.MainBg.localPosition;
			// In type 4 the panel shares the arrow's offset x and sits 0.2 above it.
			bgPos.y = (float)(Viewer.Arrow.localPosition.y + 0.2f);
			Viewer.MainBg.localPosition = bgPos;
			break;
		default:
			break;
		}
	}
	
	//自动位置
	private void set_auto_position(string ScreenLocation) {
		// Each Align name maps to the Locations value of the same name. An unknown or null string
		// keeps the previous ScreenLocation, but set_location is still called.
		switch (ScreenLocation) {
		case "LeftTop":
			ScriptAutoFixScreen.ScreenLocation = Locations.LeftTop;
			break;
		case "CenterTop":
			ScriptAutoFixScreen.ScreenLocation = Locations.CenterTop;
			break;
		case "RightTop":
			ScriptAutoFixScreen.ScreenLocation = Locations.RightTop;
			break;
		case "LeftCenter":
			ScriptAutoFixScreen.ScreenLocation = Locations.LeftCenter;
			break;
		case "Center":
			ScriptAutoFixScreen.ScreenLocation = Locations.Center;
			break;
		case "RightCenter":
			ScriptAutoFixScreen.ScreenLocation = Locations.RightCenter;
			break;
		case "LeftBottom":
			ScriptAutoFixScreen.ScreenLocation = Locations.LeftBottom;
			break;
		case "CenterBottom":
			ScriptAutoFixScreen.ScreenLocation = Locations.CenterBottom;
			break;
		case "RightBottom":
			ScriptAutoFixScreen.ScreenLocation = Locations.RightBottom;
			break;
		default:
			break;
		}
		ScriptAutoFixScreen.set_location();
	}
	
}
