/*
 * Moves Sweep_Init to the first, previous, next or last page and refills the four center slots
 * from IteamArr. The page number is clamped to the range 1 to pages, and reset is called before
 * the slots are redrawn. The first slot of the new page is then selected.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Sweep_Page_Change : MonoBehaviour {
	public int selectNum=1;
	public string ChangeType;
	public Transform sweepObject;
	private Sweep_Init sweepInitJs;
	private object sweepItemsData;
	private int showNums=4;
	public virtual void Awake() {}
	public virtual void on_release ()
	{
		sweepInitJs=(Sweep_Init)sweepObject.GetComponent("Sweep_Init");
		sweepItemsData=sweepInitJs.IteamArr;
		if(sweepInitJs.pages==1) return;
		switch(ChangeType){
		case "First":
			sweepInitJs.currentPage=1;
			break;
		case "Back":
			sweepInitJs.currentPage-=1;
			if(sweepInitJs.currentPage<=1) sweepInitJs.currentPage=1;
			break;
		case "Next":
			sweepInitJs.currentPage+=1;
			if(sweepInitJs.currentPage>=sweepInitJs.pages) sweepInitJs.currentPage=sweepInitJs.pages;
			break;
		case "Last":
			sweepInitJs.currentPage=sweepInitJs.pages;
			break;
		}
		sweepInitJs.reset();
		if(sweepInitJs.currentPage==sweepInitJs.pages){
			// On the last page only the leftover items are shown. With 10 items and 3 pages, 10 %
			// 4 is 2, so slots 0 and 1 get items 8 and 9. A remainder of 0 means the page is full
			// and all 4 slots are used.
			showNums=HxArray.getLength((Array)sweepItemsData) % 4;
			if(showNums==0) showNums=4;
		}else showNums=4;
		set_page();
	}
	
	public virtual void set_page(){
		for(int i=0;i<showNums;i++){
			haxe.lang.DynamicObject data=(haxe.lang.DynamicObject)HxArray.getChildByIndex((Array)sweepItemsData, i+(sweepInitJs.currentPage-1)*4);
			sweepInitJs.center_contents_show(data,i);
		}
		sweepInitJs.game_set_figure_select(0);
		sweepInitJs.right_contents_show((haxe.lang.DynamicObject)HxArray.getChildByIndex((Array)sweepItemsData, (sweepInitJs.currentPage-1)*4));
		
	}
	
	public virtual void Main (){}
	
}
