using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// The story dialogue (window 90, HxStoryManager): GetLayer takes the input layer, Init writes the
/// speaker and the line, show shows the box, Hide puts the layer back, tells the logic the dialogue
/// is done and closes the view. The Skip button asks for the next line.
/// </summary>
[Serializable]
public class M_SenceDialogue : MonoBehaviour
{
	public TextMesh Name;
	public TextMesh Des;
	public GameObject Box;
	public GuiButtonWithEvent Skip;
	private int oldLayer;

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSenceDialogueAccept");
		Skip.AddObserver(this, "on_release");
	}

	public virtual void on_HxSenceDialogueAccept(Notification e)
	{
		object things = Reflect.field(e.data, "EventThingsName");
		object param = Reflect.field(e.data, "EventParam");
		if (Runtime.eq(things, "GetLayer"))
		{
			oldLayer = ClickLayer.NowClickLayer;
			ClickLayer.NowClickLayer = Skip.MyClickLayer;
		}
		else if (Runtime.eq(things, "Init"))
		{
			Name.text = Std.@string(Reflect.field(param, "Name"));
			Des.text = Std.@string(Reflect.field(param, "Des"));
		}
		else if (Runtime.eq(things, "show"))
		{
			Box.SetActive(true);
		}
		else if (Runtime.eq(things, "Hide"))
		{
			ClickLayer.NowClickLayer = oldLayer;
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", HxMain.evt("UISenceDialogue", "SenceDialogue", "Done", null));
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "V_SenceDialogue");
		}
	}

	public virtual void on_release(Notification e)
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", HxMain.evt("UISkip", "SenceDialogue", "Skip", null));
	}
}
