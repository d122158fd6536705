/*
 * Shows or hides the system tip window on "on_HxSystemTipShow" by moving its parent along x and
 * playing the matching window animation. Showing sets the global click layer to 2, and hiding sets
 * it back to 1.
 */
using UnityEngine;

[System.Serializable]
public class Sweep_System_Tip_Show_Close : MonoBehaviour {
    public virtual void Awake() {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSystemTipShow");
    }

    public virtual void on_HxSystemTipShow(Notification e) {
        Vector3 pos;
        switch (Reflect.field(e.data, "EventThingsName") as string) {
            case "Show":
                ClickLayer.NowClickLayer = 2;
                pos = transform.parent.localPosition;
                pos.x = -4.16437f;
                transform.parent.localPosition = pos;
                animation.Play("Windows_Show");
                break;
            case "Hide":
                // The parent moves to x -30 in the same frame the hide animation starts.
                animation.Play("Windows_Hide");
                pos = transform.parent.localPosition;
                pos.x = -30;
                transform.parent.localPosition = pos;
                ClickLayer.NowClickLayer = 1;
                break;
        }
    }

    public virtual void Main() { }
}
