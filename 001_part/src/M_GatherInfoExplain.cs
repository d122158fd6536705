/*
 * Drives a hero detail panel. Start registers this object for the window notification and for the
 * release of five buttons. gather_hero_on_detail_info_come then fills the panel from a
 * DynamicObject, spawns a 3D doll, and decides from HeroStatus, IsGather and the strengthen levels
 * which action buttons appear and which respond. That decision is stored in the isBuy, isGather,
 * isStar and isStreng flags, and on_release reads them later to decide whether a click does
 * anything. Clicks and the window notification become "main_on_event" posts through sendData.
 */
using System;


using Boo.Lang;
using haxe.lang;
using haxe.xml;

using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using UnityEngine;



[System.Serializable]
public class M_GatherInfoExplain : MonoBehaviour
{
	//获取英雄tips面板面包
	public V_GatherInfoExplain Viewer;
	/// <summary>
	/// Channel this panel listens on for "ShowWindowPageHadDone"; it is also handed to the star-up
	/// and buy builders.
	/// </summary>
	public NotificationCenter Msger;
	//--------------------------------------------
	
	/// <summary>
	/// 英雄模型
	/// </summary>
	private C_PeopleDoll _C_PeopleDoll;
	
	/// <summary>
	/// 英雄品质
	/// </summary>
	private Transform HeroGrade;
	/// <summary>
	/// 星星1
	/// </summary>
	private Transform HeroStar1;
	/// <summary>
	/// 星星2
	/// </summary>
	private Transform HeroStar2;
	/// <summary>
	/// 星星3
	/// </summary>
	private Transform HeroStar3;
	/// <summary>
	/// 技能描述
	/// </summary>
	private Transform HeroSkillBmp;
	/// <summary>
	/// 名字
	/// </summary>
	private TextMesh HeroNameText;
	/// <summary>
	/// 职业
	/// </summary>
	private TextMesh HeroTypeText;
	/// <summary>
	/// 生命
	/// </summary>
	private TextMesh HeroLifeText1;
	/// <summary>
	/// 攻击
	/// </summary>
	private TextMesh HeroAttackText1;
	/// <summary>
	/// 防御
	/// </summary>
	private TextMesh HeroDefenseText1;
	/// <summary>
	/// 速度
	/// </summary>
	private TextMesh HeroSpeedText1;
	/// <summary>
	/// 技能
	/// </summary>
	private TextMesh HeroSkillText;
	/// <summary>
	/// 参悟加成
	/// </summary>
	private TextMesh HeroGatherAddtionText;
	/// <summary>
	/// 强化加成
	/// </summary>
	private TextMesh HeroStrengthenText;
	/// <summary>
	/// 强化数值(加成效果文本)
	/// </summary>
	private TextMesh HeroStrengthenTextNum;
	/// <summary>
	/// 强化说明
	/// </summary>
	private TextMesh HeroStrengthenAddtionText;
	/// <summary>
	/// 描述内容
	/// </summary>
	private Transform HeroDescriptionText;
	/// <summary>
	/// 数字显示强化次数
	/// </summary>
	private TextMesh HeroStrengthenLvText;
	/// <summary>
	/// 购买
	/// </summary>
	private Transform HeroBuyBtn;
	/// <summary>
	/// 参悟
	/// </summary>
	private Transform HeroGatherBtn;
	/// <summary>
	/// 霸气
	/// </summary>
	private Transform HeroStrengthenBtn;
	/// <summary>
	/// 集市
	/// </summary>
	private Transform HeroMarketBtn;
	/// <summary>
	/// 购买BtnText
	/// </summary>
	private TextMesh HeroBuyBtnText;
	/// <summary>
	/// 不能点btn
	/// </summary>
	private TextMesh HeroStrengthenBtnText;
	/// <summary>
	/// 不能不btn的背影字
	/// </summary>
	private TextMesh HeroStrengthenBtnText_bg;
	/// <summary>
	/// 参悟text
	/// </summary>
	private TextMesh HeroGatherBtnText;
	/// <summary>
	/// 参悟的背影字体
	/// </summary>
	private TextMesh HeroGatherBtnText_bg;
	
	//事件标识
	/// <summary>
	/// 购买标识
	/// </summary>
	private bool isBuy;
	/// <summary>
	/// 参拜标识
	/// </summary>
	private bool isGather;
	/// <summary>
	/// 提星标识
	/// </summary>
	private bool isStar;
	/// <summary>
	/// 强化标识
	/// </summary>
	private bool isStreng;
	/// <summary>
	/// 参悟的提升，每拥有一个明星，参悟提升
	/// </summary>
	[System.NonSerialized]
	public static bool haveStar = false;
	
	#region "窗口出现，执行init操作  ==>  init()"
	
	
	// Register ! 注册 star 函数，可以被UI管理器找到并执行
	public virtual void  Start()
	{
		//需要得执行的函数
		this.init();
	}
	
	/// <summary>
	/// Observers are registered with the handler's name as a string, so these literals have to
	/// match the method names ShowWindowPageHadDone and on_release. All five buttons share
	/// on_release, which tells them apart by GameObject name rather than by these HashMap keys.
	/// </summary>
	private void init()
	{		
		//根据通知状态，判断执行窗口的显示隐藏事件
		Msger.AddObserver(this, "ShowWindowPageHadDone");
		Viewer.HashMap["HideBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["StrengBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BuyBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["UpBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["MarketBtn"].Button.AddObserver(this, "on_release");
	}
	
	/// <summary>
	/// 取得窗体
	/// </summary>
	private void set_transform()
	{
		// Caches the viewer's transforms and text meshes into fields. Each detail update calls
		// this first, and every field access in that method depends on it. The two background text
		// meshes come from dedicated viewer fields, not from the HashMap.
		HeroGrade = (Transform)Viewer.GatherHero_Hero_Score;
		HeroStar1 = (Transform)Viewer.GatherHero_Star[0];
		HeroStar2 = (Transform)Viewer.GatherHero_Star[1];
		HeroStar3 = (Transform)Viewer.GatherHero_Star[2];
		HeroSkillBmp = (Transform)Viewer.GatherHero_HeroInfo_Skill_Bmp;
		HeroNameText = Viewer.HashMap["Name"].text;
		HeroTypeText = Viewer.HashMap["Type"].text;
		HeroLifeText1 = Viewer.HashMap["Hp"].text;
		HeroAttackText1 = Viewer.HashMap["At"].text;
		HeroDefenseText1 = Viewer.HashMap["De"].text;
		HeroSpeedText1 = Viewer.HashMap["Sp"].text;
		HeroSkillText = Viewer.HashMap["Skill"].text;
		HeroGatherAddtionText = Viewer.HashMap["Addvalue"].text;
		HeroStrengthenText = Viewer.HashMap["StrengLevel"].text;
		HeroStrengthenAddtionText = Viewer.HashMap["StrengValue"].text;
		HeroDescriptionText = (Transform)Viewer.HashMap["Descript"].GameObj.transform;
		HeroStrengthenTextNum = Viewer.HashMap["StrengNum"].text;
		HeroBuyBtn = (Transform)Viewer.HashMap["BuyBtn"].GameObj.transform;
		HeroMarketBtn = (Transform)Viewer.HashMap["MarketBtn"].GameObj.transform;
		HeroBuyBtnText = Viewer.HashMap["BuyBtn"].text;
		HeroStrengthenBtn = (Transform)Viewer.HashMap["StrengBtn"].GameObj.transform;
		HeroStrengthenBtnText = Viewer.HashMap["StrengBtn"].text;
		HeroStrengthenBtnText_bg = (TextMesh)Viewer.HeroStrengthenBtnText_bg;
		HeroGatherBtn = (Transform)Viewer.HashMap["UpBtn"].GameObj.transform;
		HeroGatherBtnText_bg = (TextMesh)Viewer.HeroGatherBtnText_bg;
		HeroGatherBtnText = Viewer.HashMap["UpBtn"].text;
	}
	
	/// <summary>
	/// 查看英雄是否已拥有，再显示
	/// </summary>
	/// <param name="e">E.</param>
	private void ShowWindowPageHadDone(Notification e)
	{		
		// The payload is forced into a string, coerced through the Boo runtime when it is not one
		// already. It is then passed on unchanged as the EventThingsName of a "main_on_event"
		// post, so the sender's text becomes the command the main handler sees.
		object data = e.data;
		if(!(data is string)){
		data = Boo.Lang.Runtime.RuntimeServices.Coerce(data, typeof(string));
		}

		string res = (string)data;
		sendData(res);
	}
	
	
	/// <summary>
	/// 检查显示和影藏窗体
	/// </summary>
	/// <param name="CaseName">Case name.</param>
	private void Check_Gather_InfoPage_Show_Hide(string CaseName)
	{
		string fd = CaseName;
		// "InfoPageShow" raises the click layer to 3 while the panel is open, and "InfoPageHide"
		// returns it to 1 and tears the panel down. Any other string does nothing.
		if (fd == "InfoPageShow")
		{
			ClickLayer.NowClickLayer = 3;
		}
		else if (fd == "InfoPageHide")
		{
			ClickLayer.NowClickLayer = 1;
	
			// Both the viewer object and this controller are destroyed, so nothing in this panel
			// is meant to run after a hide.
			UnityEngine.Object.DestroyObject(Viewer.gameObject);
			UnityEngine.Object.DestroyObject(this.gameObject);
			
			// Reports the close-panel and back condition to HxNewGuide after the panel is removed.
			HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CLOSE_PANEL, HxGuideCondition.PARAMS_BACK);
			
		}
	}
	
	#endregion

	#region "接收按钮执行过来的命令  ==>  on_release()"
	
	/// <summary>
	/// 石塔上的按钮
	/// </summary>
	/// <param name="e">E.</param>
	private void on_release(Notification e)
	{		
		// The sender is the released button's GameObject, and its name picks the branch below. If
		// the payload is not a GameObject, the as-cast gives null and reading .name throws.
		string data = ((UnityEngine.GameObject)(e.data as UnityEngine.GameObject)).name;
		string btnName = data;
		
		// 关闭按钮，参数 关闭
		if (btnName == "GatherHero_Button_Close")
		{
			this.Check_Gather_InfoPage_Show_Hide("InfoPageHide");
		}
		else if (btnName == "GatherHero_Streng_Button") // 强化和提升 Star button
		{
			// 可以提星
			if (isStar == true)
			{
				// The star path takes precedence. While isStar is set, this button opens the
				// upgrade-star flow at click layer 4 and posts "StarUp". isStreng is checked only
				// when isStar is false.
				ClickLayer.NowClickLayer = 4;
				C_UpgradeStar startInfo = new C_UpgradeStar();
				startInfo.Build(this.Msger, 3);
				sendData("StarUp");
			}
			else if (isStreng == true)
			{
				// The strengthen request goes out only if the last detail update found the level
				// below MaxStrengthLev.
				this.sendData("StrengthHero");
			}
		}
		else if (btnName == "GatherHero_Buy_Button")//购买
		{
			if (isBuy == true)
			{
				// isBuy is set true only for status -1. For status -2 the button stays visible,
				// but a click here is ignored.
				C_GatherBuyHero buyhero = new C_GatherBuyHero();
				buyhero.Build(this.Msger);
			}
		}
		else if (btnName == "GatherHero_Done_Button")//参悟
		{
			if (isGather == true)
			{
				// This is sent only while isGather is true, which means the last detail reported
				// IsGather as false.
				this.sendData("Gather");
				//关闭面板参悟成功
				HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CLOSE_PANEL, HxGuideCondition.PARAMS_BACK);
			}
		}
		else if (btnName == "GatherHero_Market_Button")
		{
			// Same event shape as sendData, but addressed to node "Menu" from "UIToy" with "Show".
			// The market therefore opens through the menu node rather than this panel's node.
			DynamicObject eventData = new DynamicObject();
			Reflect.setField(eventData, "EventType", "click");
			Reflect.setField(eventData, "EventNode", "Menu");
			Reflect.setField(eventData, "EventFrom", "UIToy");
			Reflect.setField(eventData, "EventThingsName", "Show");
			Reflect.setField(eventData, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
		}
	}
	
	#endregion
	/// <summary>
	/// 发送事件数据
	/// </summary>
	/// <param name="EventThingsName">Event things name.</param>
	private void sendData(string EventThingsName)
	{
		// Builds the event record every command from this panel uses: a click on node "GatherHero"
		// from "UIGatherHero", with the caller's string as EventThingsName and no parameter. It is
		// posted on the default NotificationCenter, not on Msger.
		DynamicObject eventData = new DynamicObject();
		Reflect.setField(eventData, "EventType", "click");
		Reflect.setField(eventData, "EventNode", "GatherHero");
		Reflect.setField(eventData, "EventFrom", "UIGatherHero");
		Reflect.setField(eventData, "EventThingsName", EventThingsName);
		Reflect.setField(eventData, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
	}
	
	#region "限时英雄的详细信息  ==>  gather_hero_on_detail_info_come()"
	
	public virtual void gather_hero_on_detail_info_come(DynamicObject _data)
	{
		// The field cache has to be refreshed before any transform or text mesh below is touched.
		this.set_transform();

		The_2D_Tile_Sprite_MeshUV btnSkillSp = null;
		//评分背景设置
		UtilTools.get_Materials_Grade(HeroGrade, (string)Reflect.field(_data, "Quality"));
		//主角评分设置
		The_2D_Tile_Sprite_MeshUV starshehua = (The_2D_Tile_Sprite_MeshUV)this.HeroStar1.GetComponent("The_2D_Tile_Sprite_MeshUV");
		The_2D_Tile_Sprite_MeshUV starshehua2 = (The_2D_Tile_Sprite_MeshUV)this.HeroStar2.GetComponent("The_2D_Tile_Sprite_MeshUV");
		The_2D_Tile_Sprite_MeshUV starshehua3 = (The_2D_Tile_Sprite_MeshUV)HeroStar3.GetComponent("The_2D_Tile_Sprite_MeshUV");
		//覆盖状态
		starshehua.SpriteX = 297;
		// All three star sprites are reset to one frame first, so a star that the HeroStatus check
		// does not switch won't keep a frame from a previous hero.
		starshehua.SpriteY = 0;
		starshehua2.SpriteX = 297;
		starshehua2.SpriteY = 0;
		starshehua3.SpriteX = 297;
		starshehua3.SpriteY = 0;
		
		
		// HeroStatus 1, 2 or 3 switches the first one, two or three stars to the other frame.
		// Values such as -2, -1 or 0 leave all three at the reset frame. The comparison goes
		// through the Boo runtime because the field is an untyped object.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(_data, "HeroStatus"), 1))
		{
			starshehua.SpriteX = 235;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(_data, "HeroStatus"), 2))
		{
			starshehua.SpriteX = 235;
			starshehua2.SpriteX = 235;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(_data, "HeroStatus"), 3))
		{
			starshehua.SpriteX = 235;
			starshehua2.SpriteX = 235;
			starshehua3.SpriteX = 235;
		}
		
		// The frame changes show only after set_mesh_uv runs on each sprite.
		starshehua.set_mesh_uv();
		starshehua2.set_mesh_uv();
		starshehua3.set_mesh_uv();
		//技能名字设定
		btnSkillSp = (The_2D_Tile_Sprite_MeshUV)this.HeroSkillBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
		// The skill image is chosen by the X and Y of the SkillCoordinate sub-object, each unboxed
		// to float.
		btnSkillSp.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_data, "SkillCoordinate"), "X"));
		btnSkillSp.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_data, "SkillCoordinate"), "Y"));
		btnSkillSp.set_mesh_uv();
		
		//先摧毁C_PeopleDoll
		if (this._C_PeopleDoll != null)
		{
			//有这个人偶则销毁
			this._C_PeopleDoll.Destroy();
		}
		//生成C_PeopleDoll
		string modelName = ((object)Reflect.field(_data, "ModelName")).ToString();
		// Any earlier doll was destroyed just above, so repeated detail updates leave the panel
		// holding one doll.
		this.createRole(modelName);
		
		
		string occp = ((object)Reflect.field(_data, "Occupation")).ToString();
		// The Occupation value is turned into display text by TinyUI.
		string occe = TinyUI.Instance().GetCarrerChar(occp);
		this.HeroTypeText.text = occe;
		string quality_name = (string)Reflect.field(_data, "Quality");
		string hero_name = ((object)Reflect.field(_data, "HeroName")).ToString();
		this.HeroNameText.text = ColorFont.getColorTextByQuality(quality_name, hero_name);
		
		HeroLifeText1.text = ((object)Reflect.field(_data, "LifeQuality")).ToString();
		HeroAttackText1.text = ((object)Reflect.field(_data, "AttackQuality")).ToString();
		HeroDefenseText1.text = ((object)Reflect.field(_data, "DefenseQuality")).ToString();
		HeroSpeedText1.text = ((object)Reflect.field(_data, "SpeedQuality")).ToString();
		this.HeroSkillText.text = (string)Reflect.field(_data, "SkillName");
		
		// These three lines start grey. The status branches below repaint the strengthen text
		// yellow for status 0 and up, and all three for status 3 and up.
		this.HeroStrengthenText.text = ColorFont.getColorTextByQuality("Grey", (string)Reflect.field(_data, "StrengthenShowText"));
		this.HeroGatherAddtionText.text = ColorFont.getColorTextByQuality("Grey", (string)Reflect.field(_data, "Addtion"));
		this.HeroStrengthenAddtionText.text = ColorFont.getColorTextByQuality("Grey", (string)Reflect.field(_data, "StrengthenEffect"));
		
		// The description is wrapped by setting the raw text on TextWarp and then calling
		// fomat_text.
		TextWarp htextWarp = (TextWarp)this.HeroDescriptionText.GetComponent(typeof(TextWarp));
		htextWarp.or_text = (string)Reflect.field(_data, "Description");
		htextWarp.fomat_text();
		//显示加号
		int num = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "StrengthenLv"));//获得强化等级
		// For example, StrengthenLv 3 shows "+3", while 0 or below clears the label.
		if (num > 0)
		{
			HeroStrengthenTextNum.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("+", num.ToString());
		}
		else
		{
			HeroStrengthenTextNum.text = string.Empty;
		}
		
		
		int status = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "HeroStatus"));
		int currnetStrengLv = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "StrengthenLv"));
		int maxStrengLv = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "MaxStrengthLev"));
		The_2D_Tile_Sprite_MeshUV buybutton = (The_2D_Tile_Sprite_MeshUV)Viewer.Gather_BuyBtn.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
		The_2D_Tile_Sprite_MeshUV doubutton = (The_2D_Tile_Sprite_MeshUV)Viewer.Gather_DoneBtn.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
		The_2D_Tile_Sprite_MeshUV qiangbutton = (The_2D_Tile_Sprite_MeshUV)Viewer.Gather_StrengBtn.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
		
		// Every action button is first parked at x = -10000, and each status branch brings back
		// only the buttons it uses to x = 0. Buttons from a previous status therefore do not
		// linger.
		SetLocalX(HeroBuyBtn, -10000);
		SetLocalX(HeroMarketBtn, -10000);
		SetLocalX(HeroStrengthenBtn, -10000);
		SetLocalX(HeroGatherBtn, -10000);
		
		// Status -2 shows buy and market with a #e5e5e5 label and sets isBuy false. isGather,
		// isStar and isStreng keep whatever values they had.
		if (status == -2)
		{
			SetLocalX(HeroBuyBtn, 0);
			SetLocalX(HeroMarketBtn, 0);
			
			buybutton.SpriteX = 837;
			buybutton.SpriteY = 284;
			isBuy = false;
			HeroBuyBtnText.text = ColorFont.getColorText("#e5e5e5", "购 买");
		}
		else if (status == -1)//还可以在集市购买  黄色
		{
			// Status -1 shows the same two buttons, but with a white label and isBuy true, so buy
			// opens C_GatherBuyHero.
			SetLocalX(HeroBuyBtn, 0);
			SetLocalX(HeroMarketBtn, 0);
			
			
			buybutton.SpriteX = 837;
			buybutton.SpriteY = 213;
			isBuy = true;
			HeroBuyBtnText.text = ColorFont.getColorText("#ffffff", "购 买");
		}
		else if(status >= 0 && status < 3)  // 提相奖励  提星后，参悟完
		{
			// Status 0 to 2 shows both the gather and strengthen buttons, and sets isStar so the
			// strengthen button routes to star-up. IsGather decides the gather button: "已参悟" with
			// isGather false and haveStar true, or "参 悟" with isGather true and haveStar false.
			this.HeroStrengthenText.text = ColorFont.getColorTextByQuality("Yellow", (string)Reflect.field(_data, "StrengthenShowText"));
			//判断是否已参悟
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(_data, "IsGather")))
			{
				HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CLOSE_PANEL, HxGuideCondition.PARAMS_BACK);
				
				SetLocalX(HeroGatherBtn, 0);
				
				//灰色框框框
				doubutton.SpriteX = 837;
				doubutton.SpriteY = 284;
				this.HeroGatherBtnText.text = ColorFont.getColorText("#e5e5e5", "已参悟");
				this.HeroGatherBtnText_bg.text = "已参悟";
				
				
				SetLocalX(HeroStrengthenBtn, 0);
				qiangbutton.SpriteX = 837;
				qiangbutton.SpriteY = 71;
				HeroStrengthenBtnText.text = ColorFont.getColorText("#ffffff", "提升霸气");
				
				
				isGather = false;
				// haveStar is static, so its value is shared by every instance and outlives this
				// panel.
				haveStar = true;
			}
			else
			{
				SetLocalX(HeroGatherBtn, 0);
				doubutton.SpriteX = 837;
				doubutton.SpriteY = 213;
				this.HeroGatherBtnText.text = ColorFont.getColorText("#ffffff", "参 悟");
				this.HeroGatherBtnText_bg.text = "参 悟";

				SetLocalX(HeroStrengthenBtn, 0);
				qiangbutton.SpriteX = 837;
				qiangbutton.SpriteY = 71;
				HeroStrengthenBtnText.text = ColorFont.getColorText("#ffffff", "提升霸气");
				
				
				isGather = true;
				haveStar = false;
			}
			HeroStrengthenBtnText_bg.text = "提升霸气";
			
			isStar = true;
		}
		else if(status >= 3)  // 可强化
		{
			// Status 3 and up turns all three bonus texts yellow and clears isStar, so the same
			// button now strengthens. The gather state is set as in the branch above, but haveStar
			// is left untouched.
			this.HeroStrengthenText.text = ColorFont.getColorTextByQuality("Yellow", (string)Reflect.field(_data, "StrengthenShowText"));
			this.HeroGatherAddtionText.text = ColorFont.getColorTextByQuality("Yellow", (string)Reflect.field(_data, "Addtion"));
			this.HeroStrengthenAddtionText.text = ColorFont.getColorTextByQuality("Yellow", (string)Reflect.field(_data, "StrengthenEffect"));
			
			isStar = false;
			HeroStrengthenBtnText_bg.text = "强化训练";
			
			//已经参拜
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(_data, "IsGather")))
			{
				HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CLOSE_PANEL, HxGuideCondition.PARAMS_BACK);
				
				SetLocalX(HeroGatherBtn, 0);
				
				doubutton.SpriteX = 837;
				doubutton.SpriteY = 284;
				this.HeroGatherBtnText.text = ColorFont.getColorText("#e5e5e5", "已参悟");
				this.HeroGatherBtnText_bg.text = "已参悟";
				isGather = false;
				
				
				
				// Strengthening stays enabled only while the current level is below the max. For
				// example, level 4 of 5 gives isStreng true, while 5 of 5 shows a #e5e5e5 label
				// with isStreng false.
				if (currnetStrengLv < maxStrengLv)//强化可执行
				{
					SetLocalX(HeroStrengthenBtn, 0);
					qiangbutton.SpriteX = 837;
					qiangbutton.SpriteY = 71;
					HeroStrengthenBtnText.text = ColorFont.getColorText("#ffffff", "强化训练");
					isStreng = true;
				}
				else
				{
					SetLocalX(HeroStrengthenBtn, 0);
					qiangbutton.SpriteX = 837;
					qiangbutton.SpriteY = 284;
					HeroStrengthenBtnText.text = ColorFont.getColorText("#e5e5e5", "强化训练");
					isStreng = false;
				}
			}
			else //没有参拜
			{
				SetLocalX(HeroGatherBtn, 0);
				doubutton.SpriteX = 837;
				doubutton.SpriteY = 213;
				this.HeroGatherBtnText.text = ColorFont.getColorText("#ffffff", "参 悟");
				this.HeroGatherBtnText_bg.text = "参 悟";
				isGather = true;
				
				if (currnetStrengLv < maxStrengLv)//强化可执行
				{
					SetLocalX(HeroStrengthenBtn, 0);
					qiangbutton.SpriteX = 837;
					qiangbutton.SpriteY = 71;
					HeroStrengthenBtnText.text = ColorFont.getColorText("#ffffff", "强化训练");
					isStreng = true;
				}
				else
				{
					SetLocalX(HeroStrengthenBtn, 0);
					qiangbutton.SpriteX = 837;
					qiangbutton.SpriteY = 284;
					HeroStrengthenBtnText.text = ColorFont.getColorText("#e5e5e5", "强化训练");
					isStreng = false;
				}
			}
		}//end else if status >= 3
		
		
		// Applies the button frames chosen above.
		buybutton.set_mesh_uv();
		doubutton.set_mesh_uv();
		qiangbutton.set_mesh_uv();
		
		// 窗口显示状态
		this.Check_Gather_InfoPage_Show_Hide("InfoPageShow");
	}
	
	/// <summary>
	/// 设置本地坐标的x值
	/// </summary>
	private static void SetLocalX(Transform target, float x)
	{
		// localPosition returns a struct copy, so x is changed on a local and the whole vector is
		// written back.
		Vector3 pos = target.localPosition;
		pos.x = x;
		target.localPosition = pos;
	}
	
	#endregion

	#region "创建人偶  ==>  createRole()"
	
	///  创建人偶
	private void createRole(string AniName)
	{
		//生成beast_doll
		this._C_PeopleDoll = new C_PeopleDoll();
		// The doll is built with the viewer's transform passed in. It is then placed at a fixed
		// local position, turned 180 degrees about z, scaled 1.5 and set to idle, with no blood
		// bar and no name.
		this._C_PeopleDoll.Build(null, AniName, Viewer.transform);
		
		M_PeopleDoll model_doll =null;
		model_doll = this._C_PeopleDoll.Modeler;
		
		Vector3 pos = new Vector3(2.17f, 3.35f, 8);
		Vector3 angle = new Vector3(0, 0, 180);
		model_doll.SetPeopleLocationAndRoate(pos, angle);
		model_doll.HideBloodBar();
		model_doll.SetName(string.Empty);
		model_doll.Play("idle");
		model_doll.Viewer.Model3D.localScale = new Vector3(1.5f, 1.5f, 1.5f);
	}
	
	#endregion

	

	#region "释放资源  ==>  M_Destroy()"
	
	/// <summary>
	/// 考虑资源回收.
	/// </summary>
	public virtual void M_Destroy()
	{
		//销毁人偶
		this._C_PeopleDoll.Destroy();
	}
	
	#endregion
}
