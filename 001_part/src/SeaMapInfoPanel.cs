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
        // Without PanelPoint nothing moves; the icon points are not checked, so a missing one
        // throws below.
        if (!((bool)(PanelPoint))) { return; }
        if (((bool)cam2d && (bool)cam3d)) {
            // Each anchor goes 3D world to screen through cam3d, then screen back to world through
            // cam2d, so the 2D element sits over the 3D point.
            Vector3 vector = cam3d.WorldToScreenPoint(PanelPoint.transform.position);
            Vector3 vector2 = cam3d.WorldToScreenPoint(new Vector3(((TitleIcon1Point) as Transform).transform.position.x, ((TitleIcon1Point) as Transform).transform.position.y, ((TitleIcon1Point) as Transform).transform.position.z));
            Vector3 vector3 = cam3d.WorldToScreenPoint(new Vector3(((TitleIcon2Point) as Transform).transform.position.x, ((TitleIcon2Point) as Transform).transform.position.y, ((TitleIcon2Point) as Transform).transform.position.z));
            Vector3 vector4 = cam3d.WorldToScreenPoint(new Vector3(((TitleIcon3Point) as Transform).transform.position.x, ((TitleIcon3Point) as Transform).transform.position.y, ((TitleIcon3Point) as Transform).transform.position.z));
            // The fixed depth 50 sets how far in front of cam2d the point is rebuilt; with a
            // perspective cam2d a different depth shifts x and y.
            Vector3 vector5 = cam2d.ScreenToWorldPoint(new Vector3(vector.x, vector.y, 50f));
            Vector3 vector6 = cam2d.ScreenToWorldPoint(new Vector3(vector2.x, vector2.y, 50f));
            Vector3 vector7 = cam2d.ScreenToWorldPoint(new Vector3(vector3.x, vector3.y, 50f));
            Vector3 vector8 = cam2d.ScreenToWorldPoint(new Vector3(vector4.x, vector4.y, 50f));
            float num = vector5.x;
            // Transform.position returns a copy, so each axis is changed on the local copy and
            // written back, otherwise nothing moves.
            Vector3 position = Panel.transform.position;
            float num2 = (position.x = num);
            position = (Panel.transform.position = position);
            num2 = vector5.y;
            position = Panel.transform.position;
            num2 = (position.y = num2);
            position = (Panel.transform.position = position);
            // The panel alone gets z fixed at 1; the title icons keep their own z.
            int num3 = 1;
            position = Panel.transform.position;
            num2 = (position.z = num3);
            position = (Panel.transform.position = position);
            num2 = vector6.x;
            position = TitleIcon1.transform.position;
            num2 = (position.x = num2);
            position = (TitleIcon1.transform.position = position);
            num2 = vector6.y;
            position = TitleIcon1.transform.position;
            num2 = (position.y = num2);
            position = (TitleIcon1.transform.position = position);
            num2 = vector7.x;
            position = TitleIcon2.transform.position;
            num2 = (position.x = num2);
            position = (TitleIcon2.transform.position = position);
            num2 = vector7.y;
            position = TitleIcon2.transform.position;
            num2 = (position.y = num2);
            position = (TitleIcon2.transform.position = position);
            num2 = vector8.x;
            position = TitleIcon3.transform.position;
            num2 = (position.x = num2);
            position = (TitleIcon3.transform.position = position);
            num2 = vector8.y;
            position = TitleIcon3.transform.position;
            num2 = (position.y = num2);
            position = (TitleIcon3.transform.position = position);
        }
    }
    /// <summary>
    /// Inspector references win; a name lookup runs only for an unset camera, and a missing object
    /// makes GetComponent throw on null.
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
