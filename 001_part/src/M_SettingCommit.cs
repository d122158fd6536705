/*
 * Runs a two-page feedback screen. On page 1 the player picks one of four question types and
 * submits text, and page 2 lists earlier questions with their answers. Button releases reach
 * on_release, which picks the type, starts a submission or switches page. Submitting and fetching
 * the list each run as a coroutine: it signs the fields with an MD5 hash, sends them as a
 * URL-escaped JSON query, then reports the result through NotificationCenter. A notification whose
 * EventThingsName is BugList rebuilds page 2's rows, and LastCommitTime limits submissions to one
 * per sixty seconds.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using haxe.lang;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;



[Serializable]
public class M_SettingCommit : MonoBehaviour
{
	/// <summary>
	/// Question type sent as "type" in both the signed string and the JSON body; the four type
	/// boxes set it to 1 to 4, and it starts at 1.
	/// </summary>
	public int now_select_type = 1;

	public int TipType = 1;

	/// <summary>
	/// Names of the four check-mark objects in Viewer.HashMap, in type order; setCheckShow always
	/// reads exactly four entries, so the array must hold at least four.
	/// </summary>
	public string[] arrCheck = new string[4] { "Type1Check", "Type2Check", "Type3Check", "Type4Check" };

	/// <summary>
	/// When false, releasing BgBtn2 is ignored, so the list page cannot be opened from that button.
	/// </summary>
	public bool OnReleaseJudge = true;

	public GameObject BtnText;

	public GameObject BtnClicked;

	public bool BtnIsClicked;

	public NotificationCenter Msger;

	public ViewBase Viewer;

	/// <summary>
	/// Page currently shown, 1 or 2; it starts at 0, so the first call of on_tip_type_btn_clicked2
	/// always lays out a page.
	/// </summary>
	private int NowType;

	/// <summary>
	/// Far-off point the hidden page is moved to; pages are moved out of view rather than
	/// deactivated.
	/// </summary>
	private Vector3 DisappearPos = new Vector3(-1000f, -1000f, -1000f);

	private C_EditText c_EditText;

	private TextMesh BtnTextMesh;

	/// <summary>
	/// Last string delivered by get_question_str; ApplayMyQues uses it only in a null test, and the
	/// text it sends comes from c_EditText.
	/// </summary>
	private string InputString = string.Empty;

	/// <summary>
	/// Starting at -60 lets the first press through, since Time.time minus -60 is at least 60.
	/// </summary>
	private float LastCommitTime = -60f;

	public virtual void Start()
	{
		AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		// The text input is built over the KuangDI object and parented to this transform, before
		// any observers exist.
		C_EditText obj = (c_EditText = new C_EditText());
		obj.Build(Msger, Viewer.HashMap["KuangDI"].GameObj, base.transform);
		c_EditText.setEnabled(true, 20);
		// Each name registered here matches a handler method of this class, so renaming a handler
		// means changing its string as well.
		Msger.AddObserver(this, "get_question_str");
		Viewer.HashMap["Type1Box"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["Type2Box"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["Type3Box"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["Type4Box"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["ButtonYes"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BgBtn1"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BgBtn2"].Button.AddObserver(this, "on_release");
		NotificationCenter.DefaultCenter().AddObserver(this, "question_commit_page_check_btn_clicked");
		NotificationCenter.DefaultCenter().AddObserver(this, "setting_page_on_message_come4");
	}

	/// <summary>
	/// The feedback list (Feedback/BugList, [{Question, Answer}]) as page 2's rows, one under another.
	/// </summary>
	public virtual void setting_page_on_message_come4(Notification e)
	{
		// Any event other than BugList is ignored, so page 2 keeps its rows.
		if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "BugList")) return;
		Transform page2 = Viewer.HashMap["page2"].GameObj.transform;
		// Unity's Destroy takes effect at the end of the frame, so the old rows still exist for
		// that frame while the new rows are added.
		foreach (Transform old in page2) UnityEngine.Object.Destroy(old.gameObject);
		Array list = (Array)Reflect.field(e.data, "EventParam");
		for (int i = 0; i < HxArray.getLength(list); i++)
		{
			GameObject row = new GameObject("QuestionRow" + i);
			row.transform.parent = page2;
			// Rows step down half a unit each: row 0 sits at y 0 and row 3 at y -1.5.
			row.transform.localPosition = new Vector3(0, -0.5f * i, 0);
			((TextMesh)row.AddComponent(typeof(TextMesh))).text = "问:" + Reflect.field(HxArray.getChildByIndex(list, i), "Question") + "\n答:" + Reflect.field(HxArray.getChildByIndex(list, i), "Answer");
		}
	}

	public virtual void on_release(Notification e)
	{
		M_SettingCommit m_SettingCommit = this;
		// e.data is the released button's GameObject. The checks are separate ifs rather than an
		// else chain, so every button is compared on each release.
		if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["Type1Box"].GameObj))
		{
			now_select_type = 1;
			setCheckShow("Type1Check");
		}
		if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["Type2Box"].GameObj))
		{
			now_select_type = 2;
			setCheckShow("Type2Check");
		}
		if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["Type3Box"].GameObj))
		{
			now_select_type = 3;
			setCheckShow("Type3Check");
		}
		if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["Type4Box"].GameObj))
		{
			now_select_type = 4;
			setCheckShow("Type4Check");
		}
		if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["ButtonYes"].GameObj))
		{
			// The submission runs as a coroutine, so the frame loop keeps going while the request
			// is pending.
			StartCoroutine_Auto(m_SettingCommit.ApplayMyQues());
		}
		if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["BgBtn1"].GameObj))
		{
			on_tip_type_btn_clicked2(1);
		}
		if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["BgBtn2"].GameObj) && OnReleaseJudge)
		{
			on_tip_type_btn_clicked2(2);
		}
	}

	public virtual void setCheckShow(string Str)
	{
		// Only the check whose name equals Str is shown and the rest are hidden; a name not in
		// arrCheck hides all four.
		for (int i = 0; i < 4; i++)
		{
			if (arrCheck[i] == Str)
			{
				Viewer.HashMap[arrCheck[i]].GameObj.renderer.enabled = true;
				continue;
			}
			Viewer.HashMap[arrCheck[i]].GameObj.renderer.enabled = false;
		}
	}

	private string getTips(int index)
	{
		// Adds the same markup prefix that this class's literal tips use to the text HxTEXT
		// returns for index; a successful submission uses 125.
		return RuntimeServices.op_Addition("<s:0.042><c:ffff00>", HxTEXT.OneString(index));
	}

	private IEnumerator ApplayMyQues()
	{
		// Example: with the last commit at 100 s, a press at 130 s gives 30 < 60 and only shows
		// the wait tip, while a press at 161 s goes through.
		if (!(Time.time - LastCommitTime < 60f))
		{
			// Set when the request goes out too, so a press while it is under way waits as well.
			LastCommitTime = Time.time;
			string _content = string.Empty;
			if (InputString == null)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>输入的内容不能为空,请重新输入!");
			}
			else
			{
				_content = c_EditText.GetContent();
			}
			// The signing string joins key=value pairs with & in alphabetical key order, appends a
			// fixed suffix and URL-escapes the result; 156 uppercases it and takes its MD5, so any
			// change to a field or to the order changes sig.
			string ss = WWW.EscapeURL(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("areaId=", SHUserInfo.NowPlatformServerId), "&content="), _content), "&idfa="), SignInOut_State_Machine.GetIDFA()), "&mac="), SignInOut_State_Machine.GetMacAddress()), "&openid="), SHUserInfo.NowPlatformAccountId), "&pf="), SHUserInfo.NowPlatform), "&sessionid="), SHUserInfo.sessionid), "&type="), (object)now_select_type), "&user_id="), (object)SHUserInfo.UserId), "YOUR_SIGN_SALT"));
			string sig = md5CS.Md5Sum(ss.ToUpper());
			// The whole JSON body is URL-escaped and appended to MAIN_SERVER_LINK. "Code" picks
			// the server operation, type is sent as an unquoted number, and the content as a JSON
			// string, so quotes and backslashes in it stay text.
			string resultStr = WWW.EscapeURL(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("{\"ServerData\":{\"user_id\":\"", (object)SHUserInfo.UserId), "\",\"pf\":\""), SHUserInfo.NowPlatform), "\",\"idfa\":\""), SignInOut_State_Machine.GetIDFA()), "\",\"mac\":\""), SignInOut_State_Machine.GetMacAddress()), "\",\"openid\":\""), SHUserInfo.NowPlatformAccountId), "\",\"areaId\":\""), SHUserInfo.NowPlatformServerId), "\",\"sig\":\""), sig), "\",\"sessionid\":\""), SHUserInfo.sessionid), "\",\"type\":"), (object)now_select_type), ",\"content\":"), haxe.Json.stringify(_content)), "},\"Code\":\""), "1002_102"), "\"}"));
			// Appending the body to the URL makes WWW send a GET request with no form data.
			string set_commit_link = RuntimeServices.op_Addition(SHUserInfo.MAIN_SERVER_LINK, resultStr);
			WWW www = new WWW(set_commit_link);
			// Yields each frame until the download finishes or reports an error.
			while (!www.isDone && www.error == null)
			{
				yield return www;
			}
			if (www.error != null)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "reconnect_server_show_tip", null);
			}
			else
			{
				// The reply is URL-unescaped, parsed as JSON and coerced to a DynamicObject before
				// its ServerData fields are read.
				object object_ = haxe.Json.parse(WWW.UnEscapeURL(www.text));
				if (!(object_ is DynamicObject))
				{
					object_ = RuntimeServices.Coerce(object_, typeof(DynamicObject));
				}
				DynamicObject _v = (DynamicObject)object_;
				int _code = 0;
				// A reply without ServerData.code leaves _code at 0 and counts as success, unlike
				// set_get_question_list_msg, which unboxes the code without a check.
				if (!RuntimeServices.EqualityOperator(Reflect.field(Reflect.field(_v, "ServerData"), "code"), null))
				{
					_code = RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(_v, "ServerData"), "code"));
				}
				Debug.Log(_v);
				DynamicObject _data = new DynamicObject();
				Reflect.setField(_data, "EventFrom", "Feedback");
				Reflect.setField(_data, "EventThingsName", "Commit");
				// Success shows tip 125. Any other code passes the code and the server's content
				// to php_Error_code_handle with isReconnect false.
				if (_code == 0)
				{
					Reflect.setField(_data, "EventParam", true);
					NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", getTips(125));
				}
				else
				{
					Reflect.setField(_data, "EventParam", false);
					DynamicObject dynamicObject = new DynamicObject();
					Reflect.setField(dynamicObject, "code", _code);
					Reflect.setField(dynamicObject, "isReconnect", false);
					Reflect.setField(dynamicObject, "php_msg", Reflect.field(Reflect.field(_v, "ServerData"), "content"));
					NotificationCenter.DefaultCenter().PostNotification(this, "php_Error_code_handle", dynamicObject);
				}
				// A Commit event goes out after either outcome, and EventParam tells whether the
				// server accepted the question.
				NotificationCenter.DefaultCenter().PostNotification(this, "on_setting_page_message_come", _data);
			}
			// The cooldown starts again when the request finishes. It is set after a network
			// error, a server error or a success alike.
			LastCommitTime = Time.time;
		}
		else
		{
			// A rejected press leaves LastCommitTime as it was, so the wait is still counted from
			// the last real submission.
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>您一分钟内只能提交一次，请稍后再试!");
		}
	}

	/// <summary>
	/// Fetches the question list. It signs the same fields as a submission except content and type,
	/// and asks for operation 1002_103.
	/// </summary>
	private IEnumerator set_get_question_list_msg()
	{
		string ss = WWW.EscapeURL(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("areaId=", SHUserInfo.NowPlatformServerId), "&idfa="), SignInOut_State_Machine.GetIDFA()), "&mac="), SignInOut_State_Machine.GetMacAddress()), "&openid="), SHUserInfo.NowPlatformAccountId), "&pf="), SHUserInfo.NowPlatform), "&sessionid="), SHUserInfo.sessionid), "&user_id="), (object)SHUserInfo.UserId), "YOUR_SIGN_SALT"));
		string sig = md5CS.Md5Sum(ss.ToUpper());
		string resultStr = WWW.EscapeURL(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("{\"ServerData\":{\"user_id\":\"", (object)SHUserInfo.UserId), "\",\"idfa\":\""), SignInOut_State_Machine.GetIDFA()), "\",\"pf\":\""), SHUserInfo.NowPlatform), "\",\"mac\":\""), SignInOut_State_Machine.GetMacAddress()), "\",\"openid\":\""), SHUserInfo.NowPlatformAccountId), "\",\"areaId\":\""), SHUserInfo.NowPlatformServerId), "\",\"sig\":\""), sig), "\",\"sessionid\":\""), SHUserInfo.sessionid), "\"},\"Code\":\""), "1002_103"), "\"}"));
		string set_check_link = RuntimeServices.op_Addition(SHUserInfo.MAIN_SERVER_LINK, resultStr);
		WWW www = new WWW(set_check_link);
		while (!www.isDone && www.error == null)
		{
			yield return www;
		}
		if (www.error != null)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "reconnect_server_show_tip", null);
			// On a network error only the reconnect tip is posted, and no list event follows.
			yield break;
		}
		object object_ = haxe.Json.parse(WWW.UnEscapeURL(www.text));
		if (!(object_ is DynamicObject))
		{
			object_ = RuntimeServices.Coerce(object_, typeof(DynamicObject));
		}
		DynamicObject _v = (DynamicObject)object_;
		// Code is unboxed without a null check, unlike the null-tested read in ApplayMyQues.
		int _code = RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(_v, "ServerData"), "code"));
		DynamicObject _data = new DynamicObject();
		if (_code == 0)
		{
			Reflect.setField(_data, "EventFrom", "Feedback");
			Reflect.setField(_data, "EventThingsName", "BugList");
			// getCheckSample turns the server's rows into Question/Answer objects before the
			// BugList event carries them on.
			Reflect.setField(_data, "EventParam", getCheckSample(Reflect.field(Reflect.field(_v, "ServerData"), "content")));
			NotificationCenter.DefaultCenter().PostNotification(this, "on_setting_page_message_come", _data);
			yield break;
		}
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "code", _code);
		Reflect.setField(dynamicObject, "isReconnect", false);
		Reflect.setField(dynamicObject, "php_msg", Reflect.field(Reflect.field(_v, "ServerData"), "content"));
		NotificationCenter.DefaultCenter().PostNotification(this, "php_Error_code_handle", dynamicObject);
	}

	/// <summary>
	/// Fetches and moves pages only when num differs from the page shown, so each entry to page 2
	/// fetches again and repeated presses on the same page do nothing.
	/// </summary>
	public virtual void on_tip_type_btn_clicked2(int num)
	{
		M_SettingCommit m_SettingCommit = this;
		if (num != NowType)
		{
			if (num == 2)
			{
				StartCoroutine_Auto(m_SettingCommit.set_get_question_list_msg());
			}
			question_page_init(num);
		}
		NowType = num;
	}

	/// <summary>
	/// Copies the lowercase question and answer fields into new objects with the keys Question and
	/// Answer, in the server's order; an empty array gives an empty list.
	/// </summary>
	private object getCheckSample(object _arr)
	{
		Array<DynamicObject> _data = new Array<DynamicObject>();
		object object_ = _arr;
		if (!(_arr is Array))
		{
			object_ = RuntimeServices.Coerce(object_, typeof(Array));
		}
		int _len = HxArray.getLength((Array)object_);
		DynamicObject _single = null;
		DynamicObject _belongObj = null;
		for (int i = 0; i < _len; i++)
		{
			object object_2 = _arr;
			if (!(_arr is Array))
			{
				object_2 = RuntimeServices.Coerce(object_2, typeof(Array));
			}
			object _obj = HxArray.getChildByIndex((Array)object_2, i);
			if (!(_obj is DynamicObject))
			{
				_obj = RuntimeServices.Coerce(_obj, typeof(DynamicObject));
			}
			_belongObj = (DynamicObject)_obj;
			_single = new DynamicObject();
			Reflect.setField(_single, "Question", Reflect.field(_belongObj, "question"));
			Reflect.setField(_single, "Answer", Reflect.field(_belongObj, "answer"));
			((Array<DynamicObject>)_data).push(_single);
		}
		return _data;
	}

	/// <summary>
	/// Moves the chosen page to its ShowPos marker and the other page to DisappearPos; any page_num
	/// other than 1 or 2 leaves both pages where they are.
	/// </summary>
	private void question_page_init(int page_num)
	{
		if (page_num == 1)
		{
			Viewer.HashMap["Page1"].GameObj.transform.position = Viewer.HashMap["ShowPos1"].GameObj.transform.position;
			Viewer.HashMap["page2"].GameObj.transform.position = DisappearPos;
		}
		else if (page_num == 2)
		{
			Viewer.HashMap["page2"].GameObj.transform.position = Viewer.HashMap["ShowPos2"].GameObj.transform.position;
			Viewer.HashMap["Page1"].GameObj.transform.position = DisappearPos;
		}
	}

	/// <summary>
	/// Coerces the notification's data to a string and stores it in InputString.
	/// </summary>
	public virtual void get_question_str(Notification e)
	{
		M_SettingCommit m_SettingCommit = this;
		object object_ = e.data;
		if (!(object_ is string))
		{
			object_ = RuntimeServices.Coerce(object_, typeof(string));
		}
		m_SettingCommit.InputString = (string)object_;
	}

	public virtual void Setting_Destroy()
	{
	}
}
