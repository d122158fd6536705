/*
 * Serialized references for an explanation pop-up: its root object, a background button and the
 * text mesh showing the explanation.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_ActivityoExplain : ViewBase 
{
    	public GameObject ActivityoExplain;
	
		public GuiButtonWithEvent ActivityExplainBg;
	
		public TextMesh ActivityoExplain_Text;
	
	    public override void Awake()
        {
            base.Awake();
        }
}
