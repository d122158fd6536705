/*
 * Holds the left-hand slot buttons of the hero centre and announces itself in Start through
 * set_game_people_center_control_obj. It passes a notified layer number with its transform to
 * Role_Operation.change_layer.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Game_people_center_button_control : MonoBehaviour
{
	public Common_People_Center_Button_Down_RT[] LeftBtns;

	public Game_people_center_button_control()
	{
	}

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "Game_people_center_layer_change_for_infocheck");
	}

	public virtual void Start()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "set_game_people_center_control_obj", this);
	}

	private void Game_people_center_layer_change_for_infocheck(Notification e)
	{
		Role_Operation.change_layer(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(e.data), transform);
	}

	/// <summary>
	/// Returns true at the first button whose bag_set_item_selected_left accepts _id and skips the
	/// rest; an empty array gives false.
	/// </summary>
	public virtual bool game_people_center_get_left_btn_selected(int _id)
	{
		int length = LeftBtns.Length;
		for (int i = 0; i < length; i++)
		{
			Common_People_Center_Button_Down_RT common_People_Center_Button_Down_RT = LeftBtns[i];
			if (common_People_Center_Button_Down_RT.bag_set_item_selected_left(_id))
			{
				return true;
			}
		}
		return false;
	}

	public virtual void Main()
	{
	}
}
