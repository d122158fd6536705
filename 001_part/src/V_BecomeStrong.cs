/*
 * Serialized references for the BecomeStrong screen: intro objects, two page buttons, a hide
 * button, and arrays of left buttons, active markers, item rows and jump buttons, plus a Slip.
 * Awake only defers to ViewBase.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BecomeStrong : ViewBase 
{
    	public GameObject BecomeImproveIntro;
	
		public GameObject Gongneng_Yugao_edge_slipbg;
	
		public GameObject Gongneng_Yugao_Intro;
	
		public Transform BecomeStrong_Gongneng_Yugao_Intro;
	
		public GameObject Gongneng_Yugao_Intro_text;
	
		public GameObject Nvdi_pic;
	
		public GuiButtonWithEvent BecomeStrong_Pages_1_Bg;
	
		public GuiButtonWithEvent BecomeStrong_Pages_2_Bg;
	
		public GuiButtonWithEvent Hide_Btn;
	
		/// <summary>
		/// Paired by name with LimitActivity_left_Btn below, but nothing here checks that the two
		/// arrays match in length.
		/// </summary>
		public TextMesh[] LimitActivity_left_btn_text;
	
		public GameObject[] Zhanli_Up_Active;
	
		public GameObject[] Gongneng_Yugao_Active;
	
		public GameObject[] Zhanli_Up_Item;
	
		public GameObject[] Zhanli_Up_Items_Content;
	
		public The_2D_Tile_Sprite_MeshUV[] LimitActivity_left_Btn;
	
		public GuiButtonWithEvent[] Jump_Button;
	
		public Slip Gongneng_Yugao_slip;
	
	    public override void Awake()
        {
            base.Awake();
        }
}
