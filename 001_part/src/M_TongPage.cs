/*
 * Coordinates the tong panel by moving its views on and off screen, showing or hiding its
 * sub-pages, and passing messages between the panel and its page controllers. Start registers
 * handlers by name on the shared default NotificationCenter, on the local Msger and on the view's
 * buttons, then builds the page controllers that are created up front. Button clicks and panel
 * events are turned into "main_on_event" notifications by sendMessage. Incoming
 * "on_tong_page_message_come" events are routed by their EventFrom field, either to the panel
 * itself or to one numbered page channel on Msger. waitTimer is shared between the Show handling
 * and the delayed camera setup.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class M_TongPage : MonoBehaviour {
    public V_Tong Viewer;
    public NotificationCenter Msger;
    private C_TongPage1 c_TongPage1 = null;
    private C_TongPage2 c_TongPage2 = null;
    private C_TongPage3 c_TongPage3 = null;
    private C_TongPage4 c_TongPage4 = null;
    private C_TongPage5 c_TongPage5 = null;
    private C_TongPage6 c_TongPage6 = null;
    private C_TongInitation c_TongInitation = null;
    /// <summary>
    /// Delay in seconds that tongPageAutoFixCameraSet waits before acting. It is 0 until a Show
    /// event whose EventParam is "Tong" or "Escort" sets it to 0.008.
    /// </summary>
    private double waitTimer = 0;
    /// <summary>
    /// Each of these three flags is set by one CreatePerfabDone name and is never cleared.
    /// </summary>
    private bool page1HasDone = false;
    private bool pageInitationHasDone = false;
    private bool pageGangEscortHasDone = false;
    /// <summary>
    /// Handlers are registered before init builds the controllers, so any notification those builds
    /// post synchronously can already reach this object.
    /// </summary>
    public virtual void Start () {
        AddEventListeners();
        init();
    }
    /// <summary>
    /// Only page 1, the initiation page and page 6 are built here. Pages 2–5 are built on their
    /// first button click in on_release.
    /// </summary>
    private void init(){
        c_TongPage1 = new C_TongPage1();
        c_TongPage1.Build(Msger,Viewer.Page1Obj,transform);
        c_TongInitation = new C_TongInitation();
        c_TongInitation.Build(Msger,Viewer.PageInitaiton,transform);
        c_TongPage6 = new C_TongPage6();
        c_TongPage6.Build(Msger,Viewer.TongMainPage,transform);
    }
    public virtual void AddEventListeners () {
        NotificationCenter.DefaultCenter().AddObserver(this,"on_tong_page_message_come");
        Msger.AddObserver(this,"tongPageAutoFixCameraSet");
        Msger.AddObserver(this,"CreatePerfabDone");
        Msger.AddObserver(this,"onTipTypeBtnClicked");
        Msger.AddObserver(this,"tongPageCreateDone");
        Viewer.HideBtn.AddObserver(this,"on_release");
        Viewer.Page1Btn.AddObserver(this,"on_release");
        Viewer.Page2Btn.AddObserver(this,"on_release");
        Viewer.Page3Btn.AddObserver(this,"on_release");
        Viewer.Page4Btn.AddObserver(this,"on_release");
        Viewer.Page5Btn.AddObserver(this,"on_release");
        Viewer.Page6Btn.AddObserver(this,"on_release");
        Viewer.PageTitleLeftBtn.AddObserver(this,"on_release");
        Viewer.PageTitleRightBtn.AddObserver(this,"on_release");
        Msger.AddObserver(this,"tongPageHide");
        Msger.AddObserver(this,"GangEscortBoatShowHide");
		NotificationCenter.DefaultCenter().AddObserver(this,"On_CheckEquip_Destroy");
    }
	private void GangEscortBoatShowHide(Notification e){
		if(System.Convert.ToBoolean(e.data)){
			Viewer.BoatObj.localPosition = new Vector3(-0.93f,-0.62f,0.45f);
		}else{
			Viewer.BoatObj.localPosition = new Vector3(-1000,-1000,-1000);
		}
	}
	/// <summary>
	/// Only type 11 acts, putting the viewer back at x = 0. This undoes the x = -1100 that
	/// tongPageHide sets.
	/// </summary>
	private void On_CheckEquip_Destroy(Notification e){
		int _type = System.Convert.ToInt32( e.data );
		if(11 == _type){
			Vector3 _pos = Viewer.transform.position;
			_pos.x = 0;
			Viewer.transform.position = _pos;
		}
	}
    private void tongPageHide(Notification e){
        Vector3 _pos = Viewer.transform.position;
        _pos.x = -1100;
        Viewer.transform.position = _pos;
    }
    /// <summary>
    /// Page buttons 1–6 are ignored while TitleSlip reports it is sliding. Hide and the title
    /// arrows are not gated this way. For pages 2–5, the first click only builds the controller and
    /// no Show is sent. Every later click sends Show directly.
    /// </summary>
    private void on_release(Notification e){
		if(Viewer.HideBtn.gameObject== e.data){
	        sendMessage( null,"UITongPanel" , "Hide" );
	    }else if(Viewer.Page1Btn.gameObject == e.data && !Viewer.TitleSlip.back_is_sliping()){
	        sendMessage( null,"UITongInfo" , "Show" );
	    }else if(Viewer.Page2Btn.gameObject == e.data && !Viewer.TitleSlip.back_is_sliping()){
			if(null == c_TongPage2){
				c_TongPage2 = new C_TongPage2();
				c_TongPage2.Build(Msger,Viewer.TongMainPage,transform);
			}else{
	        	sendMessage( null,"UIWeiMing" , "Show" );
			}
	    }else if(Viewer.Page3Btn.gameObject == e.data && !Viewer.TitleSlip.back_is_sliping()){
	        if(null == c_TongPage3){
	            c_TongPage3 = new C_TongPage3();
	            c_TongPage3.Build(Msger,Viewer.TongMainPage,transform);
	        }else{
	        	sendMessage( null,"UIWuhon" , "Show" );
	        }
	    }else if(Viewer.Page4Btn.gameObject == e.data && !Viewer.TitleSlip.back_is_sliping()){
	        if(null == c_TongPage4){
	            c_TongPage4 = new C_TongPage4();
	            c_TongPage4.Build(Msger,Viewer.TongMainPage,transform);
	        }else{
	       		sendMessage( null,"UIDoJo" , "Show" );
	       	}
	    }else if(Viewer.Page5Btn.gameObject == e.data && !Viewer.TitleSlip.back_is_sliping()){
	        if(null == c_TongPage5){
	            c_TongPage5 = new C_TongPage5();
	            c_TongPage5.Build(Msger,Viewer.TongMainPage,transform);
	        }else{
	        	sendMessage( null,"UIDynamic" , "Show" );
	        }
	    }else if(Viewer.Page6Btn.gameObject == e.data && !Viewer.TitleSlip.back_is_sliping()){
			// init already built page 6, so after Start this button normally goes straight to the
			// UIGangEscort Show.
			if(null == c_TongPage6){
				c_TongPage6 = new C_TongPage6();
				c_TongPage6.Build(Msger,Viewer.TongMainPage,transform);
			}else{
	        	sendMessage( null,"UIGangEscort" , "Show" );
			}
	    }else if(Viewer.PageTitleLeftBtn.gameObject == e.data){
	        titleDragBg(true);
	    }else if(Viewer.PageTitleRightBtn.gameObject == e.data){
	        titleDragBg(false);
	    }
    }
    /// <summary>
    /// Sends the Show that on_release skipped when it first built pages 2–5. Type 6, and any type
    /// not listed, sends nothing.
    /// </summary>
    private void tongPageCreateDone(Notification e){
        int _type = System.Convert.ToInt32( e.data );
        switch(_type){
        	case 2:
        		sendMessage( null , "UIWeiMing" , "Show" );
        		break;
        	case 3:
        		sendMessage( null , "UIWuhon" , "Show" );
        		break;
        	case 4:
        		sendMessage( null , "UIDoJo" , "Show" );
        		break;
        	case 5:
        		sendMessage( null , "UIDynamic" , "Show" );
        		break;
        	case 6:
        		break;
        }
    }
    private void titleDragBg(bool _left){
        // The tween with this id is stopped first so that it cannot overwrite the position set
        // below.
        Viewer.PateTitleDragBackTween.StopTweenById("title_drag_bg");
        Vector3 _pos = Viewer.PateTitleDragBackTween.transform.localPosition;
        if(_left){
            _pos.x = 4.564087f;
        }else{
            _pos.x = 2.784058f;
        }
        Viewer.PateTitleDragBackTween.transform.localPosition = _pos;
    }
    /// <summary>
    /// Lights the selection background at index type-1 and turns off the other five, so BtnSelectBg
    /// needs at least six entries. For example, type 3 enables BtnSelectBg[2]. A type outside 1..6
    /// turns all six off.
    /// </summary>
    private void onTipTypeBtnClicked(Notification e){
		int _type = System.Convert.ToInt32( e.data );
        for ( int j = 1 ; j <= 6 ; j++ ){
            if( j == _type){
                Viewer.BtnSelectBg[j-1].renderer.enabled = true;
            }else{
                Viewer.BtnSelectBg[j-1].renderer.enabled = false;
            }
        }
        // Types 2 and 6 move the main page background to y = -1100. Every other type resets screen
        // fixing on Center_T instead.
        if(2 == _type || 6 == _type){
            Vector3 _pos = Viewer.TongMainPageBg.localPosition;
            _pos.y = -1100;
            Viewer.TongMainPageBg.localPosition = _pos;
        }else{
            set_fix_screen_init(Viewer.Center_T);
        }
    }
	/// <summary>
	/// Wraps a click into a dynamic object whose EventType is "click" and EventNode is "TongPanel",
	/// and posts it as "main_on_event". Every call in this class passes null as the parameter.
	/// </summary>
	private void sendMessage(object _eventParam , string _eventFrom , string _thingsName){
		haxe.lang.DynamicObject returnObj = new haxe.lang.DynamicObject();
		Reflect.setField(returnObj,"EventType","click");
		Reflect.setField(returnObj,"EventNode","TongPanel");
		Reflect.setField(returnObj,"EventFrom",_eventFrom);
		Reflect.setField(returnObj,"EventThingsName",_thingsName);
		Reflect.setField(returnObj,"EventParam",_eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",returnObj);
    }
    private void CreatePerfabDone(Notification e){
        string _name = System.Convert.ToString( e.data );
        if("page1" == _name){
            page1HasDone = true;
        }else if("pageInitation" == _name){
            pageInitationHasDone = true;
        }else if("GangEscort" == _name){
            pageGangEscortHasDone = true;
        }
        // Once all three flags are set, the aggregate notification is re-posted on the default
        // center. Because the flags stay set, it is re-posted again on every later matching name.
        if(page1HasDone && pageInitationHasDone && pageGangEscortHasDone){
            NotificationCenter.DefaultCenter().PostNotification(this,"CreatePerfabDone");
        }
    }
    /// <summary>
    /// Events from "HxTongPanel" are handled here. Events from the six page sources are forwarded
    /// unchanged to channels tongPageOnMessageCome1 through tongPageOnMessageCome6 on Msger.
    /// </summary>
    private void on_tong_page_message_come(Notification e){
        object s = Reflect.field( e.data , "EventFrom" );
        if(object.Equals(s, "HxTongPanel")){
            object _thingsName = Reflect.field( e.data , "EventThingsName" );
            if(object.Equals(_thingsName, "Show")){
                ClickLayer.NowClickLayer = 1;
                Viewer.TongMainPage.transform.position = new Vector3(0,0,0);
                Object.Destroy(Viewer.loadingBg);
                // Posting -2 resets the top-left and top-right screen fixing, and because -2 is
                // not 6 it also turns the 3D camera and sea off. The "Tong" case then posts 1 as
                // well, which again leaves them off.
                Msger.PostNotification(this,"tongPageAutoFixCameraSet",-2);
                if(object.Equals(Reflect.field(e.data,"EventParam"), "Tong")){
                    Msger.PostNotification(this,"tongPageAutoFixCameraSet",1);
                    waitTimer = 0.008f;
                }else if(object.Equals(Reflect.field(e.data,"EventParam"), "Escort")){
                    waitTimer = 0.008f;
                }
                NotificationCenter.DefaultCenter().PostNotification(this,"on_HxFailurePageHide_change",true);
            }else if(object.Equals(_thingsName, "Hide")){
                NotificationCenter.DefaultCenter().PostNotification(this,"on_HxFailurePageHide_change",false);
                NotificationCenter.DefaultCenter().PostNotification(this,"tong_page_set_topinfo_active",true);
                // Hiding reverses the Show steps: the page is moved far from the origin, click
                // layer 0 is restored, and a destroy request for "c_tongPage" is posted.
                Viewer.TongMainPage.transform.position = new Vector3(-1000,-1000,0);
            	ClickLayer.NowClickLayer = 0;
                NotificationCenter.DefaultCenter().PostNotification(this,"On_Destory_Control","c_tongPage");
            }
        }else if(object.Equals(s, "HxTongInfo")){
            Msger.PostNotification(this,"tongPageOnMessageCome1",e.data);
        }else if(object.Equals(s, "HxWeiMing")){
            Msger.PostNotification(this,"tongPageOnMessageCome2",e.data);
        }else if(object.Equals(s, "HxWuhon")){
            Msger.PostNotification(this,"tongPageOnMessageCome3",e.data);
        }else if(object.Equals(s, "HxDoJo")){
            Msger.PostNotification(this,"tongPageOnMessageCome4",e.data);
        }else if(object.Equals(s, "HxDynamic")){
            Msger.PostNotification(this,"tongPageOnMessageCome5",e.data);
        }else if(object.Equals(s, "HxGangEscort")){
            Msger.PostNotification(this,"tongPageOnMessageCome6",e.data);
        }
    }
    /// <summary>
    /// The type is read before the wait, and the waitTimer value is read when the wait is created.
    /// The 3D camera and sea are enabled only for type 6 and disabled for every other type.
    /// </summary>
    private IEnumerator tongPageAutoFixCameraSet(Notification e){
        int _type = System.Convert.ToInt32( e.data );
        yield return new WaitForSeconds((float)waitTimer);
        if(_type == -2){
            set_fix_screen_init(Viewer.LeftTop_T);
            set_fix_screen_init(Viewer.RightTop);
        }
        if(6 == _type){
            Viewer.Camera3DObj.active = true;
            Viewer.Sea3DObj.active = true;
        }else{
            Viewer.Camera3DObj.active = false;
            Viewer.Sea3DObj.active = false;
        }
    }
    /// <summary>
    /// The object must carry an AutoFixScreen component. Otherwise the lookup returns null and the
    /// next call throws.
    /// </summary>
    private void set_fix_screen_init(GameObject _trans){
        AutoFixScreen _fixer =(AutoFixScreen)_trans.GetComponent("AutoFixScreen");
        _fixer.set_location_autoIsFalse();
    }
}
