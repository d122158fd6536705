/*
 * Builds a popup menu from a template item and reports clicks on it. setMenu puts the first label
 * on the template and stacks a clone above it for each further label. It then moves the background
 * to fit the list, places the menu beside the click point and shifts it back inside the RightDown
 * corner. on_release posts "ClickMenu_Click" on Msger with [index, ownData]. The index is -1 for
 * the background, 0 for the template and i+1 for clone i.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class M_ClickMenu : MonoBehaviour
{
    public V_ClickMenu Viewer = null;
	public NotificationCenter Msger=null;
	
	private UnityScript.Lang.Array clickMenuItemArr = new UnityScript.Lang.Array();
	/// <summary>
	/// Handed back unchanged in every click result.
	/// </summary>
	private object ownData;

	public virtual void setMenu(
	string[] _menuArr,					/*项目数组*/
	Vector3 _pos,						/*位置*/
	object _ownData						/*传递数据*/
	){
		GameObject item=Viewer.HashMap["ClickMenuItem"].GameObj;
		float itemWidth=item.renderer.bounds.size.x;
		Viewer.HashMap["ClickMenuItem"].text.text = _menuArr[0];
		Viewer.HashMap["ClickMenuItem"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["ClickMenuBg"].Button.AddObserver(this,"on_release");
		clickMenuItemArr=new UnityScript.Lang.Array();
		ownData=_ownData;
		TextMesh textMesh=null;
		GuiButtonWithEvent guiButtonWithEvent=null;
		GameObject go=null;
		float itemHeight=item.renderer.bounds.size.y;
		Vector3 _posMenu=item.transform.position;
		// Starts at 1 because entry 0 is the template; e.g. three labels give two clones at two
		// and four item heights above it.
		for(int i=1;i<_menuArr.Length;i++)
		{
			go=(GameObject)UnityEngine.Object.Instantiate(item);
			_posMenu.y+=2*itemHeight;
			go.transform.position=_posMenu;
			go.transform.parent=Viewer.HashMap["ClickMenuBg"].GameObj.transform;
			textMesh=(TextMesh)go.GetComponent("TextMesh");
			guiButtonWithEvent=(GuiButtonWithEvent)go.GetComponent("GuiButtonWithEvent");
			clickMenuItemArr.push(go);
			guiButtonWithEvent.AddObserver(this,"on_release");
			textMesh.text=_menuArr[i];	
		}
		/**********************根据背景层图片高度，调整背景**************
		**************************************************************************/
		float _AutoScaleObjHeight=_posMenu.y+itemHeight-Viewer.AutoScaleObj.renderer.bounds.size.y;
		Vector3 _AutoScaleObjPosition=Viewer.AutoScaleObj.transform.position;
		_AutoScaleObjPosition.y=_AutoScaleObjHeight;
		Viewer.AutoScaleObj.transform.position=_AutoScaleObjPosition;
		/*********************判断鼠标点击位置，判断菜单位置*************************/
		_pos.z=Viewer.HashMap["ClickMenuBg"].GameObj.transform.position.z;
		_pos.x+=itemWidth;
		Viewer.HashMap["ClickMenuBg"].GameObj.transform.position=_pos;
		checkPosition(_pos,Viewer.AutoScaleObj.transform.position.x,Viewer.AutoScaleObj.transform.position.y);
		/*********************准备调整，2秒后移除自动缩放组件*************************/
		Viewer.AutoScaleForNineCube.PrepChange();
		UnityEngine.Object.Destroy(Viewer.AutoScaleForNineCube,2.0f);
	}
	
	private void checkPosition(Vector3 _pos,float _x,float _y){
		Vector3 NGUI_GUI_Menu_Edge_RightDown_Position=Viewer.RightDown.position;
		float x=NGUI_GUI_Menu_Edge_RightDown_Position.x-_x;
		float y=NGUI_GUI_Menu_Edge_RightDown_Position.y-_y;
		// E.g. RightDown.x 5 and AutoScaleObj at x 6 gives x = -1, so the menu moves one unit
		// left.
		if(x<0) _pos.x+=x;
		if(y<0) _pos.y+=y;
		Viewer.HashMap["ClickMenuBg"].GameObj.transform.position=_pos;
	}
	
	public virtual void on_release (Notification e)
	{
		UnityScript.Lang.Array result=new UnityScript.Lang.Array(2);
		result[1]=ownData;
		if(e.data==Viewer.HashMap["ClickMenuBg"].Button.gameObject)
		{
			result[0]=-1;
			Msger.PostNotification(this, "ClickMenu_Click",result);
		}
		else if(e.data==Viewer.HashMap["ClickMenuItem"].GameObj)
		{
			result[0]=0;
			Msger.PostNotification(this, "ClickMenu_Click",result);
		}
		else
		{
			for(int i=0;i<clickMenuItemArr.length;i++)
			{
				if(e.data==clickMenuItemArr[i])
				{
					// Clone i is reported as i+1 because 0 is the template.
					result[0]=i+1;
					Msger.PostNotification(this, "ClickMenu_Click",result);
				}
			}
		}
	}
}
