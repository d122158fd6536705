using System;
using System.Collections;
using Boo.Lang.Runtime;

/// <summary>
/// The zodiac window's answer side: a draw that succeeded turns the wheel for TurnTime seconds
/// (m_isPlayAnimation: the draw buttons wait meanwhile), then tells what was drawn; a refused one
/// shows the server's message.
/// </summary>
[System.Serializable]
public class Twelve_Animals_Accept : UnityEngine.MonoBehaviour
{
	public bool m_isPlayAnimation;

	public float TurnTime = 2f;

	public virtual void on_draw(object _serverData)
	{
		object content = Reflect.field(_serverData, "content");
		if (!RuntimeServices.EqualityOperator(Reflect.field(_serverData, "code"), 0))
		{
			if (Reflect.field(content, "php_msg") != null)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.048><c:ffff00>" + Reflect.field(content, "php_msg"));
			}
			return;
		}
		this.StartCoroutine_Auto(this.turn(Reflect.field(content, "Name")));
	}

	private IEnumerator turn(object _name)
	{
		this.m_isPlayAnimation = true;
		yield return new UnityEngine.WaitForSeconds(this.TurnTime);
		this.m_isPlayAnimation = false;
		NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", RuntimeServices.op_Addition("<s:0.048><c:ffff00>恭喜你获得", _name));
	}
}
