/*
 * Serialized references for the confirm and cancel buttons of an auto-join activity prompt. Awake
 * only defers to ViewBase.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_AutoJoinActivity : ViewBase 
{
    	public GuiButtonWithEvent Activity_Confirm;
	
		public GuiButtonWithEvent Activity_Cancel;
		
		 public override void Awake()
        {
            base.Awake();
        }
}
