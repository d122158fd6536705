/*
 * Drives a hero-inspection panel: it listens on the default NotificationCenter for data and
 * show/close events, writes the DynamicObject payloads into the V_CheckEquip viewer, and turns
 * button clicks into "main_on_event" notifications. on_HxCheckEquipAceept dispatches on
 * EventThingsName to the property, equipment/tattoo and gather fillers. The equipment/tattoo
 * filler caches the raw arrays and per-slot indexes in fields, and on_release later reads them
 * when a slot is clicked. The gather filler stores the window id that show/close passes to
 * Und3WindowId. Start must run before any of this, because it builds the hero model and subscribes
 * every button.
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityScript.Lang;

[Serializable]
public class M_CheckEquip : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Target of every write in this class; its slot, text and sprite arrays are indexed directly,
	/// so their lengths must match the counts used below.
	/// </summary>
	public V_CheckEquip Viewer;
	/// <summary>
	/// Used to build the hero model and to forward SelectInit payloads; it is separate from the
	/// default center used for everything else.
	/// </summary>
	public NotificationCenter Msger;
	private C_BagHeroModelPanel c_heroModel;
	/// <summary>
	/// Stays 0 until GatherInit sets it from the payload; Hide skips window restore and teardown
	/// only when it is -1.
	/// </summary>
	private int ex_WinId;
	/// <summary>
	/// Raw equipment array from TexEquipInit; on_release reads the "Id" of the clicked slot's entry
	/// from it.
	/// </summary>
	private object Equip;
	/// <summary>
	/// Raw tattoo array from TexEquipInit; on_release reads the clicked entry's "SampleId" from it.
	/// </summary>
	private object tattoo;
	/// <summary>
	/// Per-slot "Index" for filled equipment slots, or -1 for empty ones, so a click on an empty
	/// slot sends nothing.
	/// </summary>
	private int[] EquipIds;
	private int[] tattooIds;
	/// <summary>
	/// Sizes match the fixed loops in HxCheckEquipTexEquipInit (6 equipment, 8 tattoos); on_release
	/// indexes these by viewer slot position, so the viewer may not hold more slots than that.
	/// </summary>
	public M_CheckEquip()
	{
		this.EquipIds = new int[6];
		this.tattooIds = new int[8];
	}
	/// <summary>
	/// The null check covers a call made before init has built the model.
	/// </summary>
	public virtual void Destroy()
	{
		if (null != this.c_heroModel)
		{
			this.c_heroModel.Destroy();
		}
	}
	/// <summary>
	/// init runs first so the model exists and slot buttons are subscribed before AddEventListeners
	/// announces CreatePerfabDone.
	/// </summary>
	public virtual void Start()
	{
		this.init();
		this.AddEventListeners();
	}
	public virtual void AddEventListeners()
	{
		// Each name matches a handler method of this class.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckEquipAceept");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckEquipShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxPeopleCenterPropertyAccept");
		// The "c_checkEquip" tag announced here is the same one posted with On_Destory_Control
		// when the panel hides.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_checkEquip");
		// These fixed buttons share on_release with the slot buttons; on_release tells them apart
		// by comparing e.data with each button's gameObject.
		this.Viewer.HideBtn.AddObserver(this, "on_release");
		this.Viewer.MagicFruitBtn.AddObserver(this, "on_release");
		this.Viewer.DanSoulDesPopHideBtn.AddObserver(this, "on_release");
	}
	private void init()
	{
		this.c_heroModel = new C_BagHeroModelPanel();
		// The model is built with Msger, so it uses the same channel that SelectInit payloads are
		// forwarded to.
		this.c_heroModel.Build(this.Msger, 2);
		int equipCount = this.Viewer.EquipsObj.Length;
		for (int i = 0; i < equipCount; i++)
		{
			this.Viewer.EquipsObj[i].Btn.AddObserver(this, "on_release");
		}
		int tattooCount = this.Viewer.TattoosObj.Length;
		for (int j = 0; j < tattooCount; j++)
		{
			this.Viewer.TattoosObj[j].Btn.AddObserver(this, "on_release");
		}
	}
	/// <summary>
	/// Checks the clicked object against the hide, magic-fruit and pop-hide buttons, then the
	/// equipment slots, then the tattoo slots; the first match wins.
	/// </summary>
	private void on_release(Notification e)
	{
		M_CheckEquip @do = this;
		if (RuntimeServices.EqualityOperator(this.Viewer.HideBtn.gameObject, e.data))
		{
			@do.sendMessage(null, "UICheckEquipPeople", "Hide");
		}
		else
		{
			if (RuntimeServices.EqualityOperator(this.Viewer.MagicFruitBtn.gameObject, e.data))
			{
				@do.sendMessage(null, "UICheckDrugsoul", "Hide");
			}
			else
			{
				if (RuntimeServices.EqualityOperator(this.Viewer.DanSoulDesPopHideBtn.gameObject, e.data))
				{
					// Closing the pop resets it to local x = -20 and returns the click layer to 2,
					// the layer Show sets, undoing the layer 3 that CheckDrugsoul set when it
					// opened the pop.
					Vector3 popLocalPos = this.Viewer.DanSoulDesPopObj.localPosition;
					popLocalPos.x = -20f;
					this.Viewer.DanSoulDesPopObj.localPosition = popLocalPos;
					ClickLayer.NowClickLayer = 2;
				}
				else
				{
					// Stays null unless the clicked slot is filled.
					DynamicObject args = null;
					int equipCount = this.Viewer.EquipsObj.Length;
					for (int i = 0; i < equipCount; i++)
					{
						if (RuntimeServices.EqualityOperator(this.Viewer.EquipsObj[i].Btn.gameObject, e.data))
						{
							// -1 marks an empty slot; the click is consumed but nothing is sent.
							if (-1 != this.EquipIds[i])
							{
								args = new DynamicObject();
								object equip = this.Equip;
								if (!(equip is Array))
								{
									equip = RuntimeServices.Coerce(equip, typeof(Array));
								}
								// E.g. clicking slot 2 whose cached entry has Id 5001 and whose
								// stored Index is 7 sends {Id:5001, Index:7} from "UICheckEquip"
								// as "Equip".
								Reflect.setField(args, "Id", Reflect.field(HxArray.getChildByIndex((Array)equip, i), "Id"));
								Reflect.setField(args, "Index", this.EquipIds[i]);
								@do.sendMessage(args, "UICheckEquip", "Equip");
							}
							// Returning here keeps an equipment click from also being tested
							// against the tattoo slots.
							return;
						}
					}
					int tattooCount = this.Viewer.TattoosObj.Length;
					for (int j = 0; j < tattooCount; j++)
					{
						if (RuntimeServices.EqualityOperator(this.Viewer.TattoosObj[j].Btn.gameObject, e.data))
						{
							if (-1 != this.tattooIds[j])
							{
								args = new DynamicObject();
								object obj = this.tattoo;
								if (!(obj is Array))
								{
									obj = RuntimeServices.Coerce(obj, typeof(Array));
								}
								// Tattoos send their "SampleId" in the Id field, where equipment
								// sends "Id".
								Reflect.setField(args, "Id", Reflect.field(HxArray.getChildByIndex((Array)obj, j), "SampleId"));
								Reflect.setField(args, "Index", this.tattooIds[j]);
								@do.sendMessage(args, "UICheckEquip", "Tattoo");
							}
							break;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Payload fields EventThingsName and EventParam select and carry the work; unknown names fall
	/// through to the shield notification only.
	/// </summary>
	private void on_HxCheckEquipAceept(Notification e)
	{
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "SelectInit"))
		{
			// SelectInit is forwarded unchanged on Msger instead of the default center.
			this.Msger.PostNotification(this, "on_HxPeoplePropertyPeople", e.data);
		}
		else
		{
			if (RuntimeServices.EqualityOperator(thingsName, "PropertyInit"))
			{
				object propertyParam = Reflect.field(e.data, "EventParam");
				if (!(propertyParam is DynamicObject))
				{
					propertyParam = RuntimeServices.Coerce(propertyParam, typeof(DynamicObject));
				}
				// Menu 2 is the only value under which the property filler also draws stars and
				// titles.
				this.HxPeopleCenterPropertyAccept((DynamicObject)propertyParam, 2);
			}
			else
			{
				if (RuntimeServices.EqualityOperator(thingsName, "TexEquipInit"))
				{
					object texEquipParam = Reflect.field(e.data, "EventParam");
					if (!(texEquipParam is DynamicObject))
					{
						texEquipParam = RuntimeServices.Coerce(texEquipParam, typeof(DynamicObject));
					}
					this.HxCheckEquipTexEquipInit((DynamicObject)texEquipParam);
				}
				else
				{
					if (RuntimeServices.EqualityOperator(thingsName, "GatherInit"))
					{
						object gatherParam = Reflect.field(e.data, "EventParam");
						if (!(gatherParam is DynamicObject))
						{
							gatherParam = RuntimeServices.Coerce(gatherParam, typeof(DynamicObject));
						}
						this.HxCheckEquipGatherInit((DynamicObject)gatherParam);
					}
					else
					{
						if (RuntimeServices.EqualityOperator(thingsName, "CheckDrugsoul"))
						{
							object danSoulDes = Reflect.field(e.data, "EventParam");
							if (!(danSoulDes is string))
							{
								danSoulDes = RuntimeServices.Coerce(danSoulDes, typeof(string));
							}
							this.Viewer.DanSoulDesPopColorFont.change_text((string)danSoulDes);
							// Uses the world position of DanSoulPoint, while the hide button
							// resets the pop by local position.
							this.Viewer.DanSoulDesPopObj.position = this.Viewer.DanSoulPoint.position;
							// Layer 3 gives the pop input focus until DanSoulDesPopHideBtn sets it
							// back to 2.
							ClickLayer.NowClickLayer = 3;
						}
					}
				}
			}
		}
		// Posted after every accept event, whichever branch ran.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Check_equip_Slip_Show_Area");
	}
	/// <summary>
	/// Show raises the click layer, registers the window id and sets the viewer's local z to 0;
	/// Hide lowers the layer and, if a window id is known, restores it and tears the panel down.
	/// </summary>
	private void on_HxCheckEquipShowClose(Notification e)
	{
		object a = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(a, "Show"))
		{
			ClickLayer.NowClickLayer = 2;
			// Hide calls SetId with the same two arguments in reverse order.
			Und3WindowId.SetId(this.ex_WinId, 31);
			Vector3 viewLocalPos = this.Viewer.transform.localPosition;
			viewLocalPos.z = 0;
			this.Viewer.transform.localPosition = viewLocalPos;
		}
		else
		{
			if (RuntimeServices.EqualityOperator(a, "Hide"))
			{
				ClickLayer.NowClickLayer = 1;
				// ex_WinId is 0, not -1, until GatherInit runs, so a Hide before gather data still
				// takes this branch.
				if (-1 != this.ex_WinId)
				{
					Und3WindowId.SetId(31, this.ex_WinId);
					NotificationCenter.DefaultCenter().PostNotification(this, "On_CheckEquip_Destroy", this.ex_WinId);
					NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_checkEquip");
				}
			}
		}
	}
	/// <summary>
	/// Subscribed in AddEventListeners but empty, so notifications with this name are received and
	/// ignored.
	/// </summary>
	private void on_HxPeopleCenterPropertyAccept(Notification e)
	{
	}
	/// <summary>
	/// Fills stats, names and aptitude bars from _v; a null _v leaves the view untouched.
	/// </summary>
	private void HxPeopleCenterPropertyAccept(DynamicObject _v, int menu_f)
	{
		M_CheckEquip @this = this;
		if (null != _v)
		{
			if (2 == menu_f)
			{
				// Star is re-read each pass; e.g. Star 2 puts sprites 0 and 1 at X 235 and sprite
				// 2 at X 297.
				for (int i = 0; i < 3; i++)
				{
					int star = RuntimeServices.UnboxInt32(Reflect.field(_v, "Star"));
					if (i < star)
					{
						this.Viewer.BaqiLevelSpriteMeshUV[i].SpriteX = 235;
						this.Viewer.BaqiLevelSpriteMeshUV[i].SpriteY = 0;
					}
					else
					{
						this.Viewer.BaqiLevelSpriteMeshUV[i].SpriteX = 297;
						this.Viewer.BaqiLevelSpriteMeshUV[i].SpriteY = 0;
					}
					this.Viewer.BaqiLevelSpriteMeshUV[i].set_mesh_uv();
				}
				object titleList = Reflect.field(_v, "HeroTitleList");
				@this.set_title_info(titleList);
			}
			object gemBuffLevel = Reflect.field(_v, "GemBuffLevel");
			if (!(gemBuffLevel is string))
			{
				gemBuffLevel = RuntimeServices.Coerce(gemBuffLevel, typeof(string));
			}
			this.Viewer.TianmingBonusText.text = ColorFont.getColorText("#ffff00", (string)gemBuffLevel);
			object gemBuffTip = Reflect.field(_v, "GemBuffTip");
			if (!(gemBuffTip is string))
			{
				gemBuffTip = RuntimeServices.Coerce(gemBuffTip, typeof(string));
			}
			this.Viewer.GemBonusText.text = ColorFont.getColorText("#00ff00", (string)gemBuffTip);
			object nickNameQuality = Reflect.field(_v, "Quality");
			if (!(nickNameQuality is string))
			{
				nickNameQuality = RuntimeServices.Coerce(nickNameQuality, typeof(string));
			}
			object nickName = Reflect.field(_v, "NickName");
			if (!(nickName is string))
			{
				nickName = RuntimeServices.Coerce(nickName, typeof(string));
			}
			// Quality is read twice: it colours the nickname here and the Color text below.
			this.Viewer.NickNameText.text = ColorFont.getColorTextByQuality((string)nickNameQuality, (string)nickName);
			object colorQuality = Reflect.field(_v, "Quality");
			if (!(colorQuality is string))
			{
				colorQuality = RuntimeServices.Coerce(colorQuality, typeof(string));
			}
			object color = Reflect.field(_v, "Color");
			if (!(color is string))
			{
				color = RuntimeServices.Coerce(color, typeof(string));
			}
			this.Viewer.QualificationText.text = ColorFont.getColorTextByQuality((string)colorQuality, (string)color);
			this.Viewer.LevelText.text = ColorFont.getColorText("#ffffff", Reflect.field(_v, "Level").ToString());
			object career = Reflect.field(_v, "Career");
			if (!(career is string))
			{
				career = RuntimeServices.Coerce(career, typeof(string));
			}
			this.Viewer.CareerText.text = ColorFont.getColorText("#ffffff", (string)career);
			// MultiLength is the cap for all four aptitudes and the denominator of each bar;
			// fullBarScale is the bar's x scale at 100%.
			int multiLength = UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "MultiLength")));
			float fullBarScale = 1.49218750f;
			int multi = UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "HealthMulti")));
			// Clamps to the cap; e.g. MultiLength 10 and HealthMulti 12 show "10" and a full bar.
			if (multiLength < multi)
			{
				multi = multiLength;
			}
			this.Viewer.LifeQualificationsText.text = ColorFont.getColorText("#ffffff", multi.ToString());
			@this.setScaleX(this.Viewer.LifeQualificationsPressObj, multi, multiLength, fullBarScale);
			multi = UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "AttackMulti")));
			if (multiLength < multi)
			{
				multi = multiLength;
			}
			this.Viewer.AttackQualificationsText.text = ColorFont.getColorText("#ffffff", multi.ToString());
			@this.setScaleX(this.Viewer.AttackQualificationsPressObj, multi, multiLength, fullBarScale);
			multi = UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "ArmorMulti")));
			if (multiLength < multi)
			{
				multi = multiLength;
			}
			this.Viewer.ArmorQualificationsText.text = ColorFont.getColorText("#ffffff", multi.ToString());
			@this.setScaleX(this.Viewer.ArmorQualificationsPressObj, multi, multiLength, fullBarScale);
			multi = UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "SpeedMulti")));
			if (multiLength < multi)
			{
				multi = multiLength;
			}
			this.Viewer.SpeedQualificationsText.text = ColorFont.getColorText("#ffffff", multi.ToString());
			@this.setScaleX(this.Viewer.SpeedQualificationsPressObj, multi, multiLength, fullBarScale);
			// Bonus values are shown as their ToString, without clamping or parsing.
			this.Viewer.LifeQualificationsBonusText.text = ColorFont.getColorText("#ffffff", Reflect.field(_v, "Health").ToString());
			this.Viewer.AttackQualificationsBonusText.text = ColorFont.getColorText("#ffffff", Reflect.field(_v, "Attack").ToString());
			this.Viewer.DefenseQualificationsBonusText.text = ColorFont.getColorText("#ffffff", Reflect.field(_v, "Armor").ToString());
			this.Viewer.SpeedQualificationsBonusText.text = ColorFont.getColorText("#ffffff", Reflect.field(_v, "Speed").ToString());
			this.Viewer.HitQualificationsBonusText.text = ColorFont.getColorText("#ffffff", Reflect.field(_v, "Accuracy").ToString());
			this.Viewer.MissQualificationsBonusText.text = ColorFont.getColorText("#ffffff", Reflect.field(_v, "Miss").ToString());
			this.Viewer.CritQualificationsBonusText.text = ColorFont.getColorText("#ffffff", Reflect.field(_v, "Crit").ToString());
			this.Viewer.WreckQualificationsBonusText.text = ColorFont.getColorText("#ffffff", Reflect.field(_v, "Ignore").ToString());
		}
	}
	/// <summary>
	/// Sizes a bar to press_value/totalValue: e.g. 5 of 10 gives ratio 0.5, sprite width 95.5 of
	/// 191, and x scale 0.5 × totalScalse. _trans must carry a The_2D_Tile_Sprite_MeshUV component.
	/// </summary>
	private void setScaleX(Transform _trans, int press_value, int totalValue, float totalScalse)
	{
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)_trans.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
		float ratio = (float)press_value * 1f / (float)totalValue;
		the_2D_Tile_Sprite_MeshUV.SpriteWidth = ratio * 191f;
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
		Vector3 barScale = _trans.localScale;
		barScale.x = ratio * totalScalse;
		_trans.localScale = barScale;
	}
	/// <summary>
	/// HeroTitleArrObj[0] shows only when the list is empty; slots 1–3 show the first three titles
	/// and hide the rest, so the viewer array needs four entries. E.g. two titles hide [0] and [3]
	/// and show [1] and [2].
	/// </summary>
	private void set_title_info(object title_list)
	{
		object titleListForCount = title_list;
		if (!(title_list is Array))
		{
			titleListForCount = RuntimeServices.Coerce(titleListForCount, typeof(Array));
		}
		int length = HxArray.getLength((Array)titleListForCount);
		if (0 == length)
		{
			this.Viewer.HeroTitleArrObj[0].renderer.enabled = true;
		}
		else
		{
			this.Viewer.HeroTitleArrObj[0].renderer.enabled = false;
		}
		for (int i = 0; i < 3; i++)
		{
			if (i < length)
			{
				object titleListForEntry = title_list;
				if (!(title_list is Array))
				{
					titleListForEntry = RuntimeServices.Coerce(titleListForEntry, typeof(Array));
				}
				object titleEntry = HxArray.getChildByIndex((Array)titleListForEntry, i);
				if (!(titleEntry is DynamicObject))
				{
					titleEntry = RuntimeServices.Coerce(titleEntry, typeof(DynamicObject));
				}
				DynamicObject _v = (DynamicObject)titleEntry;
				// Each title entry supplies the sprite UV through its X and Y fields.
				The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(this.Viewer.HeroTitleArrObj[i + 1].gameObject, RuntimeServices.UnboxSingle(Reflect.field(_v, "X")), RuntimeServices.UnboxSingle(Reflect.field(_v, "Y")));
				this.Viewer.HeroTitleArrObj[i + 1].renderer.enabled = true;
			}
			else
			{
				this.Viewer.HeroTitleArrObj[i + 1].renderer.enabled = false;
			}
		}
	}
	/// <summary>
	/// Expects Equips.equip to hold six entries and Tatoos.tatoo eight, each group with one shared
	/// EmptyUV for empty slots; the arrays are cached for on_release.
	/// </summary>
	private void HxCheckEquipTexEquipInit(DynamicObject _v)
	{
		object equipsObj = Reflect.field(_v, "Equips");
		if (!(equipsObj is DynamicObject))
		{
			equipsObj = RuntimeServices.Coerce(equipsObj, typeof(DynamicObject));
		}
		DynamicObject equips = (DynamicObject)equipsObj;
		// Cached before the loop so clicks read the same array the slots were drawn from.
		this.Equip = Reflect.field(equips, "equip");
		for (int i = 0; i < 6; i++)
		{
			object equip = this.Equip;
			if (!(equip is Array))
			{
				equip = RuntimeServices.Coerce(equip, typeof(Array));
			}
			object equipEntry = HxArray.getChildByIndex((Array)equip, i);
			if (!(equipEntry is DynamicObject))
			{
				equipEntry = RuntimeServices.Coerce(equipEntry, typeof(DynamicObject));
			}
			DynamicObject equipItem = (DynamicObject)equipEntry;
			object equipEmptyUV = Reflect.field(equips, "EmptyUV");
			if (!(equipEmptyUV is DynamicObject))
			{
				equipEmptyUV = RuntimeServices.Coerce(equipEmptyUV, typeof(DynamicObject));
			}
			this.HxCheckEquip_set_equip(i, equipItem, (DynamicObject)equipEmptyUV);
		}
		object tatoosObj = Reflect.field(_v, "Tatoos");
		if (!(tatoosObj is DynamicObject))
		{
			tatoosObj = RuntimeServices.Coerce(tatoosObj, typeof(DynamicObject));
		}
		DynamicObject tatoos = (DynamicObject)tatoosObj;
		this.tattoo = Reflect.field(tatoos, "tatoo");
		for (int j = 0; j < 8; j++)
		{
			object tattooList = this.tattoo;
			if (!(tattooList is Array))
			{
				tattooList = RuntimeServices.Coerce(tattooList, typeof(Array));
			}
			object tattooEntry = HxArray.getChildByIndex((Array)tattooList, j);
			if (!(tattooEntry is DynamicObject))
			{
				tattooEntry = RuntimeServices.Coerce(tattooEntry, typeof(DynamicObject));
			}
			DynamicObject tattooItem = (DynamicObject)tattooEntry;
			object tattooEmptyUV = Reflect.field(tatoos, "EmptyUV");
			if (!(tattooEmptyUV is DynamicObject))
			{
				tattooEmptyUV = RuntimeServices.Coerce(tattooEmptyUV, typeof(DynamicObject));
			}
			this.HxCheckEquip_set_tatoo(j, tattooItem, (DynamicObject)tattooEmptyUV);
		}
	}
	/// <summary>
	/// A null entry leaves the slot and its stored index as they were. A truthy Id draws the item
	/// with a "+Level" label and stores its Index. Otherwise the arrow and label move to y -30, the
	/// EmptyUV icon is shown and the index becomes -1.
	/// </summary>
	private void HxCheckEquip_set_equip(int num, DynamicObject _v, DynamicObject n_v)
	{
		if (null != _v)
		{
			if (RuntimeServices.ToBool(Reflect.field(_v, "Id")))
			{
				// A non-zero Combine raises the arrow into view; zero parks it at -30, like an
				// empty slot.
				if (!RuntimeServices.EqualityOperator(0, Reflect.field(_v, "Combine")))
				{
					Vector3 arrowPos = this.Viewer.EquipsObj[num].ArrowObj.localPosition;
					arrowPos.y = 0.6819438f;
					this.Viewer.EquipsObj[num].ArrowObj.localPosition = arrowPos;
				}
				else
				{
					Vector3 arrowPos = this.Viewer.EquipsObj[num].ArrowObj.localPosition;
					arrowPos.y = -30;
					this.Viewer.EquipsObj[num].ArrowObj.localPosition = arrowPos;
				}
				Vector3 levelTextPos = this.Viewer.EquipsObj[num].LevelText.transform.localPosition;
				levelTextPos.y = 0f;
				this.Viewer.EquipsObj[num].LevelText.transform.localPosition = levelTextPos;
				// Concatenates "+" with the level, e.g. Level 3 gives "+3".
				this.Viewer.EquipsObj[num].LevelText.text = ColorFont.getColorText("#ffff00", RuntimeServices.op_Addition("+", Reflect.field(_v, "Level")));
				object obj = Reflect.field(_v, "HeadPoint");
				if (!(obj is DynamicObject))
				{
					obj = RuntimeServices.Coerce(obj, typeof(DynamicObject));
				}
				DynamicObject dynamicObject = (DynamicObject)obj;
				this.Viewer.EquipsObj[num].BmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "X"));
				this.Viewer.EquipsObj[num].BmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "Y"));
				this.EquipIds[num] = RuntimeServices.UnboxInt32(Reflect.field(_v, "Index"));
			}
			else
			{
				Vector3 arrowPos = this.Viewer.EquipsObj[num].ArrowObj.localPosition;
				arrowPos.y = -30;
				this.Viewer.EquipsObj[num].ArrowObj.localPosition = arrowPos;
				Vector3 levelTextPos = this.Viewer.EquipsObj[num].LevelText.transform.localPosition;
				levelTextPos.y = -30f;
				this.Viewer.EquipsObj[num].LevelText.transform.localPosition = levelTextPos;
				this.Viewer.EquipsObj[num].BmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(n_v, "X"));
				this.Viewer.EquipsObj[num].BmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(n_v, "Y"));
				this.EquipIds[num] = -1;
			}
			// set_mesh_uv applies the SpriteX/SpriteY chosen in either branch.
			this.Viewer.EquipsObj[num].BmpSpriteMeshUV.set_mesh_uv();
		}
	}
	/// <summary>
	/// Works like the equipment setter, keyed on SampleId, but shows the plain level, clears the
	/// label instead of moving it, and uses Map for the icon.
	/// </summary>
	private void HxCheckEquip_set_tatoo(int num, DynamicObject _v, DynamicObject n_v)
	{
		if (null != _v)
		{
			if (RuntimeServices.ToBool(Reflect.field(_v, "SampleId")))
			{
				this.Viewer.TattoosObj[num].LevelText.text = ColorFont.getColorText("#ffff00", RuntimeServices.op_Addition(string.Empty, Reflect.field(_v, "Level")));
				object obj = Reflect.field(_v, "Map");
				if (!(obj is DynamicObject))
				{
					obj = RuntimeServices.Coerce(obj, typeof(DynamicObject));
				}
				DynamicObject dynamicObject = (DynamicObject)obj;
				this.Viewer.TattoosObj[num].BmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "X"));
				this.Viewer.TattoosObj[num].BmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "Y"));
				this.tattooIds[num] = RuntimeServices.UnboxInt32(Reflect.field(_v, "Index"));
			}
			else
			{
				this.Viewer.TattoosObj[num].LevelText.text = string.Empty;
				this.Viewer.TattoosObj[num].BmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(n_v, "X"));
				this.Viewer.TattoosObj[num].BmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(n_v, "Y"));
				this.tattooIds[num] = -1;
			}
			this.Viewer.TattoosObj[num].BmpSpriteMeshUV.set_mesh_uv();
		}
	}
	/// <summary>
	/// Writes one text per Gather element, so GatherBonusText must have at least that many entries.
	/// It then sets the fight-power label and stores the window id that Show and Hide use.
	/// </summary>
	private void HxCheckEquipGatherInit(DynamicObject _v)
	{
		object gather = Reflect.field(_v, "Gather");
		object gatherForCount = gather;
		if (!(gather is Array))
		{
			gatherForCount = RuntimeServices.Coerce(gatherForCount, typeof(Array));
		}
		int length = HxArray.getLength((Array)gatherForCount);
		for (int i = 0; i < length; i++)
		{
			object gatherForText = gather;
			if (!(gather is Array))
			{
				gatherForText = RuntimeServices.Coerce(gatherForText, typeof(Array));
			}
			this.Viewer.GatherBonusText[i].text = ColorFont.getColorText("#ffffff", HxArray.getChildByIndex((Array)gatherForText, i).ToString());
		}
		this.Viewer.FightPowerText.text = RuntimeServices.op_Addition("总战斗力:", Reflect.field(_v, "FightPower"));
		// Reads the nested WindowId.WindId field.
		this.ex_WinId = RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(_v, "WindowId"), "WindId"));
	}
	/// <summary>
	/// Wraps a click in the event object shape expected by main_on_event; _param may be null, as
	/// with the Hide buttons.
	/// </summary>
	private void sendMessage(object _param, string _from, string _thingsName)
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", "CheckEquip");
		Reflect.setField(dynamicObject, "EventFrom", _from);
		Reflect.setField(dynamicObject, "EventThingsName", _thingsName);
		Reflect.setField(dynamicObject, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}
}
