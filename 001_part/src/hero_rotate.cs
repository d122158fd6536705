/*
 * Spins the object about its y axis by 0.2 degrees each frame, so the speed depends on the frame
 * rate.
 */
using UnityEngine;

[System.Serializable]
public class Hero_Rotate : MonoBehaviour
{
	public virtual void Update()
	{
		float __temp1 = this.transform.eulerAngles.y + 0.2f;
		Vector3 __temp2 = this.transform.eulerAngles;
		this.transform.eulerAngles = __temp2 = new Vector3( __temp2.x, __temp1, __temp2.z );
		if (this.transform.eulerAngles.y == 360)
		{
			int __temp3 = 0;
			Vector3 __temp4 = this.transform.eulerAngles;
			this.transform.eulerAngles = __temp4 = new Vector3( __temp4.x, __temp3, __temp4.z );
		}
	}
}
