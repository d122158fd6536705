/*
 * Plays a reward effect when "PlayTaskRewardAnimation" is posted. A ReceivePic copy is parented to
 * this object, which is tweened to a fixed point, then to the bag icon, then off screen. Finally
 * the effect and Parent_T's object are destroyed. flash_play drives the steps; it first runs after
 * 0.1 s, repeats every 0.5 s and picks each step by flash_count.
 */
using UnityEngine;

[System.Serializable]
public class TaskRewardEffect_Animation_Play : MonoBehaviour {
	public GameObject ReceivePic;
	public Transform Parent_T;
	private Vector3 gatherIcoPos=new Vector3(1.283886f,4.267032f,2.0f);
	
	private TweenPositionObject position;
	
	private UnityTween unityTween;
	private GameObject ReceiveEffectTrans;
	private int flash_count=0;
	
	
	public virtual void Awake(){
		if(GameObject.Find("Game_menu_v_Bag"))
			gatherIcoPos=GameObject.Find("Game_menu_v_Bag").transform.position;
		NotificationCenter.DefaultCenter().AddObserver(this, "PlayTaskRewardAnimation");
	}
	
	public virtual void PlayTaskRewardAnimation ( Notification e){
		CreateReceiveEffect();
		flash_count=0;
		InvokeRepeating("flash_play",0.1f,0.5f);
	}
	
	public virtual void flash_play ()
	{
		switch (flash_count){
		case 0:playRewardEffect();break;
		// Calls 3 and 5 reuse the tween and UnityTween that call 0 set up, so call 0 must run
		// first. Call 3 comes at 1.6 s and call 5 at 2.6 s.
		case 3:
			position.tweenValue = gatherIcoPos;
			position.totalTime = 1.0f;
			unityTween.TweenPosition(position);   
			break;
		case 5:
			position.tweenValue=new Vector3(-1000,-1000,20);
			position.totalTime = 0.5f;
			unityTween.TweenPosition(position);   
			break;
		}
		flash_count++;
		// The seventh call, at 3.1 s, moves this object off screen, destroys the effect and
		// Parent_T's object, and stops the repeat.
		if(flash_count>=7){
			this.transform.position=new Vector3(-1000,-1000,20);
			if(ReceiveEffectTrans)
				Destroy(ReceiveEffectTrans.gameObject);
			Destroy(Parent_T.gameObject);
			CancelInvoke("flash_play");
		}
	}
	
	public virtual void  playRewardEffect ()
	{
		position = new TweenPositionObject();
		position.tweenValue = new Vector3(3.960937f,1.941122f,20);
       position.totalTime = 1.0f;
        unityTween =(UnityTween) this.gameObject.GetComponent("UnityTween");
		unityTween.TweenPosition(position);
	}
	
	public virtual void  CreateReceiveEffect (){
		ReceiveEffectTrans=(GameObject)Object.Instantiate(ReceivePic,new Vector3(4.011435f,1.992682f,0), Quaternion.identity);
		ReceiveEffectTrans.transform.parent=this.transform;
	}
	
	public virtual void Main (){}
	
	
}
