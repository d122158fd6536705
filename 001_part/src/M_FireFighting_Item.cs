/*
 * Binds one fire-fighting ranking row's view to a record of dynamic fields and turns a click on
 * that row into a request to show its model. Init must run first. It subscribes both handlers,
 * saves the record and player id, and fills the icon, texts, camp and background groups in a fixed
 * order in which later steps override earlier ones. on_release sends the saved record as
 * "CreateModel" on the shared Msger. on_FireFighting_SelectBox shows the selection frame only on
 * the row whose PlayerId matches the posted data, so a broadcast selects at most that row.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class M_FireFighting_Item : MonoBehaviour {
  public V_FireFighting_Item Viewer;
  public NotificationCenter Msger;
  string playerId;
  string modelName;
  /// <summary>
  /// Record passed to Init, kept as it is so on_release can forward it whole as the "Info" field.
  /// </summary>
  haxe.lang.DynamicObject info;
  TinyUI UI = TinyUI.Instance();
  Slip slip;
  /// <summary>
  /// Set only when ShowColor is "Yellow"; on_release then ignores clicks on this row.
  /// </summary>
  bool isRole = false;
  /// <summary>
  /// The record is read by field name. "Rank" is turned into a string and parsed with int.Parse, so
  /// a missing or non-numeric rank throws before any view is set up.
  /// </summary>
  public virtual void Init(haxe.lang.DynamicObject data, Slip _slip) {
    this.Viewer.ItemBtn.AddObserver(((object) (this)), "on_release");
    this.Msger.AddObserver(((object) (this)), "on_FireFighting_SelectBox");
    this.info = data;
    object map = Reflect.field(((object) (data)), "Map");
    object level = Reflect.field(((object) (data)), "Level");
    this.playerId = ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(((object) (data)), "PlayerId"), typeof(string))));
    int camp = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(((object) (data)), "Camp"));
    object wing = Reflect.field(((object) (data)), "Wing");
    int rank = int.Parse(((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(((object) (data)), "Rank"), typeof(string)))));
    string fightForce = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, Reflect.field(((object) (data)), "FightForce"));
    object copper = Reflect.field(((object) (data)), "Copper");
    this.modelName = ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(((object) (data)), "Model"), typeof(string))));
    object gang = Reflect.field(((object) (data)), "Gang");
    object showColor = Reflect.field(((object) (data)), "ShowColor");
    this.UI.SetObjMesh(((UnityEngine.GameObject) (this.Viewer.Icon)), ((haxe.lang.DynamicObject) (Boo.Lang.Runtime.RuntimeServices.Coerce(map, typeof(haxe.lang.DynamicObject)))));
    this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.Belly)), copper);
    this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.Lv)), Boo.Lang.Runtime.RuntimeServices.op_Addition("Lv: ", level));
    this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.RankNum)), rank);
    // Ranks below 4 get the crown and the top-three background; for example rank 3 gets them and
    // rank 4 gets NotTop3Bg. MeBg is hidden either way and is shown only by the Yellow branch
    // below.
    if ((rank < 4)) {
      this.Viewer.CrownIcon.renderer.enabled = true;
      this.Viewer.NotTop3Bg.SetActive(false);
      this.Viewer.MeBg.SetActive(false);
      this.Viewer.Top3Bg.SetActive(true);
    } else {
      this.Viewer.CrownIcon.renderer.enabled = false;
      this.Viewer.Top3Bg.SetActive(false);
      this.Viewer.MeBg.SetActive(false);
      this.Viewer.NotTop3Bg.SetActive(true);
    }
    // Camp 0 hides the camp group and shows the gang name uncoloured. Camps 1 and 2 each hide one
    // of the two camp icons and colour the name. Any other camp value leaves the camp group and
    // Name as they were.
    switch (camp) {
      case 0:
        this.Viewer.CampGroup.SetActive(false);
        this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.Name)), gang);
        break;
      case 1:
        this.Viewer.CampGroup.SetActive(true);
        this.Viewer.CampIconP.renderer.enabled = false;
        this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.CampText)), "海军");
        this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.Name)), this.UI.GetColorText("Blue", ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(gang, typeof(string)))))
        );
        break;
      case 2:
        this.Viewer.CampGroup.SetActive(true);
        this.Viewer.CampIconN.renderer.enabled = false;
        this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.CampText)), "海贼");
        this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.Name)), this.UI.GetColorText("Green", ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(gang, typeof(string)))))
        );
        break;
    }
    // This runs after the rank and camp steps, so the player's own row takes MeBg over either rank
    // background and a yellow name over the camp colour. A ShowColor outside the three values
    // handled here leaves Force without text.
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(showColor, "Yellow")) {
      this.isRole = true;
      this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.Force)), this.UI.GetColorText("White", fightForce)
      );
      this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.Name)), this.UI.GetColorText("Yellow", ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(gang, typeof(string)))))
      );
      this.Viewer.NotTop3Bg.SetActive(false);
      this.Viewer.Top3Bg.SetActive(false);
      this.Viewer.MeBg.SetActive(true);
    } else {
      if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(showColor, "White")) {
        this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.Force)), this.UI.GetColorText("White", fightForce)
        );
      } else {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(showColor, "Red")) {
          this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.Force)), this.UI.GetColorText("Red", fightForce)
          );
        }
      }
    }
    // The slip is stored here and read by on_release, so a click before Init would fail on a null
    // slip.
    this.slip = _slip;
    // NameBg gets the gang name coloured "000000", and rebuild_text is then called on it.
    this.UI.SetObjText(((UnityEngine.GameObject) (this.Viewer.NameBg.gameObject)), this.UI.GetColorText("000000", ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(gang, typeof(string)))))
    );
    this.Viewer.NameBg.rebuild_text();
  }
  public virtual void on_release(Notification e) {
    if (this.isRole) {
      return;
    }
    // Every item may observe the same button name, so a click counts only when the posted data is
    // this row's own button object. Clicks are also dropped while the list is still sliding.
    if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.ItemBtn.gameObject)) {
      return;
    }
    if (this.slip.IsSliping) {
      return;
    }
    haxe.lang.DynamicObject d = new haxe.lang.DynamicObject();
    Reflect.setField(((object) (d)), "Info", ((object) (this.info)));
    this.Msger.PostNotification(((object) (this)), "CreateModel", ((object) (d)));
  }
  public virtual void on_FireFighting_SelectBox(Notification e) {
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.playerId)) {
      this.Viewer.SelectBox.SetActive(true);
    } else {
      this.Viewer.SelectBox.SetActive(false);
    }
  }
}
