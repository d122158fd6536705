using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The message hub. An observer registers for a name; a post of that name calls the observer's
/// method of the same name, public or private, with the Notification or with no argument. A method
/// that returns IEnumerator runs as a coroutine. An observer whose method is missing, or whose
/// object was destroyed, is skipped; none is ever removed. DefaultCenter() is the scene-wide hub;
/// a view's Msger is another one (ControlBase.BuildMsger).
/// </summary>
[Serializable]
public class NotificationCenter : MonoBehaviour
{
	private static NotificationCenter defaultCenter;

	// Not copied by Instantiate: a copied button starts with no observers.
	[NonSerialized]
	private Dictionary<string, List<object>> observers;

	/// <summary>
	/// Made on first use and kept across scene loads, so what any scene registers stays; the touch
	/// dispatcher lives on the same object, so every scene has one.
	/// </summary>
	public static NotificationCenter DefaultCenter() {
		if (defaultCenter == null) {
			GameObject centerObj = new GameObject( "NotificationCenter" );
			UnityEngine.Object.DontDestroyOnLoad( centerObj );
			defaultCenter = (NotificationCenter)centerObj.AddComponent( typeof(NotificationCenter) );
			centerObj.AddComponent( typeof(TouchDispatcher) );
		}
		return defaultCenter;
	}

	public virtual void Awake() {
	}

	public virtual void Start() {
	}

	public virtual void Update() {
	}

	/// <summary>
	/// Registering the same observer for the same name again changes nothing.
	/// </summary>
	public void AddObserver( object _observer , string _name ) {
		if (this.observers == null) {
			this.observers = new Dictionary<string, List<object>>();
		}
		List<object> list;
		if (!this.observers.TryGetValue( _name , out list )) {
			list = new List<object>();
			this.observers.Add( _name , list );
		}
		if (!list.Contains( _observer )) {
			list.Add( _observer );
		}
	}

	/// <summary>
	/// The third argument names a sender to listen to; the one caller passes null, any sender.
	/// </summary>
	public void AddObserver( object _observer , string _name , object _sender ) {
		this.AddObserver( _observer , _name );
	}

	/// <summary>
	/// Registers one frame later, as a coroutine of the caller.
	/// </summary>
	public IEnumerator AsynAddObserver( object _observer , string _name ) {
		yield return null;
		this.AddObserver( _observer , _name );
	}

	public void PostNotification( object _sender , string _name ) {
		this.PostNotification( _sender , _name , null );
	}

	/// <summary>
	/// Some callers hold the name as an object (a boxed string).
	/// </summary>
	public void AddObserver( object _observer , object _name ) {
		this.AddObserver( _observer , (string)_name );
	}

	public void PostNotification( object _sender , object _name , object _data ) {
		this.PostNotification( _sender , (string)_name , _data );
	}

	/// <summary>
	/// Calls the observers in the order they registered; one registered during the post is called
	/// from the next post on.
	/// </summary>
	public void PostNotification( object _sender , string _name , object _data ) {
		List<object> list;
		if (this.observers == null || !this.observers.TryGetValue( _name , out list )) {
			return;
		}
		Notification notification = new Notification( _data );
		foreach (object observer in list.ToArray()) {
			if (observer is UnityEngine.Object && (UnityEngine.Object)observer == null) {
				continue;
			}
			MethodInfo handler = FindHandler( observer.GetType() , _name );
			if (handler == null) {
				continue;
			}
			object[] args = handler.GetParameters().Length == 1 ? new object[] { notification } : null;
			IEnumerator routine;
			try {
				routine = handler.Invoke( observer , args ) as IEnumerator;
			}
			catch (TargetInvocationException e) {
				// As with the engine's own messages, a failing observer is logged and the rest
				// still hear the post.
				Debug.LogException( e.InnerException );
				continue;
			}
			if (routine != null) {
				MonoBehaviour owner = observer as MonoBehaviour;
				(owner != null ? owner : this).StartCoroutine( routine );
			}
		}
	}

	/// <summary>
	/// Posts one frame later, as a coroutine of the caller.
	/// </summary>
	public IEnumerator AsynPostNotification( object _sender , string _name , object _data ) {
		yield return null;
		this.PostNotification( _sender , _name , _data );
	}

	/// <summary>
	/// The most derived method of that name taking a Notification, else one taking nothing.
	/// </summary>
	private static MethodInfo FindHandler( Type _type , string _name ) {
		for (Type type = _type; type != null; type = type.BaseType) {
			MethodInfo noArg = null;
			foreach (MethodInfo method in type.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly )) {
				if (method.Name != _name) {
					continue;
				}
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == 1 && parameters[0].ParameterType.IsAssignableFrom( typeof(Notification) )) {
					return method;
				}
				if (parameters.Length == 0) {
					noArg = method;
				}
			}
			if (noArg != null) {
				return noArg;
			}
		}
		return null;
	}

}
