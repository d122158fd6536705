using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class WidgetTests
{
	class PageSeen
	{
		public List<string> Pages = new List<string>();
		void on_drag_over_page_change(Notification e) { Pages.Add((string)e.data); }
	}

	static string[] Shown(GameObject obj)
	{
		return obj.GetComponentsInChildren(typeof(TextMesh)).Select(c => ((TextMesh)c).text).ToArray();
	}

	[Fact]
	public void APageDragPostsThePageItLandsOn()
	{
		Host.Reset();
		ClickLayer.NowClickLayer = 0;
		GameObject cam = new GameObject("MainCamera");
		cam.tag = "MainCamera";
		cam.AddComponent(typeof(Camera));
		GameObject back = new GameObject("DragBack");
		back.layer = 8;
		back.AddComponent(typeof(BoxCollider));
		back.AddComponent(typeof(GuiButton));
		back.AddComponent(typeof(UnityTween));
		PageDrag drag = (PageDrag)back.AddComponent(typeof(PageDrag));
		PageSeen seen = new PageSeen();
		drag.AddObserver(seen, "on_drag_over_page_change");
		drag.init_page_info(3, 1, 0.5f);
		Host.Frame();

		// Dragged left: the next page comes into view.
		Host.Press(back);
		Host.Frame();
		Host.Drag(new Vector3(-200, 0, 0));
		Host.Frame();
		Assert.True(drag.BackHasDrag);
		Host.Release(back);
		Host.Run(0.5f);
		Assert.Equal(new[] { "2" }, seen.Pages);
		Assert.Equal(-0.5f, back.transform.position.x, 3);

		// A press with no move lands on the same page; past the first page it stops at page 1.
		Host.Press(back);
		Host.Frame();
		Host.Release(back);
		Host.Run(0.5f);
		Host.Press(back);
		Host.Frame();
		Host.Drag(new Vector3(2000, 0, 0));
		Host.Frame();
		Host.Release(back);
		Host.Run(0.5f);
		Assert.Equal(new[] { "2", "2", "1" }, seen.Pages);
		Assert.Equal(0f, back.transform.position.x, 3);
	}

	[Fact]
	public void ColorTextShowsItsTextWithoutMarkupWrappedAtMaxWidth()
	{
		Host.Reset();
		GameObject obj = new GameObject("Text");
		ColorTextMain text = (ColorTextMain)obj.AddComponent(typeof(ColorTextMain));
		// A full-width glyph of size 0.04 is 0.04 wide and its line 0.04 high; two fit in 0.11.
		text.MaxWidth = 0.11f;
		text.change_text("<s:0.04><c:ffff00>Gold<n><c:ffffff>白色文字<color=#ff0000>!</color>");
		Assert.Equal(new[] { "Gold", "白色", "文字", "!" }, Shown(obj));
		Assert.Equal(0.12f, text.FontTotalHeight, 3);
		Assert.Equal(0.1f, text.FontTotalWidth, 3);

		// A shorter text hides the pieces left over.
		text.change_text("<s:0.04>Hi");
		Assert.Equal(new[] { "Hi" }, Shown(obj));
		Assert.Equal(0.04f, text.FontTotalHeight, 3);

		// Set up before its first frame, the text given as Text is shown by Start.
		GameObject late = new GameObject("Late");
		ColorTextMain lateText = (ColorTextMain)late.AddComponent(typeof(ColorTextMain));
		lateText.Text = "<c:00ff00>ok";
		Host.Frame();
		Assert.Equal(new[] { "ok" }, Shown(late));
	}
}
