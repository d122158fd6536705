using System;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// The player's ship on the sea map ("Ship_Object/ShipMc"). nowPoint is the level point it lies at,
/// targetPoint the one tapped last, stop whether it lies still. A tapped point (DotClick) sends the
/// ship back to where it last lay (setShipPosOnSpringboard), gives its place (backCamTween, the
/// point's building) and its name (ship_setTargetPoint), and lets it go (ship_setMoveStatus false);
/// the ship then sails there at Speed, and the point's trigger stops it on arrival.
/// </summary>
[Serializable]
public class SmallShip : MonoBehaviour
{
    public string nowPoint = string.Empty;
    public string targetPoint = string.Empty;
    public bool stop = true;
    public float Speed = 2f;
    private Vector3 springboard;
    private Vector3 destination;

    public virtual void Awake()
    {
        springboard = transform.position;
        destination = transform.position;
        NotificationCenter.DefaultCenter().AddObserver(this, "setShipPosOnSpringboard");
        NotificationCenter.DefaultCenter().AddObserver(this, "backCamTween");
        NotificationCenter.DefaultCenter().AddObserver(this, "ship_setTargetPoint");
        NotificationCenter.DefaultCenter().AddObserver(this, "ship_setMoveStatus");
        NotificationCenter.DefaultCenter().AddObserver(this, "ship_setNowPoint");
    }

    public virtual void setShipPosOnSpringboard()
    {
        transform.position = springboard;
    }

    /// <summary>
    /// The ship keeps its own depth.
    /// </summary>
    public virtual void backCamTween(Notification e)
    {
        Vector3 place = (Vector3)e.data;
        destination = new Vector3(place.x, place.y, transform.position.z);
    }

    public virtual void ship_setTargetPoint(Notification e)
    {
        targetPoint = Std.@string(e.data);
    }

    public virtual void ship_setMoveStatus(Notification e)
    {
        stop = RuntimeServices.ToBool(e.data);
    }

    /// <summary>
    /// Where the ship lies now becomes the place it goes back to.
    /// </summary>
    public virtual void ship_setNowPoint(Notification e)
    {
        nowPoint = Std.@string(e.data);
        springboard = transform.position;
        destination = springboard;
    }

    public virtual void Update()
    {
        if (stop || transform.position == destination)
        {
            return;
        }
        float distance = Vector3.Distance(transform.position, destination);
        float step = Speed * Time.deltaTime;
        transform.position = distance <= step ? destination : transform.position + (destination - transform.position) * (step / distance);
    }
}
