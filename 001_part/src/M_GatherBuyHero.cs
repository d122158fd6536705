/*
 * A Unity component runs one popup window that shows either a buy prompt or a gather or strength
 * success message. On Start it caches the buttons and page transform from Viewer and subscribes
 * three handlers by method name. It then announces that the "Buy" page is ready and hooks both
 * buttons to on_release. Init notifications fill in the title, the head sprite and the coloured
 * text, and set WindName, which on_release reads to pick the event posted on confirm. "Show" plays
 * the open animation; "Hide" or the cancel button plays the hide animation and then destroys both
 * the viewer and this object.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class M_GatherBuyHero : MonoBehaviour
{
	/// <summary>
	/// Must be assigned before Start, because init reads the two button transforms and the HashMap
	/// entries "Page", "SureBtn" and "CannelBtn" from it, and the handlers later read "Title" and
	/// "StrengNum".
	/// </summary>
	public V_GatherBuyHero Viewer;

	public NotificationCenter Msger;
	/// <summary>
	/// Set only by on_BuyWindow_Init and sent back in EventParam on confirm. It stays null if no
	/// buy init arrived.
	/// </summary>
	private string SampleId;
	/// <summary>
	/// Holds "Buy", "GatherSucces", "StrengthSuccess" or null. While it is null, confirm posts an
	/// event carrying only EventType and EventNode.
	/// </summary>
	private string WindName;
	private Transform SureBtn;
	private Transform CannelBtn;
	private Transform Page_T;

	private ControlBase control;
	
	public void Start ()
	{
		M_GatherBuyHero self = this;
		self.init();
	}

	private void init()
	{
		SureBtn = Viewer.GatherBuyHero_Button_Confirm;
		CannelBtn = Viewer.GatherBuyHero_Button_Cannel;
		Page_T = Viewer.HashMap["Page"].GameObj.transform;

		// Handlers are bound by their method name string, so renaming these private methods
		// silently stops the notifications from reaching them.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_BuyWindow_Init");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_GatherSuccess_Init");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_ShowCloseBuyWindow");
		
		// The subscriptions come before this post, so any init notification sent in answer already
		// finds its handler registered.
		Msger.PostNotification(this, "ShowWindowPageHadDone", "Buy");

		Viewer.HashMap["SureBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["CannelBtn"].Button.AddObserver(this, "on_release");
	}

	private void on_ShowCloseBuyWindow(Notification e)
	{
		M_GatherBuyHero self = this;
		// An EventThingsName other than "Show" or "Hide" is ignored.
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Show"))
		{
			// Click layer 4 holds while the window is open, and destroyMyself sets it back to 3.
			ClickLayer.NowClickLayer = 4;
			Page_T.animation.Play("Windows_Show");
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Hide"))
		{
			StartCoroutine(self.destroyMyself());
		}
	}

	private IEnumerator destroyMyself()
	{
		Page_T.animation.Play("Windows_Hide");
		// The wait uses the length of the Animation's default clip, so teardown happens only after
		// that time has passed.
		yield return new WaitForSeconds(Page_T.animation.clip.length);
		ClickLayer.NowClickLayer = 3;
		// The viewer's GameObject and this component's GameObject are destroyed separately.
		UnityEngine.Object.DestroyObject(Viewer.gameObject);
		UnityEngine.Object.DestroyObject(this.gameObject);
	}

	private void on_BuyWindow_Init(Notification e)
	{
		// Only "Init" events are handled here.
		if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
			return;
		
		this.WindName = "Buy";
		DynamicObject obj = Reflect.field(e.data, "EventParam") as DynamicObject;
		M_GatherBuyHero self = this;
		self.SampleId = (string)Reflect.field(obj, "SampleId");
		string buyGeste = Std.@string(Reflect.field(obj, "BuyGeste"));
		string nickName = (string)Reflect.field(obj, "NickName");
		string ownGeste = Std.@string(Reflect.field(obj, "OwnGeste"));
		// HeadMap X and Y pick a tile in the sprite sheet; set_mesh_uv applies them after both are
		// set.
		int headMapX = RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(obj, "HeadMap"), "X"));
		int headMapY = RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(obj, "HeadMap"), "Y"));

		TextMesh titleMesh = Viewer.HashMap["Title"].text;
		titleMesh.text = "购买伙伴";
		
		The_2D_Tile_Sprite_MeshUV headSpriteUv = (The_2D_Tile_Sprite_MeshUV)Viewer.GatherBuyHero_Head.GetComponent("The_2D_Tile_Sprite_MeshUV");
		headSpriteUv.SpriteX = headMapX;
		headSpriteUv.SpriteY = headMapY;
		headSpriteUv.set_mesh_uv();
		
		ColorTextMain colorText = (ColorTextMain)Viewer.GatherBuyHero_ColorFont.GetComponent("ColorTextMain");
		// The text uses the same inline colour tags of the form <c:rrggbb> that getQualityValue
		// returns.
		string strBuilder = string.Concat(new object[]{
			string.Concat(new string[]{
				"<s:0.048><c:ffffff>你需要<c:00ff00>",
				buyGeste,
				"<c:ffffff>声望才能将【<c:00ff00>",
				nickName,
				"<c:ffffff>】入伙成友<n><c:ffff00>你当前拥有的声望：<c:ffffff>"
			}),
			ownGeste,
			"<n><n>你可以通过竞技、阵营大混战和BOSS战<n>活动等获得声望。"
		});
		colorText.change_text(strBuilder);
	}

	private void on_GatherSuccess_Init(Notification e)
	{
		DynamicObject obj = Reflect.field(e.data, "EventParam") as DynamicObject;
		// This repositioning runs for every event name, even ones neither branch below handles.
		// Confirm moves to x 0.7504101 and cancel to x -1000, far to the side, so only confirm is
		// meant to be used.
		float heroPositionX = 0.7504101f;
		Vector3 vector = SureBtn.transform.localPosition;
		vector.x = heroPositionX;
		SureBtn.transform.localPosition = vector;
		int cannelBtnX = -1000;
		Vector3 vector2 = CannelBtn.transform.localPosition;
		vector2.x = cannelBtnX;
		CannelBtn.transform.localPosition = vector2;
		
		TextMesh titleMesh = Viewer.HashMap["Title"].text;
		ColorTextMain colorText = (ColorTextMain)Viewer.GatherBuyHero_ColorFont.GetComponent("ColorTextMain");
		The_2D_Tile_Sprite_MeshUV headSpriteUv = (The_2D_Tile_Sprite_MeshUV)Viewer.GatherBuyHero_Head.GetComponent("The_2D_Tile_Sprite_MeshUV");
		
		string valueQuality = null;
		string sampleName = null;
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			this.WindName = "GatherSucces";
			string nickname = (string)Reflect.field(obj, "NickName");
			sampleName = (string)Reflect.field(obj, "Name");
			string addAttr = Std.@string(Reflect.field(obj, "AddAttr"));
			string addAttrMax = Std.@string(Reflect.field(obj, "AddAttrMax"));
			int headMapX = (int)RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(obj, "HeadMap"), "X"));
			int headMapY = (int)RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(obj, "HeadMap"), "Y"));
			M_GatherBuyHero self = this;
			// The quality tag is concatenated directly before nickname, so the quality colour
			// applies to the nickname.
			valueQuality = self.getQualityValue((string)Reflect.field(obj, "Quality"));
			string sampleAddType = (string)Reflect.field(obj, "AddType");
			
			titleMesh.text = "参悟成功";
			headSpriteUv.SpriteX = headMapX;
			headSpriteUv.SpriteY= headMapY;
			headSpriteUv.set_mesh_uv();
			// Dynamic text change is turned off, then the same string is given both to change_text
			// and to the Text property.
			colorText.TextChangeDynamic = false;
			string strBuilder0 = string.Concat(new object[]{
				string.Concat(new string[]{
					"<s:0.048><c:ffffff>以后人们称呼【",
					sampleName,
					"】为【",
					valueQuality
				}),
				nickname,
				"<c:ffffff>】<n><n>所有上阵伙伴获得参悟属性：<n><c:00ff00>",
				sampleAddType,
				"：",
				addAttr,
				"<n><c:ffffff>提升【",
				nickname,
				"】霸气最多可以获得参悟属性：<n><c:00ff00>",
				sampleAddType,
				"：",
				addAttrMax
			});
			colorText.change_text(strBuilder0);
			string strBuilder1 = string.Concat(new object[]{
				string.Concat(new string[]{
					"<s:0.048><c:ffffff>以后人们称呼【",
					sampleName,
					"】为【",
					valueQuality
				}),
				nickname,
				"<c:ffffff>】<n><n>所有上阵伙伴获得参悟属性：<n><c:00ff00>",
				sampleAddType,
				"：",
				addAttr,
				"<n><c:ffffff>提升【",
				nickname,
				"】霸气最多可以获得参悟属性：<n><c:00ff00>",
				sampleAddType,
				"：",
				addAttrMax
			});
			colorText.Text = strBuilder1;
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "StrengthInit"))
		{
			WindName = "StrengthSuccess";
			titleMesh.text = "强化成功";
			// This branch unboxes HeadMap as floats, whereas the Init branch unboxes ints.
			headSpriteUv.SpriteX = (float)RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(obj, "HeadMap"), "X"));
			headSpriteUv.SpriteY = (float)RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(obj, "HeadMap"), "Y"));
			headSpriteUv.set_mesh_uv();
			TextMesh strengNumMesh = Viewer.HashMap["StrengNum"].text;
			// Prefixes the level with a plus sign; for example, a StrengthenLevel of 5 displays
			// "+5".
			strengNumMesh.text = RuntimeServices.op_Addition("+", Reflect.field(obj, "StrengthenLevel"));
			colorText.TextChangeDynamic = false;
			valueQuality = getQualityValue((string)Reflect.field(obj, "Quality"));
			sampleName = (string)Reflect.field(obj, "Name");
			string strBuilder = string.Concat(new object[]{
				string.Concat(new string[]{
					"<s:0.048><c:ffffff>强化伙伴【",
					valueQuality,
					sampleName,
					"<c:ffffff>】挑战成功"
				}),
				"<n><n>",
				Reflect.field(obj, "StrengthenAttr")
			});
			colorText.change_text(strBuilder);
			string text = string.Concat(new object[]{
				string.Concat(new string[]{
					"<s:0.048><c:ffffff>强化伙伴【",
					valueQuality,
					sampleName,
					"<c:ffffff>】挑战成功"
				}),
				"<n><n>",
				Reflect.field(obj, "StrengthenAttr")
			});
			colorText.Text = text;
		}
	}

	/// <summary>
	/// Maps a quality name to a colour tag; for example, "Blue" gives "&lt;c:00c8ff&gt;". An
	/// unknown or null name returns null, which string.Concat treats as empty, so the name keeps
	/// the preceding colour.
	/// </summary>
	private String getQualityValue(string _param)
	{
		string result = null;
		string text = _param;
		if (text == "Green") result = "<c:00ff00>";
		else if (text == "Blue") result = "<c:00c8ff>";
		else if (text == "Purple") result = "<c:ff00ff>";
		else if (text == "Orange") result = "<c:ff6400>";
		else if (text == "Red") result = "<c:ff0000>";
		else if (text == "Gold") result = "<c:ffff00>";
		return result;
	}

	private void on_release(Notification e)
	{
		M_GatherBuyHero self = this;
		// e.data is expected to be the pressed button's GameObject, and its name decides the
		// action.
		string name = (e.data as GameObject).name;
		if (name == "GatherBuyHero_Button_Confirm")
		{
			DynamicObject tempParams = new DynamicObject();
			Reflect.setField(tempParams, "SampleId", SampleId);
			Reflect.setField(tempParams, "UseGold", false);

			DynamicObject obj = new DynamicObject();
			Reflect.setField(obj, "EventType", "click");
			Reflect.setField(obj, "EventNode", "GatherHero");
			// Buy confirm sends "BuyWindow" with SampleId and UseGold false. Both success windows
			// send the same "Hide" event from UIGatherSuccess with no parameters.
			if (WindName == "Buy")
			{
				Reflect.setField(obj, "EventFrom", "UIBuyWindow");
				Reflect.setField(obj, "EventThingsName", "BuyWindow");
				Reflect.setField(obj, "EventParam", tempParams);
				
			}
			else if (WindName == "GatherSucces")
			{
				Reflect.setField(obj, "EventFrom", "UIGatherSuccess");
				Reflect.setField(obj, "EventThingsName", "Hide");
				Reflect.setField(obj, "EventParam", null);
			}
			else if (WindName == "StrengthSuccess")
			{
				Reflect.setField(obj, "EventFrom", "UIGatherSuccess");
				Reflect.setField(obj, "EventThingsName", "Hide");
				Reflect.setField(obj, "EventParam", null);
			}
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", obj);
		}
		else if (name == "GatherBuyHero_Button_Cannel")
		{
			// Cancel closes the window locally without posting any event.
			StartCoroutine(self.destroyMyself());
		}
	}
}
