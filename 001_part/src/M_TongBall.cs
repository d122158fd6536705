/*
 * Controls one ball in a panel. SetType stores the type sent on clicks. SetData with flag true
 * sets the particle, shine and background by Shinning, shows the level and activates the ball.
 * With flag false it stops the effects, clears the level, pushes the level box to z -1100 and
 * deactivates the ball. A click on an active ball posts its position on Msger, sets click layer 2
 * and posts a "BallInfo" event with the type.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_TongBall : MonoBehaviour 
{
	public V_TongBall Viewer;
	public NotificationCenter Msger;
	private int ballType;
	private bool actived;
	[NonSerialized]
	private static Vector2[] back_location = {new Vector2(231,517),new Vector2(231,616)};

	public M_TongBall()
	{
	}

	public virtual void Start()
	{
		init();
		AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		Viewer.BallBtn.AddObserver(this,"on_release");
	}

	private void init()
	{
	}

	private void on_release(Notification e)
	{
		// Only an active ball reacts, so a ball that has never received SetData(…, true) ignores
		// clicks.
		if (object.ReferenceEquals(Viewer.BallBtn.gameObject,e.data) && actived)
		{
			Msger.PostNotification(this,"tongWuhonBallInfoPos",Viewer.BallPos.transform.position);
			ClickLayer.NowClickLayer = 2;
			DynamicObject _data = new DynamicObject();
			Reflect.setField(_data,"EventType","click");
			Reflect.setField(_data,"EventNode","TongPanel");
			Reflect.setField(_data,"EventFrom","UIWuhon");
			Reflect.setField(_data,"EventThingsName","BallInfo");
			Reflect.setField(_data,"EventParam",ballType);
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",_data);
		}
	}

	public virtual void SetType(int _type)
	{
		ballType = _type;
	}

	public virtual void SetData(object _data,bool flag)
	{
		DynamicObject data = ((DynamicObject)(_data));
		if (flag)
		{
			// Convert.ToInt32 accepts any boxed number. A value other than 0, 1 or 2 leaves the
			// effects and background unchanged, but still sets the level and activates the ball.
			int shinning = Convert.ToInt32(Reflect.field(data,"Shinning"));
			if (shinning == 0)
			{
				Viewer.BallLizi.Stop();
				Viewer.BallShine.Stop();
				The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.BallBack,back_location[0].x,back_location[0].y);
			}
			else
			{
				if (shinning == 1)
				{
					Viewer.BallLizi.Play();
					Viewer.BallShine.Stop();
					The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.BallBack,back_location[1].x,back_location[1].y);
				}
				else
				{
					if (shinning == 2)
					{
						Viewer.BallLizi.Stop();
						Viewer.BallShine.Play();
						The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.BallBack,back_location[0].x,back_location[0].y);
					}
				}
			}
			object lv = ((object)(Reflect.field(data,"Level")));
			Viewer.BallLevelText.text = "LV." + lv;
			actived = true;
		}
		else
		{
			Viewer.BallLizi.Stop();
			Viewer.BallShine.Stop();
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.BallBack,back_location[0].x,back_location[0].y);
			Viewer.BallLevelText.text = "";
			// The inactive state pushes the level box to world z -1100, keeping x and y.
			Viewer.BallLevelBox.position = new Vector3(Viewer.BallLevelBox.position.x,Viewer.BallLevelBox.position.y,-1100);
			actived = false;
		}
	}
}
