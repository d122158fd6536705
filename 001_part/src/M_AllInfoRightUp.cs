/*
 * Shows the player's gold, money and exploit counts in three text meshes and keeps them up to
 * date. On Start, init looks up the three text meshes and the AddGold button in the Viewer's
 * HashMap. It then subscribes to "all_info_right_up_refresh" and fills the texts from UtilTools.
 * Later refreshes arrive as one "|"-separated string. Setlayer and setBtn let the owner choose
 * which panels show and hide the recharge button. Pressing AddGold posts a "main_on_event" that
 * asks for the recharge UI to be shown.
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_AllInfoRightUp : MonoBehaviour
{
	public V_AllInfoRightUp Viewer;

	public NotificationCenter Msger;
	private TextMesh GoldText;//元宝
	private TextMesh MoneyText;//银币
	private TextMesh ExploitText;//功勋


	public virtual void Start()
	{
		this.init();
	}


	//=============自定义的函数



	//初始化操作
	private void init()
	{
		///获取textMesh 
	this.GoldText = (TextMesh)this.Viewer.HashMap["GoldNum"].GameObj.GetComponent(typeof(TextMesh));
	this.MoneyText = (TextMesh)this.Viewer.HashMap["MoneyNum"].GameObj.GetComponent(typeof(TextMesh));
	this.ExploitText = (TextMesh)this.Viewer.HashMap["ExploitNum"].GameObj.GetComponent(typeof(TextMesh));
	

		//NotificationCenter
		NotificationCenter.DefaultCenter().AddObserver(this, "all_info_right_up_refresh");//添加事件接收

		//button 
		this.Viewer.HashMap["AddGold"].Button.AddObserver(this, "on_release");
		
		//信息
		this.MoneyText.text = RuntimeServices.op_Addition(UtilTools.GetUserCopper(), string.Empty);
		// The numbers are turned into text through the Boo runtime addition operator before being
		// assigned.
		this.GoldText.text = RuntimeServices.op_Addition(UtilTools.GetUserGold(), string.Empty);
		this.ExploitText.text = RuntimeServices.op_Addition(UtilTools.GetUserGeste(), string.Empty);
	}

	//服务器发送过来的信息
	private void all_info_right_up_refresh(Notification e)
	{
		// A payload that is not already a string is coerced to one, so any data Boo can convert is
		// accepted.
		object payload = e.data;
		if (!(payload is string))
		{
			payload = RuntimeServices.Coerce(payload, typeof(string));
		}
		string str = (string)payload;
		
		// The order is gold, money, exploit: "120|5000|30" sets gold to 120, money to 5000 and
		// exploit to 30. Fewer than three parts makes the indexing below throw.
		string[] sArr = str.Split(new string[] { "|" }, StringSplitOptions.None);
		
		this.GoldText.text = sArr[0];
		this.MoneyText.text = sArr[1];
		this.ExploitText.text = sArr[2];
	}



	//=============新框架修改

	public virtual void Setlayer(int layer,int type)
	{
		// The layer value becomes the local z of the parent object. Only types 0, 1 and 2 change
		// which panels show; any other type just moves the object.
		this.Viewer.PartentObj.localPosition = new UnityEngine.Vector3(0f, 0f, (float)layer);
		
		if (type == 0) 
		{

			this.Viewer.Two_Bg.SetActive(false);
			this.Viewer.Exploit_obj.SetActive(false);
		}
		else if (type == 1) 
		{

			this.Viewer.Two_Bg.SetActive(false);
			this.Viewer.Money_obj.SetActive(false);
		}
		else if (type == 2) 
		{
			this.Viewer.Exploit_obj.SetActive(false);
			this.Viewer.Money_obj.SetActive(false);

			this.Viewer.One_Bg.SetActive(false);
			this.Viewer.Two_Bg.SetActive(true);
			
			// Type 2 keeps only the gold panel, on the second background, and shifts its position
			// object to x = 2.
			Vector3 positionObjPos = this.Viewer.PositionObj.localPosition;
			positionObjPos.x = 2;
			this.Viewer.PositionObj.localPosition = positionObjPos;
		}
	}

	//隐藏界面中的充值



	public virtual void setBtn()
	{
		this.Viewer.HashMap["AddGold"].GameObj.SetActive(false);
	}
	
	
	private void on_release(Notification e)
	{
		
		DynamicObject sendObject = new DynamicObject();
		Reflect.setField(sendObject , "EventType", "click");
		Reflect.setField(sendObject , "EventNode", "Menu");
		Reflect.setField(sendObject , "EventFrom", "UIRecharge");
		Reflect.setField(sendObject , "EventThingsName", "Show");
		Reflect.setField(sendObject , "EventParam", null);

		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendObject);
	}
}
