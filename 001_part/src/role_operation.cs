/*
 * Manages the 3D hero model on a page: it instantiates one model per hero, slides models in and
 * out with clips picked by direction, and turns slip directions into hero-index notifications.
 * Callers report the selected id through set_clicked_id, and new_role_come then swaps the model.
 * LastDirection is 1 after a slip with _direct false and 2 after one with _direct true.
 * role_operation_compolete resets it to 0, and then the order of the last two ids picks the clip.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class Role_Operation : MonoBehaviour
{
	int MyLayer;
	Transform NowRole;
	public AnimationClip InClip;
	public AnimationClip InClipL;
	public AnimationClip OutClipL;
	public AnimationClip InClipR;
	public AnimationClip OutClipR;
	int NowClickedBtnId;
	int LastClickedBtnId;
	int LastDirection;
	bool HeroInfoComeTwice;
	int MaxHeroNum;
	bool RoleFirstCreate;
	bool RoleShow;
	public Role_Operation()
	{
		MyLayer = 8;
		NowClickedBtnId = - 1;
		LastClickedBtnId = - 1;
		MaxHeroNum = 5;
		RoleFirstCreate = true;
		RoleShow = true;
	}

	public virtual void set_show_position( Vector3 _pos )
	{
		this.transform.position = _pos;
	}

	public virtual void set_role_show( bool _show )
	{
		RoleShow = _show;
		if (!_show)
			this.transform.Find( "Role_Slip_Bg" ).position = new Vector3( - 1000, - 1000, 0 );
	}

	public virtual void set_max_hero( int _num )
	{
		MaxHeroNum = _num;
	}

	public virtual void set_clicked_id( int _id )
	{
		// Repeating the same id sets HeroInfoComeTwice, which blocks new_role_come and
		// role_wing_show until role_operation_compolete clears it.
		if (_id == NowClickedBtnId)
			HeroInfoComeTwice = true;
		else
		{

			LastClickedBtnId = NowClickedBtnId;
			NowClickedBtnId = _id;
		}
	}

	public virtual void slip_set_clicked_id( bool _direct )
	{
		var role_op = this;

		if (MaxHeroNum <= 1)
			return;
		if (!_direct)
		{
			LastDirection = 1;
			// Example with MaxHeroNum 5: NowClickedBtnId 2 sends 4, while 4 or more wraps and
			// sends 1.
			if (NowClickedBtnId >= MaxHeroNum - 1)
				role_op.send_headmap_clikced_message( 1 );
			else
				role_op.send_headmap_clikced_message( NowClickedBtnId + 2 );
		}
		else
		{
			LastDirection = 2;
			// Example with MaxHeroNum 5: NowClickedBtnId 2 sends 2, while 0 wraps and sends 5.
			if (NowClickedBtnId <= 0)
				role_op.send_headmap_clikced_message( MaxHeroNum );
			else
				role_op.send_headmap_clikced_message( NowClickedBtnId );
		}
	}

	void send_headmap_clikced_message(int _clicked_id)
	{
		NotificationCenter.DefaultCenter ().PostNotification (this, "people_property_headmap_clicked_send_msg", _clicked_id);
	}

	public virtual void role_create(string _role_name)
	{
		// The model is instantiated away from view and parented under this object only after its
		// clip and layer are set.
		NowRole = (Transform)UnityEngine.Object.Instantiate( Goals.get_prefab_by_aniname( _role_name ), new Vector3( - 1000, 0, 0 ), Quaternion.identity );
		if (this.transform.parent.parent.name == "People_Property(Clone)")
		{
			this.transform.localPosition = new Vector3( 0.6f, - 0.67f, 0 );
		}
		NowRole.transform.localScale = new Vector3( 1.7f, 1.7f, 1.7f );
		NowRole.transform.Find( "2d people info" ).active = false;
		NowRole.gameObject.AddComponent( "Hero_Rotate" );
		NowRole.gameObject.AddComponent( "Animation" );
		NowRole.animation.playAutomatically = false;
		// The first model uses InClip. Later ones use InClipR for direction 1 and InClipL
		// otherwise, the mirror of the Out choice in role_out.
		if (RoleFirstCreate)
		{
			NowRole.animation.AddClip( InClip, "In" );
			RoleFirstCreate = false;
		}
		else
		{
			if (LastDirection != 0)
			{
				if (LastDirection == 1)
					NowRole.animation.AddClip( InClipR, "In" );
				else
					NowRole.animation.AddClip( InClipL, "In" );
			}
			else
			{
				if (LastClickedBtnId <= NowClickedBtnId)
					NowRole.animation.AddClip( InClipR, "In" );
				else
					NowRole.animation.AddClip( InClipL, "In" );
			}
		}
		Role_Operation.change_layer( MyLayer, NowRole );
		NowRole.transform.parent = this.transform;
	}

	public virtual void role_in()
	{
		NowRole.Find( "3d model" ).animation.Play( "idle" );
		NowRole.animation.Play( "In" );
	}

	public virtual IEnumerator role_out()
	{
		if (NowRole != null)
		{
			// NowRole is cleared before the wait, so role_create can assign the next model while
			// this one plays Out.
			Transform PreRole = NowRole;
			if (LastDirection != 0)
			{
				if (LastDirection == 1)
					NowRole.animation.AddClip( OutClipL, "Out" );
				else
					NowRole.animation.AddClip( OutClipR, "Out" );
			}
			else
			{
				if (LastClickedBtnId <= NowClickedBtnId)
					NowRole.animation.AddClip( OutClipL, "Out" );
				else
					NowRole.animation.AddClip( OutClipR, "Out" );
			}
			NowRole = null;
			PreRole.animation.Play( "Out" );
			yield return new WaitForSeconds( OutClipR.length );
			UnityEngine.Object.DestroyImmediate( PreRole.gameObject );
		}
	}

	public virtual void new_role_come(string _name)
	{
		if (!RoleShow)
			return;
		if (!HeroInfoComeTwice)
		{
			// StartCoroutine runs role_out up to its first yield at once. The old model therefore
			// has its Out clip and NowRole is null before role_create runs.
			StartCoroutine(role_out());
			role_create( _name );
			role_in();
		}
	}

	public virtual void role_wing_show(string wing_info)
	{
		if (!RoleShow)
			return;
		if (!HeroInfoComeTwice)
		{
			string[] _wing_info = wing_info.Split( new string[] { "|" }, System.StringSplitOptions.None );
			// The first '|' field of wing_info selects the child '3d model/chibang_<field>'; if no
			// such child exists, nothing happens.
			Transform wing_obj = NowRole.Find( RuntimeServices.op_Addition( "3d model/chibang_", _wing_info[ 0 ] ) );
			if (wing_obj == null)
				return;
			wing_obj.gameObject.layer = MyLayer;
			wing_obj.active = true;
		}
	}

	public static void change_layer(int _layer, Transform _trans)
	{
		// GetComponentsInChildren includes _trans itself, so the root moves to the layer too.
		foreach (Transform _child_trans in _trans.GetComponentsInChildren(typeof(Transform)))
			(_child_trans as Transform).gameObject.layer = _layer;
	}

	public virtual void role_operation_compolete()
	{
		LastDirection = 0;
		HeroInfoComeTwice = false;
	}
}
