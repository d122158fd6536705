using System;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// The sea map's camera ("Camera_Object"): it slides along x to where it is sent (camTween to a
/// chapter, backCamTween to a tapped point) at TweenSpeed, and while the ship sails out of the
/// chapter on show toward another (targetArea) it follows the ship, until the ship enters the
/// target chapter's box (followListener false, ChapterBox).
/// </summary>
[Serializable]
public class ShipListener : MonoBehaviour
{
    public string targetArea = string.Empty;
    public string nowArea = string.Empty;
    public bool follow = false;
    public float TweenSpeed = 20f;
    public Transform Ship;
    private float goalX;

    public virtual void Awake()
    {
        goalX = transform.position.x;
        NotificationCenter.DefaultCenter().AddObserver(this, "setTargetAreaListener");
        NotificationCenter.DefaultCenter().AddObserver(this, "setNowAreaListener");
        NotificationCenter.DefaultCenter().AddObserver(this, "followListener");
        NotificationCenter.DefaultCenter().AddObserver(this, "camTween");
        NotificationCenter.DefaultCenter().AddObserver(this, "backCamTween");
    }

    public virtual void setTargetAreaListener(Notification e)
    {
        targetArea = Std.@string(e.data);
    }

    public virtual void setNowAreaListener(Notification e)
    {
        nowArea = Std.@string(e.data);
    }

    public virtual void followListener(Notification e)
    {
        follow = RuntimeServices.ToBool(e.data);
    }

    public virtual void camTween(Notification e)
    {
        follow = false;
        goalX = ((Vector3)e.data).x;
    }

    /// <summary>
    /// A point tapped in another chapter than the one on show sets the ship off there: the camera
    /// goes with it.
    /// </summary>
    public virtual void backCamTween(Notification e)
    {
        goalX = ((Vector3)e.data).x;
        follow = targetArea != nowArea;
    }

    public virtual void Update()
    {
        if (follow)
        {
            if (Ship == null)
            {
                GameObject ship = GameObject.Find("Ship_Object/ShipMc");
                Ship = ship == null ? null : ship.transform;
            }
            if (Ship != null)
            {
                goalX = Ship.position.x;
            }
        }
        Vector3 pos = transform.position;
        float step = TweenSpeed * Time.deltaTime;
        pos.x = System.Math.Abs(goalX - pos.x) <= step ? goalX : pos.x + System.Math.Sign(goalX - pos.x) * step;
        transform.position = pos;
    }
}
