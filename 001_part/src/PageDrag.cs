using UnityEngine;
using System.Collections;

/// <summary>
/// A background dragged page by page, with the GuiButton on its object. While held it follows
/// the pointer along DragDir ("X" or "Y"). Let go, it turns one page when dragged more than a
/// quarter page (towards -x/-y shows the next page, whose content lies further along +x/+y), slides
/// there with the UnityTween on its object, if any, and then posts "on_drag_over_page_change" with
/// the page it lands on as a string, to its observers and to the scripts on its object.
/// </summary>
[System.Serializable]
public class PageDrag : NotificationCenter
{
	/// <summary>
	/// Where the first page rests; screens lay their items out from it.
	/// </summary>
	public GameObject StartPoint;
	public string DragDir = "X";
	/// <summary>
	/// Set once a press has moved the page; a button on the page takes its release as no click.
	/// The next press, or the button, clears it.
	/// </summary>
	public bool BackHasDrag;

	const float TurnTime = 0.2f;
	int TotalPage = 1;
	int NowPage = 1;
	float PageLength;
	bool IsPress;
	Vector3 PressPos;
	Vector3 PressPointer;
	GuiButton BackBtn;

	public override void Awake()
	{
		BackBtn = (GuiButton)GetComponent(typeof(GuiButton));
	}

	/// <summary>
	/// Pages run 1 to _total, each _length apart; the page on show now is _now.
	/// </summary>
	public virtual void init_page_info(int _total, int _now, float _length)
	{
		TotalPage = Mathf.Max(_total, 1);
		NowPage = Mathf.Clamp(_now, 1, TotalPage);
		PageLength = _length;
	}

	public virtual void on_press()
	{
		IsPress = true;
		BackHasDrag = false;
		PressPos = transform.position;
		PressPointer = pointer();
	}

	public override void Update()
	{
		if (!IsPress || (BackBtn != null && !BackBtn.is_can_drag()))
			return;
		float moved = along(pointer() - PressPointer);
		if (Mathf.Abs(moved) > 0.05f)
			BackHasDrag = true;
		transform.position = PressPos + axis() * moved;
	}

	public virtual void on_release()
	{
		if (!IsPress)
			return;
		IsPress = false;
		float moved = along(transform.position - PressPos);
		int page = NowPage;
		if (moved <= -PageLength / 4)
			page++;
		else if (moved >= PageLength / 4)
			page--;
		page = Mathf.Clamp(page, 1, TotalPage);
		Vector3 target = PressPos - axis() * (page - NowPage) * PageLength;
		NowPage = page;
		StartCoroutine(turn_to(target, page));
	}

	public virtual void on_release_outside()
	{
		on_release();
	}

	IEnumerator turn_to(Vector3 _target, int _page)
	{
		UnityTween tween = (UnityTween)GetComponent(typeof(UnityTween));
		if (tween != null)
		{
			TweenPositionObject move = new TweenPositionObject();
			move.id = transform.name;
			move.tweenValue = _target;
			move.totalTime = TurnTime;
			tween.TweenPosition(move);
			yield return new WaitForSeconds(TurnTime);
		}
		else
			transform.position = _target;
		PostNotification(this, "on_drag_over_page_change", _page.ToString());
		SendMessage("on_drag_over_page_change", _page.ToString(), SendMessageOptions.DontRequireReceiver);
	}

	Vector3 pointer()
	{
		return Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	Vector3 axis()
	{
		return DragDir == "Y" ? Vector3.up : Vector3.right;
	}

	float along(Vector3 _v)
	{
		return DragDir == "Y" ? _v.y : _v.x;
	}
}
