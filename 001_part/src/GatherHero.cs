/*
 * Drives a hero-gathering screen. Awake subscribes to the "on_GatherHero_info" notification and
 * records the progress bar's starting scale and sprite width, and on_GatherHero_info then branches
 * on the event's EventThingsName. An "Init" event stores chapter counts, loyalty and picture data
 * for other components to read through the getters. It also fills the stat bonus and progress
 * texts and shows the perfect-gather image when progress is full. Other event names spawn effect
 * prefabs or pass detail data on to children. setScaleX depends on the values captured in Awake,
 * so it must not run before Awake.
 */
using System;



using System.Reflection;

using Boo.Lang.Runtime;

using haxe.lang;

using System.Linq.Expressions;


using UnityEngine;

using Mathf = UnityEngine.Mathf;

using Math = System.Math;

[System.Serializable]
public class GatherHero : MonoBehaviour {
	public GameObject ProgressText;
	
	public GameObject ProgressBar;
	
	public Transform HadPartnerNum;
	
	public Transform PefectPartnerNum;
	
	public GameObject PerfectGatherBmp;
	
	public GameObject UpgradeSucceed_Effect;
	
	public GameObject BuySuccessEffect;
	
	public GameObject GatherSuccessEffect;
	
	public GameObject StrengthSuccessEffect;
	
	public GameObject LifeText;
	
	public GameObject AttackText;
	
	public GameObject GuardText;
	
	public GameObject SpeedText;
	
	private int MaxChapterNum;
	
	private int NowChaptertNum;
	
	private TextMesh _TextMesh;
	
	private Transform ProgressBarTransform;
	
	/// <summary>
	/// Full x scale of the bar, read in Awake; setScaleX multiplies it by the progress fraction.
	/// </summary>
	private float totalScaleX;
	
	/// <summary>
	/// Full sprite width of the bar, read in Awake; setScaleX multiplies it by the same fraction so
	/// the UVs match the new scale.
	/// </summary>
	private double barWidth;
	
	private object PerfectLoyaltyInfo;
	
	private object PicInfo;
	
	private string collectStr;
	
	private float ChapterWidth;
	
	private DynamicObject info_ev;



	/// <summary>
	/// Reads scale and width before any setScaleX call shrinks them, so both act as full-length
	/// references.
	/// </summary>
	public virtual void  Awake () {
		NotificationCenter.DefaultCenter().AddObserver(this, "on_GatherHero_info");
		totalScaleX = (ProgressBar as GameObject).transform.localScale.x;

		barWidth = Convert.ToDouble((((ProgressBar as GameObject).GetComponent(typeof(The_2D_Tile_Sprite_MeshUV)) as The_2D_Tile_Sprite_MeshUV) as The_2D_Tile_Sprite_MeshUV).SpriteWidth);
	}



	public virtual int get_max_chapter_num () {
		return MaxChapterNum;
	}



	public virtual int get_cur_chapter_num () {
		return NowChaptertNum;
	}



	public virtual void set_ChapterWidth (float _w) {
		ChapterWidth = _w;
	}



	public virtual float get_ChapterWidth () {
		return ChapterWidth;
	}



	public virtual DynamicObject get_info_data () {
		return info_ev;
	}



	public virtual String get_collectStr () {
		return collectStr;
	}



	/// <summary>
	/// Returns the value unchanged when it is already of the type; otherwise it hands it to Boo's
	/// RuntimeServices.Coerce for conversion.
	/// </summary>
	private static object coerce_to (object _value, Type _type) {
		if (_type.IsInstanceOfType(_value)) {
			return _value;
		}
		return RuntimeServices.Coerce(_value, _type);
	}



	/// <summary>
	/// Each branch compares EventThingsName with a fixed string, and any name not matched here has
	/// no effect.
	/// </summary>
	public virtual void  on_GatherHero_info (Notification e) {
		DynamicObject evParam;

		if (RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"), "Init")) {
			// info_ev and evParam hold the same coerced EventParam: info_ev is kept for
			// get_info_data, and evParam is used locally.
			info_ev = (DynamicObject)coerce_to(Reflect.field(e.data,"EventParam"), typeof(DynamicObject));
			evParam = (DynamicObject)coerce_to(Reflect.field(e.data,"EventParam"), typeof(DynamicObject));
			PerfectLoyaltyInfo = Reflect.field(evParam,"PerfectLoyaltyInfo");
			PicInfo = Reflect.field(evParam,"StageHeroPointList");
			MaxChapterNum = RuntimeServices.UnboxInt32(Reflect.field(evParam,"MaxChapterNum"));
			NowChaptertNum = RuntimeServices.UnboxInt32(Reflect.field(evParam,"ChapterNum"));
			// The stat bonus array is written to its texts before the progress values are read.
			this.set_gatherhero_all_add_effect(Reflect.field(evParam,"GatherHeroAdd"));

			float CurrentProgress = RuntimeServices.UnboxSingle(Reflect.field(evParam,"CurrentProgress"));

			float MaxProgress = RuntimeServices.UnboxSingle(Reflect.field(evParam,"MaxProgress"));
			// Joins the two floats with a slash, so 3 and 10 become "3/10" in the floats' ToString
			// form.
			collectStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition((object)CurrentProgress, "/"), (object)MaxProgress);

			_TextMesh = ((this.HadPartnerNum.GetComponent(typeof(TextMesh)) as TextMesh) as TextMesh);
			// Counts are rounded to whole numbers for the two partner-number labels.
			_TextMesh.text = Mathf.RoundToInt(CurrentProgress).ToString();

			_TextMesh = ((this.PefectPartnerNum.GetComponent(typeof(TextMesh)) as TextMesh) as TextMesh);
			_TextMesh.text = Mathf.RoundToInt(MaxProgress).ToString();

			// Sends the chapter number to this object and its children after MaxChapterNum and
			// NowChaptertNum are set, so receivers that call the getters see the new values.
			this.BroadcastMessage("getChapterNum", NowChaptertNum);
			// Exact equality after widening to double: 10 of 10 shows the perfect image, while
			// 9.99 of 10 hides it.
			if (Convert.ToDouble(CurrentProgress) == Convert.ToDouble(MaxProgress)) {
				(PerfectGatherBmp as GameObject).renderer.enabled=true;
			} else {
				(PerfectGatherBmp as GameObject).renderer.enabled=false;
			}
		} else if (RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"), "StarUp")) {
			// The upgrade effect is spawned only when EventParam equals 0.
			if (RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventParam"), 0)) {
				UnityEngine.Object.Instantiate(this.UpgradeSucceed_Effect);
			}
		} else if (RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"), "BuySuccess")) {
			UnityEngine.Object.Instantiate(this.BuySuccessEffect);
		} else if (RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"), "GatherSuccess")) {
			UnityEngine.Object.Instantiate(this.GatherSuccessEffect);
		} else if (RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"), "StrengthSuccess")) {
			UnityEngine.Object.Instantiate(this.StrengthSuccessEffect);
		} else {
			// "OwnShow" is handled by returning at once, with nothing updated.
			if (RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"), "OwnShow")) {
					return;
			}
			// Forwards the detail data to children, then posts a click-style event asking
			// listeners on "Check_Gather_InfoPage_Show_Hide" to show the info page.
			if (RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"), "GatherHeroDetailInfo")) {
				this.BroadcastMessage("gather_hero_on_detail_info_come", Reflect.field(e.data,"EventParam"));

				DynamicObject evt_GatherHeroReady = new DynamicObject();
				Reflect.setField(evt_GatherHeroReady,"EventType","click");
				Reflect.setField(evt_GatherHeroReady,"EventNode","GatherHero");
				Reflect.setField(evt_GatherHeroReady,"EventFrom","UIGatherHero");
				Reflect.setField(evt_GatherHeroReady,"EventThingsName","InfoPageShow");
				Reflect.setField(evt_GatherHeroReady,"EventParam",null);
				NotificationCenter.DefaultCenter().PostNotification(this, "Check_Gather_InfoPage_Show_Hide", evt_GatherHeroReady);
			}
		}
	}



	/// <summary>
	/// Reads indices 3, 1, 2 and 4 as life, attack, guard and speed, so the array needs at least
	/// five entries. Each value gets a leading "+", so 12 becomes "+12".
	/// </summary>
	private void  set_gatherhero_all_add_effect (object _arr) {
		TextMesh LifeMesh = ((this.LifeText.GetComponent(typeof(TextMesh)) as TextMesh) as TextMesh);

		LifeMesh.text = RuntimeServices.op_Addition("+", HxArray.getChildByIndex((Array)coerce_to(_arr, typeof(Array)), 3).ToString());

		TextMesh AttackMesh = ((this.AttackText.GetComponent(typeof(TextMesh)) as TextMesh) as TextMesh);

		AttackMesh.text = RuntimeServices.op_Addition("+", HxArray.getChildByIndex((Array)coerce_to(_arr, typeof(Array)), 1).ToString());

		TextMesh GuardMesh = ((this.GuardText.GetComponent(typeof(TextMesh)) as TextMesh) as TextMesh);

		GuardMesh.text = RuntimeServices.op_Addition("+", HxArray.getChildByIndex((Array)coerce_to(_arr, typeof(Array)), 2).ToString());

		TextMesh SpeedMesh = ((this.SpeedText.GetComponent(typeof(TextMesh)) as TextMesh) as TextMesh);

		SpeedMesh.text = RuntimeServices.op_Addition("+", HxArray.getChildByIndex((Array)coerce_to(_arr, typeof(Array)), 4).ToString());
	}



	/// <summary>
	/// Writes the text into the TextMesh on the given transform, which must carry one.
	/// </summary>
	private void  set_gameobject_text_contents (Transform _trans, String text_s) {
		TextMesh _textMesh = null;

		_textMesh = (_trans.GetComponent(typeof(TextMesh)) as TextMesh);
		_textMesh.text = text_s;
	}



	/// <summary>
	/// The fraction is press_value / totalValue. For example, 30 of 120 gives 0.25, so the x scale
	/// becomes 0.25 × totalScaleX and the sprite width 0.25 × barWidth before set_mesh_uv rebuilds
	/// the UVs. A zero totalValue gives an infinite or NaN fraction.
	/// </summary>
	public virtual void  setScaleX (float press_value, float totalValue) {
		float newLen = 0f;
		float baseScalePer = press_value / totalValue;
		The_2D_Tile_Sprite_MeshUV UVscript = ((this.ProgressBar.GetComponent("The_2D_Tile_Sprite_MeshUV")) as The_2D_Tile_Sprite_MeshUV);

		newLen = totalScaleX * baseScalePer;
		UVscript.SpriteWidth=(float)(baseScalePer * barWidth);
		UVscript.set_mesh_uv();

		float newScaleX = newLen;

		// localScale is a struct, so a copy is changed and assigned back.
		Vector3 barScale = ProgressBar.transform.localScale;
		barScale.x = newScaleX;
		ProgressBar.transform.localScale = barScale;
	}



	/// <summary>
	/// Passes the page name to every "getCurrentPage" receiver on this object and its children.
	/// </summary>
	public virtual void  sendCurrentPage (String _page) {
		this.BroadcastMessage("getCurrentPage", _page);
	}



	public virtual object get_Perfec () {
		return PerfectLoyaltyInfo;
	}



	public virtual object get_chapter_pic_point () {
		return PicInfo;
	}



	public virtual void  Main () {
	}
}
