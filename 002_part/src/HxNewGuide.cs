/*
 * Drives a step-by-step guide flow. A lazily created singleton turns guide config entries into
 * HxGuideTriggerNode objects, reacts to the game events passed to listenerGuide, and picks which
 * node the attached HxNewGuideView should display. Each event goes through listenerGuide, which
 * may stop early on Lock or on the running task's numeric id, then handles close, next and back
 * payloads. It then asks resetOptions whether the current node may advance and tries, in turn, the
 * node's next node, its back node, the node itself, and finally the entry-node scan in
 * checkGameInitTask. showNode records the chosen node's id in m_curTaskId, which the next event
 * uses to look Node up again. SetView must run before events arrive, because the show and hide
 * paths call GuideView directly.
 */
using System;
using Object = System.Object;
public partial class HxNewGuide : haxe.lang.HxObject
{
	/// <summary>
	/// Sole instance returned by instance(), created on its first call.
	/// </summary>
	public static HxNewGuide m_instance;
	
	/// <summary>
	/// Refreshed from m_curTaskId on each listenerGuide pass that gets past the lock and task
	/// checks; resetOptions can null it, and the BACK branch re-shows it.
	/// </summary>
	public HxGuideTriggerNode Node = default(HxGuideTriggerNode);
	
	/// <summary>
	/// Once true, listenerGuide returns at once for every event; only Init clears it.
	/// </summary>
	public bool Lock = default(bool);
	
	/// <summary>
	/// Set when a PARAMS_NEXT event hides the finger; a later PARAMS_BACK event re-shows Node only
	/// while this is still true, and showNode clears it.
	/// </summary>
	public bool WaitBack = default(bool);
	
	/// <summary>
	/// Minimum Index() a config entry needs to enter AllMaps when allTasks builds it; Init sets 1
	/// and showNode copies it from entry nodes.
	/// </summary>
	public int startNodeIndex = default(int);
	
	/// <summary>
	/// Raw guide config entries from HxDataManager, loaded once by allTasks and kept across Init.
	/// </summary>
	public global::Array AllTasks = default(global::Array);
	
	/// <summary>
	/// Cache of HxGuideTriggerNode objects built from AllTasks; null makes allTasks rebuild it on
	/// its next call, which Init forces.
	/// </summary>
	public global::Array AllMaps = default(global::Array);
	
	public HxNewGuideView GuideView = default(HxNewGuideView);
	
	public string m_nextTaskId = default(string);
	
	/// <summary>
	/// Id of the node last shown; "" means no guide is running, which makes resetOptions return ""
	/// and sends listenerGuide to checkGameInitTask.
	/// </summary>
	public string m_curTaskId = default(string);
	/// <summary>
	/// Runs __hx_ctor so a new instance starts with WaitBack false and no cached config.
	/// </summary>
	public HxNewGuide()
	{
		unchecked
		{
			HxNewGuide.__hx_ctor(this);
		}
	}
	
	/// <summary>
	/// Used by __hx_createEmpty; skips __hx_ctor so fields keep their C# defaults.
	/// </summary>
	public HxNewGuide(global::haxe.lang.EmptyObject empty)
	{
	}
	
	public static void __hx_ctor(HxNewGuide self)
	{
		unchecked
		{
			self.WaitBack = false;
			self.AllTasks = null;
			self.AllMaps = null;
			
		}
	}
	
	public static new HxNewGuide instance()
	{
		if ((HxNewGuide.m_instance == null))
		{
			HxNewGuide.m_instance = new HxNewGuide();
		}
		
		return HxNewGuide.m_instance;
	}
	
	public static new object __hx_createEmpty()
	{
		return new HxNewGuide(((global::haxe.lang.EmptyObject) (global::haxe.lang.EmptyObject.EMPTY) ));
	}
	
	public static new object __hx_create(global::Array arr)
	{
		return new HxNewGuide();
	}
	
	/// <summary>
	/// Shows the first node, in AllMaps order, that is an entry node and reports itself active for
	/// this event, then stops; if none matches, nothing changes.
	/// </summary>
	public virtual void checkGameInitTask(int param1, object param2)
	{
		unchecked
		{
			HxGuideTriggerNode node = default(HxGuideTriggerNode);
			int i = 0;
			// The length comes from allTasks(), which builds AllMaps and returns that same array,
			// so the indexing below always has a built list.
			int len = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(this.allTasks(), "length", 520590566, true));
			while ((i < len))
			{
				int index = i++;
				node = ((HxGuideTriggerNode) (this.AllMaps[index]) );
				if ((node.isEnterNode() && node.isActive(param1, param2)))
				{
					this.showNode(node);
					return;
				}
				
			}
			
		}
	}
	
	/// <summary>
	/// Returns "" after hiding the finger when the event is one of the listed stop cases, and
	/// otherwise m_curTaskId, which is itself "" when no guide is running; listenerGuide treats ""
	/// as "do not advance".
	/// </summary>
	public virtual string resetOptions(int param1, object param2)
	{
		unchecked
		{
			string paramText = global::Std.@string(param2);
			// This pair also forgets the current node and id, so the following events start again
			// from the entry-node scan.
			if ((global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:10301") && global::haxe.lang.Runtime.eq(paramText, "jiedian:701__0_hide")))
			{
				this.Node = null;
				this.m_curTaskId = "";
				this.GuideView.RemoveFinger(null);
				return "";
			}
			
			// These payloads hide the finger and block advancing but, unlike the case above, keep
			// the current task id.
			switch (paramText)
			{
				case "guanqia:1_1":
				{
					this.GuideView.RemoveFinger(null);
					return "";
				}
				
				
				case "guanqia:2_1":
				{
					this.GuideView.RemoveFinger(null);
					return "";
				}
				
				
				case "jiedian:104_lose_1_hide":
				{
					this.GuideView.RemoveFinger(null);
					return "";
				}
				
				
				case "jiedian:202_lose_1_hide":
				{
					this.GuideView.RemoveFinger(null);
					return "";
				}
				
				
				case "jiedian:204_lose_1_hide":
				{
					this.GuideView.RemoveFinger(null);
					return "";
				}
				
				
				case "jiedian:303_lose_1_hide":
				{
					this.GuideView.RemoveFinger(null);
					return "";
				}
				
				
				default:
				{
					break;
				}
				
			}
			
			// Example: param1 1 with payload "tasktrunk:605" splits on "trunk:" into
			// ["task","605"]; length 2 > 1, so the finger is hidden and "" returned. A payload
			// without "trunk:" splits into one element and falls through. PARAMS_CLOSE matches for
			// any param1.
			if ((((param1 == 1) && !global::haxe.lang.Runtime.eq(paramText, null)) && global::haxe.lang.StringExt.split(paramText, "trunk:").length > 1) || global::haxe.lang.Runtime.eq(paramText, HxGuideCondition.PARAMS_CLOSE))
			{
				this.GuideView.RemoveFinger(null);
				return "";
			}
			
			return this.m_curTaskId;
		}
	}
	
	/// <summary>
	/// Main entry for guide events: param1 is the event code and param2 its payload, both passed on
	/// to resetOptions, node conditions and checkGameInitTask. The checks run in a fixed order
	/// (lock, running-task gate, close/next/back, then advancing), and that order decides which
	/// rule wins.
	/// </summary>
	public virtual void listenerGuide(int param1, object param2)
	{
		unchecked
		{
			global::HxMessageManager.print("guide_________________________________________");
			global::HxMessageManager.print(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("param1::  ", global::haxe.lang.Runtime.toString(param1)), "______param2::"));
			global::HxMessageManager.print(param2);
			global::HxMessageManager.print(global::haxe.lang.Runtime.concat("m_curTaskId::", this.m_curTaskId));
			// Checked first, so a locked guide ignores even close and back events.
			if (this.Lock)
			{
				return;
			}
			
			object curtask = global::HxTaskList.instance().getOnTask();
			if ((((curtask != null) && (global::haxe.lang.Runtime.getField(curtask, "Id", 16379, true) != null)) && !global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(curtask, "Id", 16379, true), "")))
			{
				// Example: running task Id "tasktrunk:605" splits on ":" into ["tasktrunk","605"];
				// element 1 parses to 605, which is below 1140, so processing continues.
				int curTaskId = global::Std.parseInt(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(curtask, "Id", 16379, true), "split", 24046298, ((global::Array) (new global::Array<object>(new object[]{":"}) ) )), "__get", 1915412854, ((global::Array) (new global::Array<object>(new object[]{1})) )))).value;
				// Task 2690 leaves the guide as it is without locking it.
				if ((curTaskId == 2690))
				{
					return;
				}
				
				// Any running task numbered above 1140 hides the finger and locks the guide until
				// Init.
				if ((curTaskId > 1140))
				{
					this.GuideView.RemoveFinger(null);
					this.Lock = true;
					return;
				}
				
				// At exactly 1140 the guide stays active only while that task's State is
				// "IN_PROGRESS".
				if ((curTaskId == 1140 && !global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(curtask, "State", 389604849, true), "IN_PROGRESS")))
				{
					this.GuideView.RemoveFinger(null);
					this.Lock = true;
					return;
				}
				
			}
			
			// Null when m_curTaskId is "" or its id is not in AllMaps.
			this.Node = this.getTaskById(this.m_curTaskId);
			if (global::haxe.lang.Runtime.eq(global::Std.@string(param2), HxGuideCondition.PARAMS_CLOSE))
			{
				this.GuideView.RemoveFinger(null);
				return;
			}
			
			// Arms WaitBack so the matching BACK event can restore this same node.
			if (global::haxe.lang.Runtime.eq(global::Std.@string(param2), HxGuideCondition.PARAMS_NEXT))
			{
				this.GuideView.RemoveFinger(null);
				this.WaitBack = true;
				return;
			}
			
			// BACK never advances; it removes the finger only for PARAMS_CLOSE_PANEL and re-shows
			// Node only if WaitBack is set and the node allows a desktop reshow.
			if (global::haxe.lang.Runtime.eq(global::Std.@string(param2), HxGuideCondition.PARAMS_BACK))
			{
				if ((param1 == HxGuideCondition.PARAMS_CLOSE_PANEL))
				{
					this.GuideView.RemoveFinger(null);
				}
				
				if ((((this.WaitBack && this.Node != null) && this.Node.isDesktopReshow())))
				{
					this.showNode(this.Node);
					return;
				}
				
				return;
			}
			
			HxGuideTriggerNode nextTask = default(HxGuideTriggerNode);
			HxGuideTriggerNode backTask = default(HxGuideTriggerNode);
			// optPropName is "" when advancing is blocked or no guide is running; then, as when
			// Node is null, the entry-node scan runs instead.
			string optPropName = this.resetOptions(param1, param2);
			if (((!global::haxe.lang.Runtime.eq(optPropName, "") && this.Node != null)))
			{
				// Preference order: next node, then back node, then re-showing Node while still
				// active, then the end and lock rules below.
				nextTask = this.Node.getNextNode(param1, param2);
				if ((nextTask != null))
				{
					this.showNode(nextTask);
				}
				else
				{
					// For guidTask:73 and guidTask:75 the back step is skipped unless the running
					// task has the listed Id and is IN_PROGRESS; with no running task the step
					// proceeds.
					if ((global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:73")))
					{
						object onTask = global::HxTaskList.instance().getOnTask();
						if ((onTask != null))
						{
							if (((!global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(onTask, "Id", 16379, true), "tasktrunk:605")) || !global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(onTask, "State", 389604849, true), "IN_PROGRESS")))
							{
								return;
							}
							
						}
						
					}
					
					if ((global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:75")))
					{
						object runningTask = global::HxTaskList.instance().getOnTask();
						if ((runningTask != null))
						{
							if (((!global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(runningTask, "Id", 16379, true), "tasktrunk:640")) || !global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(runningTask, "State", 389604849, true), "IN_PROGRESS")))
							{
								return;
							}
							
						}
						
					}
					
					backTask = this.Node.getBackNode(param1, param2);
					if ((backTask != null))
					{
						// Removing the finger also clears the view's GuideId, so SetFinger cannot
						// skip the back node by matching it; these ids are the ones SetFinger
						// gives a circle effect.
						if ((global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:18") || global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:42")) || global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:50") || global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:70"))
						{
							this.GuideView.RemoveFinger(null);
						}
						
						this.showNode(backTask);
					}
					else
					{
						if ((this.Node.isActive(param1, param2)))
						{
							this.showNode(this.Node);
							return;
						}
						
						// guidTask:88 locks the guide unless the event is param1 23 with payload
						// "1"; that single case falls to the branch below, which jumps to
						// guidTask:86.
						if ((global::haxe.lang.Runtime.eq(this.Node.id, "guidTask:88") && !(param1 == 23 && global::haxe.lang.Runtime.eq(global::Std.@string(param2), "1"))))
						{
							this.GuideView.RemoveFinger(null);
							this.Lock = true;
							return;
						}
						
						// ACT_HERO_LINEUP on a line-up-close node, or any end node, only hides the
						// finger; m_curTaskId stays set.
						if ((this.Node.isLineUpClose() && param1 == HxGuideCondition.ACT_HERO_LINEUP) || this.Node.isEnd())
						{
							this.GuideView.RemoveFinger(null);
						}
						else
						{
							if ((global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:88")))
							{
								if ((param1 == 23 && global::haxe.lang.Runtime.eq(global::Std.@string(param2), "1")))
								{
									this.showNode(this.getTaskById("guidTask:86"));
								}
								
							}
							else
							{
								// For these ids the guide falls back to the entry-node scan, so
								// another guide can start.
								if ((global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:39") || global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:63")) || global::haxe.lang.Runtime.eq(this.m_curTaskId, "guidTask:62"))
								{
									this.checkGameInitTask(param1, param2);
								}
								
							}
							
						}
						
					}
					
				}
				
			}
			else
			{
				this.checkGameInitTask(param1, param2);
			}
			
		}
	}
	
	/// <summary>
	/// Records the node as current and hands it to the view; the next listenerGuide pass looks it
	/// up again by this id.
	/// </summary>
	public virtual void showNode(HxGuideTriggerNode param1)
	{
		unchecked
		{
			this.m_curTaskId = param1.id;
			// An entry node sets startNodeIndex to its own Index() and reports it with the
			// duplicate story's id to HxStoryManager. AllMaps is not rebuilt here, so the new
			// index only filters after the cache is cleared.
			if (param1.isEnterNode())
			{
				this.startNodeIndex = param1.Index();
				HxStoryManager.instance().setCurrentStoryId(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(HxStoryManager.instance().duplicateStory, "id", 23515, true)), this.startNodeIndex);
			}
			
			// A BACK event that arrives after a fresh node is shown therefore does not re-show it.
			this.WaitBack = false;
			this.GuideView.ShowNodeView(param1);
		}
	}
	
	/// <summary>
	/// Like showNode, this only affects AllMaps once allTasks next rebuilds it.
	/// </summary>
	public virtual void setNodeIndex(int _index)
	{
		unchecked
		{
			this.startNodeIndex = _index;
		}
	}
	
	public virtual int getNodeIndex()
	{
		return this.startNodeIndex;
	}
	
	/// <summary>
	/// Example: after Init startNodeIndex is 1, so an entry whose Index() is 0 is dropped and
	/// entries with 1 or more are kept in config order. Positions in AllMaps can therefore differ
	/// from positions in AllTasks.
	/// </summary>
	public virtual object allTasks()
	{
		unchecked
		{
			if ((this.AllMaps == null))
			{
				if ((this.AllTasks == null))
				{
					this.AllTasks = HxDataManager.instance().getGuideConfig();
				}
				
				this.AllMaps = new global::Array<object>(new object[]{});
				HxGuideTriggerNode defGuide;
				int i = ((int) (0) );
				int len = ((int) (global::haxe.lang.Runtime.getField_f(this.AllTasks, "length", 520590566, true)) );
				while ((i < len))
				{
					int index = i++;
					defGuide = new HxGuideTriggerNode();
					defGuide.SetProto(this.AllTasks[index]);
					if ((defGuide.Index() >= this.startNodeIndex))
					{
						global::haxe.lang.Runtime.callField(this.AllMaps, "push", 1247875546, ((global::Array) (new global::Array<object>(new object[]{defGuide})) ));
					}
					
				}
				
			}
			
			return this.AllMaps;
		}
	}
	
	public virtual void SetCurTaskId(string id)
	{
		this.m_curTaskId = id;
	}
	
	public virtual string CurTaskId()
	{
		return this.m_curTaskId;
	}
	

	/// <summary>
	/// Searches AllMaps by each node's "id" field; -1 gives null. Ids filtered out by
	/// startNodeIndex are not found either.
	/// </summary>
	public virtual HxGuideTriggerNode getTaskById(string taskId)
	{
		unchecked
		{
			int index = global::HxArraySort.GetArrayIndex(((global::Array) (this.allTasks()) ), taskId, "id");
			if ((index != -1))
			{
				return ((HxGuideTriggerNode) (this.AllMaps[index]) );
			}
			
			return null;
		}
	}
	
	/// <summary>
	/// HxNewGuideView.Init calls this, so attaching a view always resets guide state as well.
	/// </summary>
	public virtual void SetView(HxNewGuideView view)
	{
		unchecked
		{
			this.GuideView = view;
			this.Init();
		}
	}
	
	/// <summary>
	/// Clears progress, lock and wait flags, the static HxGuideTriggerNode.UpGuide flag and the
	/// AllMaps cache. AllTasks stays loaded, so the rebuild reuses the same config with
	/// startNodeIndex 1.
	/// </summary>
	public virtual void Init()
	{
		unchecked
		{
			this.m_curTaskId = "";
			this.Lock = false;
			this.WaitBack = false;
			HxGuideTriggerNode.UpGuide = false;
			this.AllMaps = null;
			this.startNodeIndex = 1;
		}
	}
	
	public virtual void ClearCurTaskId()
	{
		this.m_curTaskId = "";
	}
	
	
	/// <summary>
	/// Numeric write path for the runtime; only startNodeIndex is stored here, truncating the
	/// double to int, and other hashes go to the base class.
	/// </summary>
	public override double __hx_setField_f(string field, int hash, double @value, bool handleProperties)
	{
		unchecked
		{
			switch (hash)
			{
				case 25512174:
				{
					return this.startNodeIndex = ((int) (@value) );
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, @value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Dynamic writes by field-name hash. String fields convert through Runtime.toString and
	/// startNodeIndex through Runtime.toInt; unmatched hashes go to the base class.
	/// </summary>
	public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
	{
		unchecked
		{
			switch (hash)
			{
				case 847010446:
				{
					return this.m_curTaskId = global::haxe.lang.Runtime.toString(@value);
				}
				
				
				case 232146341:
				{
					return this.m_nextTaskId = global::haxe.lang.Runtime.toString(@value);
				}
				
				
				case 262211361:
				{
					this.GuideView = ((HxNewGuideView) (@value) );
					return @value;
				}
				
				
				case 536096760:
				{
					this.AllMaps = ((global::Array) (@value) );
					return @value;
				}
				
				
				case 1569069261:
				{
					this.AllTasks = ((global::Array) (@value) );
					return @value;
				}
				
				
				case 25512174:
				{
					return this.startNodeIndex = global::haxe.lang.Runtime.toInt(@value);
				}
				
				
				case 598014812:
				{
					this.WaitBack = ((bool) (@value) );
					return @value;
				}
				
				
				case 848349195:
				{
					this.Lock = ((bool) (@value) );
					return @value;
				}
				
				
				case 870528546:
				{
					this.Node = ((HxGuideTriggerNode) (@value) );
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
	/// Dynamic reads: fields return their values, and methods return a Closure bound to this
	/// instance so the runtime can call them later.
	/// </summary>
	public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
	{
		unchecked
		{
			switch (hash)
			{
				case 232146341:
				{
					return this.m_nextTaskId;
				}
				
				
				case 262211361:
				{
					return this.GuideView;
				}
				
				
				case 435753984:
				{
					return new global::haxe.lang.Closure(this, "CurTaskId", 435753984);
				}
				
				
				case 536096760:
				{
					return this.AllMaps;
				}
				
				
				case 1569069261:
				{
					return this.AllTasks;
				}
				
				
				case 25512174:
				{
					return this.startNodeIndex;
				}
				
				
				case 64249005:
				{
					return new global::haxe.lang.Closure(this, "allTasks", 64249005);
				}
				
				
				case 110770606:
				{
					return new global::haxe.lang.Closure(this, "setNodeIndex", 110770606);
				}
				
				
				case 358100525:
				{
					return new global::haxe.lang.Closure(this, "getTaskById", 358100525);
				}
				
				
				case 474861935:
				{
					return new global::haxe.lang.Closure(this, "checkGameInitTask", 474861935);
				}
				
				
				case 598014812:
				{
					return this.WaitBack;
				}
				
				
				case 814796191:
				{
					return new global::haxe.lang.Closure(this, "showNode", 814796191);
				}
				
				
				case 815032112:
				{
					return new global::haxe.lang.Closure(this, "Init", 815032112);
				}
				
				
				case 847010446:
				{
					return this.m_curTaskId;
				}
				
				
				case 848349195:
				{
					return this.Lock;
				}
				
				
				case 870528546:
				{
					return this.Node;
				}
				
				
				case 1373403471:
				{
					return new global::haxe.lang.Closure(this, "resetOptions", 1373403471);
				}
				
				
				case 1619074291:
				{
					return new global::haxe.lang.Closure(this, "ClearCurTaskId", 1619074291);
				}
				
				
				case 1661797800:
				{
					return new global::haxe.lang.Closure(this, "listenerGuide", 1661797800);
				}
				
				
				case 1686650942:
				{
					return new global::haxe.lang.Closure(this, "SetCurTaskId", 1686650942);
				}
				
				
				case 1906382394:
				{
					return new global::haxe.lang.Closure(this, "getNodeIndex", 1906382394);
				}
				
				
				case 1629788935:
				{
					return new global::haxe.lang.Closure(this, "SetView", 1629788935);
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
				case 25512174:
				{
					return ((double) (this.startNodeIndex) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Dynamic calls by method-name hash; arguments are taken by position from dynargs and
	/// converted to each parameter's type.
	/// </summary>
	public override object __hx_invokeField(string field, int hash, global::Array dynargs)
	{
		unchecked
		{
			switch (hash)
			{
				case 64249005:
				{
					return this.allTasks();
				}
				
				
				case 110770606:
				{
					this.setNodeIndex(global::haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}
				
				
				case 358100525:
				{
					return this.getTaskById(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 474861935:
				{
					this.checkGameInitTask(global::haxe.lang.Runtime.toInt(dynargs[0]), dynargs[1]);
					break;
				}
				
				
				case 814796191:
				{
					this.showNode(((HxGuideTriggerNode) (dynargs[0]) ));
					break;
				}
				
				
				case 815032112:
				{
					this.Init();
					break;
				}
				
				
				case 1373403471:
				{
					return this.resetOptions(global::haxe.lang.Runtime.toInt(dynargs[0]), dynargs[1]);
				}
				
				
				case 1619074291:
				{
					this.ClearCurTaskId();
					break;
				}
				
				
				case 1661797800:
				{
					this.listenerGuide(global::haxe.lang.Runtime.toInt(dynargs[0]), dynargs[1]);
					break;
				}
				
				
				case 1686650942:
				{
					this.SetCurTaskId(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 435753984:
				{
					return this.CurTaskId();
				}
				
				
				case 1906382394:
				{
					return this.getNodeIndex();
				}
				
				
				case 1629788935:
				{
					this.SetView(((HxNewGuideView) (dynargs[0]) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			// Methods without a result break out of the switch and yield null here.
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
			baseArr.push("m_curTaskId");
			baseArr.push("m_nextTaskId");
			baseArr.push("GuideView");
			baseArr.push("AllMaps");
			baseArr.push("AllTasks");
			baseArr.push("startNodeIndex");
			baseArr.push("WaitBack");
			baseArr.push("Lock");
			baseArr.push("Node");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
	}
	
}
