/*
 * When a click or touch ends, replays the "Click_Effect_Show" animation and moves this object
 * under that screen point. The editor checks mouse button 0; other platforms check the first
 * touch's Ended phase.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ClickEffect : MonoBehaviour {
	
	public Camera main_camera;
	
	public void Update(){
		//编辑器下使用鼠标判断
		if(Application.platform == RuntimePlatform.WindowsEditor){
			
			if(Input.GetMouseButtonUp(0)){
				animation.Play("Click_Effect_Show");
				
				Vector3 _mousePos = main_camera.ScreenToWorldPoint(Input.mousePosition);
				// Keeps the object's own z so its depth stays unchanged.
				this.gameObject.transform.position = new Vector3(_mousePos.x , _mousePos.y , this.gameObject.transform.position.z);
			}
			
		}else{
			int _count = Input.touchCount;
			
			if(_count > 0){
				Touch touch = Input.GetTouch(0);
				
				if(touch.phase == TouchPhase.Ended){
					animation.Play("Click_Effect_Show");
					
					Vector3 _mousePos = main_camera.ScreenToWorldPoint(Input.mousePosition);
					this.gameObject.transform.position = new Vector3(_mousePos.x , _mousePos.y , this.gameObject.transform.position.z);
				}
			}
		}
	}
}
