/*
 * Runs a daily-task panel driven by notifications. Start calls init, which registers the tip
 * buttons and two notification handlers and then posts "CreatePerfabDone". An "Init" event builds
 * one C_DailyContents row per task entry. Later list events replace IteamArr and call
 * set_init_data, which grows the row array if needed, shows or hides rows by their z position and
 * pushes each entry into its row's model. Button releases build a DynamicObject event and post it
 * as "main_on_event". ClickLayer.NowClickLayer is set to 0, 1 or 2 as the panel is hidden, shown
 * or showing the one-key tip.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using System.Collections.Generic;
using System.Collections;


[System.Serializable]
public class M_Daily : UnityEngine.MonoBehaviour{
	public  V_Daily Viewer ;
	public  NotificationCenter Msger ;
	/// <summary>
	/// Holds the latest task list taken from an event's "EventParam". Each reader coerces it to
	/// Array before use.
	/// </summary>
	private  object IteamArr ;
	private  float X_start ;
	/// <summary>
	/// Vertical spacing between rows: row i sits at y = i * 1.1284293, so row 2 is at about 2.257.
	/// </summary>
	private  float Y_start = 1.1284293f ;
	/// <summary>
	/// Entry count of the most recent list. destoryHeroList also uses it as its loop bound.
	/// </summary>
	private  int num ;
	/// <summary>
	/// Number of rows actually built in AllItems. Rows are only ever added, so this can exceed num.
	/// </summary>
	private  int num_old ;
	private  DynamicObject ItemInfo ;
	/// <summary>
	/// Event object built by on_release and reused by sendSelect.
	/// </summary>
	private  DynamicObject ev ;
	private  C_DailyContents[] AllItems ;
	public virtual void Start ()
	{
		init () ;
		return ;
	}
	private  void init ()
	{
		// Both tip buttons report to the same on_release method, which tells them apart by the
		// released object's name.
		GuiButtonWithEvent sureButton = (GuiButtonWithEvent)((object)Viewer.DailyTask_onekey_tip_sure.GetComponent("GuiButtonWithEvent")) ;
		sureButton.AddObserver(( object ) this , "on_release") ;
		GuiButtonWithEvent cancelButton = (GuiButtonWithEvent)((object)Viewer.DailyTask_onekey_tip_cancel.GetComponent("GuiButtonWithEvent")) ;
		cancelButton.AddObserver(( object ) this , "on_release") ;
		NotificationCenter.DefaultCenter().AddObserver((object )this , "on_HxDailyInfo" );
		NotificationCenter.DefaultCenter().AddObserver((object )this , "on_HxDailyShowHide" );
		// Posted only after both observers are registered.
		NotificationCenter.DefaultCenter().PostNotification((object )this , "CreatePerfabDone" );
		return ;
	}
	public virtual void on_HxDailyShowHide ( Notification e )
	{
		// Only "Show" and "Hide" are acted on; any other name changes nothing.
		object eventName = (object)Reflect.field((object )e.data , "EventThingsName" );
		if ( RuntimeServices.EqualityOperator( eventName , (object)"Show" ) )
		{
			ClickLayer.NowClickLayer = 1;
		}
		else
		{
			if ( RuntimeServices.EqualityOperator( eventName , (object)"Hide" ) )
			{
				ClickLayer.NowClickLayer = 0;
				NotificationCenter.DefaultCenter( ).PostNotification( (object)this , "On_Destory_Control" , (object)null );
				// Destroys AllItems[0] to AllItems[num - 1], using the count from the latest list.
				destoryHeroList ( ) ;
			}
		}
		return ;
	}
	private  void destoryHeroList ()
	{
		for ( int i = 0 ; i < num ; i++ )
		{
			AllItems[i].Destroy( ) ;
		}
		return ;
	}
	/// <summary>
	/// Runs as a coroutine. Every branch, including an unrecognised event name, falls through to a
	/// one fixed-update wait and then posts the shield message for "Daily_left_info_Show_Area".
	/// </summary>
	public virtual IEnumerator on_HxDailyInfo ( Notification e )
	{
		UnityEngine.Transform taskNameObj = Viewer.Daily_Task_Name_Text ;
		UnityEngine.TextMesh taskNameText = (UnityEngine.TextMesh)((object)taskNameObj.GetComponent(typeof(UnityEngine.TextMesh))) ;
		object eventName = Reflect.field((object )e.data , "EventThingsName" );
		if ( RuntimeServices.EqualityOperator( eventName , (object)"Init" ) )
		{
			IteamArr = Reflect.field ( e.data , "EventParam" ) ;
			object items = IteamArr;
			if(!(items is Array)) items=RuntimeServices.Coerce(items, typeof(Array));
			// HxArray.getLength counts the entries; num_old keeps the count of rows built so far,
			// and set_init_data adds rows when a later count is larger.
			num = HxArray.getLength((Array)items);
			num_old = num;
			Create_all_Ietm ( num ) ;
			set_init_data ( ) ;
		}
		else
		{
			if ( RuntimeServices.EqualityOperator( eventName , (object)"GainReward" ) )
			{
				object data = Reflect.field ( e.data , "EventParam" ) ;
				IteamArr = data ;
				// Clears the task name. Description and reward are reset with a tag-only string
				// rather than an empty one, because set_colorFont_text ignores empty strings and
				// would otherwise leave the old text in place.
				taskNameText.text = string.Empty ;
				set_colorFont_text ( Viewer.Daily_Task_Description_ColorFont , "<s:0.042><c:ffffff>" ) ;
				set_colorFont_text ( Viewer.Daily_Task_Reward_ColorFont , "<s:0.042><c:ffffff>" ) ;
				set_init_data ( ) ;
			}
			else
			{
				if ( RuntimeServices.EqualityOperator( eventName , (object)"Select" ) )
				{
					UnityEngine.Transform pic = Viewer.Daily_right_info_Item_pic ;
					UnityEngine.Vector3 picPos = pic.transform.localPosition ;
					// The icon's y is reset to a fixed value before pic_position_set picks the
					// sprite cell from the entry's "point" X and Y.
					picPos.y = 1.119361f ;
					pic.transform.localPosition = picPos ;
					object selectData = Reflect.field ( e.data , "EventParam" ) ;
					object point = Reflect.field ( selectData , "point" ) ;
					if(!(point is DynamicObject)) point=RuntimeServices.Coerce(point, typeof(DynamicObject));
					pic_position_set ( pic , (DynamicObject) point ) ;
					object taskName = Reflect.field ( selectData , "taskName" ) ;
					if(!(taskName is string)) taskName=RuntimeServices.Coerce(taskName, typeof(string));
					taskNameText.text = (string) taskName ;
					object desc = Reflect.field ( selectData , "desc" );
					if(!(desc is string)) desc=RuntimeServices.Coerce(desc, typeof(string));
					set_colorFont_text ( Viewer.Daily_Task_Description_ColorFont , (string) desc ) ;
					object reward = Reflect.field ( selectData , "reward" ) ;
					if(!(reward is string)) reward=RuntimeServices.Coerce(reward, typeof(string));
					set_colorFont_text ( Viewer.Daily_Task_Reward_ColorFont , (string) reward ) ;
				}
				else
				{
					if ( RuntimeServices.EqualityOperator( eventName , (object)"QuickCompleteRefresh" ) )
					{
						object refreshData = Reflect.field ( e.data , "EventParam" ) ;
						IteamArr = refreshData ;
						set_init_data ( ) ;
					}
					else
					{
						if ( RuntimeServices.EqualityOperator( eventName , (object)"QuickCompleteTips" ) )
						{
							object tipData = Reflect.field ( e.data , "EventParam" ) ;
							UnityEngine.Transform tipTextObj = Viewer.DailyTask_onekey_tip_text ;
							UnityEngine.TextMesh tipText = (UnityEngine.TextMesh)((object)tipTextObj.GetComponent ( typeof ( UnityEngine.TextMesh ) )) ;
							// Adding an empty string turns whatever "tips" holds into a string.
							tipText.text = RuntimeServices.op_Addition ( (object)Reflect.field ( tipData , "tips" ) , string.Empty ) ;
							ClickLayer.NowClickLayer = 2;
							// Moves the tip panel into view. on_release hides it again by moving
							// it to (-100, -100, -100).
							Viewer.Daily_one_key_tip.localPosition = new UnityEngine.Vector3( 6.374991f , - 0.23f , (float) 20) ;
							object dailyId = Reflect.field ( tipData , "id" );
							if(!(dailyId is string)) dailyId = RuntimeServices.Coerce(dailyId, typeof(string));
							Viewer.DailyId = (string) dailyId;
							// The "id" and "index" values stored here are sent back as DailyId and
							// SortNum when the sure button is released.
							Viewer.sortNum = RuntimeServices.UnboxInt32 ( (object)Reflect.field ( tipData , "index" ) ) ;
						}
					}
				}
			}
		}
		yield return new UnityEngine.WaitForFixedUpdate ( ) ;
		NotificationCenter.DefaultCenter().PostNotification((object)this , "mask_screen_set_all_shield_open" , (object)"Daily_left_info_Show_Area" );
	}
	private  void on_release ( Notification e )
	{
		// A fresh event is built on every release, so fields from an earlier click are not carried
		// over.
		ev =new DynamicObject( ) ;
		string eventName = string.Empty ;
		Reflect.setField((object)ev , "EventType" ,(object)"click" );
		Reflect.setField((object)ev,"EventNode" , (object)"Daily" );
		Reflect.setField((object)ev , "EventFrom" , (object)"UIDaily" );
		if ( Viewer.IsSelect )
		{
			// Called with the stored sortNum; the body here is empty and can be overridden.
			game_set_figure_select ( Viewer.sortNum ) ;
		}
		// If the released object matches neither name, eventName stays empty and the event is
		// still posted.
		if ( ((UnityEngine.GameObject)(e.data as UnityEngine.GameObject)).name == "DailyTask_onekey_tip_sure" )
		{
			DynamicObject param = new DynamicObject ( ) ;
			eventName =new System.String ((System.Char[])"QuickComplete".ToCharArray()) ;
			ClickLayer.NowClickLayer = 1;
			param = new DynamicObject();
			Reflect.setField((object)param,"DailyId" ,(object)Viewer.DailyId );
			Reflect.setField((object)param,"SortNum" ,(object)Viewer.sortNum );
			Reflect.setField((object)ev,"EventParam" ,(object)param);
			Viewer.Daily_one_key_tip.localPosition = new UnityEngine.Vector3((float) - 100, (float) - 100, (float) - 100);
		}
		else
		{
			if ( ((UnityEngine.GameObject)(e.data as UnityEngine.GameObject)).name == "DailyTask_onekey_tip_cannel" )
			{
				eventName = new System.String ((System.Char[])"TipsHide".ToCharArray()) ;
				ClickLayer.NowClickLayer = 1;
				Viewer.Daily_one_key_tip.localPosition = new UnityEngine.Vector3((float) - 100, (float) - 100, (float) - 100);
			}
		}

		// The name is set last because either branch above may have chosen it.
		Reflect.setField((object)ev , "EventThingsName" ,(object)eventName );
		NotificationCenter.DefaultCenter().PostNotification((object)this , "main_on_event" , (object)ev );
		return ;
	}
	public virtual void sendSelect ()
	{
		// Reuses ev from the last on_release, so on_release must have run at least once before
		// this is called.
		Reflect.setField((object)ev , "EventThingsName" , (object)"Select" );
		Reflect.setField((object)ev , "EventParam" , (object)Viewer.sortNum );
		NotificationCenter.DefaultCenter().PostNotification((object)this , "main_on_event" , (object)ev );
		return ;
	}
	public virtual void game_set_figure_select ( int num )
	{
	}
	public virtual void set_init_data ()
	{
		object items = IteamArr;
		if(!(items is Array)) items=RuntimeServices.Coerce(items, typeof(Array));
		num = HxArray.getLength((Array)items);
		// The drag end grows with the entry count: 4 tasks give y = 1.134335 * 4, about 4.537.
		UnityEngine.Vector3 dragEnd = new UnityEngine.Vector3((float) 0 , 1.134335f * num , (float) 0 ) ;
		if ( num == 0 )
		{
			Viewer.Empty.active = true ;
		}
		else
		{
			Viewer.Empty.active = false ;
		}
		Set_Drag_nums ( dragEnd ) ;
		Set_Drag_Init ( ) ;
		// Rows are only ever added. Example: num_old 3 and num 5 copy rows 0 to 2 and build rows 3
		// and 4 at y about 3.385 and 4.514. When AllItems is null, num_old is 0 and the copy is
		// skipped.
		if ( num > num_old )
		{
			C_DailyContents[] grown = new C_DailyContents[num];
			if ( AllItems != null )
			{
				System.Array.Copy ( AllItems , grown , num_old ) ;
			}
			for ( int i = num_old ; i < num ; i++ )
			{
				UnityEngine.Vector3 position = new UnityEngine.Vector3();
				position.x =   Viewer.StartPoint.transform.position.x ;
				position.y =   i * Y_start ;
				position.z =   0 ;
				C_DailyContents item = new  C_DailyContents ( ) ;
				item.Build ( (NotificationCenter)null ,  Viewer.Daily_left_info_Content , position ) ;
				grown[i] = item;
			}
			AllItems = grown;
			num_old = num;
		}
		Create_Ietm ( num ) ;
		// Each visible row's model receives the slip, its index and the matching list entry.
		for ( int index = 0 ; index < num ; index++ )
		{
			M_DailyContents model = AllItems[index]._model ;
			Slip slip=Viewer.slip_t;
			object list = IteamArr;if(!(list is Array)) list=RuntimeServices.Coerce(list, typeof(Array));
			object itemData = HxArray.getChildByIndex((Array)list , index);if(!(itemData is DynamicObject)) itemData=RuntimeServices.Coerce(itemData, typeof(DynamicObject));
			model.Set_Item_Data ( slip , index , ( DynamicObject ) itemData ) ;
		}
		return ;
	}
	public virtual void Create_Ietm ( int ItemsNums )
	{
		int index ;
		// With no entries, every built row is pushed to z -1000, which keeps it but takes it out
		// of view.
		if ( ItemsNums == 0 )
		{
			Viewer.Empty.active = true ;
			if ( AllItems != null )
			{
				int hiddenZ = - 1000;
				for ( index = 0 ; index < num_old ; index++ )
				{
					UnityEngine.Vector3 firstPos =  AllItems[index].viewer.transform.localPosition ;
					firstPos.z = hiddenZ ;
					AllItems[index].viewer.transform.localPosition = firstPos  ;
				}
			}
		}
		else
		{
			// Walks every row built at "Init": each is first shown at z 12, then rows at or past
			// the new count are pushed back to z -1000. With 5 rows built and 3 tasks left, rows 3
			// and 4 are hidden. set_init_data builds extra rows first when the new count exceeds
			// num_old.
			for ( index = 0 ; index < num_old ; index++ )
			{
				int shownZ = 12 ;
				UnityEngine.Vector3 shownPos =  AllItems[index].viewer.transform.localPosition ;
				shownPos.z = shownZ ;
				AllItems[index].viewer.transform.localPosition = shownPos  ;
				if ( index < ItemsNums )
				{
					continue ;
				}
				int hiddenZ = - 1000;
				UnityEngine.Vector3 hiddenPos =  AllItems[index].viewer.transform.localPosition ;
				hiddenPos.z = hiddenZ ;
				AllItems[index].viewer.transform.localPosition = hiddenPos  ;
			}
		}
		return ;
	}
	/// <summary>
	/// Builds a new array of ItemsNums rows stacked Y_start apart at the start point's x. With zero
	/// entries, AllItems is left as it was.
	/// </summary>
	public virtual void Create_all_Ietm ( int ItemsNums )
	{
		if ( ItemsNums == 0 )
		{
			Viewer.Empty.active = true;
		}
		else
		{
			Viewer.Empty.active = false;
			AllItems = new C_DailyContents[ItemsNums];
			for ( int i = 0 ; i < ItemsNums ; i++ )
			{
				UnityEngine.Vector3 position ;
				position= new UnityEngine.Vector3();
				position.x =   Viewer.StartPoint.transform.position.x ;
				position.y =   i * Y_start ;
				position.z =   0 ;
				C_DailyContents item = new  C_DailyContents ( ) ;
				item.Build ( (NotificationCenter)null ,  Viewer.Daily_left_info_Content , position ) ;
				AllItems[i] = item;
			}
		}
		return ;
	}
	public virtual void set_colorFont_text ( UnityEngine.Transform url , string textStr )
	{
		// An empty string leaves the widget's current text unchanged.
		if ( textStr != string.Empty )
		{
			ColorTextMain colorText = ( ColorTextMain ) ((object)url.GetComponent ( "ColorTextMain" )) ;
			colorText.change_text ( textStr ) ;
		}
		return ;
	}
	private  void pic_position_set ( UnityEngine.Transform obj , DynamicObject p )
	{
		// Writes X and Y into the sprite, then set_mesh_uv applies them to the mesh.
		The_2D_Tile_Sprite_MeshUV sprite = ( The_2D_Tile_Sprite_MeshUV ) ((object)obj.GetComponent ( "The_2D_Tile_Sprite_MeshUV" )) ;
		sprite.SpriteX =  RuntimeServices.UnboxSingle ( (object)Reflect.field ( (object)p , "X" ) ) ;
		sprite.SpriteY =  RuntimeServices.UnboxSingle ( (object)Reflect.field ( (object)p , "Y" ) ) ;
		sprite.set_mesh_uv ( ) ;
		return ;
	}
	private  void Set_Drag_nums ( UnityEngine.Vector3 _v )
	{
		Slip slip = Viewer.slip_t ;
		// The slip's end edge decides how far the list can be dragged.
		slip.set_end_edge_pos_dis ( _v ) ;
		return ;
	}
	public virtual void Set_Drag_Init ()
	{
		Slip slip = Viewer.slip_t ;
		// Resets the scroll position after each refresh, so the list starts from its beginning.
		slip.reset_page_pos ( ) ;
		return ;
	}
}
