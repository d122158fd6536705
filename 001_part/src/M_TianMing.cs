/*
 * Runs a panel that spends a counted item to level something up. The "Init" event fills the level,
 * progress bar, current and next effect text and the available count CurDan. It also swaps the
 * Upgrade and Disabled buttons when that count is zero. Plus and Minus step UseDan between 1 and
 * CurDan and show it in the CostValue text, and Upgrade posts whatever number that text holds.
 * Show saves the current click layer and Hide restores it before asking for this control to be
 * destroyed.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_TianMing : MonoBehaviour 
{
	public V_TianMing Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// totalScaleX is the x scale of the full bar, and barWidth is the sprite width of the full
	/// bar. setScaleX scales both by the progress ratio.
	/// </summary>
	private float totalScaleX;
	private float barWidth;
	private C_EditText c_edit;
	private int lastLayer;
	private TextMesh inputMesh;
	private int inputInt;
	private int CurDan;
	private int UseDan;

	public M_TianMing()
	{
		totalScaleX = 1.529485f;
		barWidth = 287;
	}

	public virtual void Start()
	{
		AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		NotificationCenter.DefaultCenter().PostNotification(this,"CreatePerfabDone");
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxTianMing_ShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxTianMing_Init");
		Viewer.HashMap["PlusBtn"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["Minus"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["UpgradeBtn"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["CloseBtn"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["DanPic"].Button.AddObserver(this,"on_release");
		// inputMesh is the same CostValue text that the Upgrade branch parses, so the number shown
		// is the number sent.
		inputMesh = Viewer.HashMap["CostValue"].text;
	}

	public virtual void on_release(Notification e)
	{
		TextMesh text = Viewer.HashMap["CurValue"].text;
		int value = UnityScript.Lang.UnityBuiltins.parseInt(text.text);
		DynamicObject data = new DynamicObject();
		Reflect.setField(data,"EventType","click");
		Reflect.setField(data,"EventNode","TianMing");
		Reflect.setField(data,"EventFrom","UITianMing");
		Reflect.setField(data,"EventParam",null);
		// e.data is the pressed button's GameObject, compared by reference with each registered
		// entry in turn.
		if (object.ReferenceEquals(e.data,Viewer.HashMap["PlusBtn"].GameObj))
		{
			// UseDan starts at 0 and is capped at CurDan. With CurDan 2, Plus goes 0→1→2 and then
			// stops.
			if (this.UseDan < this.CurDan)
			{
				this.UseDan++;
				inputMesh.text = ("" + this.UseDan);
			}
		}
		else
		{
			if (object.ReferenceEquals(e.data,Viewer.HashMap["Minus"].GameObj))
			{
				// Minus never goes below 1. If nothing is available (CurDan < 1), the text is
				// forced to "0" instead.
				if (this.UseDan > 1)
				{
					this.UseDan--;
					inputMesh.text = ("" + this.UseDan);
				}
				else
				{
					if (this.CurDan < 1)
					{
						inputMesh.text = "0";
					}
				}
			}
			else
			{
				if (object.ReferenceEquals(e.data,Viewer.HashMap["UpgradeBtn"].GameObj))
				{
					TextMesh text1 = Viewer.HashMap["CostValue"].text;
					// The value sent is parsed from the displayed CostValue text, not read from
					// UseDan.
					int inputNum = UnityScript.Lang.UnityBuiltins.parseInt(text1.text);
					DynamicObject eventparam = new DynamicObject();
					Reflect.setField(eventparam,"num",inputNum);
					Reflect.setField(data,"EventParam",eventparam);
					Reflect.setField(data,"EventThingsName","Upgrade");
					NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",data);
				}
				else
				{
					if (object.ReferenceEquals(e.data,Viewer.HashMap["CloseBtn"].GameObj))
					{
						Reflect.setField(data,"EventThingsName","Hide");
						NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",data);
					}
					else
					{
						if (object.ReferenceEquals(e.data,Viewer.HashMap["DanPic"].GameObj))
						{
							Reflect.setField(data,"EventThingsName","CheckInfo");
							NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",data);
						}
					}
				}
			}
		}
	}

	public virtual void on_HxTianMing_Init(Notification e)
	{
		// The same notification name can carry other thing names; only "Init" is handled.
		if (!(object.Equals(Reflect.field(e.data,"EventThingsName"),"Init")))
		{
			return;
		}
		DynamicObject allData = ((DynamicObject)(Reflect.field(e.data,"EventParam")));
		TextMesh lvValue_Text = Viewer.HashMap["LvValue"].text;
		lvValue_Text.text = ColorFont.getColorText("#720404",Reflect.field(allData,"Level").ToString() + "级");
		int CurPro = Convert.ToInt32(Reflect.field(allData,"CurPro"));
		int MaxPro = Convert.ToInt32(Reflect.field(allData,"MaxPro"));
		TextMesh progressText_Text = Viewer.HashMap["ProgressText"].text;
		progressText_Text.text = CurPro.ToString() + "/" + MaxPro.ToString();
		// Progress is passed as floats so that setScaleX computes a fractional ratio.
		setScaleX(((float)(CurPro)),((float)(MaxPro)));
		TextMesh curLv_Text = Viewer.HashMap["CurLvValue"].text;
		curLv_Text.text = ColorFont.getColorText("#6f5a04",("宝石属性效果+" + Reflect.field(allData,"CurGemPro")));
		TextMesh nextLv_Text = Viewer.HashMap["NextLv"].text;
		nextLv_Text.text = ColorFont.getColorText("#096300","下一等级：") + ColorFont.getColorText("#6f5a04"," 宝石属性效果+" + Reflect.field(allData,"NextGemPro"));
		TextMesh curValue_Text = Viewer.HashMap["CurValue"].text;
		// CurTM becomes the cap that the Plus button checks.
		this.CurDan = Convert.ToInt32(Reflect.field(allData,"CurTM"));
		curValue_Text.text = "" + this.CurDan;
		// Both buttons share the x 3.343859 slot, and the one not in use is parked at x -30. A
		// count of zero shows Disabled; otherwise Upgrade is shown.
		if (this.CurDan == 0)
		{
			Viewer.HashMap["UpgradeBtn"].GameObj.transform.position = new Vector3(-30,Viewer.HashMap["UpgradeBtn"].GameObj.transform.position.y,Viewer.HashMap["UpgradeBtn"].GameObj.transform.position.z);
			Viewer.HashMap["DisabledBtn"].GameObj.transform.position = new Vector3(3.343859f,Viewer.HashMap["DisabledBtn"].GameObj.transform.position.y,Viewer.HashMap["DisabledBtn"].GameObj.transform.position.z);
		}
		else
		{
			Viewer.HashMap["DisabledBtn"].GameObj.transform.position = new Vector3(-30,Viewer.HashMap["DisabledBtn"].GameObj.transform.position.y,Viewer.HashMap["DisabledBtn"].GameObj.transform.position.z);
			Viewer.HashMap["UpgradeBtn"].GameObj.transform.position = new Vector3(3.343859f,Viewer.HashMap["UpgradeBtn"].GameObj.transform.position.y,Viewer.HashMap["UpgradeBtn"].GameObj.transform.position.z);
		}
	}

	/// <summary>
	/// ratio = press_value / totalValue. The sprite width becomes ratio × 287 and the x scale ratio
	/// × 1.529485. For example, 50/200 gives 0.25, a width of 71.75 and a scale of about 0.382.
	/// When the total is 0, the ratio stays 0, which avoids division by zero and shows an empty
	/// bar.
	/// </summary>
	public virtual void setScaleX(float press_value,float totalValue)
	{
		float leftScale = default(float);
		float anWith = default(float);
		The_2D_Tile_Sprite_MeshUV _2D_Tile = ((The_2D_Tile_Sprite_MeshUV)(Viewer.HashMap["ProgressBar"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV")));
		if (totalValue != 0)
		{
			anWith = press_value / totalValue;
			leftScale = totalScaleX * anWith;
			_2D_Tile.SpriteWidth = anWith * barWidth;
		}
		else
		{
			leftScale = totalScaleX * anWith;
			_2D_Tile.SpriteWidth = 0;
		}
		// Applies the new SpriteWidth to the mesh UVs before the scale is set.
		_2D_Tile.set_mesh_uv();
		Viewer.HashMap["ProgressBar"].GameObj.transform.localScale = new Vector3(leftScale,1,1);
	}

	public virtual void on_HxTianMing_ShowClose(Notification e)
	{
		object thingsName = ((object)(Reflect.field(e.data,"EventThingsName")));
		if (object.Equals(thingsName,"Show"))
		{
			// The layer in use is remembered so that Hide can restore it. If Hide comes without a
			// prior Show, lastLayer is still 0.
			lastLayer = ClickLayer.NowClickLayer;
			ClickLayer.NowClickLayer = 2;
		}
		else
		{
			if (object.Equals(thingsName,"Hide"))
			{
				ClickLayer.NowClickLayer = lastLayer;
				// After restoring the layer, the panel asks for the control named "C_TianMing" to
				// be destroyed.
				NotificationCenter.DefaultCenter().PostNotification(this,"On_Destory_Control","C_TianMing");
			}
		}
	}

	/// <summary>
	/// Builds an editable text over CostBg, using Msger and this transform.
	/// </summary>
	public virtual void initEditText()
	{
		c_edit = new C_EditText();
		c_edit.Build(Msger,Viewer.HashMap["CostBg"].GameObj,this.transform);
		c_edit.setEnabled(true,20);
	}
}
