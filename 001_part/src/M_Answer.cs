/*
 * Runs a timed quiz panel that shows a question with four answers, tracks the picked answer and
 * counts down. init resets the choice and subscribes to the answer info and show/close
 * notifications. It wires the four answer buttons plus Close and Sure to on_release, then posts
 * "CreatePerfabDone". An "Init" info message fills the texts, stores the duration and arms Update.
 * Update refreshes the countdown text and posts "TimeOut" once the countdown reaches zero. Button
 * presses either move the hook marker or post "main_on_event" with node "Answer".
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_Answer : MonoBehaviour
{
	public V_Answer Viewer;
	
	public NotificationCenter Msger;

	/// <summary>
	/// CoolTime holds the duration from the Init message and TagTime the timestamp of the last info
	/// message; the deadline is their sum.
	/// </summary>
	private double CoolTime; 
	private double TagTime;
	private double nowTime;
	private double lastTime ;
	
	private double CountdownTimer;
		
	/// <summary>
	/// Stays false until an Init message arrives and goes back to false after the timeout is
	/// posted, so Update does nothing outside that window.
	/// </summary>
	private bool IsInit = false;
		
		/// <summary>
		/// 选择的答案A,B,C,D 	对应 1, 2, 3, 4
		/// </summary>
	private int answerId;

	public virtual void Start()
	{
		this.init();
	}
		
		
		
		//=============自定义的函数
		/// <summary>
		/// /初始化参数
		/// </summary>
	private void init()
	{
		///初始没有选择
		answerId = 0;
		// Passing 0 parks the hook at y = -10 so that no answer looks picked.
		selectAnswer(0);
			
		//注册观察者
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxAnswerInfo");//设置答案数据
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxAnswerShowClose");//设置开启和关闭UI
		
		//初始化时间
		nowTime = 0;
		// A nowTime of 0 and a lastTime of -1 mark that no countdown refresh has run yet.
		lastTime = -1;
		
		//为四个按钮添加观察者
		for (int i = 0; i < 4; i++)
		{
			this.Viewer.AnswerPart_Answer_hook_bg[i].AddObserver(this, "on_release");
		}
		this.Viewer.AnswerPart_Close.AddObserver(this, "on_release");
		this.Viewer.AnswerPart_Sure.AddObserver(this, "on_release");
		
		//创建答题面板完毕发消耗
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
	}
		
		
	///=========================这里是接受大菜单发送的数据保存
	public virtual void on_HxAnswerShowClose(Notification e)
	{
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "Show"))
		{
			//显示
			ClickLayer.NowClickLayer = 2;
		} else if (RuntimeServices.EqualityOperator(thingsName, "Hide"))
		{
			//关闭 
			if(this.transform.localPosition.x == 0)
			{
				// The hide animation plays only when the panel sits at local x = 0; the layer
				// reset and destroy request happen either way.
				this.Viewer.Animation_win.Play("Windows_Hide");
			}
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_Answer");
		}
	}
		
		
	////接受大菜单传过来的UI数据为UI赋值
	public virtual void on_HxAnswerInfo(Notification e)
	{
			
		// TagTime is reset on every info message, before the Init check, so even a non-Init
		// message restarts the countdown from that moment.
		TagTime = HxDate.timestamp_utc;
			
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			IsInit = true;
			//初始化
			object data = Reflect.field(e.data, "EventParam");
				
			object questionValue = Reflect.field(data, "Question");
			if (!(questionValue is string))
			{
				questionValue = RuntimeServices.Coerce(questionValue, typeof(string));
			}
			string Question = (string)questionValue;
				
			//设置问题
			TextWarp Problem_Contents_Text = this.Viewer.AnswerPart_Problem_Contents_Text;
			Problem_Contents_Text.or_text = Question;
			Problem_Contents_Text.fomat_text();
			
			//设置持续时间
			CoolTime = RuntimeServices.UnboxDouble(Reflect.field(data, "Time"));
				
			//设置答案
			object answers = Reflect.field(data, "Answers");
			// Answer texts A to D come from elements 0 to 3 of the Answers array, converted to
			// text by Boo addition.
			this.Viewer.AnswerPart_Answer_text[0].text = RuntimeServices.op_Addition(HxArray.getChildByIndex((Array)RuntimeServices.Coerce(answers, typeof(Array)), 0), string.Empty);
			this.Viewer.AnswerPart_Answer_text[1].text = RuntimeServices.op_Addition(HxArray.getChildByIndex((Array)RuntimeServices.Coerce(answers, typeof(Array)), 1), string.Empty);
			this.Viewer.AnswerPart_Answer_text[2].text = RuntimeServices.op_Addition(HxArray.getChildByIndex((Array)RuntimeServices.Coerce(answers, typeof(Array)), 2), string.Empty);
			this.Viewer.AnswerPart_Answer_text[3].text = RuntimeServices.op_Addition(HxArray.getChildByIndex((Array)RuntimeServices.Coerce(answers, typeof(Array)), 3), string.Empty);
		}
	}
		
		
		//=======================按钮响应函数=================
	private void on_release(Notification e)
	{
			
		DynamicObject sendObject = new DynamicObject();
			
		// The sender is identified by its GameObject name; a name that matches no branch does
		// nothing.
		string str = ((GameObject)e.data).name;
		if (str == "AnswerPart_Sure")
		{
			//确定
			Reflect.setField(sendObject , "EventType", "click");
			Reflect.setField(sendObject , "EventNode", "Answer");
			Reflect.setField(sendObject , "EventFrom", "UIAnswer");
			Reflect.setField(sendObject , "EventThingsName", "SelectSure");
			// answerId is still 0 if the player confirms without picking, because init sets it to
			// 0.
			Reflect.setField(sendObject , "EventParam", this.answerId);
				
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendObject);
			
		} else if (str == "AnswerPart_Close")
		{
			//关闭
			Reflect.setField(sendObject , "EventType", "click");
			Reflect.setField(sendObject , "EventNode", "Answer");
			Reflect.setField(sendObject , "EventFrom", "UIAnswer");
			Reflect.setField(sendObject , "EventThingsName", "Hide");
			Reflect.setField(sendObject , "EventParam", null);
				
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendObject);

		} else if (str == "AnswerPart_Answer_A_hook_bg")
		{
			//选择 A 答案
			this.answerId = 1;
			this.selectAnswer(answerId);
		} else if (str == "AnswerPart_Answer_B_hook_bg")
		{
			//选择 B 答案
			this.answerId = 2;
			this.selectAnswer(answerId);
		} else if (str == "AnswerPart_Answer_C_hook_bg")
		{
			//选择 C 答案
			this.answerId = 3;
			this.selectAnswer(answerId);
		} else if (str == "AnswerPart_Answer_D_hook_bg")
		{
			//选择 D 答案
			this.answerId = 4;
			this.selectAnswer(answerId);
		}
	}
	
	
	//每秒调用更新时间
	public virtual void Update()
	{
		if(IsInit)
		{
			nowTime = HxDate.timestamp_utc;
			// The remaining time is duration plus start minus now. For example, a CoolTime of
			// 30000 with 12000 elapsed since TagTime leaves 18000.
			CountdownTimer = CoolTime +  TagTime - HxDate.timestamp_utc;

			//Execute once per second
			if(nowTime - lastTime > 1000)
			{
				lastTime = nowTime;
				//countdown time
				if(CountdownTimer <= 0)
				{
					//Time - > 0
					this.Viewer.AnswerPart_DownTime_text.text = "00:00:00";
					
					//-------------send protocol
					DynamicObject sendObject = new DynamicObject();
					Reflect.setField(sendObject , "EventType", "click");
					Reflect.setField(sendObject , "EventNode", "Answer");
					Reflect.setField(sendObject , "EventFrom", "UIAnswer");
					Reflect.setField(sendObject , "EventThingsName", "TimeOut");
					Reflect.setField(sendObject , "EventParam", null);
					NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendObject);
					// Clearing IsInit here makes TimeOut post only once per Init.
					IsInit = false;
	
				}else
				{
					//Time >= 0
					string second  = HxDate.time_to_string_format(CountdownTimer, "HH:mm:ss");
					this.Viewer.AnswerPart_DownTime_text.text = second;
				}
			}
		}
	}
	///答案选择
	public virtual void selectAnswer(int num)
	{
		Transform objAnswer = this.Viewer.AnswerPart_hook;
		Vector3 hookPos;
		if (num == 0)
		{
			hookPos = objAnswer.localPosition;
			hookPos.y = -10;
			objAnswer.localPosition = hookPos;
		} else
		{
				//2.163035 - 1.58201
			float hookY = 2.163035f + ((num - 1) * 0.319081f);
			hookPos = objAnswer.localPosition;
			hookPos.y = hookY;
			objAnswer.localPosition = hookPos;
		}
	}

}
