/*
 * Drives one row of a title list in one of two modes chosen by Init. "MyList" rows have a tick
 * that the player toggles, posting RoleTitleAdd or RoleTitleRemove with Id and Pic on Msger.
 * "TotalList" rows hide the tick and show an achieved tag when AlreadyGet is "OPEN". A
 * TitleTickOff notification clears the tick of the row whose Id matches. In both modes the title
 * background is resized to the name's width.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_TitleListObj : MonoBehaviour 
{
	public V_TitleListObj Viewer;
	public NotificationCenter Msger;
	private TinyUI tinyUI;
	private object id;
	private object picData;
	private bool isChecked;
	private bool isOpened;
	private string initType;
	private Slip slip;

	public M_TitleListObj()
	{
		tinyUI = TinyUI.Instance();
	}

	public virtual void Init(DynamicObject ev,string type,Slip _slip)
	{
		// Observers are added before the type check. A type other than the two handled still
		// registers them but fills nothing.
		Viewer.CheckBox.AddObserver(this,"on_release");
		Msger.AddObserver(this,"TitleTickOff");
		this.initType = type;
		this.slip = _slip;
		string listType = type;
		if (listType == "MyList"){
			MyListInit(ev);
		} else if (listType == "TotalList"){
			TotalList(ev);
		}
	}

	public virtual void on_release(Notification e)
	{
		// TotalList rows ignore clicks entirely.
		if (initType == "TotalList")
		{
			return;
		}
		DynamicObject obj = new DynamicObject();
		// A click is ignored while slip.back_is_sliping() returns true.
		if (slip.back_is_sliping())
		{
			return;
		}
		if (!isChecked)
		{
			isChecked = true;
			Viewer.TickObj.renderer.enabled = true;
			Reflect.setField(obj,"Id",id);
			Reflect.setField(obj,"Pic",picData);
			Msger.PostNotification(this,"RoleTitleAdd",obj);
		}
		else
		{
			isChecked = false;
			Viewer.TickObj.renderer.enabled = false;
			Reflect.setField(obj,"Id",id);
			Reflect.setField(obj,"Pic",picData);
			Msger.PostNotification(this,"RoleTitleRemove",obj);
		}
	}

	public virtual void MyListInit(DynamicObject itemData)
	{
		Viewer.AchievedTag.SetActive(false);
		Viewer.CheckBG.gameObject.SetActive(true);
		Viewer.TickObj.SetActive(true);
		isChecked = false;
		id = Reflect.field(itemData,"Id");
		picData = Reflect.field(itemData,"Pic");
		object required = ((object)(Reflect.field(itemData,"Required")));
		object title = ((object)(Reflect.field(itemData,"Title")));
		object show = ((object)(Reflect.field(itemData,"Show")));
		// Title and Required are cast to String, so they must arrive as strings.
		tinyUI.SetObjText(Viewer.TitleName,tinyUI.GetColorText("edbb5a",((String)(title))));
		tinyUI.SetObjText(Viewer.Des,tinyUI.GetColorText("563003",((String)(required))));
		// object.Equals compares type as well as value: a boxed 1.0 double is not equal to int 1.
		// Both forms are therefore checked.
		if (object.Equals(show,1) || object.Equals(show,1.0))
		{
			isChecked = true;
			Viewer.TickObj.renderer.enabled = true;
			// A preselected row posts the whole item data, not the Id/Pic object that clicks send.
			Msger.PostNotification(this,"RoleTitleAdd",itemData);
		}
		else
		{
			isChecked = false;
			Viewer.TickObj.renderer.enabled = false;
		}
		fixTitleBg();
	}

	public virtual void TotalList(DynamicObject itemData)
	{
		Viewer.CheckBG.gameObject.SetActive(false);
		Viewer.TickObj.SetActive(false);
		id = Reflect.field(itemData,"Id");
		picData = Reflect.field(itemData,"Pic");
		object required = ((object)(Reflect.field(itemData,"Required")));
		object title = ((object)(Reflect.field(itemData,"Title")));
		object alreadyGet = ((object)(Reflect.field(itemData,"AlreadyGet")));
		tinyUI.SetObjText(Viewer.TitleName,tinyUI.GetColorText("edbb5a",((String)(title))));
		tinyUI.SetObjText(Viewer.Des,tinyUI.GetColorText("563003",((String)(required))));
		if (object.Equals(alreadyGet,"OPEN"))
		{
			Viewer.AchievedTag.SetActive(true);
		}
		else
		{
			Viewer.AchievedTag.SetActive(false);
		}
		fixTitleBg();
	}

	public virtual void TitleTickOff(Notification e)
	{
		object id = ((object)(Reflect.field(e.data,"Id")));
		// Matching uses object.Equals, so both Ids must have the same boxed type. An int 5 does
		// not match a double 5.0.
		if (object.Equals(this.id,id))
		{
			isChecked = false;
			Viewer.TickObj.renderer.enabled = false;
		}
	}

	/// <summary>
	/// TitleBG needs at least three entries. Piece 1 is stretched in x to the name's rendered
	/// width, and piece 2 is placed at piece 1's x position plus that scale. For example, width 2.4
	/// at x 0.5 puts piece 2 at 2.9.
	/// </summary>
	private void fixTitleBg()
	{
		float crtentWith = Viewer.TitleName.renderer.bounds.size.x;
		Viewer.TitleBG[1].transform.localScale = new Vector3(crtentWith,Viewer.TitleBG[1].transform.localScale.y,Viewer.TitleBG[1].transform.localScale.z);
		float pos = Viewer.TitleBG[1].transform.localScale.x + Viewer.TitleBG[1].transform.localPosition.x;
		Viewer.TitleBG[2].transform.localPosition = new Vector3(pos,Viewer.TitleBG[2].transform.localPosition.y,Viewer.TitleBG[2].transform.localPosition.z);
	}
}
