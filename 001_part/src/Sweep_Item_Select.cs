/*
 * Moves the shared selection highlight to a clicked list entry and asks Sweep_Init to show that
 * entry's details. A click counts only when the Slip on the transparent background allows it, and
 * every scene lookup goes through the object named "Sweep(Clone)".
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Sweep_Item_Select : MonoBehaviour {
	public int selectNum=0;
	private Transform sweepObject;
	private Sweep_Init sweepInitJs;
	private Transform selectBg;
	private object sweepItemsData;
	private Transform BackSlip;
	private Slip IsSlip;
	
	public virtual void Awake(){
		BackSlip=GameObject.Find("Sweep(Clone)").transform.Find("Sweep/Item_TransparentBg");
		IsSlip=(Slip)BackSlip.GetComponent("Slip");
	}
	
	public virtual void on_release ()
	{
		if(IsSlip.is_btn_on_back_can_click()==true)
			set_select_position(selectNum);
	}
	
	public virtual  void set_select_position ( int selectNum)
	{
		// Acts only when the caller passes this entry's own number. on_release always does, so
		// only other callers can name an entry that is ignored here.
		if(this.selectNum==selectNum){
			sweepObject=GameObject.Find("Sweep(Clone)").transform.Find("Sweep");
			sweepInitJs=(Sweep_Init)sweepObject.GetComponent("Sweep_Init");
			sweepItemsData=sweepInitJs.IteamArr;
			selectBg=sweepObject.Find("Sweep_middle/Sweep_tag_select_bg");
			
			float new_x= 23.63244f;
			Vector3 selectBgPos=selectBg.localPosition;
			selectBgPos.x=new_x;
			selectBg.localPosition=selectBgPos;	
			
			float new_y=transform.localPosition.y;
			Vector3 selectBgPos2=selectBg.localPosition;
			selectBgPos2.y=new_y;
			selectBg.localPosition=selectBgPos2;	
		
			// IteamArr is indexed by selectNum directly, with no page offset added.
			sweepInitJs.right_contents_show((haxe.lang.DynamicObject)HxArray.getChildByIndex((Array)sweepItemsData, selectNum));
			sweepInitJs.game_set_figure_select(selectNum);
		}
	}
	
	public virtual void Main (){}
	
}
