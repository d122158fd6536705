/*
 * Five controllers that wire up parts of a people-property panel. Each Build sets the inherited
 * name, viewer and modeler fields, creates a model GameObject under the given parent with the
 * model component added by type name, then gives that model its view component and a messenger
 * before calling Init. The Left, Right, Skill and StarBar controllers reuse a view object supplied
 * by the caller. The skill tips controller instead instantiates its view from SceneConfig. name
 * must be set before BuildModel, because BuildModel names the new object with it.
 */
using System;

[System.Serializable]
public class C_PeoplePropertyLeft : ControlBase
{

	public C_PeoplePropertyLeft ()
	{
	}

	/// <summary>
	/// _parent is cast with as, so any non-GameObject becomes null and BuildModel then throws when
	/// it reads _parent.transform. data is passed to M_PeoplePropertyLeft.Init unchanged.
	/// </summary>
	public  virtual void Build (NotificationCenter _perDefinedMsger, UnityEngine.GameObject _gameObj, object data, object _parent)
	{
		name = "C_PeoplePropertyLeft";
		viewer = BuildView (_gameObj);
		modeler = BuildModel ("M_PeoplePropertyLeft", (_parent as UnityEngine.GameObject));
		NotificationCenter notificationCenter = BuildMsger (_perDefinedMsger);
		M_PeoplePropertyLeft m_PeoplePropertyLeft = modeler.GetComponent<M_PeoplePropertyLeft> ();
		// GetComponent returns null when the supplied view object has no V_PeopleProperty, so
		// Viewer would be null in that case.
		m_PeoplePropertyLeft.Viewer = viewer.GetComponent<V_PeopleProperty> ();
		m_PeoplePropertyLeft.Msger = notificationCenter;
		m_PeoplePropertyLeft.Init (data);
	}

    public virtual UnityEngine.GameObject BuildView(UnityEngine.GameObject _gameObj)
	{
		return _gameObj;
	}

    /// <summary>
    /// AddComponent with a string adds the component by type name, so _modelName must match the
    /// class that Build fetches next. For example, "M_PeoplePropertyLeft" produces an object named
    /// "C_PeoplePropertyLeft" that carries M_PeoplePropertyLeft.
    /// </summary>
    public virtual UnityEngine.GameObject BuildModel(string _modelName, UnityEngine.GameObject _parent)
	{
		UnityEngine.GameObject result = new UnityEngine.GameObject (name);
		result.AddComponent (_modelName);
		result.transform.parent = _parent.transform;
		return result;
	}
}
[System.Serializable]
public class C_PeoplePropertyRight : ControlBase
{

	public C_PeoplePropertyRight ()
	{
	}

	/// <summary>
	/// Same sequence as the left controller, with the same V_PeopleProperty view type but an
	/// M_PeoplePropertyRight model.
	/// </summary>
	public  virtual void Build (NotificationCenter _perDefinedMsger, UnityEngine.GameObject _gameObj, object data, object _parent)
	{
		name = "C_PeoplePropertyRight";
		viewer = BuildView (_gameObj);
		modeler = BuildModel ("M_PeoplePropertyRight", (_parent as UnityEngine.GameObject));
		NotificationCenter notificationCenter = BuildMsger (_perDefinedMsger);
		M_PeoplePropertyRight m_PeoplePropertyRight = modeler.GetComponent<M_PeoplePropertyRight> ();
		m_PeoplePropertyRight.Viewer = viewer.GetComponent<V_PeopleProperty> ();
		m_PeoplePropertyRight.Msger = notificationCenter;
		m_PeoplePropertyRight.Init (data);
	}

    public virtual UnityEngine.GameObject BuildView(UnityEngine.GameObject _gameObj)
	{
		return _gameObj;
	}

    public virtual UnityEngine.GameObject BuildModel(string _modelName, UnityEngine.GameObject _parent)
	{
		UnityEngine.GameObject result = new UnityEngine.GameObject (name);
		result.AddComponent (_modelName);
		result.transform.parent = _parent.transform;
		return result;
	}
}
[System.Serializable]
public class C_PeoplePropertySkill : ControlBase
{
	/// <summary>
	/// Typed handle on the model that Build creates; it is null until Build has run.
	/// </summary>
	public M_PeoplePropertySkill Modeler;

	public C_PeoplePropertySkill ()
	{
	}

	public  virtual void Build (NotificationCenter _perDefinedMsger, UnityEngine.GameObject _gameObj, object data, object _roleId, object _parent)
	{
		name = "C_PeoplePropertySkill";
		viewer = BuildView (_gameObj);
		modeler = BuildModel ("M_PeoplePropertySkill", (_parent as UnityEngine.GameObject));
		NotificationCenter notificationCenter = BuildMsger (_perDefinedMsger);
		M_PeoplePropertySkill m_PeoplePropertySkill = modeler.GetComponent<M_PeoplePropertySkill> ();
		Modeler = m_PeoplePropertySkill;
		m_PeoplePropertySkill.Viewer = viewer.GetComponent<V_PeopleProperty> ();
		m_PeoplePropertySkill.Msger = notificationCenter;
		// _roleId is cast with as, so a non-string value leaves RoleId null. RoleId is assigned
		// before Init, so Init already sees it.
		m_PeoplePropertySkill.RoleId = (_roleId as string);
		m_PeoplePropertySkill.Init (data);
	}

    public virtual UnityEngine.GameObject BuildView(UnityEngine.GameObject _gameObj)
	{
		return _gameObj;
	}

    public virtual UnityEngine.GameObject BuildModel(string _modelName, UnityEngine.GameObject _parent)
	{
		UnityEngine.GameObject result = new UnityEngine.GameObject (name);
		result.AddComponent (_modelName);
		result.transform.parent = _parent.transform;
		return result;
	}
}
[System.Serializable]
public class C_PeoplePropertySkillTips : ControlBase
{

	public C_PeoplePropertySkillTips ()
	{
	}

	public virtual void Build (NotificationCenter _perDefinedMsger, object _parent)
	{
		name = "C_PeoplePropertySkillTips";
		// Both the view and the model are parented under the same _parent, and Init here takes no
		// data.
		viewer = BuildView ("People_Property_Skill_Tips", (_parent as UnityEngine.GameObject));
		modeler = BuildModel ("M_PeoplePropertySkillTips", (_parent as UnityEngine.GameObject));
		NotificationCenter notificationCenter = BuildMsger (_perDefinedMsger);
		M_PeoplePropertySkillTips m_PeoplePropertySkillTips = modeler.GetComponent<M_PeoplePropertySkillTips> ();
		m_PeoplePropertySkillTips.Viewer = viewer.GetComponent<V_PeoplePropertySkillTips> ();
		m_PeoplePropertySkillTips.Msger = notificationCenter;
		m_PeoplePropertySkillTips.Init ();
	}

	/// <summary>
	/// Setting transform.parent keeps the world position, so localPosition is reset afterwards to
	/// put the view at the parent's origin.
	/// </summary>
	public virtual UnityEngine.GameObject BuildView (string _viewName, UnityEngine.GameObject _parent)
	{
		SceneConfig sceneConfig = SceneConfig.instance ();
		UnityEngine.GameObject vi = UnityEngine.Object.Instantiate (sceneConfig.LoadView (_viewName)) as UnityEngine.GameObject;
		vi.transform.parent = _parent.transform;
		vi.transform.localPosition = new UnityEngine.Vector3 ();
		return vi;
	}

	public virtual UnityEngine.GameObject BuildModel (string _modelName, UnityEngine.GameObject _parent)
	{
		UnityEngine.GameObject result = new UnityEngine.GameObject (name);
		result.AddComponent (_modelName);
		result.transform.parent = _parent.transform;
		return result;
	}
}
[System.Serializable]
public class C_PeoplePropertyStarBar : ControlBase
{
	/// <summary>
	/// Typed handle on the model, assigned during Build and null before that.
	/// </summary>
	public M_PeoplePropertyStarBar Modeler;

	public C_PeoplePropertyStarBar ()
	{
	}

	public  virtual void Build (NotificationCenter _perDefinedMsger, UnityEngine.GameObject _gameObj, object data, object _parent)
	{
		name = "C_PeoplePropertyStarBar";
		viewer = BuildView (_gameObj, 1);
		modeler = BuildModel ("M_PeoplePropertyStarBar", (_parent as UnityEngine.GameObject));
		NotificationCenter notificationCenter = BuildMsger (_perDefinedMsger);
		M_PeoplePropertyStarBar m_PeoplePropertyStarBar = modeler.GetComponent<M_PeoplePropertyStarBar> ();
		Modeler = m_PeoplePropertyStarBar;
		m_PeoplePropertyStarBar.Viewer = viewer.GetComponent<V_PeopleProperty> ();
		m_PeoplePropertyStarBar.Msger = notificationCenter;
		m_PeoplePropertyStarBar.Init (data);
	}

    public virtual UnityEngine.GameObject BuildView(UnityEngine.GameObject _gameObj, int _layer)
	{
		return _gameObj;
	}

    public virtual UnityEngine.GameObject BuildModel(string _modelName, UnityEngine.GameObject _parent)
	{
		UnityEngine.GameObject result = new UnityEngine.GameObject (name);
		result.AddComponent (_modelName);
		result.transform.parent = _parent.transform;
		return result;
	}
}
