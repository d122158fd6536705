using System;
using UnityEngine;
using Boo.Lang.Runtime;

/*===========================

* Attach point: NULL

* Function: 大转盘-数据初始化-脚本

* Description: new

===========================*/
/// <summary>
/// The maze's state from the logic (on_HxMazeInfo, EventParam {isGetReward, Step, Actions, Cool}):
/// isGetReward is 1 while the reward can be claimed (Maze_Reward_Click reads it); the cell reached,
/// the actions left, the cool-down and the end's reward (in the tip) show in their texts. The reward tip that Maze_Reward_Click
/// shows closes with its button.
/// </summary>
[Serializable]
public class Maze_Init : MonoBehaviour {

	public int isGetReward;
	public TextMesh stepText;
	public TextMesh actionText;
	public TextMesh coolText;
	public Transform rewardTip;
	public TextMesh rewardText;
	public GuiButtonWithEvent rewardTipClose;

	public virtual void Awake () {
		isGetReward = 0;
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxMazeInfo");
	}

	public virtual void Start () {
		rewardTipClose.AddObserver(this,"on_release");
	}

	public virtual void on_release(Notification e){
		rewardTip.localPosition = new Vector3(-20,-20,-20);
		ClickLayer.NowClickLayer = 1;
	}

	public virtual void on_HxMazeInfo(Notification e){
		object noticedata = Reflect.field(e.data,"EventParam");
		if (Reflect.hasField(noticedata,"isGetReward")){
			isGetReward = RuntimeServices.UnboxInt32(Reflect.field(noticedata,"isGetReward"));
		}
		if (Reflect.hasField(noticedata,"Step")){
			stepText.text = Reflect.field(noticedata,"Step") + "";
			actionText.text = Reflect.field(noticedata,"Actions") + "";
			coolText.text = Reflect.field(noticedata,"Cool") + "";
			rewardText.text = Reflect.field(noticedata,"Reward") + "";
		}
	}

	public virtual void Main(){}
}
