/*
 * A single left-side activity button: SetInfo stores its zero-based index and the slip it scrolls
 * in, and on release it posts "LeftBtnItemSelected" with a one-based number on Msger.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class M_LimitActivityLeftBtnItem : MonoBehaviour
{
	public V_LimitActivityLeftBtnItem Viewer;
	public NotificationCenter Msger;
	private int index;
	private Slip slipBack;

	public M_LimitActivityLeftBtnItem()
	{
	}

	public virtual void SetInfo(string _name, int _index, Slip _slipBack)
	{
		this.index = _index;
		this.slipBack = _slipBack;
		this.Viewer.TitleText.text = ColorFont.getColorText("#ffffff", _name);
	}

	public virtual void SetPosition(Vector3 _pos)
	{
		((Component)this.Viewer).transform.position = _pos;
	}

	public virtual void Start()
	{
		M_LimitActivityLeftBtnItem mm = this;
		this.init();
		this.AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		this.Viewer.Btn.AddObserver(this, "on_release");
	}

	private void init()
	{
	}

	private void on_release(Notification e)
	{
		GameObject viewerGame = ((Component)this.Viewer.Btn).gameObject;
		object arg = e.data;
		// A release counts only when it comes from this item's own Btn and slipBack is not
		// reporting that it is sliding.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(viewerGame, arg) && !this.slipBack.back_is_sliping())
		{
			// index + 1 gives the one-based number that the receiving handler turns back into an
			// index with num - 1.
			this.Msger.PostNotification(this, "LeftBtnItemSelected", this.index + 1);
		}
	}
}
