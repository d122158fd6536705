/*
 * Builds a charge dart list whose view is cloned under a given parent, while the model is built
 * through the base class rather than under that parent. Set_List_Data forwards a type and data to
 * the model, and Set_Pos moves the view.
 */
using UnityEngine;

public class C_ChargeDartList : ControlBase
{
	M_ChargeDartList _model;
	
	public  C_ChargeDartList():base(){
		
	}
	
	public virtual void  Build (NotificationCenter _perDefinedMsger, Transform _partent)
	{
		name = "M_ChargeDartList";
		viewer = BuildViewChild("V_ChargeDartList", _partent);
		modeler = BuildModel("M_ChargeDartList");
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_ChargeDartList>();
		_model.Viewer = viewer.GetComponent<V_ChargeDartList>();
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

	public virtual void  Set_List_Data (int type, object ev)
	{
		_model.Set_List_Data(type, ev);
	}
	
	public virtual void  Set_Pos (Vector3 pos)
	{
		// Sets the world position, not the local one, so the result does not depend on the
		// parent's own placement.
		viewer.transform.position = pos;
	}
}
