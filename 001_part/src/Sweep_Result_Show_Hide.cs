/*
 * Shows or hides the sweep result panel on "on_HxSweepResultShow" notifications by moving it
 * between y 0 and y -20. Showing raises the global click layer and both sweep buttons to 2 and
 * spawns a copy of successT. Hiding sets all three back to 1.
 */
using UnityEngine;

[System.Serializable]
public class Sweep_Result_Show_Hide : MonoBehaviour {
	public Transform sweep_btn;
	public Transform sweep_ten_btn;
	public Transform successT;
	public bool isShow=false;
	private GuiButton sweep_btn_js;
	private GuiButton sweep_ten_btn_js;

	public virtual void Awake ()
	{
		sweep_btn_js=(GuiButton)sweep_btn.GetComponent("GuiButton");
		sweep_ten_btn_js=(GuiButton)sweep_ten_btn.GetComponent("GuiButton");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSweepResultShow");
	}
	
	public virtual void on_HxSweepResultShow (Notification e){
		Vector3 pos;
		// Names other than "Show" and "Hide" leave the panel and the click layers unchanged.
		switch (Reflect.field(e.data, "EventThingsName") as string){
			case "Show":
				isShow=true;
				ClickLayer.NowClickLayer=2;
				sweep_btn_js.MyClickLayer=2;
				sweep_ten_btn_js.MyClickLayer=2;
				pos=transform.localPosition;
				pos.y= 0;
				pos.x= -0.01766682f;
				pos.z= 15;
				transform.localPosition=pos;
				Object.Instantiate(successT);
				break;
			case "Hide":
				isShow=false;
				ClickLayer.NowClickLayer=1;
				sweep_btn_js.MyClickLayer=1;
				sweep_ten_btn_js.MyClickLayer=1;
				pos=transform.localPosition;
				pos.y= -20;
				transform.localPosition=pos;
				break;
		}
	}
	
	public virtual void Main (){}
}
