/*
 * Shows queued system notice texts one at a time on the Text1 child. Strings arrive through the
 * "system_notice_show_text" notification and are added to NoticeArr. Update starts show_animation
 * whenever the queue is not empty and Text1's animation is not playing. show_animation takes the
 * front string and passes it to show_notice, then hides Text1 again after a delay based on the
 * text width.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class System_Notice_Fly : MonoBehaviour {
	private GameObject NoticeText1=null;
	private ColorTextMain color_text_main1=null;
	public ArrayList NoticeArr=null;
	private float TextShowSpeed=0.6590707f;
	
	private float PerTextPassTime=9.0f;
	
	public virtual void Awake ()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "system_notice_show_text");
		
		NoticeText1 = transform.Find("Text1").gameObject;
		
		color_text_main1 = (ColorTextMain)NoticeText1.GetComponentInChildren(typeof(ColorTextMain));
		
		NoticeArr = new ArrayList();
		
		//全设为不可见
		visible_set(NoticeText1,false);
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		if(NoticeArr.Count>0)
		if(NoticeText1.animation.isPlaying==false)
		{
			StartCoroutine(show_animation( NoticeText1, color_text_main1 ) );
		}
	}
	
	public virtual void system_notice_show_text (Notification e)
	{
		// The notification data must be a string; the cast fails on anything else.
		string textContent=(string)e.data;
		NoticeArr.Add(textContent);
	}
	
	public virtual IEnumerator show_notice (ColorTextMain color_text, GameObject _obj, string show_text)
	{
		color_text.change_text(  show_text );
		
		visible_set(_obj,true);
		
		_obj.animation.Play();
		
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open","SystemNoticeShowArea");
		
		yield break;
	}
	
	private IEnumerator show_animation ( GameObject _obj, ColorTextMain color_text_main )
	{
		string show_text=(string)NoticeArr[0];
		
		StartCoroutine(show_notice( color_text_main, _obj, show_text ) );
		
		NoticeArr.RemoveAt(0);
		
		// StartCoroutine runs show_notice up to its yield break straight away, so the width is
		// read after change_text has been called.
		float _len = color_text_main.FontTotalWidth;
		
		// For a width of 6.590707 the text time is 10 s, and adding PerTextPassTime keeps the
		// notice up for 19 s.
		float _time = _len / this.TextShowSpeed;
		
		yield return new WaitForSeconds(_time + this.PerTextPassTime);
		
		_obj.animation.Stop();
		visible_set(_obj,false);
	}
	
	public virtual float get_system_notice_length (GameObject _obj)
	{
		float _len=0;
		
		GameObject tx = _obj.transform.Find("Text").gameObject;
		
		Component[] renderer = tx.GetComponentsInChildren(typeof(MeshRenderer));
		
		foreach( MeshRenderer render in renderer )
		{
			_len += render.bounds.size.x;
		}
		
		return _len;
	}
	
	public virtual void visible_set (GameObject Obj, bool _visible)
	{
		// Every descendant is visited, and each renderer found is toggled; objects without a
		// renderer are only walked through.
		if(Obj.renderer != null)
		Obj.renderer.enabled = _visible;
		
		foreach( Transform v in Obj.transform)
		{
			visible_set( v.gameObject, _visible );
		}
	}
	
	public virtual void Main (){}
}
