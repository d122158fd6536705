/*
 * Puppet variant of the doll controller. The view is a prefab looked up by animation name through
 * Goals and parented under _parent, while the M_Puppet model goes under _m_parent and is given the
 * V_PeopleDoll view and a messenger.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_Puppet : C_PeopleDoll
{
	
	public C_Puppet(){
	}
	
	public  override void Build(NotificationCenter _perDefinedMsger ,  string _AniName, Transform _parent, Transform _m_parent){
		// The model name comes from the animation name, so "Idle" gives "M_Idle".
		name = ("M_" + _AniName);
		viewer = BuildView(_AniName,_parent);
		modeler = BuildModel("M_Puppet" ,_m_parent);
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		Modeler = modeler.GetComponent<M_Puppet>();
		Modeler.Viewer = viewer.GetComponent<V_PeopleDoll>();
		Modeler.Msger = _m;
	}
	
    public override UnityEngine.GameObject BuildView(string _AniName, Transform _parent)
	{
		Transform obj = (UnityEngine.Object.Instantiate(Goals.get_prefab_by_aniname(_AniName)) as Transform);
		obj.parent = _parent;
		return obj.gameObject;
	}
}
