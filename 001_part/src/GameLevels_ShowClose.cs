/*
 * Reacts to on_HxGameLevelsShowClose. Show only posts on_HxFailurePageHide_change with true. Hide
 * resets the global click layer to 0 and posts the failure page change with false, a
 * return-to-main event with an empty string, and an old-panel notification. It then destroys its
 * own game object.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class GameLevels_ShowClose : MonoBehaviour
{
    
    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameLevelsShowClose");
    }
    
    public virtual void on_HxGameLevelsShowClose(Notification e)
    {
        object thingsName = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(thingsName, "Show"))
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "on_HxFailurePageHide_change", true);
        }
        else if (RuntimeServices.EqualityOperator(thingsName, "Hide"))
        {
            ClickLayer.NowClickLayer = 0;
            NotificationCenter.DefaultCenter().PostNotification(this, "on_HxFailurePageHide_change", false);
            NotificationCenter.DefaultCenter().PostNotification(this, "on_TeachPoint_ReturnMain", string.Empty);
            NotificationCenter.DefaultCenter().PostNotification(this, "OldPanelShowHideSecen", null);
            // Unity destroys the object at the end of the frame, after the notifications above
            // have already been posted.
            UnityEngine.Object.Destroy(((Component) this).gameObject);
        }
    }
    
    public virtual void Main()
    {
    }
}
