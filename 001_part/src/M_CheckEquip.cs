using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityScript.Lang;

/// <summary>
/// Shows another player's hero: equipment and tattoo slots, stars, titles, attributes, aptitude
/// bars and combat power. Opening, closing and detail requests all go through notifications.
/// </summary>
[Serializable]
public class M_CheckEquip : UnityEngine.MonoBehaviour
{
	public V_CheckEquip Viewer;
	public NotificationCenter Msger;
	private C_BagHeroModelPanel c_heroModel;
	private int ex_WinId;
	private object Equip;
	private object tattoo;
	private int[] EquipIds;
	private int[] tattooIds;
	public M_CheckEquip()
	{
		// Sized for the 6 equipment and 8 tattoo slots filled in HxCheckEquipTexEquipInit. Each
		// entry holds the item's Index, or -1 for an empty slot.
		this.EquipIds = new int[6];
		this.tattooIds = new int[8];
	}
	/// <summary>
	/// c_heroModel is null until Start has run init, hence the check.
	/// </summary>
	public virtual void Destroy()
	{
		bool flag = null != this.c_heroModel;
		if (flag)
		{
			this.c_heroModel.Destroy();
		}
	}
	/// <summary>
	/// init builds the slot button observers before AddEventListeners announces that the prefab is
	/// ready.
	/// </summary>
	public virtual void Start()
	{
		this.init();
		this.AddEventListeners();
	}
	public virtual void AddEventListeners()
	{
		// Each string names a handler method on this class, so renaming a handler means changing
		// its string here.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckEquipAceept");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckEquipShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxPeopleCenterPropertyAccept");
		// Posted after the observers above are added, so a notification sent in response to it can
		// already reach this component.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_checkEquip");
		// Every button routes to on_release, which identifies the sender by comparing e.data with
		// each button's GameObject.
		this.Viewer.HideBtn.AddObserver(this, "on_release");
		this.Viewer.MagicFruitBtn.AddObserver(this, "on_release");
		this.Viewer.DanSoulDesPopHideBtn.AddObserver(this, "on_release");
	}
	private void init()
	{
		this.c_heroModel = new C_BagHeroModelPanel();
		this.c_heroModel.Build(this.Msger, 2);
		int length = this.Viewer.EquipsObj.Length;
		for (int i = 0; i < length; i++)
		{
			this.Viewer.EquipsObj[i].Btn.AddObserver(this, "on_release");
		}
		int length2 = this.Viewer.TattoosObj.Length;
		for (int j = 0; j < length2; j++)
		{
			this.Viewer.TattoosObj[j].Btn.AddObserver(this, "on_release");
		}
	}
	private void on_release(Notification e)
	{
		M_CheckEquip @do = this;
		bool flag = RuntimeServices.EqualityOperator(this.Viewer.HideBtn.gameObject, e.data);
		if (flag)
		{
			@do.sendMessage(null, "UICheckEquipPeople", "Hide");
		}
		else
		{
			bool flag2 = RuntimeServices.EqualityOperator(this.Viewer.MagicFruitBtn.gameObject, e.data);
			if (flag2)
			{
				@do.sendMessage(null, "UICheckDrugsoul", "Hide");
			}
			else
			{
				bool flag3 = RuntimeServices.EqualityOperator(this.Viewer.DanSoulDesPopHideBtn.gameObject, e.data);
				if (flag3)
				{
					Vector3 localPosition;
					float x;
					Vector3 val = (localPosition = this.Viewer.DanSoulDesPopObj.localPosition);
					val.x = x = -20f;
					this.Viewer.DanSoulDesPopObj.localPosition = (localPosition = val);
					ClickLayer.NowClickLayer = 2;
				}
				else
				{
					DynamicObject args = null;
					int length = this.Viewer.EquipsObj.Length;
					for (int i = 0; i < length; i++)
					{
						bool flag4 = RuntimeServices.EqualityOperator(this.Viewer.EquipsObj[i].Btn.gameObject, e.data);
						if (flag4)
						{
							// A slot holding -1 is empty, so clicking it sends nothing.
							bool flag5 = -1 != this.EquipIds[i];
							if (flag5)
							{
								args = new DynamicObject();
								DynamicObject expr_15B = args;
								string name = "Id";
								object equip = this.Equip;
								if (!(equip is Array))
								{
									equip = RuntimeServices.Coerce(equip, typeof(Array));
								}
								// The Id comes from the Equip array at the same index as the
								// clicked slot, so that array's order must match the order of
								// Viewer.EquipsObj.
								Reflect.setField(expr_15B, name, Reflect.field(HxArray.getChildByIndex((Array)equip, i), "Id"));
								Reflect.setField(args, "Index", this.EquipIds[i]);
								@do.sendMessage(args, "UICheckEquip", "Equip");
							}
							// Returns once the clicked button is found, so the tattoo buttons are
							// not scanned for the same click.
							return;
						}
					}
					int length2 = this.Viewer.TattoosObj.Length;
					for (int j = 0; j < length2; j++)
					{
						bool flag6 = RuntimeServices.EqualityOperator(this.Viewer.TattoosObj[j].Btn.gameObject, e.data);
						if (flag6)
						{
							bool flag7 = -1 != this.tattooIds[j];
							if (flag7)
							{
								args = new DynamicObject();
								DynamicObject expr_35E = args;
								string name = "Id";
								object obj = this.tattoo;
								if (!(obj is Array))
								{
									obj = RuntimeServices.Coerce(obj, typeof(Array));
								}
								// Tattoo details are requested by their SampleId, not by Id.
								Reflect.setField(expr_35E, name, Reflect.field(HxArray.getChildByIndex((Array)obj, j), "SampleId"));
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
	private void on_HxCheckEquipAceept(Notification e)
	{
		object obj = Reflect.field(e.data, "EventThingsName");
		bool flag = RuntimeServices.EqualityOperator(obj, "SelectInit");
		if (flag)
		{
			// SelectInit is forwarded unchanged on Msger rather than handled here.
			this.Msger.PostNotification(this, "on_HxPeoplePropertyPeople", e.data);
		}
		else
		{
			bool flag2 = RuntimeServices.EqualityOperator(obj, "PropertyInit");
			if (flag2)
			{
				M_CheckEquip expr_41 = this;
				object obj2 = Reflect.field(e.data, "EventParam");
				if (!(obj2 is DynamicObject))
				{
					obj2 = RuntimeServices.Coerce(obj2, typeof(DynamicObject));
				}
				expr_41.HxPeopleCenterPropertyAccept((DynamicObject)obj2, 2);
			}
			else
			{
				bool flag3 = RuntimeServices.EqualityOperator(obj, "TexEquipInit");
				if (flag3)
				{
					M_CheckEquip expr_75 = this;
					object obj3 = Reflect.field(e.data, "EventParam");
					if (!(obj3 is DynamicObject))
					{
						obj3 = RuntimeServices.Coerce(obj3, typeof(DynamicObject));
					}
					expr_75.HxCheckEquipTexEquipInit((DynamicObject)obj3);
				}
				else
				{
					bool flag4 = RuntimeServices.EqualityOperator(obj, "GatherInit");
					if (flag4)
					{
						M_CheckEquip expr_A5 = this;
						object obj4 = Reflect.field(e.data, "EventParam");
						if (!(obj4 is DynamicObject))
						{
							obj4 = RuntimeServices.Coerce(obj4, typeof(DynamicObject));
						}
						expr_A5.HxCheckEquipGatherInit((DynamicObject)obj4);
					}
					else
					{
						bool flag5 = RuntimeServices.EqualityOperator(obj, "CheckDrugsoul");
						if (flag5)
						{
							ColorTextMain expr_E0 = this.Viewer.DanSoulDesPopColorFont;
							object obj5 = Reflect.field(e.data, "EventParam");
							if (!(obj5 is string))
							{
								obj5 = RuntimeServices.Coerce(obj5, typeof(string));
							}
							expr_E0.change_text((string)obj5);
							this.Viewer.DanSoulDesPopObj.position = this.Viewer.DanSoulPoint.position;
							// The drug-soul popup raises the click layer to 3 while it is shown.
							// Hiding it in on_release moves it to x = -20 and drops the layer back
							// to 2, the layer this screen sets on Show.
							ClickLayer.NowClickLayer = 3;
						}
					}
				}
			}
		}
		// Posted after every CheckEquip event, including names none of the branches above match.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Check_equip_Slip_Show_Area");
	}
	private void on_HxCheckEquipShowClose(Notification e)
	{
		object a = Reflect.field(e.data, "EventThingsName");
		bool flag = RuntimeServices.EqualityOperator(a, "Show");
		if (flag)
		{
			ClickLayer.NowClickLayer = 2;
			// Show calls SetId(ex_WinId, 31) and Hide calls SetId(31, ex_WinId), so the two steps
			// mirror each other.
			Und3WindowId.SetId(this.ex_WinId, 31);
			int num = 0;
			Vector3 localPosition;
			float z;
			Vector3 val = (localPosition = this.Viewer.transform.localPosition);
			// Moves the view to depth 0 when shown.
			val.z = z = (float)num;
			this.Viewer.transform.localPosition = (localPosition = val);
		}
		else
		{
			bool flag2 = RuntimeServices.EqualityOperator(a, "Hide");
			if (flag2)
			{
				ClickLayer.NowClickLayer = 1;
				// On Hide, the window id is restored and the destroy notifications are posted only
				// when ex_WinId is not -1. ex_WinId is only assigned in HxCheckEquipGatherInit.
				bool flag3 = -1 != this.ex_WinId;
				if (flag3)
				{
					Und3WindowId.SetId(31, this.ex_WinId);
					NotificationCenter.DefaultCenter().PostNotification(this, "On_CheckEquip_Destroy", this.ex_WinId);
					NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_checkEquip");
				}
			}
		}
	}
	private void on_HxPeopleCenterPropertyAccept(Notification e)
	{
	}
	private void HxPeopleCenterPropertyAccept(DynamicObject _v, int menu_f)
	{
		M_CheckEquip @this = this;
		bool flag = null != _v;
		if (flag)
		{
			// Stars and titles are only updated for menu_f 2. The text fields below are written
			// for any menu_f.
			bool flag2 = 2 == menu_f;
			if (flag2)
			{
				// Three star sprites are drawn. A star uses tile x 235 when its index is below
				// Star, otherwise 297. Example: Star 2 fills the first two and leaves the third at
				// 297.
				for (int i = 0; i < 3; i++)
				{
					int num = RuntimeServices.UnboxInt32(Reflect.field(_v, "Star"));
					bool flag3 = i < num;
					if (flag3)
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
				object obj = Reflect.field(_v, "HeroTitleList");
				@this.set_title_info(obj);
			}
			TextMesh arg_A7_0 = this.Viewer.TianmingBonusText;
			string arg_A7_1 = "#ffff00";
			object obj2 = Reflect.field(_v, "GemBuffLevel");
			if (!(obj2 is string))
			{
				obj2 = RuntimeServices.Coerce(obj2, typeof(string));
			}
			arg_A7_0.text = ColorFont.getColorText(arg_A7_1, (string)obj2);
			TextMesh arg_E3_0 = this.Viewer.GemBonusText;
			string arg_E3_1 = "#00ff00";
			object obj3 = Reflect.field(_v, "GemBuffTip");
			if (!(obj3 is string))
			{
				obj3 = RuntimeServices.Coerce(obj3, typeof(string));
			}
			arg_E3_0.text = ColorFont.getColorText(arg_E3_1, (string)obj3);
			TextMesh arg_171_0 = this.Viewer.NickNameText;
			object obj4 = Reflect.field(_v, "Quality");
			if (!(obj4 is string))
			{
				obj4 = RuntimeServices.Coerce(obj4, typeof(string));
			}
			string arg_151_0 = (string)obj4;
			object obj5 = Reflect.field(_v, "NickName");
			if (!(obj5 is string))
			{
				obj5 = RuntimeServices.Coerce(obj5, typeof(string));
			}
			arg_171_0.text = ColorFont.getColorTextByQuality(arg_151_0, (string)obj5);
			TextMesh arg_1FF_0 = this.Viewer.QualificationText;
			object obj6 = Reflect.field(_v, "Quality");
			if (!(obj6 is string))
			{
				obj6 = RuntimeServices.Coerce(obj6, typeof(string));
			}
			string arg_1DF_0 = (string)obj6;
			object obj7 = Reflect.field(_v, "Color");
			if (!(obj7 is string))
			{
				obj7 = RuntimeServices.Coerce(obj7, typeof(string));
			}
			arg_1FF_0.text = ColorFont.getColorTextByQuality(arg_1DF_0, (string)obj7);
			this.Viewer.LevelText.text = ColorFont.getColorText("#ffffff", Reflect.field(_v, "Level").ToString());
			TextMesh arg_25E_0 = this.Viewer.CareerText;
			string arg_25E_1 = "#ffffff";
			object obj8 = Reflect.field(_v, "Career");
			if (!(obj8 is string))
			{
				obj8 = RuntimeServices.Coerce(obj8, typeof(string));
			}
			arg_25E_0.text = ColorFont.getColorText(arg_25E_1, (string)obj8);
			// Each aptitude is clamped to MultiLength before display, so the bar ratio never
			// exceeds 1. Example: HealthMulti 700 with MultiLength 600 shows 600 and a full bar.
			int num2 = UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "MultiLength")));
			float num3 = 1.49218750f;
			int num4 = UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "HealthMulti")));
			bool flag4 = num2 < num4;
			if (flag4)
			{
				num4 = num2;
			}
			this.Viewer.LifeQualificationsText.text = ColorFont.getColorText("#ffffff", num4.ToString());
			@this.setScaleX(this.Viewer.LifeQualificationsPressObj, num4, num2, num3);
			num4 = UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "AttackMulti")));
			bool flag5 = num2 < num4;
			if (flag5)
			{
				num4 = num2;
			}
			this.Viewer.AttackQualificationsText.text = ColorFont.getColorText("#ffffff", num4.ToString());
			@this.setScaleX(this.Viewer.AttackQualificationsPressObj, num4, num2, num3);
			num4 = UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "ArmorMulti")));
			bool flag6 = num2 < num4;
			if (flag6)
			{
				num4 = num2;
			}
			this.Viewer.ArmorQualificationsText.text = ColorFont.getColorText("#ffffff", num4.ToString());
			@this.setScaleX(this.Viewer.ArmorQualificationsPressObj, num4, num2, num3);
			num4 = UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "SpeedMulti")));
			bool flag7 = num2 < num4;
			if (flag7)
			{
				num4 = num2;
			}
			this.Viewer.SpeedQualificationsText.text = ColorFont.getColorText("#ffffff", num4.ToString());
			@this.setScaleX(this.Viewer.SpeedQualificationsPressObj, num4, num2, num3);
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
	/// Fills an aptitude bar as the ratio press_value / totalValue, both as tile width (ratio ×
	/// 191) and as x scale (ratio × totalScalse). Example: 300 of 600 gives 0.5, so width 95.5 and
	/// scale 0.74609375 with the 1.4921875 passed in.
	/// </summary>
	private void setScaleX(Transform _trans, int press_value, int totalValue, float totalScalse)
	{
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)_trans.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
		float num = (float)press_value * 1f / (float)totalValue;
		the_2D_Tile_Sprite_MeshUV.SpriteWidth = num * 191f;
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
		float num3 = num * totalScalse;
		Vector3 localScale;
		float x;
		Vector3 val = (localScale = _trans.localScale);
		val.x = x = num3;
		_trans.localScale = (localScale = val);
	}
	/// <summary>
	/// HeroTitleArrObj[0] is the placeholder, shown only when the list is empty. Slots 1 to 3 show
	/// up to three titles, and any further titles are not shown.
	/// </summary>
	private void set_title_info(object title_list)
	{
		object obj = title_list;
		if (!(title_list is Array))
		{
			obj = RuntimeServices.Coerce(obj, typeof(Array));
		}
		int length = HxArray.getLength((Array)obj);
		bool flag = 0 == length;
		if (flag)
		{
			this.Viewer.HeroTitleArrObj[0].renderer.enabled = true;
		}
		else
		{
			this.Viewer.HeroTitleArrObj[0].renderer.enabled = false;
		}
		for (int i = 0; i < 3; i++)
		{
			bool flag2 = i < length;
			if (flag2)
			{
				object obj2 = title_list;
				if (!(title_list is Array))
				{
					obj2 = RuntimeServices.Coerce(obj2, typeof(Array));
				}
				object obj3 = HxArray.getChildByIndex((Array)obj2, i);
				if (!(obj3 is DynamicObject))
				{
					obj3 = RuntimeServices.Coerce(obj3, typeof(DynamicObject));
				}
				DynamicObject _v = (DynamicObject)obj3;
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
	/// Always walks exactly 6 equipment and 8 tattoo entries, whatever the lengths of the equip and
	/// tatoo arrays.
	/// </summary>
	private void HxCheckEquipTexEquipInit(DynamicObject _v)
	{
		object obj = Reflect.field(_v, "Equips");
		if (!(obj is DynamicObject))
		{
			obj = RuntimeServices.Coerce(obj, typeof(DynamicObject));
		}
		DynamicObject _v2 = (DynamicObject)obj;
		this.Equip = Reflect.field(_v2, "equip");
		for (int i = 0; i < 6; i++)
		{
			M_CheckEquip arg_3B_0 = this;
			int num = i;
			object equip = this.Equip;
			if (!(equip is Array))
			{
				equip = RuntimeServices.Coerce(equip, typeof(Array));
			}
			object obj2 = HxArray.getChildByIndex((Array)equip, i);
			if (!(obj2 is DynamicObject))
			{
				obj2 = RuntimeServices.Coerce(obj2, typeof(DynamicObject));
			}
			DynamicObject _v3 = (DynamicObject)obj2;
			object obj3 = Reflect.field(_v2, "EmptyUV");
			if (!(obj3 is DynamicObject))
			{
				obj3 = RuntimeServices.Coerce(obj3, typeof(DynamicObject));
			}
			arg_3B_0.HxCheckEquip_set_equip(num, _v3, (DynamicObject)obj3);
		}
		object obj4 = Reflect.field(_v, "Tatoos");
		if (!(obj4 is DynamicObject))
		{
			obj4 = RuntimeServices.Coerce(obj4, typeof(DynamicObject));
		}
		DynamicObject _v4 = (DynamicObject)obj4;
		this.tattoo = Reflect.field(_v4, "tatoo");
		for (int j = 0; j < 8; j++)
		{
			M_CheckEquip arg_121_0 = this;
			int num2 = j;
			object obj5 = this.tattoo;
			if (!(obj5 is Array))
			{
				obj5 = RuntimeServices.Coerce(obj5, typeof(Array));
			}
			object obj6 = HxArray.getChildByIndex((Array)obj5, j);
			if (!(obj6 is DynamicObject))
			{
				obj6 = RuntimeServices.Coerce(obj6, typeof(DynamicObject));
			}
			DynamicObject _v5 = (DynamicObject)obj6;
			object obj7 = Reflect.field(_v4, "EmptyUV");
			if (!(obj7 is DynamicObject))
			{
				obj7 = RuntimeServices.Coerce(obj7, typeof(DynamicObject));
			}
			arg_121_0.HxCheckEquip_set_tatoo(num2, _v5, (DynamicObject)obj7);
		}
	}
	private void HxCheckEquip_set_equip(int num, DynamicObject _v, DynamicObject n_v)
	{
		// A null entry leaves the slot's sprite and stored id unchanged from the last update.
		bool flag = null != _v;
		if (flag)
		{
			// ToBool treats a missing or zero Id as an empty slot.
			bool flag2 = RuntimeServices.ToBool(Reflect.field(_v, "Id"));
			if (flag2)
			{
				// A nonzero Combine puts the slot's arrow in view. Otherwise the arrow is moved to
				// y -30.
				bool flag3 = !RuntimeServices.EqualityOperator(0, Reflect.field(_v, "Combine"));
				Vector3 localPosition;
				float y;
				if (flag3)
				{
					Vector3 val = (localPosition = this.Viewer.EquipsObj[num].ArrowObj.localPosition);
					val.y = y = 0.6819438f;
					this.Viewer.EquipsObj[num].ArrowObj.localPosition = (localPosition = val);
				}
				else
				{
					Vector3 val2 = (localPosition = this.Viewer.EquipsObj[num].ArrowObj.localPosition);
					float y2;
					val2.y = y2 = (float)-30;
					this.Viewer.EquipsObj[num].ArrowObj.localPosition = (localPosition = val2);
				}
				Vector3 localPosition2;
				float z;
				Vector3 val3 = (localPosition2 = this.Viewer.EquipsObj[num].LevelText.transform.localPosition);
				val3.y = z = 0f;
				this.Viewer.EquipsObj[num].LevelText.transform.localPosition = (localPosition2 = val3);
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
				Vector3 localPosition;
				Vector3 val4 = (localPosition = this.Viewer.EquipsObj[num].ArrowObj.localPosition);
				float y3;
				val4.y = y3 = (float)-30;
				this.Viewer.EquipsObj[num].ArrowObj.localPosition = (localPosition = val4);
				Vector3 val5 = (localPosition = this.Viewer.EquipsObj[num].LevelText.transform.localPosition);
				float y4;
				val5.y = y4 = -30f;
				this.Viewer.EquipsObj[num].LevelText.transform.localPosition = (localPosition = val5);
				this.Viewer.EquipsObj[num].BmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(n_v, "X"));
				this.Viewer.EquipsObj[num].BmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(n_v, "Y"));
				this.EquipIds[num] = -1;
			}
			this.Viewer.EquipsObj[num].BmpSpriteMeshUV.set_mesh_uv();
		}
	}
	private void HxCheckEquip_set_tatoo(int num, DynamicObject _v, DynamicObject n_v)
	{
		bool flag = null != _v;
		if (flag)
		{
			bool flag2 = RuntimeServices.ToBool(Reflect.field(_v, "SampleId"));
			if (flag2)
			{
				// Tattoo levels show the bare number, while equipment levels get a leading "+".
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
	/// Writes one bonus text per Gather entry, so GatherBonusText needs at least that many
	/// elements. Also stores the window id that the Show and Hide handling uses.
	/// </summary>
	private void HxCheckEquipGatherInit(DynamicObject _v)
	{
		object obj = Reflect.field(_v, "Gather");
		object obj2 = obj;
		if (!(obj is Array))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(Array));
		}
		int length = HxArray.getLength((Array)obj2);
		for (int i = 0; i < length; i++)
		{
			TextMesh arg_8C_0 = this.Viewer.GatherBonusText[i];
			string arg_8C_1 = "#ffffff";
			object obj3 = obj;
			if (!(obj is Array))
			{
				obj3 = RuntimeServices.Coerce(obj3, typeof(Array));
			}
			arg_8C_0.text = ColorFont.getColorText(arg_8C_1, HxArray.getChildByIndex((Array)obj3, i).ToString());
		}
		this.Viewer.FightPowerText.text = RuntimeServices.op_Addition("总战斗力:", Reflect.field(_v, "FightPower"));
		this.ex_WinId = RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(_v, "WindowId"), "WindId"));
	}
	/// <summary>
	/// Wraps a click in the event envelope read by the main_on_event listener. _from and
	/// _thingsName become EventFrom and EventThingsName, and _param may be null.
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
