/*
 * Serialized references for one Gongneng_Yugao left button: the button, its sprite and its label
 * text.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BecomeStrong_Gongneng_Yugao_Intro : ViewBase 
{
    	public GuiButtonWithEvent Gongneng_Yugao_left_Btn;
	
		public The_2D_Tile_Sprite_MeshUV Gongneng_Yugao_left_Btn_uv;
	
		public TextMesh Gongneng_Yugao_btn_text1;

        public override void Awake(){
          
           base.Awake();
        }
}
