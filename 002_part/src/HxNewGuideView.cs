/*
 * Turns a guide node into finger-tip, circle and head-move events sent to HxMain.event_out, and
 * keeps a record of the current display in GuideVo so it can be hidden, resumed or removed.
 * SetFinger builds that record from the node and the hero's lineup position. GuideOut maps a mark
 * number to one event tag and keeps GuideVo's MoveShow flag in step with the move events. While
 * Hide is true, SetFinger only records, and ResumeFinger later replays the stored Circle, Move and
 * Detail. Init resets the record and registers this view with the HxNewGuide singleton, which
 * resets the guide too.
 */
using System;
using Object = System.Object;
public partial class HxNewGuideView : haxe.lang.HxObject
{
	public HxNewGuideView()
	{
		unchecked
		{
			HxNewGuideView.__hx_ctor(this);
		}
	}
	
	public HxNewGuideView(global::haxe.lang.EmptyObject empty)
	{
	}
	
	/// <summary>
	/// X/Y records keyed by lineup position as a string, read by SetFinger through Reflect.field;
	/// it is static, yet each constructor run replaces it with a new table.
	/// </summary>
	public static object ToPositions;
	static HxNewGuideView()
	{
		unchecked
		{
			HxNewGuideView.ToPositions = null;
		}
	}
	
	public static void __hx_ctor(HxNewGuideView self)
	{
		unchecked
		{
			// Besides the lookup by lineup position, SetFinger also reads the "0" and "1" entries
			// by key when it swaps the move start.
			HxNewGuideView.ToPositions = new haxe.lang.DynamicObject(new global::Array<int>(new int[]{48, 49, 51, 52, 54}), new global::Array<object>(new object[]{
				new haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{88, 89}), new global::Array<double>(new double[]{5.9, 0.98})),
				new haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{88, 89}), new global::Array<double>(new double[]{5, 0.98})),
				new haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{88, 89}), new global::Array<double>(new double[]{6.1, 1.9})),
				new haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{88, 89}), new global::Array<double>(new double[]{5.1, 1.9})),
				new haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{88, 89}), new global::Array<double>(new double[]{6.2, 2.9}))}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}));
		}
	}
	
	public static new object __hx_createEmpty()
	{
		return new HxNewGuideView(((global::haxe.lang.EmptyObject) (global::haxe.lang.EmptyObject.EMPTY) ));
	}
	
	public static new object __hx_create(global::Array arr)
	{
		return new HxNewGuideView();
	}
	
	/// <summary>
	/// When true, SetFinger updates GuideVo without emitting events; ResumeFinger clears it.
	/// </summary>
	public bool Hide = ((bool) (false) );
	
	/// <summary>
	/// Dynamic record of the display: Circle (string), Move (point record or null), Detail (finger
	/// record) and MoveShow (true while a MoveHead event has not been followed by MoveHide).
	/// </summary>
	public object GuideVo = default(object);
	
	/// <summary>
	/// Id of the node last passed to SetFinger; "" when nothing is shown.
	/// </summary>
	public string GuideId = default(string);
	
	/// <summary>
	/// Receiver of every event GuideOut sends; __hx_setField can assign it.
	/// </summary>
	public HxMain root = default(HxMain);
	/// <summary>
	/// Replays circle, move, then finger tips (the order SetFinger uses), but only while hidden and
	/// with a stored Detail; Hide is cleared either way.
	/// </summary>
	public virtual void ResumeFinger()
	{
		unchecked
		{
			if (this.Hide && !global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.GuideVo, "Detail", 615765681, true), null))
			{
				if (!global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.GuideVo, "Circle", 178382384, true), ""))
				{
					this.GuideOut(new haxe.lang.Null<int>(2, true), global::haxe.lang.Runtime.getField(this.GuideVo, "Circle", 178382384, true));
				}
				
				if (!global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.GuideVo, "Move", 859442993, true), null))
				{
					this.GuideOut(new haxe.lang.Null<int>(5, true), global::haxe.lang.Runtime.getField(this.GuideVo, "Move", 859442993, true));
				}
				
				this.GuideOut(new haxe.lang.Null<int>(1, true), global::haxe.lang.Runtime.getField(this.GuideVo, "Detail", 615765681, true));
			}
			
			this.Hide = false;
		}
	}
	
	/// <summary>
	/// Keeps GuideVo and GuideId, so ResumeFinger can restore the same display and SetFinger still
	/// ignores the same node.
	/// </summary>
	public virtual void HideFinger()
	{
		unchecked
		{
			this.Hide = true;
			this.GuideOut(new haxe.lang.Null<int>(4, true), null);
		}
	}
	
	public virtual void ShowNodeView(HxGuideTriggerNode node)
	{
		unchecked
		{
			this.SetFinger(node);
		}
	}
	
	/// <summary>
	/// null and "" both mean remove whatever is shown, while a non-empty Id removes only when it
	/// equals GuideId. Example: RemoveFinger("guidTask:18") while GuideId is "guidTask:42" does
	/// nothing.
	/// </summary>
	public virtual void RemoveFinger(string Id)
	{
		unchecked
		{
			if (global::haxe.lang.Runtime.eq(Id, null))
			{
				Id = "";
			}
			
			if (global::haxe.lang.Runtime.eq(Id, "") || global::haxe.lang.Runtime.eq(Id, this.GuideId))
			{
				// The Hide event is sent while the old GuideVo is still in place, so its MoveShow
				// flag decides whether a MoveHide follows; only then is the record replaced.
				this.GuideOut(new haxe.lang.Null<int>(4, true), null);
				this.GuideVo = new haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}));
				this.GuideId = "";
				global::haxe.lang.Runtime.setField(this.GuideVo, "MoveShow", 1220279502, ((bool) (false) ));
			}
			
		}
	}
	
	public virtual void SetFinger(HxGuideTriggerNode Node)
	{
		unchecked
		{
			// A matching id means the node is already shown or hidden awaiting resume, so repeat
			// calls are ignored; RemoveFinger clearing GuideId is what lets the same node show
			// again.
			if (global::haxe.lang.Runtime.eq(this.GuideId, Node.id))
			{
				return;
			}
			
			// Any earlier circle effect is hidden before a new one is chosen.
			if (!global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.GuideVo, "Circle", 178382384, true), null) && !global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.GuideVo, "Circle", 178382384, true), ""))
			{
				this.GuideOut(new haxe.lang.Null<int>(4, true), null);
			}
			
			if ((global::haxe.lang.Runtime.eq(Node.id, "guidTask:50") || global::haxe.lang.Runtime.eq(Node.id, "guidTask:18")))
			{
				if (!this.Hide) this.GuideOut(new haxe.lang.Null<int>(2, true), "Up");
				global::haxe.lang.Runtime.setField(this.GuideVo, "Circle", 178382384, ((string) ("Up") ));
			}
			else
			{
				if ((global::haxe.lang.Runtime.eq(Node.id, "guidTask:42")))
				{
					if (!this.Hide) this.GuideOut(new haxe.lang.Null<int>(2, true), "UpToMid");
					global::haxe.lang.Runtime.setField(this.GuideVo, "Circle", 178382384, ((string) ("UpToMid") ));
				}
				else
				{
					if ((global::haxe.lang.Runtime.eq(Node.id, "guidTask:70")))
					{
						if (!this.Hide) this.GuideOut(new haxe.lang.Null<int>(2, true), "Down");
						global::haxe.lang.Runtime.setField(this.GuideVo, "Circle", 178382384, ((string) ("Down") ));
					}
					else
					{
						// Other nodes store "", so ResumeFinger emits no circle for them.
						global::haxe.lang.Runtime.setField(this.GuideVo, "Circle", 178382384, ((string) ("") ));
					}
					
				}
				
			}
			
			// pos is read as three pairs: [2],[3] the default start, [4],[5] the middle point and
			// [0],[1] the last point of the Move record.
			global::Array pos = Node.MoveHeadPositions();
			if ((pos != null))
			{
				int lineupPos = global::Hx_Hero_HeroManager.instance().getRoleHero().hmodel.getLineupPos();
				object defaultPos = global::Reflect.field(HxNewGuideView.ToPositions, global::Std.@string(lineupPos));
				// If the node's start equals the ToPositions entry for the hero's current lineup
				// position, the start becomes entry "0", or entry "1" when that position is 0.
				// Example: lineup 0 with a start equal to entry "0" gives entry "1". A missing
				// entry skips the swap and uses the node's start.
				if ((defaultPos != null && global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(defaultPos, "X", 88, true), pos[2]) && global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(defaultPos, "Y", 89, true), pos[3])))
				{
					if ((lineupPos != 0))
					{
						defaultPos = global::haxe.lang.Runtime.getField(HxNewGuideView.ToPositions, "0", 48, false);
					}
					else
					{
						defaultPos = global::haxe.lang.Runtime.getField(HxNewGuideView.ToPositions, "1", 49, false);
					}
					
				}
				else
				{
					defaultPos = new haxe.lang.DynamicObject(new global::Array<int>(new int[]{88, 89}), new global::Array<object>(new object[]{pos[2], pos[3]}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}));
				}
				
				global::haxe.lang.Runtime.setField(this.GuideVo, "Move", 859442993, new haxe.lang.DynamicObject(new global::Array<int>(new int[]{18843, 19041, 781963658}), new global::Array<object>(new object[]{defaultPos, new haxe.lang.DynamicObject(new global::Array<int>(new int[]{88, 89}), new global::Array<object>(new object[]{pos[4], pos[5]}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{})), new haxe.lang.DynamicObject(new global::Array<int>(new int[]{88, 89}), new global::Array<object>(new object[]{pos[0], pos[1]}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}))}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{})));
			}
			else
			{
				global::haxe.lang.Runtime.setField(this.GuideVo, "Move", 859442993, null);
			}
			
			// Move is emitted before Detail, so the following finger-tip event sees Move set and
			// sends no MoveHide.
			if (!this.Hide && !global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.GuideVo, "Move", 859442993, true), null))
			{
				this.GuideOut(new haxe.lang.Null<int>(5, true), global::haxe.lang.Runtime.getField(this.GuideVo, "Move", 859442993, true));
			}
			
			// Detail copies the node's finger settings and is stored even while hidden, so
			// ResumeFinger can send it later.
			object Detail = new haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}));
			global::haxe.lang.Runtime.setField(Detail, "Type", 937565914, Node.fingerDir());
			global::haxe.lang.Runtime.setField(Detail, "X", 88, Node.fingerX());
			global::haxe.lang.Runtime.setField(Detail, "Y", 89, Node.fingerY());
			global::haxe.lang.Runtime.setField(Detail, "IsShow", 508431911, Node.circle());
			global::haxe.lang.Runtime.setField(Detail, "HeadType", 314184730, Node.contentY());
			global::haxe.lang.Runtime.setField(Detail, "Align", 884917925, Node.align());
			global::haxe.lang.Runtime.setField(Detail, "Content", 1724429593, Node.content());
			global::haxe.lang.Runtime.setField(Detail, "parentView", 1835090095, Node.parentView());
			this.GuideId = Node.id;
			global::haxe.lang.Runtime.setField(this.GuideVo, "Detail", 615765681, Detail);
			if (!this.Hide)
			{
				this.GuideOut(new haxe.lang.Null<int>(1, true), Detail);
			}
			
		}
	}
	
	/// <summary>
	/// Mark 1 sends FingerTips, 2 Move with the circle name, 4 Hide, 5 MoveHead and 6 MoveHide; a
	/// null mark counts as 1 and any other value sends nothing. Every event carries "HxGuide",
	/// "Guide", "click" and param along with its tag.
	/// </summary>
	public virtual void GuideOut(haxe.lang.Null<int> mark, object param)
	{
		unchecked
		{
			int markValue = mark.hasValue ? ((int) (mark.value) ) : 1;
			switch (markValue)
			{
				case 2:
				{
					this.root.event_out(new haxe.lang.DynamicObject(new global::Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new global::Array<object>(new object[]{"HxGuide", "Guide", "click", param, "Move"}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{})));
					break;
				}
				
				
				case 1:
				{
					this.root.event_out(new haxe.lang.DynamicObject(new global::Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new global::Array<object>(new object[]{"HxGuide", "Guide", "click", param, "FingerTips"}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{})));
					// When the new node has no Move but an earlier head move is still showing,
					// mark 6 hides it.
					if ((!global::haxe.lang.Runtime.eq(this.GuideVo, null) && global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.GuideVo, "Move", 859442993, true), null) && ((bool) (global::haxe.lang.Runtime.getField(this.GuideVo, "MoveShow", 1220279502, true)) )))
					{
						this.GuideOut(new haxe.lang.Null<int>(6, true), null);
					}
					
					break;
				}
				
				
				case 4:
				{
					this.root.event_out(new haxe.lang.DynamicObject(new global::Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new global::Array<object>(new object[]{"HxGuide", "Guide", "click", param, "Hide"}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{})));
					if ((!global::haxe.lang.Runtime.eq(this.GuideVo, null) && ((bool) (global::haxe.lang.Runtime.getField(this.GuideVo, "MoveShow", 1220279502, true)) )))
					{
						this.GuideOut(new haxe.lang.Null<int>(6, true), null);
					}
					
					break;
				}
				
				
				case 5:
				{
					// MoveShow is set before sending so that later mark 1 or 4 events know a
					// MoveHide is owed; mark 6 clears it.
					global::haxe.lang.Runtime.setField(this.GuideVo, "MoveShow", 1220279502, ((bool) (true) ));
					this.root.event_out(new haxe.lang.DynamicObject(new global::Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new global::Array<object>(new object[]{"HxGuide", "Guide", "click", param, "MoveHead"}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{})));
					break;
				}
				
				
				case 6:
				{
					this.root.event_out(new haxe.lang.DynamicObject(new global::Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new global::Array<object>(new object[]{"HxGuide", "Guide", "click", param, "MoveHide"}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{})));
					global::haxe.lang.Runtime.setField(this.GuideVo, "MoveShow", 1220279502, ((bool) (false) ));
					break;
				}
				
				
				default:
				{
					break;
				}
				
			}
			
		}
	}
	
	/// <summary>
	/// Resets this view's record first, then SetView resets the HxNewGuide singleton and links it
	/// to this view.
	/// </summary>
	public virtual void Init()
	{
		unchecked
		{
			this.GuideId = "";
			this.GuideVo = new haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}));
			global::haxe.lang.Runtime.setField(this.GuideVo, "MoveShow", 1220279502, ((bool) (false) ));
			this.Hide = false;
			HxNewGuide.instance().SetView(this);
		}
	}
	
	
	/// <summary>
	/// Numeric write path; the double is boxed and stored as GuideVo.
	/// </summary>
	public override double __hx_setField_f(string field, int hash, double @value, bool handleProperties)
	{
		unchecked
		{
			switch (hash)
			{
				case 128865525:
				{
					return global::haxe.lang.Runtime.toDouble(this.GuideVo = ((object) (@value) ));
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, @value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Dynamic writes by field-name hash; GuideId converts through Runtime.toString, and unmatched
	/// hashes go to the base class.
	/// </summary>
	public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
	{
		unchecked
		{
			switch (hash)
			{
				case 128862615:
				{
					return this.GuideId = global::haxe.lang.Runtime.toString(@value);
				}
				
				
				case 128865525:
				{
					this.GuideVo = ((object) (@value) );
					return @value;
				}
				
				
				case 803692770:
				{
					this.Hide = ((bool) (@value) );
					return @value;
				}
				
				
				case 1269755426:
				{
					this.root = ((HxMain) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Fields return their values, and methods return a Closure bound to this instance.
	/// </summary>
	public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
	{
		unchecked
		{
			switch (hash)
			{
				case 128862615:
				{
					return this.GuideId;
				}
				
				
				case 128865525:
				{
					return this.GuideVo;
				}
				
				
				case 133694667:
				{
					return new global::haxe.lang.Closure(this, "SetFinger", 133694667);
				}
				
				
				case 347363883:
				{
					return new global::haxe.lang.Closure(this, "HideFinger", 347363883);
				}
				
				
				case 777967958:
				{
					return new global::haxe.lang.Closure(this, "ResumeFinger", 777967958);
				}
				
				
				case 803692770:
				{
					return this.Hide;
				}
				
				
				case 815032112:
				{
					return new global::haxe.lang.Closure(this, "Init", 815032112);
				}
				
				
				case 819378002:
				{
					return new global::haxe.lang.Closure(this, "GuideOut", 819378002);
				}
				
				
				case 1035835181:
				{
					return new global::haxe.lang.Closure(this, "RemoveFinger", 1035835181);
				}
				
				
				case 1269755426:
				{
					return this.root;
				}
				
				
				case 1802253252:
				{
					return new global::haxe.lang.Closure(this, "ShowNodeView", 1802253252);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
	}
	
	
	public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
	{
		unchecked
		{
			switch (hash)
			{
				case 128865525:
				{
					return global::haxe.lang.Runtime.toDouble(this.GuideVo);
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// GuideOut's first argument is wrapped as a nullable int, so a null mark reaches GuideOut and
	/// is treated as 1.
	/// </summary>
	public override object __hx_invokeField(string field, int hash, global::Array dynargs)
	{
		unchecked
		{
			switch (hash)
			{
				case 133694667:
				{
					this.SetFinger(((HxGuideTriggerNode) (dynargs[0]) ));
					break;
				}
				
				
				case 347363883:
				{
					this.HideFinger();
					break;
				}
				
				
				case 777967958:
				{
					this.ResumeFinger();
					break;
				}
				
				
				case 815032112:
				{
					this.Init();
					break;
				}
				
				
				case 819378002:
				{
					this.GuideOut(haxe.lang.Null<object>.ofDynamic<int>(dynargs[0]), dynargs[1]);
					break;
				}
				
				
				case 1035835181:
				{
					this.RemoveFinger(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 1802253252:
				{
					this.ShowNodeView(((HxGuideTriggerNode) (dynargs[0]) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			// Every matched method here returns void, so the call yields null.
			return null;
		}
	}
	
	
	/// <summary>
	/// Appends this class's field names, then lets the base class add its own.
	/// </summary>
	public override void __hx_getFields(global::Array<object> baseArr)
	{
		unchecked
		{
			baseArr.push("root");
			baseArr.push("GuideId");
			baseArr.push("GuideVo");
			baseArr.push("Hide");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
	}
	
}
