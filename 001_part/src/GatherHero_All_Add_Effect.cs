/*
 * Shows four stat bonuses whenever the "on_HxGatherHeroAddExplain" notification arrives. Awake
 * subscribes to it, and the handler reads the event's EventParam array and writes each bonus,
 * prefixed with "+", into its TextMesh. The indices match those used by
 * GatherHero.set_gatherhero_all_add_effect.
 */
using System;



using System.Reflection;

using Boo.Lang.Runtime;

using haxe.lang;

using System.Linq.Expressions;


using UnityEngine;

using Mathf = UnityEngine.Mathf;

using Math = System.Math;

[System.Serializable]
public class GatherHero_All_Add_Effect : MonoBehaviour {
	public GameObject LifeText;
	
	public GameObject AttackText;
	
	public GameObject GuardText;
	
	public GameObject SpeedText;



	public virtual void  Awake () {
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGatherHeroAddExplain");
	}



	private static object coerce_to (object _value, Type _type) {
		if (_type.IsInstanceOfType(_value)) {
			return _value;
		}
		return RuntimeServices.Coerce(_value, _type);
	}



	public virtual void  on_HxGatherHeroAddExplain (Notification e) {
		// e.data is coerced to DynamicObject first so that EventParam can be read through Reflect.
		DynamicObject evData = (DynamicObject)coerce_to(e.data, typeof(DynamicObject));

		object evParam = Reflect.field(evData,"EventParam");

		// Indices 3, 1, 2 and 4 map to life, attack, guard and speed. For example, [0, 5, 7, 20,
		// 3] shows "+20", "+5", "+7" and "+3".
		TextMesh LifeMesh = ((this.LifeText.GetComponent(typeof(TextMesh)) as TextMesh) as TextMesh);

		LifeMesh.text = RuntimeServices.op_Addition("+", HxArray.getChildByIndex((Array)coerce_to(evParam, typeof(Array)), 3).ToString());

		TextMesh AttackMesh = ((this.AttackText.GetComponent(typeof(TextMesh)) as TextMesh) as TextMesh);

		AttackMesh.text = RuntimeServices.op_Addition("+", HxArray.getChildByIndex((Array)coerce_to(evParam, typeof(Array)), 1).ToString());

		TextMesh GuardMesh = ((this.GuardText.GetComponent(typeof(TextMesh)) as TextMesh) as TextMesh);

		GuardMesh.text = RuntimeServices.op_Addition("+", HxArray.getChildByIndex((Array)coerce_to(evParam, typeof(Array)), 2).ToString());

		TextMesh SpeedMesh = ((this.SpeedText.GetComponent(typeof(TextMesh)) as TextMesh) as TextMesh);

		SpeedMesh.text = RuntimeServices.op_Addition("+", HxArray.getChildByIndex((Array)coerce_to(evParam, typeof(Array)), 4).ToString());
	}



	public virtual void  Main () {
	}
}
