/*
 * Builds the text entry of a charge dart list. The view is cloned under a given parent, and the
 * model is built through the base class and linked to it. Set_List_Data forwards values to the
 * model, and Set_Pos places the view.
 */
using UnityEngine;

public class C_ChargeDartList_Text : ControlBase
{
	M_ChargeDartList_Text _model;
	
	public  C_ChargeDartList_Text():base(){
		
	}
	
	public virtual void  Build (NotificationCenter _perDefinedMsger, Transform _partent)
	{
		name = "M_ChargeDartList_Text";
		viewer = BuildViewChild("V_ChargeDartList_Text", _partent);
		modeler = BuildModel("M_ChargeDartList_Text");
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_ChargeDartList_Text>();
		_model.Viewer = viewer.GetComponent<V_ChargeDartList_Text>();
		_model.Msger = msger;		
	}
	
	GameObject BuildViewChild(string _ViewName, Transform _parent)
	{
		var sceneConfig = SceneConfig.instance ();
		var item = UnityEngine.Object.Instantiate(sceneConfig.LoadView (_ViewName));
		var obj = item as GameObject;
		obj.transform.parent = _parent;
		return obj;
	}

	/// <summary>
	/// tag, num and ev reach the model unchanged and in the same order.
	/// </summary>
	public virtual void  Set_List_Data (int tag ,int num , object ev)
	{
		_model.Set_List_Data(tag, num, ev);
	}
	
	public virtual void  Set_Pos (Vector3 pos)
	{
		// World position, so the parent's offset is not added.
		viewer.transform.position = pos;
	}
}
