/*
 * Each frame, keeps a flat panel and three title icons shown by a 2D camera lined up with anchor
 * points in a 3D scene. Each anchor is projected to screen pixels through the 3D camera and then
 * back into the 2D camera's world. Start resolves the cameras by name before the first Update
 * positions anything.
 */
using UnityEngine;
[System.Serializable]
public class SeaMapInfoPanel : MonoBehaviour {
    public Transform Model3D;
    public Transform Panel;
    public Transform PanelPoint;
    public Transform TitleIcon1;
    public Transform TitleIcon1Point;
    public Transform TitleIcon2;
    public Transform TitleIcon2Point;
    public Transform TitleIcon3;
    public Transform TitleIcon3Point;
    public bool IsMove;
    /// <summary>
    /// If left unassigned, these are filled by check_camera from the objects named cam3dName and
    /// cam2dName.
    /// </summary>
    public Camera cam3d, cam2d;
    public string cam3dName, cam2dName;
    public virtual void Awake () {
    }
    public virtual void Start () {
        this.check_camera();
    }
    public virtual void Update () {
        this.change_panel_postion();
    }
    public virtual void change_panel_postion () {
        // Unity's bool conversion of an Object is false when it is null or destroyed, so nothing
        // moves until a panel anchor is set.
        if (!((bool)(PanelPoint))) { return; }
        // The whole frame is skipped if either camera is missing.
        if (((bool)cam2d && (bool)cam3d)) {
            // Gives pixel coordinates of each anchor as seen by the 3D camera.
            Vector3 panelScreenPos = cam3d.WorldToScreenPoint(PanelPoint.transform.position);
            Vector3 icon1ScreenPos = cam3d.WorldToScreenPoint(new Vector3(TitleIcon1Point.transform.position.x, TitleIcon1Point.transform.position.y, TitleIcon1Point.transform.position.z));
            Vector3 icon2ScreenPos = cam3d.WorldToScreenPoint(new Vector3(TitleIcon2Point.transform.position.x, TitleIcon2Point.transform.position.y, TitleIcon2Point.transform.position.z));
            Vector3 icon3ScreenPos = cam3d.WorldToScreenPoint(new Vector3(TitleIcon3Point.transform.position.x, TitleIcon3Point.transform.position.y, TitleIcon3Point.transform.position.z));
            // The z given to ScreenToWorldPoint is a distance from the camera. For example, an
            // anchor at pixel (400, 300) maps to the 2D world point under that pixel, 50 units in
            // front of cam2d.
            Vector3 panelWorldPos = cam2d.ScreenToWorldPoint(new Vector3(panelScreenPos.x, panelScreenPos.y, 50f));
            Vector3 icon1WorldPos = cam2d.ScreenToWorldPoint(new Vector3(icon1ScreenPos.x, icon1ScreenPos.y, 50f));
            Vector3 icon2WorldPos = cam2d.ScreenToWorldPoint(new Vector3(icon2ScreenPos.x, icon2ScreenPos.y, 50f));
            Vector3 icon3WorldPos = cam2d.ScreenToWorldPoint(new Vector3(icon3ScreenPos.x, icon3ScreenPos.y, 50f));
            Vector3 position = Panel.transform.position;
            position.x = panelWorldPos.x;
            Panel.transform.position = position;
            position = Panel.transform.position;
            position.y = panelWorldPos.y;
            Panel.transform.position = position;
            position = Panel.transform.position;
            // The panel's depth is always set to 1 rather than taken from the projection.
            position.z = 1;
            Panel.transform.position = position;
            // Icons get only x and y from the projection and keep their own z.
            position = TitleIcon1.transform.position;
            position.x = icon1WorldPos.x;
            TitleIcon1.transform.position = position;
            position = TitleIcon1.transform.position;
            position.y = icon1WorldPos.y;
            TitleIcon1.transform.position = position;
            position = TitleIcon2.transform.position;
            position.x = icon2WorldPos.x;
            TitleIcon2.transform.position = position;
            position = TitleIcon2.transform.position;
            position.y = icon2WorldPos.y;
            TitleIcon2.transform.position = position;
            position = TitleIcon3.transform.position;
            position.x = icon3WorldPos.x;
            TitleIcon3.transform.position = position;
            position = TitleIcon3.transform.position;
            position.y = icon3WorldPos.y;
            TitleIcon3.transform.position = position;
        }
    }
    /// <summary>
    /// Called once from Start. A camera already assigned is kept. Otherwise an active object with
    /// the given name must exist and carry a Camera component.
    /// </summary>
    public virtual void check_camera () {
        if (!((bool)(cam3d))) {
            GameObject gameObject = GameObject.Find(cam3dName);
            this.cam3d = (gameObject.GetComponent( typeof(Camera))) as Camera;
        }
        if (!((bool)(cam2d))) {
            GameObject gameObject = GameObject.Find(cam2dName);
            this.cam2d = (gameObject.GetComponent( typeof(Camera))) as Camera;
        }
    }
}
