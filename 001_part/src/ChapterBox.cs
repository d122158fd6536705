/*
 * When the object named ShipMc enters this trigger, posts notifications with this area's name and
 * position, first posting followListener with false if the area matches ShipListener's targetArea.
 */
using UnityEngine;

[System.Serializable]
public class ChapterBox : MonoBehaviour {

	public string areaName;
	public Vector3 areaPosition;
	
	private Transform cam_obj;
	

	public virtual void Awake ()
	{
		// Camera_Object is looked up under the grandparent, so this box must sit two levels below
		// the object holding it.
		cam_obj = transform.parent.parent.Find("Camera_Object");
	}

	public virtual void OnTriggerEnter( Collider other )
	{
		ShipListener ShipComponent = (ShipListener)cam_obj.GetComponent("ShipListener");
		string targetArea = ShipComponent.targetArea;
		
		if ( other.name == "ShipMc")
		{
			
			if ( areaName == targetArea  )
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "followListener", false);
			}
			NotificationCenter.DefaultCenter().PostNotification(this, "setNowAreaListener", areaName);
			NotificationCenter.DefaultCenter().PostNotification(this, "camTween", areaPosition);
			NotificationCenter.DefaultCenter().PostNotification(this, "setCheckNowArea", true);
			NotificationCenter.DefaultCenter().PostNotification(this, "setNowAreaPosition", areaPosition);
			
		}
	}
}
