/*
 * Gives a button a pressed look. When the GuiButtonWithEvent on the same object reports a press,
 * the object is nudged by small local offsets. When it reports a release, inside or outside the
 * button, the object snaps back. The rest position is captured on the first press only, and both
 * release handlers reuse it.
 */
using UnityEngine;

[System.Serializable]
public class BtnClickDownEffect : MonoBehaviour
{
	public BtnClickDownEffect()
	{
		down_dis = 0.01f;
		right_dis = 0.008f;
		Pos = new Vector3();
	}
	float down_dis;
	float right_dis;
	Vector3 Pos;
	/// <summary>
	/// Set by the first on_press and never cleared, so Pos is never re-read; a release undoes any
	/// later move of the object back to that first position.
	/// </summary>
	bool getPos;

	public virtual void Awake()
	{
		getPos = false;
	}

	private GuiButtonWithEvent Button;
	public virtual void Start()
	{
		Button = (GuiButtonWithEvent)(this.transform.GetComponent("GuiButtonWithEvent"));
		Button.AddObserver(this, "on_release");
		Button.AddObserver(this, "on_release_outside");
		Button.AddObserver(this, "on_press");
	}


	public virtual void on_press()
	{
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
