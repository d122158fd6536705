using System;

using UnityEngine;

using System.Collections;




/*===========================

* Attach point: NULL

* Function: 大转盘显示隐藏-脚本

* Time: 2014-4-27 11:24:55

* Version: 1.0

* Description: new

===========================*/
[Serializable]
public class Maze_Show_Hide : MonoBehaviour {
	
	/*------------------- Awake -------------------*/
	/*!
	 *  \brief First call, at preload .
	 *  
	 *  Can add init call and some hide work.
	 *  Invoke at before Start(). When created a prefab
	*/
	public virtual void Awake () {//when object is created
		NotificationCenter.DefaultCenter().AddObserver(this,"On_HxMazeShowClose");
	}

	/*------------------- On_HxMazeShowClose -------------------*/
	public virtual IEnumerator On_HxMazeShowClose(Notification e){
		object eventData = Reflect.field(e.data,"EventThingsName");
		
		// Any EventThingsName other than "Show" or "Hide" is ignored.
		if (object.Equals(eventData, "Show")){

			ClickLayer.NowClickLayer = 1;
			
			animation.Play("Windows_Show");
		} else if (object.Equals(eventData, "Hide")){
			ClickLayer.NowClickLayer = 0;
			
			animation.Play("Windows_Hide");
			
			// Waits for the hide clip to end before destroying the parent, so the whole pop-up,
			// this object included, stays visible for the animation; nothing may touch this
			// component after DestroyImmediate.
			yield return new WaitForSeconds(animation["Windows_Hide"].clip.length);
			 GameObject.DestroyImmediate(this.transform.parent.gameObject);
		}
	}
	
	/*------------------- HXMain -------------------*/
	/*!
	 *  \brief HXMain.
	 *  
	 *  
	*/
	public virtual void Main(){}

}
