/*
 * Drives one game-menu button. It listens on Msger for flash and state notifications and acts only
 * on those whose WinId matches Win_id, so many buttons can share one center, updating the viewer's
 * effect, text and icon objects. A release of the viewer's own button becomes a "main_on_event"
 * click notification whose EventFrom names the window tied to Win_id. Start must run before any
 * notification arrives, since it registers all three handlers.
 */
using UnityEngine;
using Runtime = Boo.Lang.Runtime;

[System.Serializable]
public class M_GameMenu_Btn : MonoBehaviour
{
	public V_GameMenu_Btn Viewer;
  public NotificationCenter Msger;
  /// <summary>
  /// Identifies this button's window. Incoming notifications with any other WinId are ignored, and
  /// on_release maps this value to an EventFrom name.
  /// </summary>
  public int Win_id;
  
  /// <summary>
  /// Optional. When it is set and back_is_sliping reports true, releases are ignored so that a
  /// slide is not taken as a click.
  /// </summary>
  public Slip_Auto Slip;
  //初始化
  new public virtual void Start ()
  {
     Msger.AddObserver(this,"ButtonFlash");
     Msger.AddObserver(this,"ButtonState");
     Viewer.GameMenuBtn.AddObserver(this,"on_release");
  }
  
  new public virtual void ButtonFlash(Notification e)
  {
     // e.data is read directly as a dynamic object that must carry an int WinId and a bool Flash
     // field.
     int win_id = Runtime.RuntimeServices.UnboxInt32(Reflect.field(e.data,"WinId"));
     bool flash = Runtime.RuntimeServices.UnboxBoolean(Reflect.field(e.data,"Flash"));

     if (win_id == Win_id)
	 {
	    Viewer.StateEffect.SetActive(flash);
	 }
  }

  new public virtual void ButtonState(Notification e)
  {
     var info = ((haxe.lang.DynamicObject)(Runtime.RuntimeServices.Coerce(e.data, typeof(haxe.lang.DynamicObject))));
     int win_id = Runtime.RuntimeServices.UnboxInt32(Reflect.field(info,"WinId"));
	 string mes = (string)(Runtime.RuntimeServices.Coerce(Reflect.field(info,"Time"), typeof(string)));
	 int state = Runtime.RuntimeServices.UnboxInt32(Reflect.field(info,"IconType"));
	  
	 if (win_id == Win_id)
	 {
        // An empty Time string hides the text object rather than showing a blank label; any other
        // string is shown as it is.
        if (mes.Equals(string.Empty))
        {
           Viewer.HashMap["MenuText"].text.text = string.Empty;
           Viewer.HashMap["MenuText"].GameObj.SetActive(false);
        }
        else
        {
           Viewer.HashMap["MenuText"].text.text = mes;
           Viewer.HashMap["MenuText"].GameObj.SetActive(true);
        }
		
		if (state == 0)//0是隐藏
		{
           Viewer.HashMap["MenuState"].GameObj.SetActive(false);
		}
        else if (state == 1)
		{
           // States 1 to 4 each point the MenuState mesh at a different UV cell through
           // set_mesh_uv_by_xy and then show it. A state outside 0–4 leaves the object as it was.
           The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.HashMap["MenuState"].GameObj,989,34);
           Viewer.HashMap["MenuState"].text.text = string.Empty;
           Viewer.HashMap["MenuState"].GameObj.SetActive(true);
		}
		else if (state == 2)
		{
           The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.HashMap["MenuState"].GameObj,989,64);
           Viewer.HashMap["MenuState"].text.text = string.Empty;
           Viewer.HashMap["MenuState"].GameObj.SetActive(true);
		}
		else if (state == 3)
		{
           The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.HashMap["MenuState"].GameObj,989,5);
           Viewer.HashMap["MenuState"].text.text = string.Empty;
           Viewer.HashMap["MenuState"].GameObj.SetActive(true);
		}
		else if (state == 4)
		{
           The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.HashMap["MenuState"].GameObj,989,98);
           Viewer.HashMap["MenuState"].GameObj.SetActive(true);
		}
	 }
  }
    
  new public virtual void on_release(Notification e)
   {
     // This is checked before the sender test, so nothing is posted while the slip is moving back.
     if (Slip != null && Slip.back_is_sliping())
			return;
	
	// GameMenuBtn notifies with the released GameObject as its data. Only a release of this
	// button's own object is handled.
	if (e.data == Viewer.GameMenuBtn.gameObject)
	{
        haxe.lang.DynamicObject _to_main_info = new haxe.lang.DynamicObject();
        Reflect.setField(_to_main_info, "EventType", "click");
	    Reflect.setField(_to_main_info,"EventNode", "Menu");
	    Reflect.setField(_to_main_info,"EventThingsName", "Show");
	    Reflect.setField(_to_main_info,"EventParam", null);
				
		// A Win_id not listed below leaves EventFrom unset, and the click is still posted without
		// it. Example: Win_id 7 gives EventType click, EventNode Menu, EventThingsName Show and
		// EventFrom UIMenuBagFrame.
		if (Win_id == 14)
		   Reflect.setField(_to_main_info, "EventFrom", "UIMenuTattoo");
		else if (Win_id == 12)
		   Reflect.setField(_to_main_info, "EventFrom", "UIRanking");
		else if (Win_id == 11)
	       Reflect.setField(_to_main_info, "EventFrom", "UITongPanel");
		else if (Win_id == 7)
	       Reflect.setField(_to_main_info, "EventFrom", "UIMenuBagFrame");
		else if (Win_id == 10)
	       Reflect.setField(_to_main_info, "EventFrom", "UIMenuSweep");
		else if (Win_id == 6)
	       Reflect.setField(_to_main_info, "EventFrom", "UIMenuFireFight");
		else if (Win_id == 4)
	       Reflect.setField(_to_main_info, "EventFrom", "UIMenuLineUp");
		else if (Win_id == 3)
	       Reflect.setField(_to_main_info, "EventFrom", "UIMenuGatherHero");
		else if (Win_id == 2)
	       Reflect.setField(_to_main_info, "EventFrom", "UIMenuPeopleProperty");
		else if (Win_id == 32)
	       Reflect.setField(_to_main_info, "EventFrom", "UIGemPanel");
		else if (Win_id == 56)
	       Reflect.setField(_to_main_info, "EventFrom", "UIMenuNickName");
		else if (Win_id == 34)
	       Reflect.setField(_to_main_info, "EventFrom", "UIZodia");
		else if (Win_id == 39)
	       Reflect.setField(_to_main_info, "EventFrom", "UISuppress");
		else if (Win_id == 55)
	       Reflect.setField(_to_main_info, "EventFrom", "UISoul");
		else if (Win_id == 64)
	       Reflect.setField(_to_main_info, "EventFrom", "UITurnTable");	   
		else if (Win_id == 77)//vip
	       Reflect.setField(_to_main_info, "EventFrom", "UIVipTable");	  
		else if (Win_id == 78)//钻石兑换
	       Reflect.setField(_to_main_info, "EventFrom", "UIDiamondsTable");	   	   
		else if (Win_id == 57)
	       Reflect.setField(_to_main_info, "EventFrom", "UIMaze");
		else if (Win_id == 67)
	       Reflect.setField(_to_main_info, "EventFrom", "UICrossWar");
		else if (Win_id == 71)
	       Reflect.setField(_to_main_info, "EventFrom", "UIArtifact");
		else if (Win_id == 73)
	       Reflect.setField(_to_main_info, "EventFrom", "UIGhostLands");

        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _to_main_info);	
	}
   }
}
