using System;
using haxe.lang;

/// <summary>
/// The quiz (joined from the everyday activities): the day's questions one by one, each with the
/// time left; an answer picked is confirmed (none picked: a tip), a question left too long is
/// answered by the page's time-out; each answer tells whether it was right and the score.
/// </summary>
public class HxAnswer : haxe.lang.HxObject
{
	public static HxAnswer m_instance;

	public HxMain root;

	bool open;

	public HxAnswer()
	{
	}

	public static HxAnswer instance()
	{
		if (HxAnswer.m_instance == null || HxAnswer.m_instance.root != HxMain.root)
		{
			HxAnswer.m_instance = new HxAnswer();
			HxAnswer.m_instance.root = HxMain.root;
		}
		return HxAnswer.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "Answer", things, param);
	}

	public virtual void MenuOpen()
	{
		if (this.open)
		{
			return;
		}
		HxCreate.open(this, HxWinIds.WIN_Answer);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		this.output("HxAnswerShowClose", "Show", null);
		HxMessageManager.send(HxMessageCode.QUIZ, null);
	}

	void answer(int id)
	{
		DynamicObject data = new DynamicObject();
		Reflect.setField(data, "answer", id);
		HxMessageManager.send(HxMessageCode.QUIZ_ANSWER, data);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (things == "SelectSure")
		{
			if (Runtime.toInt(Reflect.field(v, "EventParam")) == 0)
			{
				HxMessageManager.Notice("请选择答案", default(string));
				return;
			}
			this.answer(Runtime.toInt(Reflect.field(v, "EventParam")));
		}
		else if (things == "TimeOut")
		{
			this.answer(0);
		}
		else if (things == "Hide")
		{
			this.hide();
		}
	}

	void hide()
	{
		if (this.open)
		{
			this.open = false;
			this.output("HxAnswerShowClose", "Hide", null);
		}
	}

	/// <summary>The question on show, or the end of the day's quiz (which closes it).</summary>
	void show(object content, string said)
	{
		string score = "当前积分:" + Runtime.toInt(Reflect.field(content, "score"));
		if (Runtime.eq(Reflect.field(content, "done"), true))
		{
			HxMessageManager.Notice(said + "今日答题已完成," + score, default(string));
			this.hide();
			return;
		}
		if (said != "")
		{
			HxMessageManager.Notice(said + score, default(string));
		}
		DynamicObject info = new DynamicObject();
		Reflect.setField(info, "Question", "(" + Runtime.toInt(Reflect.field(content, "index")) + "/" + Runtime.toInt(Reflect.field(content, "total")) + ")" + Std.@string(Reflect.field(content, "question")));
		Reflect.setField(info, "Time", Runtime.toDouble(Reflect.field(content, "time")));
		Reflect.setField(info, "Answers", Reflect.field(content, "answers"));
		this.output("HxAnswerInfo", "Init", info);
	}

	object take(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			this.hide();
			return null;
		}
		return Reflect.field(v, "content");
	}

	public virtual void Dinfo(object v)
	{
		object content = this.take(v);
		if (content != null && this.open)
		{
			this.show(content, "");
		}
	}

	public virtual void Danswer(object v)
	{
		object content = this.take(v);
		if (content != null && this.open)
		{
			HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
			this.show(content, Runtime.eq(Reflect.field(content, "right"), true) ? "回答正确,积分+10," : "回答错误,");
		}
	}
}
