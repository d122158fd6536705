/*
 * Runs the friend list window. Init subscribes the window's four buttons and two default-centre
 * events and builds the add-friend text box. An "Init" event fills the header from the first
 * friend entry and builds one scrolling row for each further entry. "Hide" and "Show" events set
 * ClickLayer.NowClickLayer. Button clicks become "main_on_event" notifications, tagged with the
 * friend-page node. ClickLayer is set to 1, 2 or 3 as the window closes, shows or opens its
 * add-friend panel. Rows are kept in friendsControlList so the next list can destroy them first.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class M_Friends : MonoBehaviour {
  public V_Friends Viewer;
  public NotificationCenter Msger;
  /// <summary>
  /// The row controllers built by setFriendsData. It must be created in Init before clearData reads
  /// its length.
  /// </summary>
  UnityScript.Lang.Array friendsControlList;
  /// <summary>
  /// All four buttons go to the same on_release, which tells them apart by the clicked object.
  /// </summary>
  public virtual void Init() {
    this.Viewer.CloseBtn.AddObserver(((object) (this)), "on_release");
    this.Viewer.ShowAddFriendBtn.AddObserver(((object) (this)), "on_release");
    this.Viewer.AddFriendBtn.AddObserver(((object) (this)), "on_release");
    this.Viewer.AddFriendCloseBtn.AddObserver(((object) (this)), "on_release");
    NotificationCenter.DefaultCenter().AddObserver(((object) (this)), "on_HxFriendList_Init");
    NotificationCenter.DefaultCenter().AddObserver(((object) (this)), "On_CheckEquip_Destroy");
    this.friendsControlList = new UnityScript.Lang.Array();
    C_EditText editText = new C_EditText();
    editText.Build(this.Msger, ((UnityEngine.GameObject) (this.Viewer.HashMap["AddFriendText"].GameObj)), this.transform);
    editText.setEnabled(true, 10);
  }
  public virtual void On_CheckEquip_Destroy(Notification e) {
    // An "On_CheckEquip_Destroy" event puts the click layer back to 2.
    ClickLayer.NowClickLayer = 2;
  }
  /// <summary>
  /// The event data carries an action name in EventThingsName. "Init" hands on EventParam.friends,
  /// "Hide" drops the click layer to 1 and closes the window asynchronously through a coroutine,
  /// and "Show" raises the layer to 2. Any other name does nothing.
  /// </summary>
  public virtual void on_HxFriendList_Init(Notification e) {
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(((object) (e.data)), "EventThingsName"), "Init")) {
      this.setFriendsData(Reflect.field(((object) (Reflect.field(((object) (e.data)), "EventParam"))), "friends")
      );
    } else {
      if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(((object) (e.data)), "EventThingsName"), "Hide")) {
        ClickLayer.NowClickLayer = 1;
        this.StartCoroutine_Auto(this.Msger.AsynPostNotification(((object) (this)), "Close_Friends", ((object) (null))
        ));
      } else {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(((object) (e.data)), "EventThingsName"), "Show")) {
          ClickLayer.NowClickLayer = 2;
        }
      }
    }
  }
  /// <summary>
  /// Entry 0 of the array fills the header (name, location and head icon) and is not given a row.
  /// Rows are made for entries 1 to length-1. If entry 0 has sex 1, the head icon switches to
  /// sprite column 81. An empty array fails on reading entry 0.
  /// </summary>
  void setFriendsData(object _data) {
    haxe.lang.DynamicObject friendData = ((haxe.lang.DynamicObject) (Boo.Lang.Runtime.RuntimeServices.Coerce(HxArray.getChildByIndex(((UnityScript.Lang.Array) (Boo.Lang.Runtime.RuntimeServices.Coerce(_data, typeof(UnityScript.Lang.Array)))), 0), typeof(haxe.lang.DynamicObject))));
    this.Viewer.NameText.text = ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(((object) (friendData)), "nickname"), typeof(string))));
    this.Viewer.PositionText.text = ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(((object) (friendData)), "location"), typeof(string))));
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(((object) (friendData)), "sex"), 1)) {
      this.Viewer.HeadIcon.SpriteX = 81;
      this.Viewer.HeadIcon.set_mesh_uv();
    }
    // Old rows are destroyed before new ones are built, so repeated "Init" events do not stack
    // rows.
    this.clearData();
    UnityEngine.Vector3 startPos = this.Viewer.StartPoint.position;
    int friendsNum = HxArray.getLength(((UnityScript.Lang.Array) (Boo.Lang.Runtime.RuntimeServices.Coerce(_data, typeof(UnityScript.Lang.Array)))));
    C_Friends_Item tempControl = null;
    M_Friends_Item tempModel = null;
    UnityEngine.GameObject newFriendItem = null;
    int i;
    // Each row is a new copy of the FriendsItem template, placed 0.9 above the row before it,
    // starting at StartPoint. For example, 4 entries give 3 rows at y, y+0.9 and y+1.8.
    for (i = 1; i < friendsNum; i++) {
      friendData = ((haxe.lang.DynamicObject) (Boo.Lang.Runtime.RuntimeServices.Coerce(HxArray.getChildByIndex(((UnityScript.Lang.Array) (Boo.Lang.Runtime.RuntimeServices.Coerce(_data, typeof(UnityScript.Lang.Array)))), i), typeof(haxe.lang.DynamicObject))));
      newFriendItem = ((UnityEngine.GameObject) (UnityEngine.Object.Instantiate(this.Viewer.FriendsItem)));
      newFriendItem.transform.position = startPos;
      newFriendItem.transform.parent = this.Viewer.FriendItemParent;
      tempControl = new C_Friends_Item();
      tempControl.Build(this.Msger, ((UnityEngine.GameObject) (newFriendItem)), this.transform);
      tempModel = tempControl.modeler.GetComponent<M_Friends_Item>();
      tempModel.SetFriendData(friendData);
      // MySlip is set after SetFriendData, and it must be set before the row's first click because
      // that row's on_release reads it.
      tempModel.MySlip = ((Slip) (((UnityEngine.GameObject) (this.Viewer.SlipObj)).GetComponent(typeof(Slip))));
      this.friendsControlList.push(((object) (tempControl)));
      startPos.y = (startPos.y + 0.9f);
    }
    Slip slip = ((Slip) (((UnityEngine.GameObject) (this.Viewer.SlipObj)).GetComponent(typeof(Slip))));
    // The scroll end edge is 0.9 times the total entry count, header included; for 4 entries that
    // is 3.6.
    slip.set_end_edge_pos_dis(new UnityEngine.Vector3(0, (0.9f * ((float) (friendsNum))), 0));
    NotificationCenter.DefaultCenter().PostNotification(((object) (this)), "mask_screen_set_all_shield_open", ((object) ("FriendList_Show_Area")));
  }
  void clearData() {
    C_Friends_Item tempControl = null;
    int i;
    for (i = 0; i < this.friendsControlList.length; i++) {
      tempControl = ((C_Friends_Item) (Boo.Lang.Runtime.RuntimeServices.Coerce(this.friendsControlList[i], typeof(C_Friends_Item)))
      );
      tempControl.Destroy();
    }
    this.friendsControlList = new UnityScript.Lang.Array();
  }
  /// <summary>
  /// Each click event shares the type, node and source fields. Only Close and Add post an event;
  /// the add-panel buttons only toggle the panel and the click layer.
  /// </summary>
  public virtual void on_release(Notification e) {
    haxe.lang.DynamicObject d = new haxe.lang.DynamicObject();
    Reflect.setField(((object) (d)), "EventType", ((object) ("click")));
    Reflect.setField(((object) (d)), "EventNode", ((object) ("Friend_Page")));
    Reflect.setField(((object) (d)), "EventFrom", ((object) ("UIFriend_Page")));
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.CloseBtn.transform.gameObject)) {
      Reflect.setField(((object) (d)), "EventThingsName", ((object) ("Hide")));
      Reflect.setField(((object) (d)), "EventParam", ((object) (null)));
      NotificationCenter.DefaultCenter().PostNotification(((object) (this)), "main_on_event", ((object) (d)));
      Und3WindowId.SetId(-1, 46);
    } else {
      if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.ShowAddFriendBtn.transform.gameObject)) {
        this.Viewer.AddFriend.SetActive(true);
        ClickLayer.NowClickLayer = 3;
      } else {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.AddFriendCloseBtn.transform.gameObject)) {
          this.Viewer.AddFriend.SetActive(false);
          ClickLayer.NowClickLayer = 2;
        } else {
          if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.AddFriendBtn.transform.gameObject)) {
            haxe.lang.DynamicObject addFriendParam = new haxe.lang.DynamicObject();
            // The invite name is whatever the add-friend text box holds at click time, sent with
            // no checks.
            Reflect.setField(((object) (addFriendParam)), "InviteName", ((object) (this.Viewer.HashMap["AddFriendText"].text.text)));
            Reflect.setField(((object) (d)), "EventThingsName", ((object) ("Add")));
            Reflect.setField(((object) (d)), "EventParam", ((object) (addFriendParam)));
            NotificationCenter.DefaultCenter().PostNotification(((object) (this)), "main_on_event", ((object) (d)));
          }
        }
      }
    }
  }
}
