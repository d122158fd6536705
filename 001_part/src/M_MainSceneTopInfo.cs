/*
 * Drives the main scene's top info bar: it fills the text, bars, icons and buttons held by Viewer
 * from notification payloads, and turns button clicks into menu events. Start registers observers
 * on the default NotificationCenter and on Viewer's buttons, then records each bar's original x
 * scale and sprite width. on_HxPlayer_Info uses those recorded values to resize the bars. Buff
 * drug icons come from a pool in Drug_Arrlist that only grows, and Drug_Length caches its size.
 * The gang handlers show or hide the two gang buttons and update their tips.
 */
using System;
using Boo.Lang.Runtime;
using System.Runtime.CompilerServices;
using Boo.Lang;
using haxe.lang;
using haxe.root;
[System.Serializable]
public class M_MainSceneTopInfo : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Holds every scene object this class touches; most are looked up by string key in
	/// Viewer.HashMap, so a missing key fails at the lookup.
	/// </summary>
	public V_MainSceneTopInfo Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Sprite sheet coordinates for the hero icon, indexed directly by the HeroSex field, so only
	/// the values 0, 1 and 2 are valid indices.
	/// </summary>
	UnityEngine.Vector2[] HeroSexMvPos;
	/// <summary>
	/// The six fields below are written once by setOrginData and stay fixed, so each bar update
	/// scales from the first values and not from the last update.
	/// </summary>
	float hpBmpOrginScaleX;
	float hpBmpOrginSpriteWidth;
	float healthBmpOrginScaleX;
	float healthBmpOrginSpriteWidth;
	float staminaBmpOrginScaleX;
	float staminaBmpOrginSpriteWidth;
	[System.NonSerialized]
	int Drug_Length = 0;
	/// <summary>
	/// Pool of drug icon Transforms; entries are added but never removed, so index i always names
	/// the same icon object.
	/// </summary>
	UnityScript.Lang.Array Drug_Arrlist;
	public M_MainSceneTopInfo(){
		HeroSexMvPos = new UnityEngine.Vector2[]{new UnityEngine.Vector2(((float)(719)), ((float)(415))), new UnityEngine.Vector2(((float)(664)), ((float)(415))), new UnityEngine.Vector2(((float)(609)), ((float)(415)))};
		Drug_Arrlist = new UnityScript.Lang.Array();
	}
	static M_MainSceneTopInfo(){
	}
	/// <summary>
	/// Both calls run in the same Start call, so setOrginData has finished before Start returns.
	/// </summary>
	public virtual void  Start (){
		addEventLentener();
		setOrginData();
	}
	/// <summary>
	/// Must run before the first on_HxPlayer_Info, because set_progress_bar is given these stored
	/// widths and scales; until then they are 0.
	/// </summary>
	public virtual void  setOrginData (){
		UnityEngine.GameObject MainSceneHpBmp = Viewer.HashMap["HeroHp"].GameObj;
		UnityEngine.GameObject MainSceneHealthBmp = Viewer.HashMap["HeroHealth"].GameObj;
		UnityEngine.GameObject MainSceneStaminaBmp = Viewer.HashMap["HeroStamina"].GameObj;
		this.hpBmpOrginScaleX = MainSceneHpBmp.transform.localScale.x;
		this.healthBmpOrginScaleX = MainSceneHealthBmp.transform.localScale.x;
		this.staminaBmpOrginScaleX = MainSceneStaminaBmp.transform.localScale.x;
		this.hpBmpOrginSpriteWidth = ((The_2D_Tile_Sprite_MeshUV)(MainSceneHpBmp.GetComponent("The_2D_Tile_Sprite_MeshUV"))).SpriteWidth;
		this.healthBmpOrginSpriteWidth = ((The_2D_Tile_Sprite_MeshUV)(MainSceneHealthBmp.GetComponent("The_2D_Tile_Sprite_MeshUV"))).SpriteWidth;
		this.staminaBmpOrginSpriteWidth = ((The_2D_Tile_Sprite_MeshUV)(MainSceneStaminaBmp.GetComponent("The_2D_Tile_Sprite_MeshUV"))).SpriteWidth;
	}
	/// <summary>
	/// Every Viewer button shares the single on_release handler, which tells the buttons apart by
	/// the GameObject in the notification data.
	/// </summary>
	public virtual void  addEventLentener (){
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxPlayer_Info");
		NotificationCenter.DefaultCenter().AddObserver(this, "chat_page_on_message_come");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameMenuFlash");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBuffDrug");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGangPrestige");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGangAddition");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxHxGangMainTips");
		Viewer.ChargeButton.AddObserver(this, "on_release");
		Viewer.MailButton.AddObserver(this, "on_release");
		Viewer.ChatBtn.AddObserver(this, "on_release");
		Viewer.HashMap["HeroInfo"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["Vip"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["GangOne"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["GangTwo"].Button.AddObserver(this, "on_release");
	}
	/// <summary>
	/// The player fields sit under the EventParam key of e.data, unlike chat_page_on_message_come,
	/// which reads e.data itself.
	/// </summary>
	public virtual void  on_HxPlayer_Info (Notification e){
		haxe.lang.DynamicObject data = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(haxe.lang.DynamicObject))));
		int hero_hp_value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(data, "Hp"));
		int hero_max_hp_value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(data, "MaxHp"));
		int hero_health_value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(data, "Health"));
		int hero_max_health_value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(data, "MaxHealth"));
		int hero_stamina_value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(data, "Stamina"));
		int hero_max_stamina_value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(data, "MaxStamina"));
		//英雄饱食度、健康度、精力的显示;
		UnityEngine.TextMesh HeroHp_TextMesh = Viewer.HashMap["HeroHp"].text;
		UnityEngine.TextMesh HeroHealth_TextMesh = Viewer.HashMap["HeroHealth"].text;
		UnityEngine.TextMesh HeroStamina_TextMesh = Viewer.HashMap["HeroStamina"].text;
		TextEffect _TextEL = null;
		// The text is changed first and rebuild_text is called after it, so each TextEffect works
		// on the new string.
		_TextEL = ((TextEffect)(HeroHp_TextMesh.gameObject.GetComponent<TextEffect>()));
		HeroHp_TextMesh.text = hero_hp_value.ToString();
		_TextEL.rebuild_text();
		_TextEL = ((TextEffect)(HeroHealth_TextMesh.gameObject.GetComponent<TextEffect>()));
		HeroHealth_TextMesh.text = hero_health_value.ToString();
		_TextEL.rebuild_text();
		_TextEL = ((TextEffect)(HeroStamina_TextMesh.gameObject.GetComponent<TextEffect>()));
		// Only stamina shows its maximum, for example 40 and 100 give "40/100"; hp and health show
		// the current value alone.
		HeroStamina_TextMesh.text = (hero_stamina_value.ToString() + "/") + hero_max_stamina_value.ToString();
		_TextEL.rebuild_text();
		//战斗力，等级，游戏币数量显示;
		Viewer.PowerText.text = Reflect.field(data, "Power").ToString();
		Viewer.LevelText.text = Reflect.field(data, "Level").ToString();
		Viewer.GoldText.text = Reflect.field(data, "Gold").ToString();
		Viewer.MoneyText.text = Reflect.field(data, "Money").ToString();
		Viewer.ExploitText.text = Reflect.field(data, "Exploit").ToString();
		//进度条的更新;
		red_circle_set_state(hero_hp_value, hero_health_value, hero_stamina_value);
		// Each bar gets the current and maximum value together with the width and scale that
		// setOrginData recorded.
		UtilTools.set_progress_bar(((UnityEngine.GameObject)(Viewer.HashMap["HeroHp"].GameObj)), hero_hp_value, hero_max_hp_value, ((float)(hpBmpOrginSpriteWidth)), ((float)(hpBmpOrginScaleX)));
		UtilTools.set_progress_bar(((UnityEngine.GameObject)(Viewer.HashMap["HeroHealth"].GameObj)), hero_health_value, hero_max_health_value, ((float)(healthBmpOrginSpriteWidth)), ((float)(healthBmpOrginScaleX)));
		UtilTools.set_progress_bar(((UnityEngine.GameObject)(Viewer.HashMap["HeroStamina"].GameObj)), hero_stamina_value, hero_max_stamina_value, ((float)(staminaBmpOrginSpriteWidth)), ((float)(staminaBmpOrginScaleX)));
		//英雄图标，英雄阵营的更改显示;
		The_2D_Tile_Sprite_MeshUV _The2DSprite = ((The_2D_Tile_Sprite_MeshUV)(Viewer.HashMap["HeroInfo"].GameObj.GetComponent<The_2D_Tile_Sprite_MeshUV>()));
		// This value indexes HeroSexMvPos, so a value outside 0..2 throws IndexOutOfRangeException
		// before the sprite changes.
		int m_hero_sex_value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(data, "HeroSex"));
		UnityEngine.Vector2 mv_hero_sex_pos = HeroSexMvPos[m_hero_sex_value];
		_The2DSprite.SpriteX = mv_hero_sex_pos.x;
		_The2DSprite.SpriteY = mv_hero_sex_pos.y;
		_The2DSprite.set_mesh_uv();
		//英雄阵营;
		ObjGameObject CampObjGameObject = Viewer.HashMap["Camp"];
		// Type picks the camp name and icon in get_hero_type_position: 1, 2 or 0 to hide.
		int m_pro_value = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(data, "Type"));
		get_hero_type_position(m_pro_value, CampObjGameObject.GameObj, CampObjGameObject.text);
		//vip等级;
		Viewer.HashMap["Vip"].text.text = Reflect.field(data, "VIP_Level").ToString();
		// Builds a pipe-joined string from the texts set above, for example Gold 120, Money 35 and
		// Exploit 8 give "120|35|8".
		string message = ((((Viewer.GoldText.text + "|") + Viewer.MoneyText.text) + "|") + Viewer.ExploitText.text);
		StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "all_info_right_up_refresh", message));
	}
	/// <summary>
	/// The position and name arrays are paired by index; type 1 uses index 1 and type 2 uses index
	/// 0.
	/// </summary>
	public virtual void  get_hero_type_position (int _pro, UnityEngine.GameObject CampObj, UnityEngine.TextMesh CampText){
		UnityEngine.Vector2[] mv_pro_pos = new UnityEngine.Vector2[]{new UnityEngine.Vector2(((float)(951)), ((float)(286))), new UnityEngine.Vector2(((float)(892)), ((float)(286)))};
		string[] CampNames = new string[]{"海贼", "海军"};
		The_2D_Tile_Sprite_MeshUV _The2DSprite = ((The_2D_Tile_Sprite_MeshUV)(CampObj.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV))));
		// Both renderers are enabled first, so type 0 alone hides them; any other unmatched type
		// keeps the last sprite coordinates but stays visible.
		CampObj.renderer.enabled = true;
		CampText.gameObject.renderer.enabled = true;
		if (_pro == 1) {
			CampText.text = CampNames[1];
			_The2DSprite.SpriteX = mv_pro_pos[1].x;
			_The2DSprite.SpriteY = mv_pro_pos[1].y;
		} else {
			if (_pro == 2) {
				CampText.text = CampNames[0];
				_The2DSprite.SpriteX = mv_pro_pos[0].x;
				_The2DSprite.SpriteY = mv_pro_pos[0].y;
			} else {
				if (_pro == 0) {
					CampObj.renderer.enabled = (false);
					CampText.gameObject.renderer.enabled = (false);
				}
			}
		}
		// Runs for every type, including 0, so the mesh UV is always rebuilt from the current
		// SpriteX and SpriteY.
		_The2DSprite.set_mesh_uv();
	}
	/// <summary>
	/// All three circles are hidden first, so a circle left on by an earlier update goes away once
	/// its value is above 0.
	/// </summary>
	public virtual void  red_circle_set_state (object hp_value, object health_value, object stamina_value){
		Viewer.HpRedCircleBmp.renderer.enabled = (false);
		Viewer.HealthRedCircleBmp.renderer.enabled = (false);
		Viewer.StaminaRedCircleBmp.renderer.enabled = (false);
		// The parameters are boxed objects, so the test goes through the Boo runtime equality
		// operator rather than int ==.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(hp_value, 0)) {
			Viewer.HpRedCircleBmp.renderer.enabled = (true);
			Viewer.HpRedCircleBmp.animation.Play();
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(health_value, 0)) {
			Viewer.HealthRedCircleBmp.renderer.enabled = (true);
			Viewer.HealthRedCircleBmp.animation.Play();
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(stamina_value, 0)) {
			Viewer.StaminaRedCircleBmp.renderer.enabled = (true);
			Viewer.StaminaRedCircleBmp.animation.Play();
		}
	}
	public virtual void  on_release (Notification e){
		// Defaults shared by all buttons: node Menu and thing name Show; the branches below
		// override only what differs.
		haxe.lang.DynamicObject data = new haxe.lang.DynamicObject();
		Reflect.setField(data, "EventType", "click");
		Reflect.setField(data, "EventNode", "Menu");
		Reflect.setField(data, "EventParam", null);
		Reflect.setField(data, "EventThingsName", "Show");
		// The button's notification carries its GameObject, which is compared against each
		// registered button in turn.
		object f = e.data;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(f, Viewer.ChargeButton.gameObject)) {
			Reflect.setField(data, "EventFrom", "UIRecharge");
		} else {
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(f, Viewer.MailButton.gameObject)) {
				Reflect.setField(data, "EventFrom", "UIMenuMail");
			} else {
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(f, Viewer.HashMap["HeroInfo"].Button.gameObject)) {
					Reflect.setField(data, "EventFrom", "UISettingPage");
				} else {
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(f, Viewer.HashMap["Vip"].Button.gameObject)) {
						Reflect.setField(data, "EventNode", "Vip");
						Reflect.setField(data, "EventFrom", "UIVip");
					} else {
						if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(f, Viewer.ChatBtn.gameObject)) {
							Reflect.setField(data, "EventNode", "Chat_Page");
							Reflect.setField(data, "EventFrom", "UIChat_Page");
						} else {
							// The two gang buttons switch the node to GameMenu and the thing name
							// to Click.
							if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(f, Viewer.HashMap["GangOne"].Button.gameObject)) {
								Reflect.setField(data, "EventNode", "GameMenu");
								Reflect.setField(data, "EventFrom", "UIGangPrestige");
								Reflect.setField(data, "EventThingsName", "Click");
							} else {
								if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(f, Viewer.HashMap["GangTwo"].Button.gameObject)) {
									Reflect.setField(data, "EventNode", "GameMenu");
									Reflect.setField(data, "EventFrom", "UIGangAddition");
									Reflect.setField(data, "EventThingsName", "Click");
								}
							}
						}
					}
				}
			}
		}
		// Posted even when no branch matched, in which case the event goes out with no EventFrom
		// field.
		StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", data));
	}
	/// <summary>
	/// EventParam is coerced before the branch check, so it is read even for messages that are only
	/// forwarded.
	/// </summary>
	public virtual void  chat_page_on_message_come (Notification e){
		haxe.lang.DynamicObject data = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(haxe.lang.DynamicObject))));
		haxe.lang.DynamicObject EventParam = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(data, "EventParam"), typeof(haxe.lang.DynamicObject))));
		//处理单句发言，只做显示;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(data, "EventThingsName"), "Refresh_Single_Chat_Words")) {
			string content = ((string)(Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(EventParam, "Content"), typeof(string))));
			bool Prior = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(EventParam, "Prior"));
			Viewer.ChatText.change_text(content);
			if (Prior) {
				StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "system_notice_show_text", content));
			}
		} else {
			//处理聊天页面转发;
			StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "hx_chat_page_message", data));
		}
	}
	/// <summary>
	/// Forwards the flash payload to Msger, the assigned instance, rather than to the default
	/// center.
	/// </summary>
	void  on_HxGameMenuFlash (Notification e){
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Flash")) {
			//on main scene left info system button flash.
			StartCoroutine_Auto(Msger.AsynPostNotification(this, "ButtonFlash", Reflect.field(e.data, "EventParam")));
			// WinId and Flash are read from the same EventParam that was forwarded just above.
			int mFlashId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(e.data, "EventParam"), "WinId"));
			bool mFlashValue = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(Reflect.field(e.data, "EventParam"), "Flash"));
			// Only this window id drives the mail effect, which turns on or off with the Flash
			// value.
			if (mFlashId == 25) {
				Viewer.MailInEffect.SetActive(mFlashValue);
			}
		}
	}
	/// <summary>
	/// Only the Show thing name is handled; other values are ignored.
	/// </summary>
	public virtual void  on_HxBuffDrug (Notification e){
		object EventThingsName = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Show")) {
			on_HxBuffDrug_show(Reflect.field(e.data, "EventParam"));
		}
	}
	/// <summary>
	/// Instantiates icons only for indices from Drug_Length up to large, so a large at or below the
	/// pool size creates nothing.
	/// </summary>
	public virtual void  on_HxBuffDrug_Create (int large){
		int i = Drug_Length;
		for (; i < large; i++) {
			UnityEngine.Transform drugPrefabObj = (UnityEngine.Transform)UnityEngine.Object.Instantiate(Viewer.Drug_perfab);
			drugPrefabObj.parent = Viewer.Drug_start.parent;
			UnityEngine.Vector3 drug_mv_pos = drugPrefabObj.localPosition;
			drug_mv_pos.y = Viewer.Drug_start.transform.localPosition.y;
			drugPrefabObj.localPosition = drug_mv_pos;
			drug_mv_pos = drugPrefabObj.localPosition;
			// Icons sit in a row at 0.323247 spacing from Drug_start; index 2 gets x = start.x +
			// 0.646494.
			drug_mv_pos.x = Viewer.Drug_start.transform.localPosition.x + (i) * 0.323247f;
			drugPrefabObj.localPosition = drug_mv_pos;
			drug_mv_pos = drugPrefabObj.localPosition;
			drug_mv_pos.z = Viewer.Drug_start.transform.localPosition.z;
			drugPrefabObj.localPosition = drug_mv_pos;
			((UnityEngine.Object)(drugPrefabObj.gameObject)).name = "Game_Drug_pc_" + i;
			Drug_Arrlist.Add(drugPrefabObj);
		}
		// Taken from the list rather than from the loop counter, so it matches the pool size even
		// when the loop did not run.
		Drug_Length = Drug_Arrlist.length;
	}
	/// <summary>
	/// Walks the whole pool, not only this payload: the first drugTotal icons get sprite data and
	/// return to the row, and the rest are parked.
	/// </summary>
	public virtual void  on_HxBuffDrug_show (object uv){
		// The payload must coerce to an Array, and its length sets both the pool growth and how
		// many icons are shown.
		int drugTotal = HxArray.getLength(((Array)(Boo.Lang.Runtime.RuntimeServices.Coerce(uv, typeof(Array)))));
		on_HxBuffDrug_Create(drugTotal);
		int i = 0;
		for (; i < Drug_Length; i++) {
			UnityEngine.Transform drugObj = (UnityEngine.Transform)Drug_Arrlist[i];
			UnityEngine.Vector3 drugPos = drugObj.localPosition;
			if (i < drugTotal) {
				haxe.lang.DynamicObject drugInfo = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(HxArray.getChildByIndex(((Array)(Boo.Lang.Runtime.RuntimeServices.Coerce(uv, typeof(Array)))), i), typeof(haxe.lang.DynamicObject))));
				The_2D_Tile_Sprite_MeshUV drugSprite = ((The_2D_Tile_Sprite_MeshUV)(drugObj.GetComponent<The_2D_Tile_Sprite_MeshUV>()));
				drugSprite.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(drugInfo, "X"));
				drugSprite.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(drugInfo, "Y"));
				drugSprite.set_mesh_uv();
				MainSence_Drug_Button_Down_RT drugButton = ((MainSence_Drug_Button_Down_RT)(drugObj.GetComponent<MainSence_Drug_Button_Down_RT>()));
				// num is the icon's position in the payload, which ties the button to the matching
				// entry.
				drugButton.num = i;
				drugPos = drugObj.localPosition;
				drugPos.y = Viewer.Drug_start.transform.localPosition.y;
				drugObj.localPosition = drugPos;
			} else {
				// Unused pooled icons are moved to y = -30 instead of being destroyed; for
				// example, after 5 drugs and then 2, icons 2 to 4 are parked here.
				drugPos.y = -30.0f;
				drugObj.localPosition = drugPos;
			}
		}
	}
	/// <summary>
	/// Show and Hide toggle the first gang button; any other thing name leaves it as it is.
	/// </summary>
	public virtual void  on_HxGangPrestige (Notification e){
		object EventThingsName = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Show")) {
			Viewer.HashMap["GangOne"].GameObj.SetActive(true);
		} else {
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Hide")) {
				Viewer.HashMap["GangOne"].GameObj.SetActive(false);
			}
		}
	}
	/// <summary>
	/// The same pattern for the second gang button.
	/// </summary>
	public virtual void  on_HxGangAddition (Notification e){
		object EventThingsName = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Show")) {
			Viewer.HashMap["GangTwo"].GameObj.SetActive(true);
		} else {
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Hide")) {
				Viewer.HashMap["GangTwo"].GameObj.SetActive(false);
			}
		}
	}
	public virtual void  on_HxHxGangMainTips (Notification e){
		object EventThingsName = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Show")) {
			// Set on Show before the page opens; the value is used as given.
			ClickLayer.NowClickLayer = 5;
			haxe.lang.DynamicObject EventParam = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(haxe.lang.DynamicObject))));
			// Type is 1-based and indexes Gang_Transform and Gang_Transform_TextMain as Type - 1,
			// so Type 0 gives index -1 and throws.
			int index = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(EventParam, "Type"));
			((UnityEngine.Component)(Viewer.Gang_Transform[index - 1])).SendMessage("PageShow");
			//增加或者阵营的提示变化;
			ColorTextMain _ColorText = Viewer.Gang_Transform_TextMain[index - 1];
			// The Tips text from the same EventParam goes to the text paired with the page that
			// was just shown.
			_ColorText.change_text(((string)(Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(EventParam, "Tips"), typeof(string)))));
		}
	}
}
