/*
 * Builds the cross-server war reward list when a "send_CrossWar_Click_Event" notification arrives
 * with EventThingsName "MyPrize". Rewards come from the event's EventParam, and player records
 * come from the CrossServerWar_Data component's userInfo. The handler clears AllList, then
 * instantiates one rewardItem per reward and fills in its name, head sprite, title and claim
 * button from a uid lookup in getUserInfo. After the rebuild it recomputes the list bounds, resets
 * the drag box range, shows the window on first use through showMyRewardWin, and posts a
 * screen-shield notification. isInited limits the empty-list tip and the show notification to the
 * time before the window is first shown.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class CrossServerWar_MyReward_Init : MonoBehaviour
{
	/// <summary>
	/// Prefab cloned once per reward entry.
	/// </summary>
	public Transform rewardItem;
	/// <summary>
	/// Parent of the spawned items; its children are destroyed on each rebuild, and its own parent
	/// holds the sub-title text.
	/// </summary>
	public Transform AllList;
	public Material GreyMaterial;
	public Material[] btnMaterial;
	
	private Transform _rewardItem;
	private The_2D_Tile_Sprite_MeshUV tempMeshUV ;
	private TextMesh tempTextMesh ;
	private TextMesh tempTextMesh1 ;
	private string myUserId;
	private string tempRace;
	private CrossServerWar_Data csw_data;
	private int user_num;
	private string tempType;
	private CrossServerWar_MyReward_Id itemId;
	private haxe.lang.DynamicObject ev ;
	private CaculateAllBound getAllListBoundJS;
	private CrossServerWar_CheckHeroInfo_Click HeroUidJS;
	/// <summary>
	/// False after Awake and set true only by showMyRewardWin; it gates the empty tip and the show
	/// notification.
	/// </summary>
	private bool isInited;
	
	
	public CrossServerWar_MyReward_Init()
	{
	}
	
	public virtual void  Awake()
	{
		// Registers this component so the notification reaches the handler method of the same name
		// below.
		NotificationCenter.DefaultCenter().AddObserver(this, "send_CrossWar_Click_Event");
		isInited = false;
	}
	
	public virtual void  send_CrossWar_Click_Event(Notification e)
	{
		// The same notification carries other click events; only "MyPrize" is handled here.
		if (!global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "MyPrize"))
		{
			return ;
		}
		// Needs a live object named "CrossServerWar(Clone)" carrying CrossServerWar_Data; userInfo
		// and the loading indicator are read from it.
		csw_data = (CrossServerWar_Data)GameObject.Find("CrossServerWar(Clone)").GetComponent(typeof(CrossServerWar_Data));
		object userInfo = csw_data.userInfo;
		object data = Reflect.field(e.data, "EventParam");
		object rewardinfo = Reflect.field(data, "rewardinfo");
		// Stays 0 when rewardinfo is null, which takes the empty-list branch.
		int rewardNum = 0;
		if (!global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(rewardinfo, null))
		{
			object rewardArray = rewardinfo;
			if (!(rewardinfo is Array))
			{
				rewardArray = global::Boo.Lang.Runtime.RuntimeServices.Coerce(rewardArray, typeof(Array));
			}
			rewardNum = HxArray.getLength((Array)rewardArray);
		}
		object userArray = csw_data.userInfo;
		if (!(userArray is Array))
		{
			userArray = global::Boo.Lang.Runtime.RuntimeServices.Coerce(userArray, typeof(Array));
		}
		// user_num bounds the linear scan in getUserInfo for every lookup below.
		user_num = HxArray.getLength((Array)userArray);
		if (rewardNum == 0)
		{
			// The tip is only shown before the first show, so an empty refresh of an already open
			// window leaves the tip as it was.
			if (!this.isInited)
			{
				this.tempTextMesh = (TextMesh)GameObject.Find("MyReward_null_tips").GetComponent(typeof(UnityEngine.TextMesh));
				this.tempTextMesh.renderer.enabled = true;
			}
		}
		else
		{
			// Old items are destroyed before new ones are added, so repeated events don't stack
			// copies of the list.
			System.Collections.IEnumerator iter = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.AllList);
			while (iter.MoveNext())
			{
				object current = iter.Current;
				if (!(current is Transform))
				{
					current = global::Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(Transform));
				}
				Transform child = (Transform)current;
				Destroy(child.gameObject);
				UnityScript.Lang.UnityRuntimeServices.Update(iter, child);
			}
			{
				int i = 0;
				for (; i < rewardNum; i++)
				{
					this._rewardItem = (Transform)UnityEngine.Object.Instantiate((UnityEngine.Object)this.rewardItem);
					object rewardInfo = rewardinfo;
					if (!(rewardinfo is Array))
					{
						rewardInfo = global::Boo.Lang.Runtime.RuntimeServices.Coerce(rewardInfo, typeof(Array));
					}
					object tempResult = HxArray.getChildByIndex((Array)rewardInfo, i);
					if (!(tempResult is haxe.lang.DynamicObject))
					{
						tempResult = global::Boo.Lang.Runtime.RuntimeServices.Coerce(tempResult, typeof(haxe.lang.DynamicObject));
					}
					haxe.lang.DynamicObject tempItem = ((haxe.lang.DynamicObject) (tempResult));
					// winner is the uid used for every getUserInfo lookup of this item and later
					// for the head click.
					this.myUserId = (string)global::Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(tempItem, "winner"), typeof(string));
					object tempUserName = this.getUserInfo(this.myUserId, "nickname", userInfo, this.user_num);
					this.tempTextMesh = (TextMesh)this._rewardItem.Find("MyRewardItem_Name_Text").GetComponent(typeof(UnityEngine.TextMesh));
					TextMesh nameTextMesh = this.tempTextMesh;
					object userName = tempUserName;
					if (!(tempUserName is string))
					{
						userName = global::Boo.Lang.Runtime.RuntimeServices.Coerce(userName, typeof(string));
					}
					nameTextMesh.text = (string)userName;
					this.tempMeshUV = (The_2D_Tile_Sprite_MeshUV)this._rewardItem.Find("MyRewardItem_HeroHead").GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
					// With no soul value the head sprite is chosen by gender, which may arrive as
					// a string or an int; a gender other than 0, 1 or 2 leaves the prefab's sprite
					// coordinates unchanged.
					if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.getUserInfo(this.myUserId, "soul", userInfo, this.user_num), null) || global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.getUserInfo(this.myUserId, "soul", userInfo, this.user_num), string.Empty))
					{
						if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.getUserInfo(this.myUserId, "gender", userInfo, this.user_num), "1") || global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.getUserInfo(this.myUserId, "gender", userInfo, this.user_num), 1))
						{
							this.tempMeshUV.SpriteX = 1378;
							this.tempMeshUV.SpriteY = 487;
						}
						else
						{
							if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.getUserInfo(this.myUserId, "gender", userInfo, this.user_num), "0") || global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.getUserInfo(this.myUserId, "gender", userInfo, this.user_num), 0))
							{
								this.tempMeshUV.SpriteX = 1459;
								this.tempMeshUV.SpriteY = 1;
							}
							else
							{
								if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.getUserInfo(this.myUserId, "gender", userInfo, this.user_num), "2") || global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.getUserInfo(this.myUserId, "gender", userInfo, this.user_num), 2))
								{
									this.tempMeshUV.SpriteX = 1459;
									this.tempMeshUV.SpriteY = 487;
								}
							}
						}
					}
					else
					{
						// A soul that matches none of the five names keeps the prefab's
						// coordinates.
						object soul = this.getUserInfo(this.myUserId, "soul", userInfo, this.user_num);
						if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(soul, "BAIHU"))
						{
							this.tempMeshUV.SpriteX = 1621;
							this.tempMeshUV.SpriteY = 730;
						}
						else
						{
							if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(soul, "QINGLONG"))
							{
								this.tempMeshUV.SpriteX = 1702;
								this.tempMeshUV.SpriteY = 730;
							}
							else
							{
								if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(soul, "XUANWU"))
								{
									this.tempMeshUV.SpriteX = 1459;
									this.tempMeshUV.SpriteY = 730;
								}
								else
								{
									if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(soul, "YANDI"))
									{
										this.tempMeshUV.SpriteX = 1783;
										this.tempMeshUV.SpriteY = 730;
									}
									else
									{
										if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(soul, "ZHUQUE"))
										{
											this.tempMeshUV.SpriteX = 1540;
											this.tempMeshUV.SpriteY = 730;
										}
									}
								}
							}
						}
					}
					// Applies the chosen SpriteX/SpriteY to the head mesh.
					this.tempMeshUV.set_mesh_uv();
					this.HeroUidJS = (CrossServerWar_CheckHeroInfo_Click)this._rewardItem.Find("MyRewardItem_HeroHead").GetComponent(typeof(CrossServerWar_CheckHeroInfo_Click));
					// Clicking the head then acts on this player's uid.
					this.HeroUidJS.uid = this.myUserId;
					this.tempTextMesh = (TextMesh)this.AllList.parent.Find("MyReward_Sub_Title_Text").GetComponent(typeof(UnityEngine.TextMesh));
					this.tempRace = (string)global::Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(tempItem, "race"), typeof(string));
					this.tempType = (string)global::Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(tempItem, "type"), typeof(string));
					this.tempRace = (string)global::Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(tempItem, "race"), typeof(string));
					this.tempTextMesh = (TextMesh)this._rewardItem.Find("MyRewardItem_Title_Text").GetComponent(typeof(UnityEngine.TextMesh));
					// The third dash-separated part of race is the stage, so race needs at least
					// three parts. "00", "02" and "04" get fixed titles, and any other stage is
					// inserted into the text; for example, "x-y-16" inserts "16". Type "A" uses
					// one wording set and any other type uses the other.
					if (this.tempType == "A")
					{
						string raceStage = this.tempRace.Split(new char[]{'-'})[2];
						if (raceStage == "00")
						{
							this.tempTextMesh.text = "大区预选赛奖励";
						}
						else
						{
							if (raceStage == "02")
							{
								this.tempTextMesh.text = "大区决赛奖励";
							}
							else
							{
								if (raceStage == "04")
								{
									this.tempTextMesh.text = "大区半决赛奖励";
								}
								else
								{
									this.tempTextMesh.text = "大区赛" + this.tempRace.Split(new char[]{'-'})[2] + "强奖励";
								}
							}
						}
					}
					else
					{
						string raceStage = this.tempRace.Split(new char[]{'-'})[2];
						if (raceStage == "00")
						{
							this.tempTextMesh.text = "全球预选赛奖励";
						}
						else
						{
							if (raceStage == "02")
							{
								this.tempTextMesh.text = "全球决赛奖励";
							}
							else
							{
								if (raceStage == "04")
								{
									this.tempTextMesh.text = "全球半决赛奖励";
								}
								else
								{
									this.tempTextMesh.text = "全球赛" + this.tempRace.Split(new char[]{'-'})[2] + "强奖励";
								}
							}
						}
					}
					object rewardTime = Reflect.field(tempItem, "rewardtime");
					this.itemId = (CrossServerWar_MyReward_Id)this._rewardItem.Find("MyRewardItem_Recevie_Button").GetComponent(typeof(CrossServerWar_MyReward_Id));
					// The button's Id links a later claim to this reward's id.
					this.itemId.Id = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(tempItem, "id"));
					this.tempTextMesh = (TextMesh)this._rewardItem.Find("MyRewardItem_Recevie_Button/MyRewardItem_Recevie_Button_Tf").GetComponent(typeof(UnityEngine.TextMesh));
					this.tempTextMesh1 = (TextMesh)this._rewardItem.Find("MyRewardItem_Recevie_Button/MyRewardItem_Recevie_Button_Tf1").GetComponent(typeof(UnityEngine.TextMesh));
					this.tempMeshUV = (The_2D_Tile_Sprite_MeshUV)this._rewardItem.Find("MyRewardItem_Recevie_Button").GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
					// A nonzero rewardtime marks the reward as claimed. Both labels show the
					// claimed text, the collider is switched off so the button gets no more
					// clicks, and the button sprite changes.
					if (!global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(rewardTime, 0))
					{
						this.tempTextMesh.text = ColorFont.getColorText("ffd1ca", "已领取");
						this.tempTextMesh1.text = ColorFont.getColorText("#401003", "已领取");
						this.tempMeshUV.gameObject.collider.enabled = false;
						this.tempMeshUV.SpriteX = 838;
						this.tempMeshUV.SpriteY = 283;
						this.tempMeshUV.set_mesh_uv();
					}
					this._rewardItem.parent = this.AllList.transform;
					// Stacks items upward by 0.9700537 each: item 0 sits at y 0 and item 2 at
					// about 1.94.
					this._rewardItem.localPosition = new Vector3(0f, i * 0.9700537f, 0f);
				}
			}
		}
		// Runs for both branches, so the drag range follows the current list, including an empty
		// one.
		this.getAllListBoundJS = (CaculateAllBound)this.AllList.GetComponent(typeof(CaculateAllBound));
		this.getAllListBoundJS.caculate();
		Slip refreshDragScopeScript = (Slip)GameObject.Find("MyReward_DragBox").GetComponent(typeof(Slip));
		refreshDragScopeScript.reset_page_pos();
		// The drag end edge is set from the height CaculateAllBound just computed.
		refreshDragScopeScript.set_end_edge_pos_dis(new Vector3(0f, this.getAllListBoundJS.Height, 0f));
		if (!this.isInited)
		{
			this.showMyRewardWin();
		}
		// Posted on every handled "MyPrize" event, with the area name as data.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "MyReward_Show_Area");
	}
	
	/// <summary>
	/// Scans the first userNum records for a uid equal to id and returns that record's info field.
	/// It returns null when no uid matches, including when userNum is 0.
	/// </summary>
	private object getUserInfo(string id, string info, object userInfo, int userNum)
	{
		int i = 0;
		while (i < userNum)
		{
			object users = userInfo;
			if (!(userInfo is Array))
			{
				users = global::Boo.Lang.Runtime.RuntimeServices.Coerce(users, typeof(Array));
			}
			object tmp = HxArray.getChildByIndex((Array)users, i);
			if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(tmp, "uid"), id))
			{
				return Reflect.field(tmp, info);
			}
			i++;
		}
		return null;
	}
	
	/// <summary>
	/// Posts "show" to On_CrossServerWarMyRewardShowHide and hides the loading indicator. It then
	/// marks the component initialised, so later refreshes skip this step.
	/// </summary>
	private void  showMyRewardWin()
	{
		this.ev = new haxe.lang.DynamicObject();
		Reflect.setField(this.ev, "EventThingsName", "show");
		NotificationCenter.DefaultCenter().PostNotification(this, "On_CrossServerWarMyRewardShowHide", this.ev);
		this.csw_data.showHideLoading("Hide");
		this.isInited = true;
	}
	
	public virtual void  Main()
	{
	}
} // end of CrossServerWar_MyReward_Init
