/*
 * Builds a grid of ore icons under this object when it receives on_HxMining_Init with
 * EventThingsName OreListInit, and ignores Init. setOre_IconList walks the array in EventParam and
 * passes each entry's level, its state and its index to setOre_Icon. setOre_Icon clones the
 * OreItem prefab, switches the icon's sprite region and scale for levels 2 and 3, and places the
 * icon by index.
 */
using System;

using UnityEngine;





/*===========================

* Attach point: NULL

* Function: 矿石-脚本

* Time: 2014-5-4 10:44:51

* Version: 1.0

* Description: new

===========================*/

[Serializable]
public class Mining_init : MonoBehaviour {
	
	/*===========================
	* attribute
	===========================*/
	public Transform OreItem;
	
	
	/*------------------- Awake -------------------*/
	/*!
	 *  \brief First call, at preload .
	 *  
	 *  Can add init call and some hide work.
	 *  Invoke at before Start(). When created a prefab
	*/
	public virtual void Awake () {//when object is created
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxMining_Init");
	}
	
	/*------------------- on_HxMining_Init -------------------*/
	/*!
	 *  \brief  接收通知 生成矿石列表
	 *  
	 *  
	*/
	public virtual void on_HxMining_Init(Notification e){
		object eventData = Reflect.field(e.data,"EventThingsName");
		
		if (object.Equals(eventData, "Init")){
			return;
		} else if (object.Equals(eventData, "OreListInit")){
			// EventParam must be an array whose entries are objects with an int level and a string
			// state.
			setOre_IconList(Reflect.field(e.data,"EventParam"));
		}
	}
	
	/*------------------- setOre_IconList -------------------*/
	/*!
	 *  \brief  生成矿石列表
	 *  
	 *  
	*/
	public virtual void setOre_IconList(object orelist){
		// An empty array creates nothing.
		int icon_count = HxArray.getLength((Array)orelist);
		
		haxe.lang.DynamicObject temp_j = null;
		
		for (int i = 0; i < icon_count; i++){
			temp_j = (haxe.lang.DynamicObject)HxArray.getChildByIndex((Array)orelist,i);
			
			// level is unboxed as a 32-bit int and state is cast to string. The loop index becomes
			// the grid slot.
			setOre_Icon(Boo.Lang.Runtime.RuntimeServices.UnboxInt32((Reflect.field(temp_j,"level"))),(string)(Reflect.field(temp_j,"state")),i);
		}
	}
	
	/*------------------- setOre_Icon -------------------*/
	/*!
	 *  \brief  生成矿石
	 *  
	 *  
	*/
	public virtual void setOre_Icon(int level,string state,int index){
		
		Transform ore_item = null;
		//矿石帧动画
		Transform ore_icon = null;
		
		The_2D_Tile_Sprite_MeshUV the_icon_sprite = null;
		
		
		// Each call adds a new clone under this transform. Nothing here removes clones from an
		// earlier list, so a second OreListInit adds another set.
		ore_item = (Transform)UnityEngine.Object.Instantiate(OreItem);
		ore_item.parent = this.transform;
		
		ore_icon = ore_item.FindChild("ore_icon");
		
		// Only levels 2 and 3 change the sprite. Any other level keeps whatever region and scale
		// the prefab's ore_icon already has.
		if (level == 2){//level 2矿石
			the_icon_sprite = (The_2D_Tile_Sprite_MeshUV)(ore_icon.GetComponent("The_2D_Tile_Sprite_MeshUV"));
			
			the_icon_sprite.SpriteX = 145;
			the_icon_sprite.SpriteY = 743;
			
			float temp_scale_x_1 = 0.5546875f;
				
				Vector3 temp_local_scale_1 = ore_icon.localScale;
				
				temp_local_scale_1.x = (float)temp_scale_x_1;
				ore_icon.localScale = temp_local_scale_1;
			
			float temp_scale_y_1 = 0.5859375f;
				
				Vector3 temp_local_scale_2 = ore_icon.localScale;
				
				temp_local_scale_2.y = (float)temp_scale_y_1;
				ore_icon.localScale = temp_local_scale_2;
			
			the_icon_sprite.SpriteWidth = 71;
			the_icon_sprite.SpriteHeight = 75;
			
			the_icon_sprite.set_mesh_uv();
			
			
		} else if (level == 3){//level 3矿石
			the_icon_sprite = (The_2D_Tile_Sprite_MeshUV)(ore_icon.GetComponent("The_2D_Tile_Sprite_MeshUV"));
			
			the_icon_sprite.SpriteX = 218;
			the_icon_sprite.SpriteY = 743;
			
			float temp_scale_x_1 = 0.515625f;
				
				Vector3 temp_local_scale_1 = ore_icon.localScale;
				
				temp_local_scale_1.x = (float)temp_scale_x_1;
				ore_icon.localScale = temp_local_scale_1;
			
			float temp_scale_y_1 = 0.5859375f;
				
				Vector3 temp_local_scale_2 = ore_icon.localScale;
				
				temp_local_scale_2.y = (float)temp_scale_y_1;
				ore_icon.localScale = temp_local_scale_2;
			
			the_icon_sprite.SpriteWidth = 66;
			the_icon_sprite.SpriteHeight = 75;
			
			the_icon_sprite.set_mesh_uv();
			
			
		}
		
		
		//排列
		float temp_x = (float)(index % 7 * 0.9f + 1.17f);
		
		// Seven icons per row, 0.9 apart in x starting at 1.17, and 0.6 apart in y starting at
		// 1.13. Example: index 9 gives column 9 % 7 = 2, so x = 2*0.9+1.17 = 2.97, and row 9 / 7 =
		// 1 by integer division, so y = 0.6+1.13 = 1.73. The position goes on ore_icon, not on the
		// clone root.
		Vector3 temp_vector_x = ore_icon.transform.localPosition;
		temp_vector_x.x = (float)temp_x;
		ore_icon.transform.localPosition = temp_vector_x;
		
		float temp_y = (float)(index / 7 * 0.6f + 1.13f);
		
		Vector3 temp_vector_1 = ore_icon.transform.localPosition;
		temp_vector_1.y = (float)temp_y;
		ore_icon.transform.localPosition = temp_vector_1;
		
		// Every icon gets the same z of 0.01.
		float temp_z = (float)0.01;
		Vector3 temp_vector_2 = ore_icon.transform.localPosition;
		temp_vector_2.z = (float)temp_z;
		ore_icon.transform.localPosition = temp_vector_2;
		
	}
	
	

	/*------------------- HXMain -------------------*/
	/*!
	 *  \brief HXMain.
	 *  
	 *  
	*/
	public virtual void Main(){}

}
