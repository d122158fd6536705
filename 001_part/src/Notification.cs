using System;

/// <summary>
/// One post of the message hub, as an observer receives it.
/// </summary>
[Serializable]
public class Notification
{
	/// <summary>
	/// What the poster sent: a button's GameObject, an event record, a number or a text. Handlers
	/// compare it, cast it, pass it on, and a few index it by key, so it is dynamic.
	/// </summary>
	public dynamic data;

	public Notification( object _data ) {
		this.data = _data;
	}
}
