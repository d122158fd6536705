/*
 * Drives a five-ball selection panel that is redrawn from notification data and reports button
 * actions back as events. The Init, RewardInit and show/hide handlers read loosely typed event
 * data through Reflect.field and write it into Viewer's texts, sprites and objects. Every button
 * release goes to on_release, which tells buttons apart by the released GameObject's name and
 * forwards actions through sendData as "main_on_event". The per-ball arrays isClick, lastX and
 * lastY, together with isChanged, carry the current selection between ball clicks and the change
 * request. Init and change requests reset that state through initClick(false).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using haxe.lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class M_CheckHero : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Every handler reads Viewer's HashMap entries, ball lists (ItemList, ItemList_ain,
    /// ItemList_eff, ItemList_eff_pos), buttons and texts, so it must be assigned before Start
    /// runs.
    /// </summary>
    public V_CheckHero Viewer = null;
	/// <summary>
	/// Only "commonTip_colse" is observed on this center; the same instance is handed to
	/// C_CommonTip when the explain tip is built.
	/// </summary>
	public NotificationCenter Msger = null;
	
	/// <summary>
	/// Created by the explain button and destroyed in commonTip_colse.
	/// </summary>
	private C_CommonTip GroupExplain_C = null;
	
	/// <summary>
	/// True while at least one ball is marked in isClick; without it the change button posts a tip
	/// instead of a request.
	/// </summary>
	private bool isChanged = false;	
    /// <summary>
    /// Residue from the previous Init; in type 2, a different value plays the reveal effect and
    /// ball tween-out.
    /// </summary>
    private int lastResidueTime = 0;
	private bool isFirst = false;
	/// <summary>
	/// One flag per ball, 0 or 1; joined with commas as the ChangeHero parameter, e.g. "1,0,0,1,0"
	/// when the first and fourth balls are marked.
	/// </summary>
	private UnityScript.Lang.Array isClick=new UnityScript.Lang.Array();
	/// <summary>
	/// lastX and lastY keep each ball's sprite coordinates from before it was marked, so unmarking
	/// can restore them.
	/// </summary>
	private UnityScript.Lang.Array lastX=new UnityScript.Lang.Array();
	private UnityScript.Lang.Array lastY=new UnityScript.Lang.Array();

    public virtual void Start()
    {
        init();
    }

    private void init()
    {
        // Only this first call passes true to hook the ball buttons; later resets pass false and
        // just clear the flags.
        initClick(true);
		
		
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckHero_Init");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckHeroShowCloseWin");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckHero_RewardInit");
		Msger.AddObserver(this,"commonTip_colse");
		// Posted after the observers above are registered.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");

        // All four buttons share on_release.
        Viewer.HashMap["GetRewardBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["StartBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["ChangeBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["ExplainBtn"].Button.AddObserver(this, "on_release");
    }

    private void initClick(bool isBtn)
    {
        GuiButtonWithEvent guiButtonWithEvent = null;
        // Five balls, indexes 0 to 4 in ItemList and the flag arrays.
        for (int i = 0; i < 5; i++)
        {
            isClick[i] = 0;
            lastX[i] = 0;
            lastY[i] = 0;
            if (isBtn)
            {
                guiButtonWithEvent = (GuiButtonWithEvent)Viewer.ItemList[i].GetComponent("GuiButtonWithEvent");
                guiButtonWithEvent.AddObserver(this, "on_release");
            }
        }
    }

	private void on_HxCheckHero_Init(Notification e)
	{
		
		// Acts only when EventThingsName is "Init"; EventParam carries Type and Residue and, for
		// type 2, the reward fields.
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			object EventIndex = Reflect.field(e.data, "EventParam");
            object sytle = Reflect.field(EventIndex, "Type");
			object residueTime = Reflect.field(EventIndex, "Residue");	
			// Each Init clears the selection and hides all ball highlights before redrawing.
			isChanged = false;
			initClick(false);
			BallEffectOnOff();
			Viewer.CheckHero_righ_button_text_value.text = ColorFont.getColorTextByQuality("Yellow", RuntimeServices.op_Addition(residueTime, ""));
			// Type 1 shows only the start button and blanks the cost and reward texts.
			if (RuntimeServices.EqualityOperator(sytle, 1))
			{
				Viewer.StartBtn.gameObject.SetActive(true);
				Viewer.RewardBtn.gameObject.SetActive(false);
				Viewer.SelectBox.gameObject.SetActive(false);
				Viewer.ChangeBtn.gameObject.SetActive(false);
				Viewer.RewardInfoHonorIcon.gameObject.SetActive(false);
				Viewer.RewardInfoMoneyIcon.gameObject.SetActive(false);
				
				Viewer.CheckHero_righ_cost_gold_value.text = "";
				Viewer.CheckHero_reward_name.text = "";
				Viewer.CheckHero_reward_des.text = "";
				Viewer.CheckHero_reward_geste_value.text = "";
				Viewer.CheckHero_reward_copper_value.text = "";
			}
			else if (RuntimeServices.EqualityOperator(sytle, 2))
			{
				object CostGold = Reflect.field(EventIndex, "CostGold");
				object RewardName = Reflect.field(EventIndex, "RewardName");
				object RewardDesc = Reflect.field(EventIndex, "RewardDesc");
				object RewardCopper = Reflect.field(EventIndex, "RewardCopper");
				object RewardGeste = Reflect.field(EventIndex, "RewardGeste");
				object HeroArr = Reflect.field(EventIndex, "HeroArr");
				object RewardIndex = Reflect.field(EventIndex, "RewardIndex");
				Viewer.RewardInfoHonorIcon.gameObject.SetActive(true);
				Viewer.RewardInfoMoneyIcon.gameObject.SetActive(true);
				Viewer.CheckHero_reward_name.text = (string)RuntimeServices.Coerce(RewardName, typeof(string));
				Viewer.CheckHero_reward_des.text = ColorFont.getColorTextByQuality("Yellow", (string)RuntimeServices.Coerce(RewardDesc, typeof(string)));
				Viewer.CheckHero_reward_geste_value.text = RuntimeServices.op_Addition(RewardGeste, "");
				Viewer.CheckHero_reward_copper_value.text = RuntimeServices.op_Addition(RewardCopper, "");
				Viewer.CheckHero_righ_cost_gold_value.text = RuntimeServices.op_Addition(CostGold, "");
				Viewer.SelectBox.gameObject.SetActive(true);
				SetGuidePosition(RuntimeServices.UnboxInt32(RewardIndex));
				SetBallUV(HeroArr);
				Viewer.StartBtn.gameObject.SetActive(false);
				Viewer.RewardBtn.gameObject.SetActive(true);
				Viewer.ChangeBtn.gameObject.SetActive(true);
				// E.g. last residue 3 and new residue 2 plays the effect; a repeated Init with the
				// same residue does not.
				if (!RuntimeServices.EqualityOperator(lastResidueTime, residueTime) || isFirst)
				{
					C_ShowEffect c_ShowEffect = new C_ShowEffect();
					c_ShowEffect.Build(null, Viewer.Effect, Viewer.transform);
					c_ShowEffect.TimerDown(2);
					c_ShowEffect.SetPos(Viewer.EffectPos.position);
					BallAniTweenOut();
				}
				isFirst = false;
			}
			// Stored for both types, so the next comparison uses the latest value.
			lastResidueTime = RuntimeServices.UnboxInt32(residueTime);
		}
	}

	/// <summary>
	/// Maps 0 to 6 to fixed local positions with the same x and z and y growing with the index; any
	/// other value leaves the box where it is.
	/// </summary>
	private void SetGuidePosition(int n)
	{
		
		int num = n;
		if (num == 0)
		{
			Viewer.SelectBox.localPosition = new UnityEngine.Vector3(0.1102878f, -0.2675589f, 5);
		}else if(num == 1){
			Viewer.SelectBox.localPosition = new UnityEngine.Vector3(0.1102878f, 0.2767897f, 5);
		}else if(num == 2){
			Viewer.SelectBox.localPosition = new UnityEngine.Vector3(0.1102878f, 0.8160524f, 5);
		}else if(num == 3){
			Viewer.SelectBox.localPosition = new UnityEngine.Vector3(0.1102878f, 1.363875f, 5);
		}else if(num == 4){
			Viewer.SelectBox.localPosition = new UnityEngine.Vector3(0.1102878f, 1.888797f, 5);
		}else if(num == 5){
			Viewer.SelectBox.localPosition = new UnityEngine.Vector3(0.1102878f, 2.421794f, 5);
		}else if(num == 6){
			Viewer.SelectBox.localPosition = new UnityEngine.Vector3(0.1102878f, 2.966906f, 5);
		}
	}

	private void SetBallUV(object _a)
	{
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = null;
		// Entry i of the array sets ball i, so array order is ball order.
		int num = HxArray.getLength((Array)RuntimeServices.Coerce(_a, typeof(Array)));
		for (int i = 0; i < num; i++)
		{
			
			object ballPoint = HxArray.getChildByIndex((Array)RuntimeServices.Coerce(_a, typeof(Array)), i);
			object x = Reflect.field(ballPoint, "X");
			object y = Reflect.field(ballPoint, "Y");
			the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)Viewer.ItemList[i].GetComponent("The_2D_Tile_Sprite_MeshUV");
			the_2D_Tile_Sprite_MeshUV.SpriteX = RuntimeServices.UnboxSingle(x);
			the_2D_Tile_Sprite_MeshUV.SpriteY = RuntimeServices.UnboxSingle(y);
			// The new SpriteX and SpriteY only show after set_mesh_uv.
			the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
		}
	}

	private void on_HxCheckHero_RewardInit(Notification e)
	{
		
		// Acts only when EventThingsName is "RewardInit"; reward i fills the view named by
		// get_index_name(i).
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "RewardInit"))
		{
			object rewardList = Reflect.field(e.data, "EventParam");
            ViewBase view = null;
			int num = HxArray.getLength((Array)RuntimeServices.Coerce(rewardList, typeof(Array)));
			for (int i = 0; i < num; i++)
			{
				
				object reward = HxArray.getChildByIndex((Array)RuntimeServices.Coerce(rewardList, typeof(Array)), i);
				object RewardGeste = Reflect.field(reward, "RewardGeste");
				object RewardName = Reflect.field(reward, "RewardName");
				object RewardCopper = Reflect.field(reward, "RewardCopper");
				object RewardDesc = Reflect.field(reward, "RewardDesc");
				view = Viewer.HashMap[get_index_name(i)].View;
				view.HashMap["name"].text.text = ColorFont.getColorText("#00c8ff", (string)RuntimeServices.Coerce(RewardName, typeof(string)));
				view.HashMap["copper"].text.text = RuntimeServices.op_Addition(RewardCopper, "");
				view.HashMap["type"].text.text = ColorFont.getColorText("#ffff00", (string)RuntimeServices.Coerce(RewardDesc, typeof(string)));
				view.HashMap["feats"].text.text = RuntimeServices.op_Addition(RewardGeste, "");
			}
		}
	}

	public virtual void on_HxCheckHeroShowCloseWin(Notification e)
	{
		
		// "Show" puts the click layer at 1 and plays the window animation, "Hide" posts
		// On_Destory_Control, and other values are ignored.
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "Show"))
		{
			ClickLayer.NowClickLayer = 1;
			Viewer.GetComponent<UnityEngine.Animation>().Play("Windows_Show");
		}
		else if (RuntimeServices.EqualityOperator(thingsName, "Hide"))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", null);
		}
	}

	/// <summary>
	/// Returns null for any index outside 0 to 6.
	/// </summary>
	private string get_index_name( int Num)
	{
		string text = null;
		int num = Num;
		if (num == 0)
		{
			text = "RewardOne";
		}
		else if (num == 1)
		{
			text = "RewardTwo";
		}
		else if (num == 2)
		{
			text = "RewardThree";
		}
		else if (num == 3)
		{
			text = "RewardFour";
		}
		else if (num == 4)
		{
			text = "RewardFive";
		}
		else if (num == 5)
		{
			text = "RewardSix";
		}
		else if (num == 6)
		{
			text = "RewardSeven";
		}
		return text;
	}

	private void on_release(Notification e)
	{
		
		UnityEngine.GameObject gameObject = e.data as UnityEngine.GameObject;
		string text = gameObject.name;
		if (text == "CheckHero_right_Reward_button")
		{
			// Sends the claim, tweens the balls in (they are hidden after 0.3 s) and clears
			// highlights.
			sendData("ReceiveReward", null);
			StartCoroutine(BallAniTweenIn());
			BallEffectOnOff();
		}
		else if (text == "CheckHero_right_Certain_PointHero_red")
		{
			sendData("StartPoint", null);
		}
		else if (text == "CheckHero_right_change_button_pic")
		{
			if (isChanged)
			{
				// BallFlashEffectOn reads isClick before initClick(false) zeroes it, so this order
				// decides which balls flash.
				sendData("ChangeHero", isClick.join(","));
				BallEffectOnOff();
				BallFlashEffectOn(isClick);
				initClick(false);
			}
			else
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.048><c:ffff00>请选择需要更换的海贼标志。");
			}
		}
		else if (text == "CheckHero_Info_Btn")
		{
			// The click layer stays at 2 while the tip is open; commonTip_colse puts it back to 1.
			ClickLayer.NowClickLayer = 2;
			GroupExplain_C = new C_CommonTip();
			GroupExplain_C.Build_Set(Msger, Viewer.CheckHero_Introduce_Page, Viewer.transform);
		}
		else if (text == "CheckHero_Ball_Item1")
		{
			commom_set(0, gameObject);
		}
		else if (text == "CheckHero_Ball_Item2")
		{
			commom_set(1, gameObject);
		}
		else if (text == "CheckHero_Ball_Item3")
		{
			commom_set(2, gameObject);
		}
		else if (text == "CheckHero_Ball_Item4")
		{
			commom_set(3, gameObject);
		}
		else if (text == "CheckHero_Ball_Item5")
		{
			commom_set(4, gameObject);
		}
	}

	/// <summary>
	/// Toggles ball num: the first click marks it, a second click restores it.
	/// </summary>
	private void commom_set(int num, UnityEngine.GameObject gameObject)
	{
		
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)gameObject.GetComponent("The_2D_Tile_Sprite_MeshUV");
		if (RuntimeServices.EqualityOperator(isClick[num], 0))
		{
			// Saves the current coordinates, then swaps in the fixed marked-sprite coordinates and
			// shows the ball's highlight.
			lastX[num] = the_2D_Tile_Sprite_MeshUV.SpriteX;
			lastY[num] = the_2D_Tile_Sprite_MeshUV.SpriteY;
			the_2D_Tile_Sprite_MeshUV.SpriteX = 667;
			the_2D_Tile_Sprite_MeshUV.SpriteY = 613;
			the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
			Viewer.ItemList_eff[num].gameObject.SetActive(true);
			isChanged = true;
			isClick[num] = 1;
		}
		else
		{
			the_2D_Tile_Sprite_MeshUV.SpriteX = RuntimeServices.UnboxSingle(lastX[num]);
			the_2D_Tile_Sprite_MeshUV.SpriteY = RuntimeServices.UnboxSingle(lastY[num]);
			the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
			Viewer.ItemList_eff[num].gameObject.SetActive(false);
			isClick[num] = 0;
			// isChanged is rebuilt from all five flags, e.g. unmarking ball 2 while ball 4 stays
			// marked leaves it true.
			isChanged = false;
			for (int i = 0; i < 5; i++)
			{
				if (RuntimeServices.EqualityOperator(isClick[i], 1))
				{
					isChanged = true;
				}
			}
		}
	}

	/// <summary>
	/// Plays BallsTweenIn1 to BallsTweenIn5, then deactivates the balls after 0.3 seconds.
	/// </summary>
	private System.Collections.IEnumerator BallAniTweenIn()
	{
		
		for (int i = 0; i < 5; i++)
		{
			
			UnityEngine.Animation animation = (UnityEngine.Animation)Viewer.ItemList_ain[i].GetComponent(typeof(UnityEngine.Animation));
			animation.Play(RuntimeServices.op_Addition("BallsTweenIn", i + 1));
		}
		yield return new UnityEngine.WaitForSeconds(0.3f);
		for (int j = 0; j < 5; j++)
		{
			Viewer.ItemList[j].gameObject.SetActive(false);
		}
	}

	private void BallAniTweenOut()
	{
		
		// Balls are reactivated before their tween-out animations start.
		for (int i = 0; i < 5; i++)
		{
			Viewer.ItemList[i].gameObject.SetActive(true);
		}
		for (int j = 0; j < 5; j++)
		{
			
			UnityEngine.Animation animation = (UnityEngine.Animation)Viewer.ItemList_ain[j].GetComponent(typeof(UnityEngine.Animation));
			animation.Play(RuntimeServices.op_Addition("BallsTweenOut", j + 1));
		}
	}

	private void BallEffectOnOff()
	{
		
		// Only turns the highlights off.
		for (int i = 0; i < 5; i++)
		{
			Viewer.ItemList_eff[i].gameObject.SetActive(false);
		}
	}

	private void BallFlashEffectOn(UnityScript.Lang.Array arr)
	{
		
		// Spawns one effect per marked ball at its ItemList_eff_pos position, each counted down by
		// TimerDown(2).
		for (int i = 0; i < 5; i++)
		{
			if (RuntimeServices.EqualityOperator(arr[i], 1))
			{
				C_ShowEffect c_ShowEffect = new C_ShowEffect();
				c_ShowEffect.Build(null, Viewer.Effect, Viewer.transform);
				c_ShowEffect.TimerDown(2);
				c_ShowEffect.SetPos(Viewer.ItemList_eff_pos[i].position);
			}
		}
	}

	  
    private void commonTip_colse(Notification e)
    {
		// Relies on GroupExplain_C having been built by the explain button.
		ClickLayer.NowClickLayer = 1;
        GroupExplain_C.DestroyModel();        	
    }
	
    private void sendData(string EventThingsName, object EventParam)
    {
        // Every action is posted on the default center with EventType "click", EventNode
        // "PointHero", EventFrom "UIPointHero" and the given name and parameter.
        DynamicObject dynamicObject = new DynamicObject();
        Reflect.setField(dynamicObject, "EventType", "click");
        Reflect.setField(dynamicObject, "EventNode", "PointHero");
        Reflect.setField(dynamicObject, "EventFrom", "UIPointHero");
        Reflect.setField(dynamicObject, "EventThingsName", EventThingsName);
        Reflect.setField(dynamicObject, "EventParam", EventParam);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
    }
}
