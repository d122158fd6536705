/*
 * Runs a panel of eight tattoo slots for a hero: it fills each slot's icon, level, upgrade arrow
 * and lock from an init notification, writes the hero's name and stat texts, and tracks which slot
 * is selected or dragged away. Input arrives as notifications on Msger, registered in Start, and
 * from each slot's button observers. Actions go out through sendMessage as "main_on_event" on the
 * default center, alongside panel notifications such as "LeftitemSelected". The flags
 * itemSelectedBgShow, RightItemSelectedShow and upgradePopShow decide through
 * stateMachineOfTattooItem whether the highlight frame sits on the selected slot or is parked at
 * (-20,-20,-20), and p carries the selected slot's Id and Index between handlers.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class M_TattooHeroPropertiesPanel : MonoBehaviour
{
	/// <summary>
	/// Both arrays have eight entries to match the eight slots that every loop walks, and
	/// tattooSelectModelIndex starts at 1 until recallForModelIndex replaces it.
	/// </summary>
	public M_TattooHeroPropertiesPanel()
	{
		this.tattooSelectModelIndex = 1;
		this.upgradeBoos = new bool[8];
		this.ids = new string[]
		{
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty
		};
	}

	/// <summary>
	/// True only when the left highlight is wanted, no right-side item is selected and the upgrade
	/// pop is closed; for example, an open upgrade pop makes it false even with itemSelectedBgShow
	/// set.
	/// </summary>
	private bool stateMachineOfTattooItem()
	{
		return this.itemSelectedBgShow && !this.RightItemSelectedShow && !this.upgradePopShow;
	}

	/// <summary>
	/// Listeners are added before the slot buttons are wired, and the post inside AddEventListeners
	/// comes only after every observer is attached.
	/// </summary>
	public virtual void Start()
	{
		this.AddEventListeners();
		this.init();
	}

	/// <summary>
	/// Disposes the upgrade pop only if a click created it.
	/// </summary>
	public virtual void Destroy()
	{
		if (!RuntimeServices.EqualityOperator(null, this.c_tattooUpgrade))
		{
			this.c_tattooUpgrade.Destroy();
		}
	}

	public virtual void AddEventListeners()
	{
		this.Msger.AddObserver(this, "on_HxTattooFrameTattooInit");
		this.Msger.AddObserver(this, "tattooUpgradePopCreateDone");
		this.Msger.AddObserver(this, "RightItemSelected");
		this.Msger.AddObserver(this, "HeroModelChanged");
		this.Msger.AddObserver(this, "recallForModelIndex");
		this.Msger.AddObserver(this, "RightItemWeared");
		this.Msger.AddObserver(this, "upgradePopHide");
		this.Msger.AddObserver(this, "heroShowHide");
		this.Msger.PostNotification(this, "childrenModelCreateDone", "c_property");
	}

	/// <summary>
	/// False pushes the viewer to world z -1100, while true sets its local z to 18, so the two
	/// branches work in different spaces.
	/// </summary>
	private void heroShowHide(Notification e)
	{
		if (!RuntimeServices.UnboxBoolean(e.data))
		{
			Vector3 position = this.Viewer.transform.position;
			position.z = -1100f;
			this.Viewer.transform.position = position;
		}
		else
		{
			Vector3 localPosition = this.Viewer.transform.localPosition;
			localPosition.z = 18f;
			this.Viewer.transform.localPosition = localPosition;
		}
	}

	/// <summary>
	/// The stored item is matched by Id against each slot's SampleId on the next init notification.
	/// </summary>
	private void RightItemWeared(Notification e)
	{
		object data = e.data;
		if (!(data is DynamicObject))
		{
			data = RuntimeServices.Coerce(data, typeof(DynamicObject));
		}
		this.p = (DynamicObject)data;
	}

	/// <summary>
	/// Each of the eight slots is filled from Tattoos[i], using EmptyUV for empty ones; a slot
	/// whose SampleId equals p's Id becomes the selection, and if several match, the last one wins.
	/// </summary>
	private void on_HxTattooFrameTattooInit(Notification e)
	{
		object tattoos = Reflect.field(e.data, "Tattoos");
		bool flag = false;
		for (int i = 0; i < 8; i++)
		{
			object tattooArray = tattoos;
			if (!(tattoos is Array))
			{
				tattooArray = RuntimeServices.Coerce(tattooArray, typeof(Array));
			}
			object childByIndex = HxArray.getChildByIndex((Array)tattooArray, i);
			if (!(childByIndex is DynamicObject))
			{
				childByIndex = RuntimeServices.Coerce(childByIndex, typeof(DynamicObject));
			}
			DynamicObject v = (DynamicObject)childByIndex;
			object emptyUV = Reflect.field(e.data, "EmptyUV");
			if (!(emptyUV is DynamicObject))
			{
				emptyUV = RuntimeServices.Coerce(emptyUV, typeof(DynamicObject));
			}
			this.HxTattooFrameTattooSet(i, v, (DynamicObject)emptyUV);
			// Without a worn or clicked item, no slot is matched, flag stays false and the
			// highlight is parked below.
			if (!RuntimeServices.EqualityOperator(null, this.p))
			{
				object selectedId = Reflect.field(this.p, "Id");
				object matchArray = tattoos;
				if (!(tattoos is Array))
				{
					matchArray = RuntimeServices.Coerce(matchArray, typeof(Array));
				}
				if (RuntimeServices.EqualityOperator(selectedId, Reflect.field(HxArray.getChildByIndex((Array)matchArray, i), "SampleId")))
				{
					this.selectItemPos = this.Viewer.AllTattooItem[i].BgObj.position;
					this.selectBtn = ((Component)this.Viewer.AllTattooItem[i].ButtonMove).gameObject;
					Reflect.setField(this.p, "Index", i);
					flag = true;
				}
			}
		}
		object data = e.data;
		if (!(data is DynamicObject))
		{
			data = RuntimeServices.Coerce(data, typeof(DynamicObject));
		}
		this.HxTattooFrameTattooInit_TXT((DynamicObject)data);
		// The flag must be set before itemselectedSendMessage, which reads it through
		// stateMachineOfTattooItem.
		this.itemSelectedBgShow = flag;
		this.itemselectedSendMessage();
	}

	/// <summary>
	/// Re-sends Center_Click for p and places the highlight offset from the slot background; a slot
	/// at (1.0, 2.0, 5.0) gives (0.9, 1.89, 5.1).
	/// </summary>
	private void itemselectedSendMessage()
	{
		if (!RuntimeServices.EqualityOperator(null, this.p) && this.stateMachineOfTattooItem())
		{
			this.sendMessage(this.p, "UITattooFrameCenter", "Center_Click");
			// transform.position returns a Vector3 copy, so each axis is changed by reading,
			// editing and writing it back.
			Vector3 highlightPos = this.Viewer.ItemSelectedBg.position;
			highlightPos.x = this.selectItemPos.x - 0.1f;
			this.Viewer.ItemSelectedBg.position = highlightPos;
			highlightPos = this.Viewer.ItemSelectedBg.position;
			highlightPos.y = this.selectItemPos.y - 0.11f;
			this.Viewer.ItemSelectedBg.position = highlightPos;
			highlightPos = this.Viewer.ItemSelectedBg.position;
			highlightPos.z = this.selectItemPos.z + 0.1f;
			this.Viewer.ItemSelectedBg.position = highlightPos;
			this.Msger.PostNotification(this, "LeftitemSelected", true);
		}
		else
		{
			this.Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
		}
	}

	/// <summary>
	/// Each slot gets its own ButtonMoveParamObj, sharing the viewer's drag objects; clicks and
	/// drag ends come from ButtonMove, presses from Btn.
	/// </summary>
	private void init()
	{
		ButtonMoveParamObj buttonMoveParamObj = null;
		for (int i = 0; i < 8; i++)
		{
			buttonMoveParamObj = new ButtonMoveParamObj();
			buttonMoveParamObj.CanDragObj = this.Viewer.TattooItemCanDragobj;
			buttonMoveParamObj.DragBmpSpriteMeshUV = this.Viewer.TattooDragBmpobj;
			this.Viewer.AllTattooItem[i].ButtonMove.SetDragObject(buttonMoveParamObj, false);
			this.Viewer.AllTattooItem[i].ButtonMove.AddObserver(this, "on_button_click");
			this.Viewer.AllTattooItem[i].ButtonMove.AddObserver(this, "on_button_drag_over");
			this.Viewer.AllTattooItem[i].Btn.AddObserver(this, "on_press");
		}
	}

	/// <summary>
	/// int.Parse throws on text that is not a number; only the flag changes here, and the frame
	/// moves on a later itemselectedSendMessage.
	/// </summary>
	private void HeroModelChanged(Notification e)
	{
		object data = e.data;
		if (!(data is string))
		{
			data = RuntimeServices.Coerce(data, typeof(string));
		}
		int modelIndex = int.Parse((string)data);
		if (modelIndex == this.tattooSelectModelIndex)
		{
			this.itemSelectedBgShow = true;
		}
		else
		{
			this.itemSelectedBgShow = false;
		}
	}

	/// <summary>
	/// Clearing this lets stateMachineOfTattooItem return true again.
	/// </summary>
	private void upgradePopHide(Notification e)
	{
		this.upgradePopShow = false;
	}

	/// <summary>
	/// Whatever the value, the highlight is parked; true also stops it from coming back on the
	/// left.
	/// </summary>
	private void RightItemSelected(Notification e)
	{
		this.RightItemSelectedShow = RuntimeServices.UnboxBoolean(e.data);
		this.itemSelectedBgShow = !this.RightItemSelectedShow;
		Vector3 parkedPos = new Vector3
		{
			x = -20f,
			y = -20f,
			z = -20f
		};
		this.Viewer.ItemSelectedBg.position = parkedPos;
	}

	/// <summary>
	/// HeroModelChanged compares incoming model indexes against the value stored here.
	/// </summary>
	private void recallForModelIndex(Notification e)
	{
		object data = e.data;
		if (!(data is string))
		{
			data = RuntimeServices.Coerce(data, typeof(string));
		}
		this.tattooSelectModelIndex = int.Parse((string)data);
	}

	/// <summary>
	/// A slot counts as filled when _v is non-null and its SampleId is truthy; otherwise it shows
	/// the EmptyUV sprite and has its button disabled.
	/// </summary>
	private void HxTattooFrameTattooSet(int num, DynamicObject _v, DynamicObject n_v)
	{
		if (!RuntimeServices.EqualityOperator(null, _v) && RuntimeServices.ToBool(Reflect.field(_v, "SampleId")))
		{
			this.Viewer.AllTattooItem[num].ButtonMove.BtnAllive = true;
			// The arrow flag also sets upgradeBoos[num], which sends a later click on this slot
			// down the upgrade path.
			if (RuntimeServices.ToBool(Reflect.field(_v, "Arrow")))
			{
				Vector3 arrowPos = this.Viewer.AllTattooItem[num].ArrowObj.localPosition;
				arrowPos.y = 0.6230679f;
				this.Viewer.AllTattooItem[num].ArrowObj.localPosition = arrowPos;
				this.upgradeBoos[num] = true;
			}
			else
			{
				Vector3 arrowPos = this.Viewer.AllTattooItem[num].ArrowObj.localPosition;
				arrowPos.y = -30f;
				this.Viewer.AllTattooItem[num].ArrowObj.localPosition = arrowPos;
				this.upgradeBoos[num] = false;
			}
			// A falsy Level leaves the text empty; otherwise it is shown in yellow.
			if (RuntimeServices.ToBool(Reflect.field(_v, "Level")))
			{
				this.Viewer.AllTattooItem[num].LevelText.text = ColorFont.getColorText("#ffff00", (string)RuntimeServices.Coerce(Reflect.field(_v, "Level"), typeof(string)));
			}
			else
			{
				this.Viewer.AllTattooItem[num].LevelText.text = string.Empty;
			}
			object map = Reflect.field(_v, "Map");
			if (!(map is DynamicObject))
			{
				map = RuntimeServices.Coerce(map, typeof(DynamicObject));
			}
			// Map X and Y pick the sprite region, and set_mesh_uv applies them to the mesh.
			DynamicObject dynamicObject = (DynamicObject)map;
			this.Viewer.AllTattooItem[num].BmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "X"));
			this.Viewer.AllTattooItem[num].BmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "Y"));
			this.Viewer.AllTattooItem[num].BmpSpriteMeshUV.set_mesh_uv();
			if (RuntimeServices.ToBool(Reflect.field(_v, "Lock")))
			{
				Vector3 lockPos = this.Viewer.AllTattooItem[num].LockObj.localPosition;
				lockPos.y = -0.05050182f;
				this.Viewer.AllTattooItem[num].LockObj.localPosition = lockPos;
			}
			else
			{
				Vector3 lockPos = this.Viewer.AllTattooItem[num].LockObj.localPosition;
				lockPos.y = -30f;
				this.Viewer.AllTattooItem[num].LockObj.localPosition = lockPos;
			}
			object sampleId = Reflect.field(_v, "SampleId");
			if (!(sampleId is string))
			{
				sampleId = RuntimeServices.Coerce(sampleId, typeof(string));
			}
			// ids[num] is the Id later placed in p or dragP when this slot is clicked or dragged.
			this.ids[num] = (string)sampleId;
		}
		else
		{
			this.Viewer.AllTattooItem[num].ButtonMove.BtnAllive = false;
			Vector3 arrowPos = this.Viewer.AllTattooItem[num].ArrowObj.localPosition;
			arrowPos.y = -30;
			this.Viewer.AllTattooItem[num].ArrowObj.localPosition = arrowPos;
			this.Viewer.AllTattooItem[num].LevelText.text = string.Empty;
			this.Viewer.AllTattooItem[num].BmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(n_v, "X"));
			this.Viewer.AllTattooItem[num].BmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(n_v, "Y"));
			this.Viewer.AllTattooItem[num].BmpSpriteMeshUV.set_mesh_uv();
			// The empty slot uses a different lock height (-0.016) from the filled slot (-0.050).
			if (RuntimeServices.ToBool(Reflect.field(_v, "Lock")))
			{
				Vector3 lockPos = this.Viewer.AllTattooItem[num].LockObj.localPosition;
				lockPos.y = -0.01614297f;
				this.Viewer.AllTattooItem[num].LockObj.localPosition = lockPos;
			}
			else
			{
				Vector3 lockPos = this.Viewer.AllTattooItem[num].LockObj.localPosition;
				lockPos.y = -30f;
				this.Viewer.AllTattooItem[num].LockObj.localPosition = lockPos;
			}
		}
	}

	/// <summary>
	/// Finds the slot whose ButtonMove object was clicked and replaces p with a new Id and Index.
	/// </summary>
	private void on_button_click(Notification e)
	{
		for (int i = 0; i < 8; i++)
		{
			if (RuntimeServices.EqualityOperator(this.Viewer.AllTattooItem[i].ButtonMove.gameObject, e.data))
			{
				object data = e.data;
				if (!(data is GameObject))
				{
					data = RuntimeServices.Coerce(data, typeof(GameObject));
				}
				this.selectBtn = (GameObject)data;
				this.p = (new DynamicObject());
				Reflect.setField(this.p, "Id", this.ids[i]);
				Reflect.setField(this.p, "Index", i);
				if (this.upgradeBoos[i])
				{
					this.upgradePopShow = true;
					// On the first upgrade click, the pop is only built and hidden, and the
					// Upgrade message follows from tattooUpgradePopCreateDone; later clicks send
					// it directly.
					if (RuntimeServices.EqualityOperator(null, this.c_tattooUpgrade))
					{
						this.c_tattooUpgrade = new C_TattooUpgradePop();
						this.c_tattooUpgrade.Build(this.Msger);
						this.c_tattooUpgrade.Hide();
					}
					else
					{
						this.sendMessage(this.p, "UITattooFrame", "Upgrade");
					}
				}
				else
				{
					this.sendMessage(this.p, "UITattooFrameCenter", "Center_Click");
				}
				// The highlight is placed with the same offsets as itemselectedSendMessage, but
				// from the clicked slot.
				this.Msger.PostNotification(this, "callForModelIndex", null);
				this.RightItemSelectedShow = false;
				this.selectItemPos = this.Viewer.AllTattooItem[i].BgObj.position;
				Vector3 highlightPos = this.Viewer.ItemSelectedBg.position;
				highlightPos.x = this.Viewer.AllTattooItem[i].BgObj.position.x - 0.1f;
				this.Viewer.ItemSelectedBg.position = highlightPos;
				highlightPos = this.Viewer.ItemSelectedBg.position;
				highlightPos.y = this.Viewer.AllTattooItem[i].BgObj.position.y - 0.11f;
				this.Viewer.ItemSelectedBg.position = highlightPos;
				highlightPos = this.Viewer.ItemSelectedBg.position;
				highlightPos.z = this.Viewer.AllTattooItem[i].BgObj.position.z + 0.1f;
				this.Viewer.ItemSelectedBg.position = highlightPos;
				this.Msger.PostNotification(this, "LeftitemSelected", true);
				this.itemSelectedBgShow = true;
			}
		}
	}

	/// <summary>
	/// Uses p as set by the click that built the pop.
	/// </summary>
	private void tattooUpgradePopCreateDone(Notification e)
	{
		this.sendMessage(this.p, "UITattooFrame", "Upgrade");
	}

	/// <summary>
	/// Records the pressed slot's Btn object, which on_button_drag_over compares against.
	/// </summary>
	private void on_press(Notification e)
	{
		for (int i = 0; i < 8; i++)
		{
			if (RuntimeServices.EqualityOperator(this.Viewer.AllTattooItem[i].Btn.gameObject, e.data))
			{
				object data = e.data;
				if (!(data is GameObject))
				{
					data = RuntimeServices.Coerce(data, typeof(GameObject));
				}
				this.dragBtn = (GameObject)data;
			}
		}
	}

	/// <summary>
	/// Acts only when the drag ends with x above 3.2; for example, 3.5 sends Center_Drag and 3.2
	/// does nothing.
	/// </summary>
	private void on_button_drag_over(Notification e)
	{
		Vector3 endPos = (Vector3)Reflect.field(e.data, "EndPos");
		if (!(3.2f >= endPos.x))
		{
			for (int i = 0; i < 8; i++)
			{
				if (this.Viewer.AllTattooItem[i].ButtonMove.gameObject == this.dragBtn)
				{
					this.dragP = (new DynamicObject());
					Reflect.setField(this.dragP, "Id", this.ids[i]);
					Reflect.setField(this.dragP, "Index", i);
					this.sendMessage(this.dragP, "UITattooFrameCenter", "Center_Drag");
					// Dragging the selected slot away also parks the highlight and posts
					// leftUnWeared with dragP.
					if (this.dragBtn == this.selectBtn)
					{
						Vector3 parkedPos = new Vector3
						{
							x = -20f,
							y = -20f,
							z = -20f
						};
						this.Viewer.ItemSelectedBg.position = parkedPos;
						this.Msger.PostNotification(this, "LeftitemSelected", false);
						this.Msger.PostNotification(this, "leftUnWeared", this.dragP);
						this.itemSelectedBgShow = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// The name is coloured by the Color quality value, and the eight stats all use one fixed
	/// colour.
	/// </summary>
	private void HxTattooFrameTattooInit_TXT(DynamicObject _v)
	{
		string color = (string)RuntimeServices.Coerce(Reflect.field(_v, "Color"), typeof(string));
		this.Viewer.NameText.text = ColorFont.getColorTextByQuality(color, (string)RuntimeServices.Coerce(Reflect.field(_v, "NickName"), typeof(string)));
		this.Viewer.SpeedText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Speed").ToString());
		this.Viewer.AttackText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Attack").ToString());
		this.Viewer.CritText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Crit").ToString());
		this.Viewer.HealthText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Health").ToString());
		this.Viewer.MissText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Miss").ToString());
		this.Viewer.ArmorText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Armor").ToString());
		this.Viewer.IgnoreText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Ignore").ToString());
		this.Viewer.AccuracyText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Accuracy").ToString());
	}

	/// <summary>
	/// Wraps the parameters into a click event and posts it on the default center, not on Msger.
	/// </summary>
	private void sendMessage(object _param, string _from, string _thingsName)
	{
		DynamicObject o = new DynamicObject();
		Reflect.setField(o, "EventType", "click");
		Reflect.setField(o, "EventNode", "TattooPack");
		Reflect.setField(o, "EventFrom", _from);
		Reflect.setField(o, "EventThingsName", _thingsName);
		Reflect.setField(o, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", o);
	}

	/// <summary>
	/// Whether the left highlight should be on a slot; set by init, clicks, model changes and
	/// right-side selection.
	/// </summary>
	private bool itemSelectedBgShow;

	private bool RightItemSelectedShow;

	/// <summary>
	/// World position of the selected slot's background, used to place the highlight.
	/// </summary>
	private Vector3 selectItemPos;

	/// <summary>
	/// Model index saved by recallForModelIndex; HeroModelChanged compares against it.
	/// </summary>
	private int tattooSelectModelIndex;

	/// <summary>
	/// Per slot, whether a click opens the upgrade pop instead of Center_Click.
	/// </summary>
	private bool[] upgradeBoos;

	private bool upgradePopShow;

	/// <summary>
	/// Created lazily on the first upgrade click.
	/// </summary>
	private C_TattooUpgradePop c_tattooUpgrade;

	/// <summary>
	/// Current selection with Id and Index, set by RightItemWeared or a click and completed with
	/// Index during init.
	/// </summary>
	private DynamicObject p;

	/// <summary>
	/// SampleId per slot; starts empty and is only written for filled slots.
	/// </summary>
	private string[] ids;

	/// <summary>
	/// Button object of the selected slot; a drag of this same object clears the selection.
	/// </summary>
	private GameObject selectBtn;

	private GameObject dragBtn;

	/// <summary>
	/// Id and Index of the last slot dragged out, sent with Center_Drag and leftUnWeared.
	/// </summary>
	private DynamicObject dragP;

	public V_TattooHeroPropertiesPanel Viewer;

	/// <summary>
	/// Panel-level notification center used for observers and for posts other than main_on_event.
	/// </summary>
	public NotificationCenter Msger;
}
