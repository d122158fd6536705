/*
 * Drives a point-gift panel of up to three gift slots through one notification, on_HxPointGift. An
 * "Init" event saves the current click layer and resets the slot count. It then fills one slot per
 * item, setting the sprite coordinates from Point X/Y and the label from Name. Slots are spread
 * across fixed x positions according to the item count, and the world position of a scene object
 * chosen by Type is stored for each slot. A later "Show" event sets the click layer, plays the
 * show animation and, once it ends, drops the filled slots to a fixed local y. Show depends on
 * array_length from the last Init, so Init must come first; any other event name does nothing.
 */
#pragma warning disable 1591
using Boo.Lang.Runtime;
using UnityEngine;
using haxe.lang;
using System.Collections;
using System;

[Serializable]
public class Game_Ponit_Git_Accept : MonoBehaviour {
	public Transform Game_Point_Gift_child;
	public Transform[] Game_Point_Gift_Pro;
	/// <summary>
	/// Three slot x positions: left, middle and right.
	/// </summary>
	private float[] arry_pos;
	public int array_length;
	public int old_layer;
	public Vector3[] Game_Point_Gift_v;
		
	public virtual void Awake (){
		arry_pos=new float[3];
		arry_pos[0]=-0.2599325f;
		arry_pos[1]=0.4866078f;
		arry_pos[2]=1.223378f;
		// Fixed at three entries, the same as arry_pos, so Init supports at most three items.
		Game_Point_Gift_v=new Vector3[3];
		//原点向下偏移0.49455
		NotificationCenter.DefaultCenter().AddObserver (this, "on_HxPointGift");
	}
	
	private IEnumerator on_HxPointGift ( Notification e  ){
		switch (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init")) {
		case true:
			// Stores the click layer in effect before Show changes it.
			old_layer=ClickLayer.NowClickLayer;
			array_length=0;
			on_HxPointGift_init(Reflect.field(e.data, "EventParam"));
			break;
		case false:
			switch (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Show")) {
			case true:
				// The layer is set before the animation starts, so it already applies while the
				// panel animates in.
				ClickLayer.NowClickLayer=5;
				Game_Point_Gift_child.animation.Play("function_show");
				// Waits the full clip length, so the slots are repositioned only after the show
				// animation ends.
				yield return new WaitForSeconds(Game_Point_Gift_child.animation["function_show"].clip.length);
				// Only the slots filled by the last Init are moved; unused slots keep their
				// position.
				for(int i = 0; i < array_length; i++){
					Vector3 proPos = Game_Point_Gift_Pro[i].localPosition;
					// This is the downward offset from the origin noted in Awake.
					proPos.y = -0.49455f;
					Game_Point_Gift_Pro[i].localPosition = proPos;
				}
				break;
			case false:
				
				break;
			}
			break;
		}
	}
	
	private void on_HxPointGift_init ( object t_v  ){
        Array arr = (Array)RuntimeServices.Coerce(t_v, typeof(Array));
		//1.初始化时先加载进度条对应的积分点的位置排列  2.把积分点的体力、领域、英雄的位置获取到
		array_length=HxArray.getLength(arr);
	    for(int i = 0; i < array_length; i++){
			DynamicObject item = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex(arr, i), typeof(DynamicObject));
			DynamicObject Point = (DynamicObject)RuntimeServices.Coerce(Reflect.field(item, "Point"), typeof(DynamicObject));//获取积分点的xy
			// The button sprite's X/Y take the item's Point values, and set_mesh_uv then applies
			// those coordinates to the mesh.
			The_2D_Tile_Sprite_MeshUV btn=(The_2D_Tile_Sprite_MeshUV)Game_Point_Gift_Pro[i].FindChild("Bag_frame_right_frame_button").GetComponent("The_2D_Tile_Sprite_MeshUV");
			btn.SpriteX=RuntimeServices.UnboxSingle(Reflect.field(Point, "X"));
			btn.SpriteY=RuntimeServices.UnboxSingle(Reflect.field(Point, "Y"));
			btn.set_mesh_uv();
			
			// Only x changes; y and z are kept. With 1 item, slot 0 goes to the middle
			// (0.4866078). With 2 items, slot 0 goes left (-0.2599325) and slot 1 right
			// (1.223378). With 3 items, the slots fill left, middle and right. Any other count
			// leaves the positions unchanged.
			switch (array_length) {
			case 1: 
				if(i == 0){
					Game_Point_Gift_Pro[i].localPosition = new Vector3(arry_pos[1], Game_Point_Gift_Pro[i].localPosition.y, Game_Point_Gift_Pro[i].localPosition.z);
				}
				break;
			case 2: 
				if(i == 0){
					Game_Point_Gift_Pro[i].localPosition = new Vector3(arry_pos[0], Game_Point_Gift_Pro[i].localPosition.y, Game_Point_Gift_Pro[i].localPosition.z);
				}
				else if (i == 1){
					Game_Point_Gift_Pro[i].localPosition = new Vector3(arry_pos[2], Game_Point_Gift_Pro[i].localPosition.y, Game_Point_Gift_Pro[i].localPosition.z);
				}
				break;
			case 3: 
				if(i == 0){
					Game_Point_Gift_Pro[i].localPosition = new Vector3(arry_pos[0], Game_Point_Gift_Pro[i].localPosition.y, Game_Point_Gift_Pro[i].localPosition.z);
				}
				else if (i == 1){
					Game_Point_Gift_Pro[i].localPosition = new Vector3(arry_pos[1], Game_Point_Gift_Pro[i].localPosition.y, Game_Point_Gift_Pro[i].localPosition.z);
				}
				else if (i == 2){
					Game_Point_Gift_Pro[i].localPosition = new Vector3(arry_pos[2], Game_Point_Gift_Pro[i].localPosition.y, Game_Point_Gift_Pro[i].localPosition.z);
				}
				break;
			default:break;
			}
				
			ColorTextMain text = (ColorTextMain)Game_Point_Gift_Pro[i].FindChild("Game_Point_Gift_text").GetComponent("ColorTextMain");
			text.TextChangeDynamic=true;
			text.change_text((string)RuntimeServices.Coerce(Reflect.field(item, "Name"), typeof(string)));
			
			// Type chooses the scene object whose world position is stored for this slot: 1, 2 or
			// 3 each map to one named object.
			int a = RuntimeServices.UnboxInt32(Reflect.field(item, "Type"));
			GameObject tar = null;
			switch (a) {
			case 1: 
				tar=GameObject.Find("HeroMoneyBmp");
				break;
			case 2: 
				tar=GameObject.Find("Game_menu_v_Bag");//背包
				break;
			case 3: 
				tar=GameObject.Find("Game_menu_v_GemPanel");//字魂
				break;
			default:break;
			}
			// Copies the target's world position component by component into this slot's entry in
			// Game_Point_Gift_v.
			Vector3 pos = Game_Point_Gift_v[i];
			pos.x = tar.transform.position.x;
			pos.y = tar.transform.position.y;
			pos.z = tar.transform.position.z;
			Game_Point_Gift_v[i] = pos;
		  }
	}
	
	public virtual void on_HxPointGiftlibao ( Notification e  ){
	}
	
	public virtual void  Main (){
	}
}
#pragma warning restore 1591
