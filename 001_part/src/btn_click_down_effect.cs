/*
 * Nudges the object by small local x and y offsets on press, and restores its first recorded rest
 * position on either release. Unlike BtnClickDownEffect, it registers with no button itself, so
 * its handlers run only when something calls them.
 */
using UnityEngine;

[System.Serializable]
public class Btn_Click_Down_Effect : MonoBehaviour
{
	public Btn_Click_Down_Effect()
	{
		down_dis = 0.01f;
		right_dis = 0.008f;
		Pos = new Vector3();
	}
	float down_dis;
	float right_dis;
	Vector3 Pos;
	bool getPos;

	public virtual void Awake()
	{
		getPos = false;
	}

	public virtual void on_press()
	{
		// Captured once: pressing twice without a release adds the offsets twice, but a release
		// still restores the original position.
		if (!getPos)
		{
			Pos = this.gameObject.transform.localPosition;
			getPos = true;
		}

		float __temp1 = this.gameObject.transform.localPosition.x + right_dis;
		Vector3 __temp2 = this.gameObject.transform.localPosition;

		this.gameObject.transform.localPosition = __temp2 = new Vector3(__temp1, __temp2.y, __temp2.z);

		__temp1 = this.gameObject.transform.localPosition.y + down_dis;
		__temp2 = this.gameObject.transform.localPosition;

		this.gameObject.transform.localPosition = __temp2 = new Vector3(__temp2.x, __temp1, __temp2.z);
	}

	public virtual void on_release()
	{
		this.gameObject.transform.localPosition = Pos;
	}


	public virtual void on_release_outside()
	{
		this.gameObject.transform.localPosition = Pos;
	}

}
