/*
 * Drives the tattoo combine dialog, which has up to three item boxes, a Confirm button and a
 * Cancel button. Taps become "main_on_event" messages on the default notification center: Confirm
 * sends "Activate", Cancel sends "Hide", and a box sends "Tips" with that box's stored item index.
 * The "on_HxTattooActivate" notification controls the dialog: "Init" fills the boxes from a data
 * list and records each item's index in ids, "Show" brings the viewer forward, and "Hide" pushes
 * it away and tells the other panels on Msger. The created notice is posted while listeners are
 * being added, so no child has to report ready first.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class M_TattooBagCombine : MonoBehaviour
{
	public V_TattooBagCombine Viewer;

	public NotificationCenter Msger;

	/// <summary>
	/// ids[i] holds the "Index" of the item shown in box i. It is written by
	/// on_HxTattooActivate_Init and read when box i is tapped. Its three slots limit how many boxes
	/// can be used.
	/// </summary>
	private int[] ids;

	public M_TattooBagCombine()
	{
		ids = new int[3];
	}

	public virtual void Start()
	{
		M_TattooBagCombine m_TattooBagCombine = this;
		AddEventListeners();
		m_TattooBagCombine.init();
	}

	public virtual void Destroy()
	{
	}

	public virtual void AddEventListeners()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxTattooActivate");
		// The created notice goes out between adding the frame observer and the button observers.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_tattooBagCombine");
		Viewer.ConfirmBtn.AddObserver(this, "on_release");
		Viewer.CancelBtn.AddObserver(this, "on_release");
	}

	/// <summary>
	/// Each box button gets the same on_release handler, which uses the released GameObject to tell
	/// the boxes apart.
	/// </summary>
	private void init()
	{
		int length = UnityScript.Lang.Extensions.get_length(Viewer.Boxes);
		for (int i = 0; i < length; i++)
		{
			Viewer.Boxes[i].Btn.AddObserver(this, "on_release");
		}
	}

	private void on_release(Notification e)
	{
		M_TattooBagCombine m_TattooBagCombine = this;
		// Confirm and Cancel are checked before the boxes and return at once.
		if (RuntimeServices.EqualityOperator(((Component)Viewer.ConfirmBtn).gameObject, e.data))
		{
			m_TattooBagCombine.sendMessage(null, "Activate");
			return;
		}
		if (RuntimeServices.EqualityOperator(((Component)Viewer.CancelBtn).gameObject, e.data))
		{
			m_TattooBagCombine.sendMessage(null, "Hide");
			return;
		}
		int length = UnityScript.Lang.Extensions.get_length(Viewer.Boxes);
		// The first box whose button matches sends "Tips" with that box's stored index. A box
		// never filled by Init sends 0, the default int value.
		for (int i = 0; i < length; i++)
		{
			if (RuntimeServices.EqualityOperator(((Component)Viewer.Boxes[i].Btn).gameObject, e.data))
			{
				haxe.lang.DynamicObject dynamicObject = new haxe.lang.DynamicObject();
				Reflect.setField(dynamicObject, "Index", ids[i]);
				m_TattooBagCombine.sendMessage(dynamicObject, "Tips");
				break;
			}
		}
	}

	private void on_HxTattooActivate(Notification e)
	{
		object eventName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(eventName, "Init"))
		{
			M_TattooBagCombine m_TattooBagCombine = this;
			object eventParam = Reflect.field(e.data, "EventParam");
			if (eventParam is haxe.lang.DynamicObject)
			{
			}
			else
			{
				eventParam = RuntimeServices.Coerce(eventParam, typeof(haxe.lang.DynamicObject));
			}
			m_TattooBagCombine.on_HxTattooActivate_Init((haxe.lang.DynamicObject)eventParam);
			return;
		}
		// "Show" sets only the viewer's local z to 0.
		if (RuntimeServices.EqualityOperator(eventName, "Show"))
		{
			int depth = 0;
			Vector3 localPosition = ((Component)Viewer).transform.localPosition;
			float z;
			localPosition.z = (z = depth);
			Vector3 newPosition;
			((Component)Viewer).transform.localPosition = (newPosition = localPosition);
		}
		else
		{
			// Any event name other than Init, Show and Hide is ignored.
			if (!RuntimeServices.EqualityOperator(eventName, "Hide"))
			{
				return;
			}
			// On "Hide", the hero is shown again and item selection is cleared through Msger
			// before the viewer's world z is moved to -1100.
			Msger.PostNotification(this, "heroShowHide", true);
			Msger.PostNotification(this, "itemSelectedFalse", null);
			int depth = -1100;
			Vector3 position = ((Component)Viewer).transform.position;
			float z;
			position.z = (z = depth);
			Vector3 newPosition;
			((Component)Viewer).transform.position = (newPosition = position);
		}
	}

	private void on_HxTattooActivate_Init(haxe.lang.DynamicObject _v)
	{
		object data = Reflect.field(_v, "Data");
		object dataList = data;
		if (dataList is Array)
		{
		}
		else
		{
			dataList = RuntimeServices.Coerce(dataList, typeof(Array));
		}
		int count = HxArray.getLength((Array)dataList);
		// With more than one entry, boxes 1 and 2 are placed at local y 0.52. With one entry or
		// none, they are moved to world y -1100. Box 0 is not moved here.
		if (1 < count)
		{
			float box1Y = 0.52f;
			Vector3 localPosition = Viewer.Boxes[1].BoxObj.localPosition;
			float box1NewY;
			localPosition.y = (box1NewY = box1Y);
			Vector3 box1Position;
			Viewer.Boxes[1].BoxObj.localPosition = (box1Position = localPosition);
			float box2Y = 0.52f;
			localPosition = Viewer.Boxes[2].BoxObj.localPosition;
			float box2NewY;
			localPosition.y = (box2NewY = box2Y);
			Vector3 box2Position;
			Viewer.Boxes[2].BoxObj.localPosition = (box2Position = localPosition);
		}
		else
		{
			int box1Y = -1100;
			Vector3 position = Viewer.Boxes[1].BoxObj.position;
			float box1NewY;
			position.y = (box1NewY = box1Y);
			Vector3 box1Position;
			Viewer.Boxes[1].BoxObj.position = (box1Position = position);
			int box2Y = -1100;
			position = Viewer.Boxes[2].BoxObj.position;
			float box2NewY;
			position.y = (box2NewY = box2Y);
			Vector3 box2Position;
			Viewer.Boxes[2].BoxObj.position = (box2Position = position);
		}
		// Box i and ids[i] are indexed by i, so Data must hold no more entries than Boxes and ids
		// have slots.
		for (int i = 0; i < count; i++)
		{
			object list = data;
			if (list is Array)
			{
			}
			else
			{
				list = RuntimeServices.Coerce(list, typeof(Array));
			}
			object child = HxArray.getChildByIndex((Array)list, i);
			object map = Reflect.field(child, "Map");
			if (map is haxe.lang.DynamicObject)
			{
			}
			else
			{
				map = RuntimeServices.Coerce(map, typeof(haxe.lang.DynamicObject));
			}
			haxe.lang.DynamicObject mapObject = (haxe.lang.DynamicObject)map;
			Viewer.Boxes[i].ItemSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(mapObject, "X"));
			Viewer.Boxes[i].ItemSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(mapObject, "Y"));
			Viewer.Boxes[i].ItemSpriteMeshUV.set_mesh_uv();
			int[] bgUV = null;
			M_TattooBagCombine m_TattooBagCombine = this;
			object bgQuality = Reflect.field(child, "Quality");
			if (bgQuality is string)
			{
			}
			else
			{
				bgQuality = RuntimeServices.Coerce(bgQuality, typeof(string));
			}
			// The quality name picks the background sprite coordinates; see get_color_change_bg.
			bgUV = m_TattooBagCombine.get_color_change_bg((string)bgQuality);
			Viewer.Boxes[i].ItemBgSpriteMeshUV.SpriteX = bgUV[0];
			Viewer.Boxes[i].ItemBgSpriteMeshUV.SpriteY = bgUV[1];
			Viewer.Boxes[i].ItemBgSpriteMeshUV.set_mesh_uv();
			TextMesh changeContainsText = Viewer.ChangeContainsText;
			string desColor = "#ffffff";
			object des = Reflect.field(child, "Des");
			if (des is string)
			{
			}
			else
			{
				des = RuntimeServices.Coerce(des, typeof(string));
			}
			// ChangeContainsText is shared by all boxes, so each pass overwrites it and the last
			// entry's "Des" is what remains.
			changeContainsText.text = ColorFont.getColorText(desColor, (string)des);
			// The level is turned into text with ToString, so "Level" must be present or this call
			// fails.
			Viewer.Boxes[i].LevelText.text = ColorFont.getColorText("#ff0000", Reflect.field(child, "Level").ToString());
			TextMesh nameText = Viewer.Boxes[i].NameText;
			object qualityValue = Reflect.field(child, "Quality");
			if (qualityValue is string)
			{
			}
			else
			{
				qualityValue = RuntimeServices.Coerce(qualityValue, typeof(string));
			}
			string quality = (string)qualityValue;
			object name = Reflect.field(child, "Name");
			if (name is string)
			{
			}
			else
			{
				name = RuntimeServices.Coerce(name, typeof(string));
			}
			// The name takes its colour from the same quality string used for the background.
			nameText.text = ColorFont.getColorTextByQuality(quality, (string)name);
			ids[i] = RuntimeServices.UnboxInt32(Reflect.field(child, "Index"));
		}
	}

	/// <summary>
	/// Maps a quality name to a background sprite coordinate pair, whose second value is always
	/// 772. Green and Blue share a pair, as do Yellow and Gold. Any other name, including null,
	/// gets (490, 772). Example: "Purple" returns (198, 772).
	/// </summary>
	private int[] get_color_change_bg(string _color)
	{
		int[] result = null;
		string text = _color;
		if (text == "Green" || text == "Blue")
		{
			result = new int[2]
			{
				102,
				772
			};
		}
		else if (text == "Orange")
		{
			result = new int[2]
			{
				296,
				772
			};
		}
		else if (text == "Purple")
		{
			result = new int[2]
			{
				198,
				772
			};
		}
		else if (text == "Red")
		{
			result = new int[2]
			{
				8,
				772
			};
		}
		else if (text == "Yellow" || text == "Gold")
		{
			result = new int[2]
			{
				391,
				772
			};
		}
		else
		{
			result = new int[2]
			{
				490,
				772
			};
		}
		return result;
	}

	private void sendMessage(object _param, string _thingsName)
	{
		haxe.lang.DynamicObject dynamicObject = new haxe.lang.DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", "TattooPack");
		// Unlike the bag's sendMessage, the source is fixed here, so every event from this dialog
		// is reported as coming from "UITattooActivate".
		Reflect.setField(dynamicObject, "EventFrom", "UITattooActivate");
		Reflect.setField(dynamicObject, "EventThingsName", _thingsName);
		Reflect.setField(dynamicObject, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}
}
