/*
 * Enables or disables its own game object once at wake-up, turning it off when the global
 * device-performance setting equals "low" and on otherwise.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class ActiveOrNotByPerformance : UnityEngine.MonoBehaviour
{
    public ActiveOrNotByPerformance(){}

    public virtual void Awake()
    {
        bool _isLowPerformance_0;

        _isLowPerformance_0 = Goals.iso_device_performance == "low";
        if(_isLowPerformance_0) this.gameObject.active = false;
        else this.gameObject.active = true;
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
