/*
 * Creates one battle array card under parents the caller chooses. The view prefab is cloned at a
 * local position under one transform and the model object under another. The model then receives
 * its view, messenger and data. Init gets _data cast to DynamicObject, so any other type throws.
 */
using UnityEngine;
using haxe.lang;

public class C_BattleArray_Card : ControlBase
{
    public  C_BattleArray_Card():base(){
    }
    public virtual void Build (NotificationCenter _perDefinedMsger, object _position, Transform _modelParent, Transform _viewParent, GameObject _copyCat, GameObject _slip, object _data)
    {		
    
        name = "M_BattleArray_Card";
        viewer = BuildView("V_BattleArray_Card", _position, _viewParent);
        modeler = BuildModel("M_BattleArray_Card", _modelParent);
        
        var msger = BuildMsger (_perDefinedMsger);
		var model = modeler.GetComponent<M_BattleArray_Card>();
		model.Viewer = viewer.GetComponent<V_BattleArray_Card>();
		model.Msger = msger;
		model.Init ((DynamicObject)_data, _copyCat, _slip);
	
	}
	
	/// <summary>
	/// _parent must be a Transform and _position a boxed Vector3, or the casts throw. The position
	/// is set after parenting, so it is local to that parent.
	/// </summary>
	public virtual GameObject BuildView(string _name, object _position, object _parent)
    {
		var sceneConfig = SceneConfig.instance ();
		var item = UnityEngine.Object.Instantiate (sceneConfig.LoadView (_name));
		var obj = item as GameObject;
		obj.transform.parent = (Transform)_parent;
		obj.transform.localPosition = (Vector3)_position;
		return obj;
    }
    
	/// <summary>
	/// One name serves for both the object and the component type added to it.
	/// </summary>
	public virtual GameObject BuildModel(string _name, Transform _parent)
	{
		var obj = new GameObject (_name);
		obj.AddComponent (_name);
		obj.transform.parent =  _parent;
		return obj;
	}
}
