/*
 * Fills one friend row from a record of dynamic fields and turns its buttons into actions.
 * SetFriendData registers the four button observers, stores the friend's id and nickname, and
 * picks the head and status icons from sex and loginState. on_release ignores clicks the row's
 * Slip refuses, so MySlip must be set before the first click. The background button toggles a
 * pop-up menu, while the other buttons post "main_on_event" requests to view the friend's
 * equipment, delete the friend, or start a private chat and hide the friend page.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class M_Friends_Item : MonoBehaviour {
  public V_Friends_Item Viewer;
  public NotificationCenter Msger;
  /// <summary>
  /// Read from "playerId" and sent back as DelPlayerId when the friend is removed.
  /// </summary>
  int friendId;
  string friendName;
  bool isShowPopMenu = false;
  public Slip MySlip;
  /// <summary>
  /// Observers are added on every call, so each call adds another registration to the four buttons.
  /// </summary>
  public virtual void SetFriendData(haxe.lang.DynamicObject _friendData) {
    this.addEventListener();
    this.friendId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(((object) (_friendData)), "playerId"));
    this.friendName = ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(((object) (_friendData)), "nickname"), typeof(string))));
    int sex = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(((object) (_friendData)), "sex"));
    string friendLoc = ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(((object) (_friendData)), "location"), typeof(string))));
    if ((sex == 1)) {
      this.Viewer.HeadIcon.SpriteX = 81;
      this.Viewer.HeadIcon.set_mesh_uv();
    }
    this.Viewer.NameText.text = this.friendName;
    this.Viewer.LocationText.text = friendLoc;
    // Four sprite columns cover the pairs of loginState 1 or not and sex 1 or not; for example sex
    // 1 with loginState 0 gives 349. Rows whose loginState is not 1 also show the location greyed
    // out.
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(((object) (_friendData)), "loginState"), 1)) {
      if ((sex == 1)) {
        this.Viewer.SexIcon.SpriteX = 231;
        this.Viewer.SexIcon.set_mesh_uv();
      } else {
        this.Viewer.SexIcon.SpriteX = 290;
        this.Viewer.SexIcon.set_mesh_uv();
      }
    } else {
      if ((sex == 1)) {
        this.Viewer.SexIcon.SpriteX = 349;
        this.Viewer.SexIcon.set_mesh_uv();
      } else {
        this.Viewer.SexIcon.SpriteX = 411;
        this.Viewer.SexIcon.set_mesh_uv();
      }
      this.Viewer.LocationText.text = ColorFont.getColorText("grey", friendLoc);
    }
  }
  void addEventListener() {
    this.Viewer.BgBtn.AddObserver(((object) (this)), "on_release");
    this.Viewer.CheckHeroBtn.AddObserver(((object) (this)), "on_release");
    this.Viewer.CancelFriendBtn.AddObserver(((object) (this)), "on_release");
    this.Viewer.ChatBtn.AddObserver(((object) (this)), "on_release");
  }
  public virtual void on_release(Notification e) {
    // The row's Slip decides whether a click counts, which keeps a scroll gesture from acting as a
    // press.
    if (!this.MySlip.is_btn_on_back_can_click()) {
      return;
    }
    haxe.lang.DynamicObject sendObj = new haxe.lang.DynamicObject();
    haxe.lang.DynamicObject payload = new haxe.lang.DynamicObject();
    Reflect.setField(((object) (sendObj)), "EventType", ((object) ("click")));
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.BgBtn.transform.gameObject)) {
      this.showHidePopMenu();
    } else {
      if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.CheckHeroBtn.transform.gameObject)) {
        // This asks for the equipment view of the friend by nickname, with WindId 63 and node
        // "GameContainer" rather than the friend page.
        Reflect.setField(((object) (payload)), "WindId", ((object) (63)));
        Reflect.setField(((object) (payload)), "Name", ((object) (this.friendName)));
        Reflect.setField(((object) (sendObj)), "EventNode", ((object) ("GameContainer")));
        Reflect.setField(((object) (sendObj)), "EventFrom", ((object) ("UIGameContainer")));
        Reflect.setField(((object) (sendObj)), "EventThingsName", ((object) ("ViewEquip")));
        Reflect.setField(((object) (sendObj)), "EventParam", ((object) (payload)));
        NotificationCenter.DefaultCenter().PostNotification(((object) (this)), "main_on_event", ((object) (sendObj)));
      } else {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.CancelFriendBtn.transform.gameObject)) {
          Reflect.setField(((object) (payload)), "DelPlayerId", ((object) (this.friendId)));
          Reflect.setField(((object) (sendObj)), "EventNode", ((object) ("Friend_Page")));
          Reflect.setField(((object) (sendObj)), "EventFrom", ((object) ("UIFriend_Page")));
          Reflect.setField(((object) (sendObj)), "EventThingsName", ((object) ("Delete")));
          Reflect.setField(((object) (sendObj)), "EventParam", ((object) (payload)));
          NotificationCenter.DefaultCenter().PostNotification(((object) (this)), "main_on_event", ((object) (sendObj)));
        } else {
          if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.ChatBtn.transform.gameObject)) {
            // The chat request goes to the local Msger with the nickname as data. A separate
            // "Hide" event then closes the friend page through the default centre.
            this.Msger.PostNotification(((object) (this)), "Private_Chat", this.friendName);
            haxe.lang.DynamicObject sendMsg = new haxe.lang.DynamicObject();
            Reflect.setField(((object) (sendMsg)), "EventType", ((object) ("click")));
            Reflect.setField(((object) (sendMsg)), "EventNode", ((object) ("Friend_Page")));
            Reflect.setField(((object) (sendMsg)), "EventFrom", ((object) ("UIFriend_Page")));
            Reflect.setField(((object) (sendMsg)), "EventThingsName", ((object) ("Hide")));
            Reflect.setField(((object) (sendMsg)), "EventParam", ((object) (null)));
            NotificationCenter.DefaultCenter().PostNotification(((object) (this)), "main_on_event", ((object) (sendMsg)));
          }
        }
      }
    }
  }
  /// <summary>
  /// Each toggle moves TextTransform by 0.1, down when the menu opens and up when it closes, so an
  /// even number of toggles brings the text back to where it started.
  /// </summary>
  void showHidePopMenu() {
    this.isShowPopMenu = !this.isShowPopMenu;
    if (this.isShowPopMenu) {
      this.Viewer.PopMenu.SetActive(true);
      float tempY = (this.Viewer.TextTransform.position.y - 0.1f);
      UnityEngine.Vector3 tempPos = this.Viewer.TextTransform.position;
      tempPos.y = tempY;
      this.Viewer.TextTransform.position = tempPos;
    } else {
      this.Viewer.PopMenu.SetActive(false);
      float tempY1 = (this.Viewer.TextTransform.position.y + 0.1f);
      UnityEngine.Vector3 tempPos1 = this.Viewer.TextTransform.position;
      tempPos1.y = tempY1;
      this.Viewer.TextTransform.position = tempPos1;
    }
  }
}
