/*
 * Controls one reward row: it shows the condition and description from ParamData, keeps the reward
 * id, and sets the claim button from the row's state. Start subscribes on_release to PraiseBtn.
 * Set_Item_Data needs ParamData assigned first. on_release posts a GainReward click to
 * "main_on_event" carrying the stored id.
 */
using System;
using UnityEngine;
using haxe.lang;

//在线奖励item
[Serializable]
public class M_OnlineRewardItem:MonoBehaviour {
	public V_OnlineReward Viewer;
	
	private object RewardId;
	
	public DynamicObject ParamData;
	
	public int index;
	
	public NotificationCenter Msger;
	
	//构造函数
	public M_OnlineRewardItem():base() {
	}
	
	public virtual void Start() {
		this.AddEventListeners();
	}
	
	public virtual void AddEventListeners() {
		Viewer.HashMap["PraiseBtn"].Button.AddObserver(this,"on_release");
	}
	
	public virtual void Set_Item_Data() {
		Viewer.HashMap["LeftText"].text.text = (string)(Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(ParamData,"CompleteCondition"),string.Empty));
		Viewer.HashMap["MiddleText"].text.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(ParamData,"RewardDes"),string.Empty);
		
		// The id is stored in its string form and sent as EventParam when the reward is claimed.
		RewardId = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(ParamData,"Id"),string.Empty);
		
		System.Object StateStr = Reflect.field(ParamData,"State");
		// IN_PROGRESS calls Gain_Button_Statu with false and COMPLETED with true. Any other state
		// leaves the button untouched.
		if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(StateStr, "IN_PROGRESS") ) {
			this.Gain_Button_Statu(Viewer.HashMap["PraiseBtn"].GameObj,Viewer.HashMap["PraiseBtn"].text,false);
		}
		else {
			if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(StateStr, "COMPLETED") ) {
				this.Gain_Button_Statu(Viewer.HashMap["PraiseBtn"].GameObj,Viewer.HashMap["PraiseBtn"].text,true);
			}
		}
	}
	
	/*
    　　* 领取奖励按扭
    　　*/
	public virtual void on_release(Notification e) {
		haxe.lang.DynamicObject data = new haxe.lang.DynamicObject();
		Reflect.setField(data,"EventType","click");
		Reflect.setField(data,"EventNode","OnlineReward");
		Reflect.setField(data,"EventFrom","UIOnlineReward");
		Reflect.setField(data,"EventParam",RewardId);
		Reflect.setField(data,"EventThingsName","GainReward");
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",data);
	}
	
	/*
    　　* 领取奖励按扭状态设置
    　　*/
	public virtual void Gain_Button_Statu(UnityEngine.GameObject obj,TextMesh textObj,bool flag) {
		// When flag is true, the button gets click layer 1 and the sprite rectangle starts at
		// (838, 70). When false, it gets layer 0 and the rectangle starts at (838, 283). Both are
		// 150 by 71.
		The_2D_Tile_Sprite_MeshUV TileSprite = (The_2D_Tile_Sprite_MeshUV)((The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV"));
		GuiButtonWithEvent GuiButton = (GuiButtonWithEvent)((GuiButtonWithEvent)obj.GetComponent(typeof(GuiButtonWithEvent)));
		if ( flag ) {
			GuiButton.MyClickLayer = (int)1;
			TileSprite.SpriteX = (float)838;
			TileSprite.SpriteY = (float)(70);
			TileSprite.SpriteWidth = (float)150;
			TileSprite.SpriteHeight = (float)(71);
		}
		else {
			GuiButton.MyClickLayer = (int)0;
			TileSprite.SpriteX = (float)838;
			TileSprite.SpriteY = (float)(283);
			TileSprite.SpriteWidth = (float)150;
			TileSprite.SpriteHeight = (float)(71);
		}
		TileSprite.set_mesh_uv();
	}
	
}
