/*
 * Shows a quality level as colored balls and particle effects. UIQULiziEffect reacts to the
 * "GetAllInfo" and "QualityLvUp" events and passes the Quality value to changeColor. changeColor
 * first resets every object through init, then applies the big balls, the particle effects and the
 * small balls, each against the same thresholds: 20 or 1, then 30, 50, 70 and 130. Because init
 * runs first, a lower quality after a higher one removes the earlier visuals.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

using haxe.lang;

[Serializable]

public class M_QU_LiziEffect : MonoBehaviour
{
	public V_QU_LiziEffect Viewer;
	public NotificationCenter Msger;
	private TinyUI UI = TinyUI.Instance();


	public virtual void Init()
	{
		Msger.AddObserver(this, "UIQULiziEffect");
	}

	public virtual void UIQULiziEffect(Notification e)
	{
		object eventThingsName = Reflect.field(e.data, "EventThingsName");
		var text = ((string) eventThingsName);
		// Any other event name is ignored.
		if(text == "GetAllInfo" || text == "QualityLvUp")
		{	
			DynamicObject eventParam = (DynamicObject) Reflect.field(e.data, "EventParam");
			int quality = RuntimeServices.UnboxInt32(Reflect.field(eventParam, "Quality"));
			changeColor(quality);
		}
	}
	//改变颜色
	public virtual void changeColor(int _quality)
	{
		// The reset must come first: the later steps only switch things on and never turn them
		// back off.
		init();
		changeBigBallColor(_quality);
		changeLiziEffect(_quality);
		changeSmallBallColor(_quality);
	}
	//初始化所有粒子，不显示
	public virtual void init()
	{
		int i = 0;
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(this.Viewer.BigBall) ; i++)
		{
			// Big ball i resets to x = 1 + 78*i at y 534. For example, i = 2 gives x 157, the same
			// x that changeBigBallColor uses at y 456.
			this.UI.SetObjMesh(this.Viewer.BigBall[i], 1 + 78 * i, 534);
		}
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(this.Viewer.LiziEffect); i++)
		{
			float _float = 100;
			Vector3 _transform = Viewer.LiziEffect[i].transform.localPosition;
			float _x;
			// Parks each effect at local x 100, and changeLiziEffect moves it back into place.
			_transform.x = _x = _float;
			Vector3 _v;
			Viewer.LiziEffect[i].transform.localPosition = _v = _transform;
		}
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(this.Viewer.GreenSmallBall); i++)
		{
			this.UI.SetObjMesh(this.Viewer.GreenSmallBall[i], 145, 612);
		}
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(this.Viewer.BlueSmallBall); i++)
		{
			this.UI.SetObjMesh(this.Viewer.BlueSmallBall[i], 97, 612);
		}
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(this.Viewer.PurpleSmallBall); i++)
		{
			this.UI.SetObjMesh(this.Viewer.PurpleSmallBall[i], 121, 612);
		}
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(this.Viewer.OrangeSmallBall); i++)
		{
			this.UI.SetObjMesh(this.Viewer.OrangeSmallBall[i], 169, 612);
		}
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(this.Viewer.RedSmallBall); i++)
		{
			// Red balls reset to the same coordinates as the blue ones.
			this.UI.SetObjMesh(this.Viewer.RedSmallBall[i], 97, 612);
		}
	}

	//显示应该有的大球
	public virtual void changeBigBallColor(int _quality)
	{
		// The checks add up: quality 60 turns on balls 0, 1 and 2 but not 3 or 4.
		if (_quality >= 20)
		{
			this.UI.SetObjMesh(this.Viewer.BigBall[0], 1, 456);
		}
		if (_quality >= 30)
		{
			this.UI.SetObjMesh(this.Viewer.BigBall[1], 79, 456);
		}
		if (_quality >= 50)
		{
			this.UI.SetObjMesh(this.Viewer.BigBall[2], 157, 456);
		}
		if (_quality >= 70)
		{
			this.UI.SetObjMesh(this.Viewer.BigBall[3], 235, 456);
		}
		if (_quality >= 130)
		{
			this.UI.SetObjMesh(this.Viewer.BigBall[4], 313, 456);
		}
	}

	//根据品质设置对应粒子
	public virtual void changeLiziEffect(int _quality)
	{
		// The first effect appears from quality 1, whereas the first big ball needs 20.
		if (_quality >= 1)
		{
			float _float = -6.021533f;
			Vector3 _transform = Viewer.LiziEffect[0].transform.localPosition;
			float _x;
			// Sets x, then y, each through a copy of localPosition, because a Vector3 taken from a
			// transform must be written back whole.
			_transform.x = _x = _float;
			Vector3 _v;
			Viewer.LiziEffect[0].transform.localPosition = _v = _transform;
			float _float2 = 1.286723f;
			Vector3 _transform2 = Viewer.LiziEffect[0].transform.localPosition;
			float _y;
			_transform2.y = _y = _float2;
			Vector3 _v2;
			Viewer.LiziEffect[0].transform.localPosition = _v2 = _transform2;
		}
		if (_quality >= 30)
		{
			float _float = -5.185483f;
			Vector3 _transform = Viewer.LiziEffect[1].transform.localPosition;
			float _x;
			_transform.x = _x = _float;
			Vector3 _v;
			Viewer.LiziEffect[1].transform.localPosition = _v = _transform;

			float _float2 = 1.710208f;
			Vector3 _transform2 = Viewer.LiziEffect[1].transform.localPosition;
			float _y;
			_transform2.y = _y = _float2;
			Vector3 _v2;
			Viewer.LiziEffect[1].transform.localPosition = _v2 = _transform2;
		}
		if (_quality >= 50)
		{
			float _float = -4.488935f;
			Vector3 _transform = Viewer.LiziEffect[2].transform.localPosition;
			float _x;
			_transform.x = _x = _float;
			Vector3 _v;
			Viewer.LiziEffect[2].transform.localPosition = _v = _transform;

			float _float2 = 0.9267228f;
			Vector3 _transform2 = Viewer.LiziEffect[2].transform.localPosition;
			float _y;
			_transform2.y = _y = _float2;
			Vector3 _v2;
			Viewer.LiziEffect[2].transform.localPosition = _v2 = _transform2;
		}
		if (_quality >= 70)
		{
			float _float = -3.682062f;
			Vector3 _transform = Viewer.LiziEffect[3].transform.localPosition;
			float _x;
			_transform.x = _x = _float;
			Vector3 _v;
			Viewer.LiziEffect[3].transform.localPosition = _v = _transform;
			float _float2 = 1.454116f;
			Vector3 _transform2 = Viewer.LiziEffect[3].transform.localPosition;
			float _y;
			_transform2.y = _y = _float2;
			Vector3 _v2;
			Viewer.LiziEffect[3].transform.localPosition = _v2 = _transform2;
		}
		if (_quality >= 130)
		{
			float _float = -3.547922f;
			Vector3 _transform = Viewer.LiziEffect[4].transform.localPosition;
			float _x;
			_transform.x = _x = _float;
			Vector3 _v;
			Viewer.LiziEffect[4].transform.localPosition = _v = _transform;

			float _float2 = 0.3637354f;
			Vector3 _transform2 = Viewer.LiziEffect[4].transform.localPosition;
			float _y;
			_transform2.y = _y = _float2;
			Vector3 _v2;
			Viewer.LiziEffect[4].transform.localPosition = _v2 = _transform2;
		}
	}
	//显示应该有的小球
	public virtual void changeSmallBallColor(int _quality)
	{
		int i;
		int num;
		if (_quality >= 20)
		{
			// Green uses Ceil and a step of 50/30, that is (q-20)*0.6 rounded up. For example, q =
			// 30 gives 6 balls.
			num = (int)Mathf.Ceil((_quality - 20f) / (50f / 30));
			// Caps the count at the array length, so high quality fills every ball without going
			// out of range.
			if (num > ((System.Array) Viewer.GreenSmallBall).Length)
			{
				num = ((System.Array) Viewer.GreenSmallBall).Length;
			}
			for ( i = 0; i < num; i++)
			{
				this.UI.SetObjMesh(this.Viewer.GreenSmallBall[i], 49, 612);
			}
		}
		if (_quality >= 30)
		{
			// The other colors use Floor and a step of 50/15, that is 0.3 per point. For example,
			// q = 60 gives floor(9) = 9 blue, floor(3) = 3 purple and no orange.
			num = (int)Mathf.Floor((_quality - 30f) / (50f / 15));
			if (num > ((System.Array) Viewer.BlueSmallBall).Length)
			{
				num = ((System.Array) Viewer.BlueSmallBall).Length;
			}
			for (i = 0; i < num; i++)
			{
				this.UI.SetObjMesh(this.Viewer.BlueSmallBall[i], 1, 612);
			}
		}
		if (_quality >= 50)
		{
			num = (int)Mathf.Floor((_quality - 50f) / (50f / 15));
			if (num > ((System.Array) Viewer.PurpleSmallBall).Length)
			{
				num = ((System.Array) Viewer.PurpleSmallBall).Length;
			}
			for (i = 0; i < num; i++)
			{
				this.UI.SetObjMesh(this.Viewer.PurpleSmallBall[i], 25, 612);
			}
		}
		if (_quality >= 70)
		{
			num = (int)Mathf.Floor((_quality - 70f) / (50f / 15));
			if (num > ((System.Array) Viewer.OrangeSmallBall).Length)
			{
				num = ((System.Array) Viewer.OrangeSmallBall).Length;
			}
			for (i = 0; i < num; i++)
			{
				this.UI.SetObjMesh(this.Viewer.OrangeSmallBall[i], 73, 612);
			}
		}
		if (_quality >= 130)
		{
			num = (int)Mathf.Floor((_quality - 130f) / (50f / 15));
			if (num > ((System.Array) Viewer.RedSmallBall).Length)
			{
				num = ((System.Array) Viewer.RedSmallBall).Length;
			}
			for (i = 0; i < num; i++)
			{
				this.UI.SetObjMesh(this.Viewer.RedSmallBall[i], 1, 612);
			}
		}
	}
}
