/*
 * Runs the hero picker next to the bag: a row of head buttons plus a 3D model of the chosen hero.
 * on_HxPeoplePropertyPeople maps the event's EventNode to a window id, fills the heads and counts
 * selectable heroes into heroNumMax. When ShowHero is set, it builds a new C_PeopleDoll while a
 * coroutine plays an out clip on the previous doll and destroys it. Head clicks and slip gestures
 * change the 1-based nowHeroIndex, move the highlight, post HeroModelChanged and send a Left_click
 * event whose node depends on WinId. next records the direction and picks left or right clips.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_BagHeroModelPanel : MonoBehaviour
{
	public V_BagHeroModelPanel Viewer;
	public NotificationCenter Msger;
		
	/// <summary>
	/// Applied to the slip in init and to each head button when it is filled with a hero.
	/// </summary>
	private int clickLayer=1;
	/// <summary>
	/// 1-based index of the shown hero; head button i corresponds to index i+1.
	/// </summary>
	private int nowHeroIndex=1;
	
	private int heroNumMax;
	/// <summary>
	/// The first model gets a fixed rotation instead of an entry animation.
	/// </summary>
	private bool roleFirstCreate = true;
	
	/// <summary>
	/// True when the selection moved to a lower index; it picks the in and out clip direction.
	/// </summary>
	private bool next;
	
	/// <summary>
	/// Set from EventNode (1 to 6); only 2, 4 and 5 add EventNode and EventFrom in sendMessage.
	/// </summary>
	private int WinId;
	
	private C_PeopleDoll c_PeopleDoll;
	public virtual void Start ()
	{
		AddEventListeners();
		init();
	}
	
	public virtual void SetClickedLyer (int _lyer)
	{
		clickLayer=_lyer;
	}

	public virtual void Destroy ()
	{
		if(!RuntimeServices.EqualityOperator(null,c_PeopleDoll))
			c_PeopleDoll.Destroy();
		
		if(!RuntimeServices.EqualityOperator(null,c_PeopleDollOld))
			c_PeopleDollOld.Destroy();
	}
	
	/// <summary>
	/// Keeps the outgoing doll so Destroy can release it even while its out animation is still
	/// playing.
	/// </summary>
	private C_PeopleDoll c_PeopleDollOld;


	public virtual void AddEventListeners ()
	{
		Msger.AddObserver(this, "on_HxPeoplePropertyPeople");
		Msger.AddObserver(this,"callForModelIndex");
		Msger.AddObserver(this,"heroShowHide");
		// Announces that this panel is ready after its observers are registered.
		Msger.PostNotification(this,"childrenModelCreateDone","c_heroModel");
	}
	
	void init ()
	{
		int length = UnityScript.Lang.Extensions.get_length((System.Array)Viewer.AllHeroModelHead);
		for(int i = 0; i < length; i++)
		{
			Viewer.AllHeroModelHead[i].Btn.AddObserver(this,"on_release");
		}
		
		Viewer.HeroSlip.AddObserver(this,"slipSetClickedId");
		Viewer.HeroSlip.MyClickLayer = clickLayer;
	}

	void on_release (Notification e)
	{
		int length = UnityScript.Lang.Extensions.get_length((System.Array)Viewer.AllHeroModelHead);
		for(int i = 0;i < length;i++)
		{
			// Finds which head sent the release and moves the highlight 0.04 left of that head's
			// x.
			if(RuntimeServices.EqualityOperator(Viewer.AllHeroModelHead[i].Btn.gameObject,e.data))
			{
				float offsetX = Viewer.AllHeroModelHead[i].Btn.transform.localPosition.x - 0.04f;
				Vector3 newPos = Viewer.HeadSelectBgObj.localPosition;
				newPos.x = offsetX;
				Viewer.HeadSelectBgObj.localPosition = newPos;
				
				Msger.PostNotification(this,"HeroModelChanged",Convert.ToString(i+1));
				// From hero 3, clicking head 1 (i = 0) sets next true because 3 > 1.
				if(nowHeroIndex > i+1)
				{
					next = true;
				}
				else
				{
					next = false;	
				}
				nowHeroIndex=i+1;
				sendMessage(nowHeroIndex,"Left_click");
			}
		}
		
	}

	void heroShowHide (Notification e)
	{
		// Shown by setting local z to 5, hidden by setting world z to -1100.
		if(RuntimeServices.UnboxBoolean(e.data))
		{
			int n_posz = 5;
			Vector3 n_Pos = Viewer.RoleParent.localPosition;
			n_Pos.z = n_posz;
			Viewer.RoleParent.localPosition=n_Pos;//设置可见
		}
		else
		{
			int n_posz = -1100;
			Vector3 n_Pos = Viewer.RoleParent.position;
			n_Pos.z = n_posz;
			Viewer.RoleParent.position=n_Pos;//隐藏英雄model
		}
	}

	void callForModelIndex (Notification e)
	{
		Msger.PostNotification(this,"recallForModelIndex",Convert.ToString(nowHeroIndex));
	}

	void slipSetClickedId (Notification e)
	{
		// true steps back and false steps forward, wrapping around. With heroNumMax 3, stepping
		// forward from 3 gives 4, which wraps to 1; stepping back from 1 gives 0, which wraps to
		// 3.
		next=RuntimeServices.UnboxBoolean(e.data);
		
		if(next)
		{
			nowHeroIndex--;
		}
		else
		{
			nowHeroIndex++;	
		}
		
		if(heroNumMax<nowHeroIndex)
		{
			nowHeroIndex=1;
		}
		if(nowHeroIndex==0)
		{
			nowHeroIndex=heroNumMax;
		}

		Msger.PostNotification(this,"HeroModelChanged",nowHeroIndex.ToString());
		
		sendMessage(nowHeroIndex,"Left_click");
		// Head buttons are zero-based, so hero index n uses head n-1.
		float offsetX = Viewer.AllHeroModelHead[nowHeroIndex-1].Btn.transform.localPosition.x - 0.04f;
		Vector3 newPos = Viewer.HeadSelectBgObj.localPosition;
		newPos.x = offsetX;
		Viewer.HeadSelectBgObj.localPosition = newPos;
	}
	
	void sendMessage (object _param,string _thingsName)
	{
		DynamicObject tar = new DynamicObject();
		
		// For any other WinId the event is posted without EventNode or EventFrom.
		if(2 == WinId)
		{
			Reflect.setField(tar,"EventNode","BagFrame");
			Reflect.setField(tar,"EventFrom","UIBagFramePeople");	
		}
		else if(5 == WinId)
		{
			Reflect.setField(tar,"EventNode","TattooPack");
			Reflect.setField(tar,"EventFrom","UITattooFramePeople");	
		}
		else if(4 == WinId)
		{
			Reflect.setField(tar,"EventNode","CheckEquip");
			Reflect.setField(tar,"EventFrom","UICheckEquipPeople");	
		}
		
		
		Reflect.setField(tar,"EventThingsName",_thingsName);
		Reflect.setField(tar,"EventParam",_param);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",tar);
	}
	
	void on_HxPeoplePropertyPeople (Notification e)
	{
		// PeopleProperty gives 1, Bag 2, Strengthen 3, CheckEquip 4, TattooPack 5 and GemPanel 6;
		// other nodes are ignored.
		if(RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventNode"),"PeopleProperty"))
		{
			HxPeoplePropertyPeople_Param((DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data,"EventParam"),typeof(DynamicObject)),1);
		}
		else if(RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventNode"),"Bag"))
		{
			HxPeoplePropertyPeople_Param((DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data,"EventParam"),typeof(DynamicObject)),2);
		}
		else if(RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventNode"),"Strengthen"))
		{
			HxPeoplePropertyPeople_Param((DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data,"EventParam"),typeof(DynamicObject)),3);
		}
		else if(RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventNode"),"CheckEquip"))
		{
			HxPeoplePropertyPeople_Param((DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data,"EventParam"),typeof(DynamicObject)),4);
		}
		else if(RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventNode"),"TattooPack"))
		{
			HxPeoplePropertyPeople_Param((DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data,"EventParam"),typeof(DynamicObject)),5);
		}
		else if(RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventNode"),"GemPanel"))
		{
			HxPeoplePropertyPeople_Param((DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data,"EventParam"),typeof(DynamicObject)),6);
		}
	}
	
	void HxPeoplePropertyPeople_Param (DynamicObject _v, int num)
	{
		WinId = num;
		int selectedId = RuntimeServices.UnboxInt32(Reflect.field(_v,"SelectedIndex"));
		object p1 = Reflect.field((object)_v,"Info");
		
		object t;
		t = RuntimeServices.Coerce(p1,typeof(Array));
		int mc = HxArray.getLength((Array)t);
		// Recounted on every update. Only unlocked, non-blank heroes get a head sprite and count
		// toward heroNumMax, which bounds slip wrapping; locked ones show the lock sprite.
		heroNumMax = 0;
		for(int m = 0;m < mc;m++)
		{
			object q = p1;
			q = RuntimeServices.Coerce(q,typeof(Array));
			object pp = HxArray.getChildByIndex((Array)q,m);
			DynamicObject _v1 = (DynamicObject)RuntimeServices.Coerce(pp,typeof(DynamicObject));
			
			int temp = 0;
			bool flag = false;
			int t_mapX = 0;
			int t_mapY = 0;

			bool blankFlag_l = false;
			flag = RuntimeServices.UnboxBoolean(Reflect.field(_v1,"IsUnlock"));
			string headMapName = String.Empty;
			string lockMapName = String.Empty;
			if(flag)
			{
				blankFlag_l = RuntimeServices.UnboxBoolean(Reflect.field(_v1,"IsBlank"));
				if(!blankFlag_l)
				{
					Viewer.AllHeroModelHead[m].Btn.MyClickLayer = clickLayer;
					
					Viewer.AllHeroModelHead[m].HeadBmpObj.renderer.enabled = true;
					The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.AllHeroModelHead[m].HeadBmpObj,
															RuntimeServices.UnboxSingle(Reflect.field(_v1,"HeadMapX")),
															RuntimeServices.UnboxSingle(Reflect.field(_v1,"HeadMapY"))
															);
					heroNumMax++;
				}	
			}
			else
			{
				Viewer.AllHeroModelHead[m].LockBmpObj.renderer.enabled = true;
			}
		}
		
		M_PeopleDoll peopleDoll = null;
		if(RuntimeServices.UnboxBoolean(Reflect.field(_v,"ShowHero")))
		{
			// The old doll animates out in parallel while the new one is built under RoleParent.
			StartCoroutine(DestroyPeopleDoll(null));
			String name = (string)RuntimeServices.Coerce(Reflect.field(_v,"ModeName"),typeof(string));
			//根据模型创建大模型
			c_PeopleDoll = new C_PeopleDoll();
			c_PeopleDoll.Build(null, name, Viewer.RoleParent);
			
			peopleDoll = c_PeopleDoll.Modeler;
			peopleDoll.HideBloodBar();
			peopleDoll.SetName(String.Empty);
			peopleDoll.Play("idle");
			peopleDoll.Viewer.gameObject.AddComponent("Hero_Rotate");//人物旋转动作
			// Every model gets the same scale and position inside RoleParent.
			peopleDoll.Viewer.transform.localScale = new Vector3(1.7f,1.7f,1.7f);
			peopleDoll.Viewer.transform.localPosition = new Vector3(2.35f,4.82f,0.0f);
			
			int temp = 0;
			float posZ = temp;
			Quaternion n_Pos = peopleDoll.Viewer.Model3D.localRotation;
			n_Pos.z = posZ;
			peopleDoll.Viewer.Model3D.localRotation = n_Pos;
			
			// After the first model, entry clips follow direction: next false plays InClipR, true
			// plays InClipL.
			if(!roleFirstCreate)
			{
				peopleDoll.Viewer.gameObject.AddComponent("Animation");
				if(!next)
				{
					peopleDoll.Viewer.gameObject.animation.AddClip(Viewer.InClipR,"In");
				}
				else
				{
					peopleDoll.Viewer.gameObject.animation.AddClip(Viewer.InClipL,"In");
				}
				
				peopleDoll.Viewer.gameObject.animation.Play("In");
			}
			else
			{
				// On first creation the rotation's z component is set to 180 instead of animating,
				// and later models animate in.
				temp = 180;
				float posZ1 = temp;
				
				Quaternion n_Pos1 = peopleDoll.Viewer.Model3D.localRotation;
				n_Pos1.z = posZ1;
				peopleDoll.Viewer.Model3D.localRotation = n_Pos1;
				roleFirstCreate = false;
			}			
		}
		
		if(RuntimeServices.UnboxBoolean(Reflect.field(_v,"ShowWing")))
		{
			// The wing is applied to the doll built above.
			int wingId = RuntimeServices.UnboxInt32(Reflect.field(_v,"WingId"));
			peopleDoll.SetWing(wingId);
		}
	}
	
	
	/// <summary>
	/// Keeps the current doll in c_PeopleDollOld and plays its out clip (OutClipL when next is
	/// false, OutClipR when true). It waits the clip's length, then destroys it; with no current
	/// doll it ends at once.
	/// </summary>
	IEnumerator DestroyPeopleDoll (Notification e)
	{
		if(!RuntimeServices.EqualityOperator(null,c_PeopleDoll))
		{
			C_PeopleDoll oldDoll = c_PeopleDoll;
			c_PeopleDollOld = oldDoll;
			
			M_PeopleDoll peopleDoll = oldDoll.Modeler;
			peopleDoll.Viewer.gameObject.AddComponent("Animation");
			
			if(!next)
			{
				peopleDoll.Viewer.gameObject.animation.AddClip(Viewer.OutClipL,"Out");
			}
			else
			{
				peopleDoll.Viewer.gameObject.animation.AddClip(Viewer.OutClipR,"Out");
			}
			
			peopleDoll.Viewer.gameObject.animation.Play("Out");
			yield return new WaitForSeconds(peopleDoll.Viewer.gameObject.animation["Out"].clip.length);
			oldDoll.Destroy();
		}
	}
}
