/*
 * Holds the references for one activity list row, together with that row's data in ActivityInfo, a
 * haxe.lang DynamicObject.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable()]
public class V_Activity_Item : ViewBase 
{
    	public DynamicObject ActivityInfo;
		
		public GuiButtonWithEvent Activity_Button;
		
		public GuiButtonWithEvent Activity_HeroHead;
	
		public Transform AutoJoinActivity;
	
		public GameObject Activity_Text_ButtonTf;
		
		public GameObject Activity_huodong_fate_text;
		
		public GameObject Activity_huodong_money_text;
	
		public GameObject Activity_huodong_label;
	
		public GameObject Activity_Item_Text;
		
		public GameObject Activity_done;
		
		public GameObject Activity_Item_Button;
	
	    /// <summary>
	    /// Only forwards to base.Awake. Removing that call would stop ViewBase's own Awake from
	    /// running for this row.
	    /// </summary>
	    public override void Awake()
        {
            base.Awake();
        }
}
