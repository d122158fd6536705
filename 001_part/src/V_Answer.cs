/*
 * Serialized references for a question panel: answer texts and hook-background buttons as two
 * separate arrays, a countdown text, the question TextWarp, a win animation, and close and confirm
 * buttons.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_Answer : ViewBase 
{
    	public TextMesh[] AnswerPart_Answer_text;
	
		public GuiButtonWithEvent[] AnswerPart_Answer_hook_bg;
	
		public Animation Animation_win;
	
		public TextMesh AnswerPart_DownTime_text;
	
		public TextWarp AnswerPart_Problem_Contents_Text;
	
		public Transform AnswerPart_hook;
	
		public GuiButtonWithEvent AnswerPart_Close;
		
		public GuiButtonWithEvent AnswerPart_Sure;
		
		public override void Awake(){
		  
		   base.Awake();
        }
}
