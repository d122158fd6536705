using System;
using haxe.lang;

/// <summary>
/// A frame of tabs whose pages open inside it (HxActivityCommon, HxGiftCommon): a page that opens
/// opens the frame when it is closed, hides the page on show, and has the frame mark its tab; the
/// frame's close button hides the page on show (closed).
/// </summary>
public class HxTabHub<T> : HxModule<T> where T : HxTabHub<T>, new()
{
	/// <summary>Each tab's EventNode and EventFrom (and the word that hides it, when not "Hide").</summary>
	protected string[][] pages;

	/// <summary>The frame's window, and the EventFrom and EventNode its mark goes out with.</summary>
	protected int window;

	protected string from, node;

	/// <summary>The tab on show, -1 while the frame is closed.</summary>
	public int current = -1;

	/// <summary>Tab mark is opening: the frame opens (or the page on show hides).</summary>
	public virtual void page(int mark)
	{
		if (this.current == mark)
		{
			return;
		}
		if (this.current < 0)
		{
			HxCreate.open(null, this.window);
		}
		else
		{
			string[] old = this.pages[this.current];
			HxMain.root.event_in(HxMain.evt(old[1], old[0], old.Length > 2 ? old[2] : "Hide", null));
		}
		this.current = mark;
	}

	/// <summary>The frame marks the tab on show.</summary>
	public virtual void select()
	{
		HxMain.output(this.from, this.node, "Select", this.current);
	}

	/// <summary>A page hid: when it was the one on show, the frame closed with it.</summary>
	public virtual void closed(int mark)
	{
		if (this.current == mark)
		{
			this.current = -1;
		}
	}
}
