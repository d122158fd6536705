/*
 * Handles event payloads sent to the main-task scene: it clears the 3D content, places character
 * dolls at given positions, or swaps the background picture. Init must run before events arrive,
 * because it resolves Content3D from the viewer, registers on_event_out as an observer and
 * announces CreatePerfabDone. Payloads travel from on_event_out to analyzeEvent, which dispatches
 * on EventThingsName to the private handlers. The init and add_people_to_scence handlers answer
 * with a main_on_event notification. Background changes run as a coroutine that either applies a
 * cached texture or asks ResourceBox to load a package.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using haxe.ds;
using haxe.lang;
using haxe.io;
using Enum = haxe.lang.Enum;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = System.Array;
using Exception = System.Exception;


using UnityEngine;
[System.Serializable]
public class M_MainTask : UnityEngine.MonoBehaviour {
	 /// <summary>
	 /// Start does nothing; all setup is in Init, which must be called from elsewhere.
	 /// </summary>
	 public virtual void Start () {
		return;
	}
	/// <summary>
	/// Supplies the named scene objects looked up by key ("Content3D", "BackGround") and the
	/// loading prefab, so it must be assigned before Init or any background change.
	/// </summary>
	public V_MainTask Viewer;
	
	/// <summary>
	/// Passed to the effect builders for newly added dolls; it is not assigned in this class.
	/// </summary>
	public NotificationCenter Msger;
	
	/// <summary>
	/// Parent transform that receives created dolls and is cleared by delete_all; it stays null
	/// until Init runs.
	/// </summary>
	public UnityEngine.Transform Content3D;
	
	 public virtual void Init () {
		// Throws if Viewer is unset or its HashMap has no "Content3D" entry.
		this.Content3D = this.Viewer.HashMap["Content3D"].GameObj.transform;
		// Both calls are started as coroutines, so registration and the announcement may finish on
		// a later frame rather than inside Init.
		this.StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynAddObserver(((object) (this))
			, "on_event_out"
			));
		this.StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(((object) (this))
			, "CreatePerfabDone"
			, null
			));
		return;
	}
	
	 public virtual void on_event_out (Notification e) {
		// The notification data must coerce to a DynamicObject.
		this.analyzeEvent(((haxe.lang.DynamicObject) (RuntimeServices.Coerce(e.data, typeof(haxe.lang.DynamicObject)))));
		return;
	}
	
	 /// <summary>
	 /// Acts only when EventNode is "MainTaskScence" and EventFrom is "HxDuplicate". The nested
	 /// checks test EventThingsName against init, add_people_to_scence, add_scence, Hide and
	 /// LineupHeroInfo in that order, and any other name does nothing.
	 /// </summary>
	 public virtual void analyzeEvent (haxe.lang.DynamicObject V) {
		haxe.lang.DynamicObject EventParam = null;
		string EventFrom = ((string) (null));
		string EventNode = ((string) (null));
		EventNode = ((string) (RuntimeServices.Coerce(Reflect.field(V, "EventNode"), typeof(string))));
		if ((EventNode == "MainTaskScence")) {
			EventFrom = ((string) (RuntimeServices.Coerce(Reflect.field(V, "EventFrom"), typeof(string))));
			if ((EventFrom == "HxDuplicate")) {
				object __temp1 = Reflect.field(V, "EventThingsName");
				if ((RuntimeServices.EqualityOperator(__temp1, "init") == false)) {
					if ((RuntimeServices.EqualityOperator(__temp1, "add_people_to_scence") == false)) {
						if ((RuntimeServices.EqualityOperator(__temp1, "add_scence") == false)) {
							if ((RuntimeServices.EqualityOperator(__temp1, "Hide") == false)) {
								// LineupHeroInfo forwards EventParam unchanged as a
								// main_task_scene_get_heros_headmap notification.
								if ((RuntimeServices.EqualityOperator(__temp1, "LineupHeroInfo") == true)) {
									this.StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(((object) (this))
										, "main_task_scene_get_heros_headmap"
										, Reflect.field(V, "EventParam")
										));
									}
								} else {
									// Hide removes the dolls first, then posts a synchronous
									// request to destroy the "C_MainTask" control.
									this.delete_all_people_in_scene();
									NotificationCenter.DefaultCenter().PostNotification(((object) (this))
										, "On_Destory_Control"
										, "C_MainTask"
										);
									}
							} else {
								EventParam = ((haxe.lang.DynamicObject) (RuntimeServices.Coerce(Reflect.field(V, "EventParam"), typeof(haxe.lang.DynamicObject))));
								this.add_scence(EventParam);
								}
						} else {
							EventParam = ((haxe.lang.DynamicObject) (RuntimeServices.Coerce(Reflect.field(V, "EventParam"), typeof(haxe.lang.DynamicObject))));
							this.add_people_to_scence(EventParam);
							}
					} else {
						// The init_finish reply is posted synchronously, so its listeners run
						// before analyzeEvent returns. It is tagged UIDuplicate, and analyzeEvent
						// ignores payloads with that tag.
						this.init_scence();
						haxe.lang.DynamicObject init = new haxe.lang.DynamicObject();
						Reflect.setField(init, "EventNode", "MainTaskScence");
						Reflect.setField(init, "EventType", "click");
						Reflect.setField(init, "EventFrom", "UIDuplicate");
						Reflect.setField(init, "EventThingsName", "init_finish");
						Reflect.setField(init, "EventParam", null);
						NotificationCenter.DefaultCenter().PostNotification(((object) (this))
							, "main_on_event"
							, init
							);
						}
				}
			}
		return;
	}
	
	 private void init_scence () {
		this.delete_all_people_in_scene();
		return;
	}
	
	 private void delete_all_people_in_scene () {
		// Everything under Content3D is passed to delete_all, so this depends on Init having set
		// Content3D.
		DalnolixGoal.delete_all(this.Content3D);
		return;
	}
	
	 private void add_people_to_scence (haxe.lang.DynamicObject V) {
		string Name = null;
		string AniName = null;
		double LocationX = 0;
		double LocationY = 0;
		double LocationZ = 0;
		double Rotation = 0;
		string PointId = null;
		bool IsNewly = false;
		// Every field is read from the payload by name, and numeric ones are unboxed as double
		// before being narrowed to float further down.
		Name = ((string) (RuntimeServices.Coerce(Reflect.field(V, "Name"), typeof(string))));
		AniName = ((string) (RuntimeServices.Coerce(Reflect.field(V, "AniName"), typeof(string))));
		LocationX = RuntimeServices.UnboxDouble(Reflect.field(V, "LocationX"));
		LocationY = RuntimeServices.UnboxDouble(Reflect.field(V, "LocationY"));
		LocationZ = RuntimeServices.UnboxDouble(Reflect.field(V, "LocationZ"));
		Rotation = RuntimeServices.UnboxDouble(Reflect.field(V, "Rotation"));
		PointId = ((string) (RuntimeServices.Coerce(Reflect.field(V, "PointId"), typeof(string))));
		IsNewly = RuntimeServices.UnboxBoolean(Reflect.field(V, "IsNewly"));
		C_PeopleDoll CreaterDoll = null;
		CreaterDoll = new C_PeopleDoll();
		// The doll is built with no notification center, placed under Content3D, and given this
		// component's transform.
		CreaterDoll.Build(((NotificationCenter) (null)), AniName, this.Content3D, ((UnityEngine.Component) (this)).transform);
		M_PeopleDoll People = null;
		People = CreaterDoll.Modeler;
		People.Init();
		People.SetPeopleLocationAndRoate(((float) (LocationX)), ((float) (LocationY)), ((float) (LocationZ)), ((float) (Rotation)));
		People.HideBloodBar();
		People.SetName(Name);
		People.SetVBMsgDynamic(PointId);
		People.Play("idle");
		// Fixed offset and scale that apply to every doll placed by this handler.
		People.SetNameLocalPositionY(-0.8761082f);
		People.Viewer.Model3D.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		// Only newly added dolls get a ring effect on the model and an arrow in the 2D panel at
		// the name label's position.
		if ((IsNewly == true)) {
			C_EffectV EffectVEre = null;
			EffectVEre = new C_EffectV();
			UnityEngine.Vector3 Local = new UnityEngine.Vector3(((float) (0)), ((float) (0)), ((float) (0)));
			UnityEngine.Vector3 Rotate = new UnityEngine.Vector3(0.3815799f, 332.9656f, 180.2042f);
			EffectVEre.Build(this.Msger, "fx_redringEffect", People.Viewer.Model3D, Local, Rotate, ((bool) (true)));
			C_Effect2D Effect2DEre = null;
			Effect2DEre = new C_Effect2D();
			// The Vector3 is built with two arguments, so z is 0, and the conversion keeps only x
			// and y.
			UnityEngine.Vector2 Local2 = ((UnityEngine.Vector2) (new Vector3(((UnityEngine.Component) (People.Viewer.NameTxt)).gameObject.transform.localPosition.x, ((UnityEngine.Component) (People.Viewer.NameTxt)).gameObject.transform.localPosition.y)));
			Effect2DEre.Build(this.Msger, "SceneHeroArrow", Local2, People.Viewer.Panel2D);
			}
		haxe.lang.DynamicObject ReturnBox = new haxe.lang.DynamicObject();
		Reflect.setField(ReturnBox, "EventNode", "MainTaskScence");
		Reflect.setField(ReturnBox, "EventType", "click");
		Reflect.setField(ReturnBox, "EventFrom", "UIDuplicate");
		Reflect.setField(ReturnBox, "EventThingsName", "add_finish");
		Reflect.setField(ReturnBox, "EventParam", null);
		// Unlike init_finish, add_finish is posted through a coroutine, so it may arrive after
		// this method returns.
		this.StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(((object) (this))
			, "main_on_event"
			, ReturnBox
			));
		return;
	}
	
	 /// <summary>
	 /// ScenceType selects placement and sprite rectangle, and values other than 1 to 4 change
	 /// nothing. Types 1 and 3 are unrotated with scale 8.875 by 5.921875. Types 2 and 4 rotate 270
	 /// degrees about z, swap the scale axes and use a 768 by 1136 rectangle. For example, type 2
	 /// takes the rectangle at x 1138, y 0, width 768, height 1136.
	 /// </summary>
	 private void add_scence (haxe.lang.DynamicObject V) {
		int ScenceType = 0;
		string ScencePicture = ((string) (null));
		ScenceType = RuntimeServices.UnboxInt32(Reflect.field(V, "ScenceType"));
		ScencePicture = ((string) (RuntimeServices.Coerce(Reflect.field(V, "ScencePicture"), typeof(string))));
		if ((ScenceType == 1)) {
			this.StartCoroutine_Auto(this.set_scence_picture(ScencePicture, new UnityEngine.Vector3(-0.6906679f, -0.5250001f, ((float) (-60))), new UnityEngine.Vector3(((float) (0)), ((float) (0)), ((float) (0))), new UnityEngine.Vector3(8.875f, 5.921875f, ((float) (1))), 0, 0, 1136, 768));
			}
		else {
			if ((ScenceType == 2)) {
				this.StartCoroutine_Auto(this.set_scence_picture(ScencePicture, new UnityEngine.Vector3(-0.6901417f, 5.5f, ((float) (-60))), new UnityEngine.Vector3(((float) (0)), ((float) (0)), ((float) (270))), new UnityEngine.Vector3(5.921875f, 8.875f, ((float) (1))), 1138, 0, 768, 1136));
				}
			else {
				if ((ScenceType == 3)) {
					this.StartCoroutine_Auto(this.set_scence_picture(ScencePicture, new UnityEngine.Vector3(-0.6906679f, -0.5250001f, ((float) (-60))), new UnityEngine.Vector3(((float) (0)), ((float) (0)), ((float) (0))), new UnityEngine.Vector3(8.875f, 5.921875f, ((float) (1))), 770, 1138, 1136, 768));
					}
				else {
					if ((ScenceType == 4)) {
						this.StartCoroutine_Auto(this.set_scence_picture(ScencePicture, new UnityEngine.Vector3(-0.6901417f, 5.5f, ((float) (-60))), new UnityEngine.Vector3(((float) (0)), ((float) (0)), ((float) (270))), new UnityEngine.Vector3(5.921875f, 8.875f, ((float) (1))), 0, 770, 768, 1136));
						}
					}
				}
			}
		return;
	}
	
	 /// <summary>
	 /// The transform and sprite rectangle are set and the mesh rebuilt before the texture is
	 /// looked at, so geometry updates even while the texture still has to load.
	 /// </summary>
	 private System.Collections.IEnumerator set_scence_picture (string ScencePicture, UnityEngine.Vector3 ScenceLocation, UnityEngine.Vector3 ScenceRotation, UnityEngine.Vector3 ScenceScale, int SpriteX, int SpriteY, int SpriteWidth, int SpriteHeight) {
		UnityEngine.GameObject GOCtrl = default(UnityEngine.GameObject);
		The_2D_Tile_Sprite_MeshUV Ctrl2D = default(The_2D_Tile_Sprite_MeshUV);
		UnityEngine.Texture2D Texture2D = default(UnityEngine.Texture2D);
		GOCtrl = ((UnityEngine.GameObject) (this.Viewer.HashMap["BackGround"].GameObj));
		Ctrl2D = ((The_2D_Tile_Sprite_MeshUV) (GOCtrl.GetComponent("The_2D_Tile_Sprite_MeshUV")));
		Texture2D = Goals.get_scence_texture_by_aniname(ScencePicture);
		GOCtrl.transform.localPosition = ScenceLocation;
		GOCtrl.transform.localEulerAngles = ScenceRotation;
		GOCtrl.transform.localScale = ScenceScale;
		Ctrl2D.SpriteX = SpriteX;
		Ctrl2D.SpriteY = SpriteY;
		Ctrl2D.SpriteWidth = SpriteWidth;
		Ctrl2D.SpriteHeight = SpriteHeight;
		Ctrl2D.create_mesh();
		// When no texture comes back, a package name different from the current one switches
		// ResourceBox to it and reinitialises it. The coroutine then waits 0.2 s in the main scene
		// or 1 s elsewhere, and shows the loading prefab if the download is still unfinished.
		if ((Texture2D == null)) {
			if ((ResourceBox.@ref().PackageName != ScencePicture)) {
				ResourceBox.@ref().PackageName = ScencePicture;
				ResourceBox.@ref().init();
				if (Game_Scence_Info.is_in_main_scence()) {
					yield return new UnityEngine.WaitForSeconds(0.2f);
					}
				else {
					yield return new UnityEngine.WaitForSeconds(1f);
					}
				if ((ResourceBox.@ref().www.progress != 1)) {
					UnityEngine.Object.Instantiate(this.Viewer.SourceLoadingScence);
					}
				}
			// The request happens whether or not the package was switched, and hands over Ctrl2D
			// and this component.
			ResourceBox.@ref().request(ScencePicture, Ctrl2D, this);
			}
		else {
			// The texture is applied right away, and the UVs are recomputed after create_mesh has
			// rebuilt the mesh.
			GOCtrl.renderer.material.mainTexture = Texture2D;
			Ctrl2D.set_mesh_uv();
			}
	}
}
