/*
 * Runs one fragment slot in the grid: it shows the fragment's icon, count, compose mark and sell
 * backgrounds, and keeps the data index it was filled with. Move-button clicks and toggles of the
 * sell-select button are posted back as notifications carrying that index.
 */
using System;
using UnityEngine;

[Serializable]
public class M_ToyItem : MonoBehaviour
{
	public V_ToyItem Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Sprite coordinates for the locked and unlocked slot backgrounds.
	/// </summary>
	private Vector2 LockXY = new Vector2(3f, 1f);
	private Vector2 UnLockXY = new Vector2(94f, 1f);
	/// <summary>
	/// Data index of the shown entry; -1 while the slot is empty.
	/// </summary>
	private int index = 0;
	
	public virtual void Start()
	{
		Viewer.ButtonMove.AddObserver(this, "on_button_click");
		Viewer.SellSelectBtn.AddObserver(this, "on_release");
	}
	
	public virtual void SetItemData(object _point, string _num, int _index, bool _canCompose)
	{
		Viewer.NumText.text = _num;
		Viewer.TextBg.SetActive(true);
		Viewer.SpIcon.SetActive(true);
		Viewer.ComposeMark.SetActive(_canCompose);
		index = _index;
		// The icon is updated only when the point's X is truthy; otherwise the previous icon
		// stays.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(_point, "X")))
		{
			Viewer.Icon.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(_point, "X"));
			Viewer.Icon.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(_point, "Y"));
			Viewer.Icon.set_mesh_uv();
		}
		
	}
	
	public virtual int GetIndex()
	{
		return index;
	}
	
	public virtual void setName(string _name, bool _showSp)
	{
		Viewer.NameText.text = _name;
		Viewer.SpIcon.SetActive(_showSp);
	}
	
	public virtual void SetEmptyMap()
	{
		// Marks the slot empty, so later notifications carry index -1.
		Viewer.Icon.SpriteX = 1945f;
		Viewer.Icon.SpriteY = 1945f;
		Viewer.Icon.set_mesh_uv();
		Viewer.TextBg.SetActive(false);
		Viewer.SpIcon.SetActive(false);
		Viewer.ComposeMark.SetActive(false);
		index = -1;
	}
	
	public virtual void SetItemBg(bool _isLock)
	{
		if (_isLock)
		{
			Viewer.ItemBg.SpriteX = LockXY.x;
			Viewer.ItemBg.SpriteY = LockXY.y;
		}
		else
		{
			Viewer.ItemBg.SpriteX = UnLockXY.x;
			Viewer.ItemBg.SpriteY = UnLockXY.y;
		}
		
		Viewer.ItemBg.set_mesh_uv();
	}
	
	public virtual void setSellBg(bool _bgActive, bool _selectActive)
	{
		Viewer.SellBg.SetActive(_bgActive);
		Viewer.SellSelect.SetActive(_selectActive);
	}
	
	public virtual bool getSellState()
	{
		return Viewer.SellSelect.activeSelf;
	}
	
	public virtual void on_button_click(Notification e)
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.ButtonMove.transform.gameObject))
		{
			Msger.PostNotification(this, "on_button_click", index);
		}
		
	}
	
	public virtual void on_release(Notification e)
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.SellSelectBtn.transform.gameObject))
		{
			// Toggles the check mark, then posts pushSellIndex when selecting or popSellIndex when
			// deselecting, keeping the owner's selection list in step.
			bool curState = !Viewer.SellSelect.activeSelf;
			Viewer.SellSelect.SetActive(curState);
			if (curState)
			{
				Msger.PostNotification(this, "pushSellIndex", index);
			}
			else
			{
				Msger.PostNotification(this, "popSellIndex", index);
			}
			
		}
		
	}
}
