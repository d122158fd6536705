/*
 * Shows a touch-screen keyboard when the attached slip allows a click, opening it prefilled with
 * the previous input unless IfClearText is set. Each frame, Update copies the keyboard text into a
 * text mesh, cut to MaxTextLength, and has TextWarp reflow it. When the keyboard reports done, the
 * text is stored and posted, and the slip's end edge is moved by the wrapped text height.
 */
using UnityEngine;
[System.Serializable]
public class M_SettingKeyBoard : MonoBehaviour
{
	public ViewBase Viewer;
	public GameObject InputShowText;
	private TextMesh InputShowTextMesh;
	public bool IfClearText;
	public int MaxTextLength=10;
	public string InputString = string.Empty;
	private Slip BackSlip;
	private TextWarp Text_Warp;
	public NotificationCenter Msger;
	public TouchScreenKeyboard keyboard;
	public virtual void  Awake (){
		BackSlip = (Slip)gameObject.GetComponent("Slip");
		Text_Warp = (TextWarp)InputShowText.GetComponent("TextWarp");
		InputShowTextMesh = (TextMesh)InputShowText.GetComponent("TextMesh");
	}
	public virtual void  Update (){
		if(keyboard!=null)
			{
			// With MaxTextLength 10, a 14-character entry displays only its first 10 characters.
			if(keyboard.text.Length>MaxTextLength)
				InputShowTextMesh.text=keyboard.text.Substring(0, MaxTextLength);
			else
				InputShowTextMesh.text=keyboard.text;
			Text_Warp.or_text=InputShowTextMesh.text;
			Text_Warp.fomat_text();
			if(keyboard.done){
				InputString=InputShowTextMesh.text;
				// Clearing the keyboard makes Update post the result only once per edit.
				keyboard=null;
				Msger.PostNotification(this, "get_question_str",(object)InputString);
				BackSlip.set_end_edge_pos_dis(new Vector3(0, Text_Warp.now_height, 0));
				NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Question_Commit_Show_Area");
			}
		}
	}
	public virtual void  on_release (){
		if(BackSlip.is_btn_on_back_can_click())
			{
			if(!IfClearText)
				keyboard = TouchScreenKeyboard.Open(InputString, TouchScreenKeyboardType.NamePhonePad);
			else
				keyboard = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.NamePhonePad);
		}
	}
	public virtual void  Setting_Destroy (){
	}
}
