/*
 * Runs scripted story dialogues: a lazily created singleton receives story records in DataReady,
 * and checkStory tests whether the current record's condition matches the triggering event. On a
 * match it either opens the scene-dialogue window or hands a parsed model to HxFighter. The
 * dialogue UI reports back through event_in, which leads to dialogueSkip (move on to the
 * prefetched nextStory) or DialogueDone (save progress and run the follow-up for the condition
 * type). Every outgoing UI command goes through storyOut to the object held in root. The methods
 * share state through currentStory, nextStory, duplicateStory, conditionPoint, conditionType and
 * side, and the __hx_ overrides expose those fields and methods to the Haxe runtime by name hash.
 */
using System;
using haxe.lang;

public class HxStoryManager : HxObject
{
	/// <summary>
	/// Normal construction path: passes the EMPTY marker to the base and then runs __hx_ctor, which
	/// has no body here.
	/// </summary>
	public HxStoryManager() : base(EmptyObject.EMPTY)
	{
		global::HxStoryManager.__hx_ctor(this);
	}
	
	
	/// <summary>
	/// Construction path that skips __hx_ctor; __hx_createEmpty uses it to build a bare instance.
	/// </summary>
	public HxStoryManager(global::haxe.lang.EmptyObject empty) : base(empty)
	{
	}
	
	
	public static void __hx_ctor(global::HxStoryManager __temp_me276)
	{
	}
	
	
	/// <summary>
	/// Backing field for instance(); it stays null until the first call.
	/// </summary>
	public static global::HxStoryManager m_instance;
	
	/// <summary>
	/// The four CONDITION_ values are set in the static constructor (3, 6, 7 and 8). checkStory and
	/// DialogueDone compare the incoming or stored condition type against them.
	/// </summary>
	public static int CONDITION_KILL_MONSTER;
	
	public static int CONDITION_OPEN_FIGHT_COMPENT;
	
	public static int CONDITION_HERO_LEGEND_START;
	
	public static int CONDITION_HERO_LEGEND_FIGHT_COMPENT;
	
	/// <summary>
	/// Set by checkStory to 1 for the kill-monster and open-fight conditions and to 2 for the two
	/// hero-legend conditions. It starts at 0.
	/// </summary>
	public static int fightType;
	
	/// <summary>
	/// Holds three portrait entries built in the static constructor, indexed by HxRoleUser.getsex()
	/// in getStoryInfo. Only indexes 0 to 2 exist.
	/// </summary>
	public static global::Array roleHero;
	
	/// <summary>
	/// Lazy singleton: the first call creates the manager, and each later call returns that same
	/// object.
	/// </summary>
	public static global::HxStoryManager instance()
	{
		if (( global::HxStoryManager.m_instance == null )) 
		{
			global::HxStoryManager.m_instance = new global::HxStoryManager();
		}
		
		return global::HxStoryManager.m_instance;
	}
	
	
	/// <summary>
	/// Handles loaded-data events, branching on _v.EventThingsName.Mark. In each branch the story
	/// record is element 0 of _v.EventParam. Marks other than the three handled here are ignored.
	/// </summary>
	public  virtual void DataReady(object _v)
	{
		if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Mark", 858745901, true), "init") )) 
		{
			// Under "init" the record is only stored as duplicateStory. setPoint later promotes it
			// to currentStory.
			this.duplicateStory = global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "__get", 1915412854, ((global::Array) (new global::Array<object>(new object[]{0})) ));
		}
		else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Mark", 858745901, true), "gatherHero") )) 
		{
			// "gatherHero" does three things in order: store the story, copy its conditionParams
			// into conditionPoint, and request the record named by its nextId. The request object
			// carries Mark "next", the same tag the third branch below stores as nextStory. It
			// then runs checkStory with the event's Type.
			this.currentStory = global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "__get", 1915412854, ((global::Array) (new global::Array<object>(new object[]{0})) ));
			// conditionPoint is taken from the same record that checkStory then examines, so
			// checkStory's params test compares this record's conditionParams with its own string
			// form.
			this.conditionPoint = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.currentStory, "conditionParams", 2098659137, true));
			global::HxDataManager.instance().loadStoryConfigById(new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{858745901}), new global::Array<object>(new object[]{"next"}), new global::Array<int>(new int[]{16379}), new global::Array<double>(new double[]{global::HxDataManager.LOAD_StoryConfig_ID})), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.currentStory, "nextId", 1919166382, true)));
			this.checkStory(((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Type", 937565914, true))) ));
		}
		else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Mark", 858745901, true), "next") && !(( global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "__get", 1915412854, ((global::Array) (new global::Array<object>(new object[]{0})) )) == default(object) )) )) 
		{
			// Only a non-null record is kept. A "next" event with no element 0 leaves the previous
			// nextStory in place, and dialogueSkip will reuse it.
			this.nextStory = global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "__get", 1915412854, ((global::Array) (new global::Array<object>(new object[]{0})) ));
		}
		
	}
	
	
	/// <summary>
	/// Guards saveStoryNode: a null or empty storyId saves nothing.
	/// </summary>
	public  virtual void setCurrentStoryId(string storyId, int guideIndex)
	{
		if (( ( ! (global::System.String.Equals(storyId, default(string))) ) && ( ! (global::System.String.Equals(storyId, global::System.String.Empty)) ) )) 
		{
			this.saveStoryNode(storyId, guideIndex);
		}
		
	}
	
	
	/// <summary>
	/// Stores conditionType first, even when nothing matches, so DialogueDone later branches on the
	/// most recent call's type. It returns true only when currentStory's conditionType equals the
	/// argument and its conditionParams equal conditionPoint. Example: with conditionType 6 and a
	/// story whose conditionType is 6, fightType becomes 1 and MenuOpen runs; with 7 the fighter
	/// gets the scene model instead.
	/// </summary>
	public  virtual bool checkStory(int conditionType)
	{
		bool result = false;
		this.conditionType = conditionType;
		// fightType is set before the story check, so it changes even when the story does not
		// match.
		if (( ( conditionType == global::HxStoryManager.CONDITION_OPEN_FIGHT_COMPENT ) || ( conditionType == global::HxStoryManager.CONDITION_KILL_MONSTER ) )) 
		{
			global::HxStoryManager.fightType = 1;
			if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.currentStory, "conditionType", 1708814837, true), ((object) (conditionType) )) && global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.currentStory, "conditionParams", 2098659137, true), this.conditionPoint) )) 
			{
				result = true;
				this.MenuOpen();
			}
			
		}
		else if (( ( conditionType == global::HxStoryManager.CONDITION_HERO_LEGEND_START ) || ( conditionType == global::HxStoryManager.CONDITION_HERO_LEGEND_FIGHT_COMPENT ) )) 
		{
			global::HxStoryManager.fightType = 2;
			if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.currentStory, "conditionType", 1708814837, true), ((object) (conditionType) )) && global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.currentStory, "conditionParams", 2098659137, true), this.conditionPoint) )) 
			{
				result = true;
				// For hero-legend conditions no dialogue window is opened here; the model from
				// getScenceModel goes straight to HxFighter.LoadStoryModel.
				object scencemodel = this.getScenceModel();
				global::HxFighter.LoadStoryModel(scencemodel);
			}
			
		}
		
		// A condition type outside 3, 6, 7 and 8 falls through both branches and returns false
		// without touching fightType.
		return result;
	}
	
	
	/// <summary>
	/// Makes the stored duplicateStory current and records the point it must match. When a
	/// duplicate story exists, it also requests that story's nextId with the same "next"-tagged
	/// request DataReady uses. If duplicateStory is null, currentStory also becomes null.
	/// </summary>
	public  virtual void setPoint(string point)
	{
		this.conditionPoint = point;
		this.currentStory = this.duplicateStory;
		if (( this.duplicateStory != default(object) )) 
		{
			global::HxDataManager.instance().loadStoryConfigById(new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{858745901}), new global::Array<object>(new object[]{"next"}), new global::Array<int>(new int[]{16379}), new global::Array<double>(new double[]{global::HxDataManager.LOAD_StoryConfig_ID})), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.duplicateStory, "nextId", 1919166382, true)));
		}
		
	}
	
	
	/// <summary>
	/// Sends the story progress to the server, but returns without sending while
	/// HxLaucher.isGameInit is true.
	/// </summary>
	public  virtual void saveStoryNode(string storyId, int guideIndex)
	{
		if (global::HxLaucher.isGameInit) 
		{
			return;
		}
		
		global::HxMessage message = new global::HxMessage();
		message.code = global::HxMessageCode.U_SAVE_STORY_NODE;
		// The JSON text is built by concatenation. Example: storyId "101" with guideIndex 3 gives
		// {"storyId":"101","guideId":3}, with the id quoted and the index bare.
		message.serverData = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("{\"storyId\":\"", storyId), "\",\"guideId\":"), global::haxe.lang.Runtime.toString(guideIndex)), "}");
		// Sends the serialized message with a default (null) value for the optional flag.
		global::HxMessageManager.instance().sendMessage(message.gcontent(), default(global::haxe.lang.Null<bool>));
	}
	
	
	/// <summary>
	/// Returns the parsed standAvatar JSON of currentStory. When that field equals the
	/// two-character string of two double quotes, it returns a new empty array instead of parsing.
	/// </summary>
	public  virtual object getScenceModel()
	{
		global::Array emptyModel = new global::Array<object>(new object[]{});
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.currentStory, "standAvatar", 1948363151, true), "\"\"")) 
		{
			return emptyModel;
		}
		
		return global::haxe.Json.parse(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.currentStory, "standAvatar", 1948363151, true)));
	}
	
	
	/// <summary>
	/// Builds the dynamic object the dialogue UI receives with "Init": Type (Left/Right), Des (the
	/// text), Name, and usually HeadPoint. As a side effect it stores side, which callers send next
	/// with "show", so it must run before that call.
	/// </summary>
	public  virtual object getStoryInfo()
	{
		object info = new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}));
		// Only the string "1" means Left; any other value, including a missing field, gives Right.
		this.side = ( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.currentStory, "side", 1280544151, true), "1") ? "Left" : "Right" );
		global::haxe.lang.Runtime.setField(info, "Type", 937565914, this.side);
		string content = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.currentStory, "content", 427265337, true));
		string name = global::HxRoleUser.instance().nickName;
		string playerName = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("【", name), "】");
		// Each "xxx" in the content becomes the player's nickname in 【】 brackets. Example:
		// nickname Ann turns "Hi xxx" into "Hi 【Ann】".
		global::haxe.lang.Runtime.setField(info, "Des", 3404210, content.Replace("xxx", playerName));
		// An empty npcName means the player is the speaker, so the name and portrait come from the
		// player rather than the story.
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.currentStory, "npcName", 1521843404, true), string.Empty)) 
		{
			global::haxe.lang.Runtime.setField(info, "Name", 869834347, name);
			int sex = global::HxRoleUser.instance().getsex();
			object HeadPoint = default(object);
			// The portrait box comes from roleHero at the player's sex index. By the static
			// constructor's values, index 1 gives x 0, y 256, w 256, h 256 and page 1.
			object heroX = global::haxe.lang.Runtime.getField(global::HxStoryManager.roleHero[sex], "x", 120, true);
			object heroY = global::haxe.lang.Runtime.getField(global::HxStoryManager.roleHero[sex], "y", 121, true);
			object heroW = global::haxe.lang.Runtime.getField(global::HxStoryManager.roleHero[sex], "w", 119, true);
			object heroH = global::haxe.lang.Runtime.getField(global::HxStoryManager.roleHero[sex], "h", 104, true);
			object heroPage = global::haxe.lang.Runtime.getField(global::HxStoryManager.roleHero[sex], "page", 1246878287, true);
			HeadPoint = new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{72, 87, 88, 89, 892012143}), new global::Array<object>(new object[]{heroH, heroW, heroX, heroY, heroPage}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}));
			global::haxe.lang.Runtime.setField(info, "HeadPoint", 2078000880, HeadPoint);
		}
		else
		{
			global::haxe.lang.Runtime.setField(info, "Name", 869834347, global::haxe.lang.Runtime.getField(this.currentStory, "npcName", 1521843404, true));
		}
		
		// A page of -1 means the story has no portrait of its own. An NPC speaker then gets a null
		// HeadPoint, while a player speaker keeps the roleHero portrait set above.
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.currentStory, "page", 1246878287, true), ((object) (- 1) ))) 
		{
			if (( ! (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.currentStory, "npcName", 1521843404, true), string.Empty)) )) 
			{
				global::haxe.lang.Runtime.setField(info, "HeadPoint", 2078000880, default(object));
			}
			
		}
		else
		{
			// Any other page value replaces the HeadPoint with the story's own x, y, w, h and
			// page, even when the player is the speaker.
			object HeadPoint1 = default(object);
			object storyX = global::haxe.lang.Runtime.getField(this.currentStory, "x", 120, true);
			object storyY = global::haxe.lang.Runtime.getField(this.currentStory, "y", 121, true);
			object storyW = global::haxe.lang.Runtime.getField(this.currentStory, "w", 119, true);
			object storyH = global::haxe.lang.Runtime.getField(this.currentStory, "h", 104, true);
			object storyPage = global::haxe.lang.Runtime.getField(this.currentStory, "page", 1246878287, true);
			HeadPoint1 = new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{72, 87, 88, 89, 892012143}), new global::Array<object>(new object[]{storyH, storyW, storyX, storyY, storyPage}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}));
			global::haxe.lang.Runtime.setField(info, "HeadPoint", 2078000880, HeadPoint1);
		}
		
		return info;
	}
	
	
	public  virtual object getCurrentStory()
	{
		return this.currentStory;
	}
	
	
	/// <summary>
	/// Asks HxCreate to open the WIN_SenceDialogue window, passing this manager inside the request
	/// object. UICreated is exposed by name in __hx_getField and __hx_invokeField.
	/// </summary>
	public  virtual void MenuOpen()
	{
		object open = new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{3955238}), new global::Array<object>(new object[]{this}), new global::Array<int>(new int[]{1570215671}), new global::Array<double>(new double[]{global::HxWinIds.WIN_SenceDialogue}));
		global::HxCreate.Create(open, default(global::haxe.lang.Null<bool>));
	}
	
	
	/// <summary>
	/// Startup order for the dialogue window: GetLayer with no data, then Init with the built info,
	/// then show with side. Init must come before show because getStoryInfo is what refreshes side.
	/// Mark is not used.
	/// </summary>
	public  virtual void UICreated(object Mark)
	{
		this.storyOut(4, default(object));
		this.storyOut(1, this.getStoryInfo());
		this.storyOut(2, this.side);
	}
	
	
	/// <summary>
	/// Follow-up once a dialogue finishes, branching on the conditionType that checkStory last
	/// stored. Types 3 and 6 save the node and then make the finished story the duplicate. Types 7
	/// and 8 only close the fighter panel, and 7 also opens the gather view with the story's
	/// conditionParams.
	/// </summary>
	public  virtual void DialogueDone()
	{
		int conditionType = this.conditionType;
		if (( conditionType == global::HxStoryManager.CONDITION_OPEN_FIGHT_COMPENT )) 
		{
			// The saved node pairs the finished story's id with the guide's current node index. An
			// empty or null id is dropped by setCurrentStoryId.
			this.setCurrentStoryId(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.currentStory, "id", 23515, true)), global::HxNewGuide.instance().getNodeIndex());
			object param = new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}));
			global::haxe.lang.Runtime.setField(param, "point", 1183822928, this.conditionPoint);
			// The pass request carries the condition point the story matched and the current
			// difficulty from HxTollgateManager.
			global::haxe.lang.Runtime.setField(param, "difficulty", 1200508475, global::HxTollgateManager.instance().getCurrentDiff());
			global::HxDuplicate.instance().firstPass(param);
			// Stored so a later setPoint can reuse this story as currentStory.
			this.duplicateStory = this.currentStory;
		}
		else if (( conditionType == global::HxStoryManager.CONDITION_KILL_MONSTER )) 
		{
			this.setCurrentStoryId(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.currentStory, "id", 23515, true)), global::HxNewGuide.instance().getNodeIndex());
			// Passes 2 as the argument for the tollgate reward check.
			global::HxDuplicate.instance().checkTollgateReward(new global::haxe.lang.Null<int>(2, true));
			global::HxDuplicate.instance().checkUnlockHero();
			this.duplicateStory = this.currentStory;
		}
		else if (( conditionType == global::HxStoryManager.CONDITION_HERO_LEGEND_START )) 
		{
			global::HxFighter.ClosePanel();
			global::HxGatherHero.instance().Control.againInfo.OpenJuyi(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.currentStory, "conditionParams", 2098659137, true)));
		}
		else if (( conditionType == global::HxStoryManager.CONDITION_HERO_LEGEND_FIGHT_COMPENT )) 
		{
			global::HxFighter.ClosePanel();
		}
		
	}
	
	
	/// <summary>
	/// Moves to the record prefetched into nextStory and immediately requests the one after it by
	/// its nextId. If nextStory was never filled, currentStory becomes null here.
	/// </summary>
	public  virtual void dialogueSkip()
	{
		this.currentStory = this.nextStory;
		global::HxDataManager.instance().loadStoryConfigById(new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{858745901}), new global::Array<object>(new object[]{"next"}), new global::Array<int>(new int[]{16379}), new global::Array<double>(new double[]{global::HxDataManager.LOAD_StoryConfig_ID})), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.currentStory, "nextId", 1919166382, true)));
		// enterType 1 hides the dialogue using the side left over from the previous getStoryInfo.
		// Any other value rebuilds the info and shows it, in the same Init-then-show order
		// UICreated uses.
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.currentStory, "enterType", 1648424946, true), ((object) (1) ))) 
		{
			this.storyOut(3, this.side);
		}
		else
		{
			this.storyOut(1, this.getStoryInfo());
			this.storyOut(2, this.side);
		}
		
	}
	
	
	/// <summary>
	/// Handles only events whose EventNode is "SenceDialogue". A Skip from UISkip advances the
	/// dialogue; a Done from UISenceDialogue finishes it. All other combinations are ignored.
	/// </summary>
	public  virtual void event_in(object _v)
	{
		if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "EventNode", 434762524, true), "SenceDialogue") )) 
		{
			if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "EventFrom", 346197636, true), "UISkip") )) 
			{
				if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Skip") )) 
				{
					this.dialogueSkip();
				}
				
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "EventFrom", 346197636, true), "UISenceDialogue") && global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Done") )) 
			{
				this.DialogueDone();
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Sends one command to the dialogue UI through root.event_out. Marks 1 to 4 select Init, show,
	/// Hide and GetLayer, and param rides along as the event payload. Any other mark sends nothing.
	/// root is assigned only through the reflective setters below, so it must be set before this
	/// runs.
	/// </summary>
	public  virtual void storyOut(int mark, object param)
	{
		switch (mark)
		{
			case 1:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((global::Array) (new global::Array<object>(new object[]{new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new global::Array<object>(new object[]{"HxSenceDialogueAccept", "SenceDialogue", "click", param, "Init"}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}))})) ));
				break;
			}
			
			
			case 2:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((global::Array) (new global::Array<object>(new object[]{new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new global::Array<object>(new object[]{"HxSenceDialogueAccept", "SenceDialogue", "click", param, "show"}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}))})) ));
				break;
			}
			
			
			case 3:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((global::Array) (new global::Array<object>(new object[]{new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new global::Array<object>(new object[]{"HxSenceDialogueAccept", "SenceDialogue", "click", param, "Hide"}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}))})) ));
				break;
			}
			
			
			case 4:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((global::Array) (new global::Array<object>(new object[]{new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new global::Array<object>(new object[]{"HxSenceDialogueAccept", "SenceDialogue", "click", param, "GetLayer"}), new global::Array<int>(new int[]{}), new global::Array<double>(new double[]{}))})) ));
				break;
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Empty lifecycle hook, callable by name through __hx_invokeField.
	/// </summary>
	public  virtual void init()
	{
	}
	
	
	public  virtual void destory()
	{
	}
	
	
	/// <summary>
	/// Reflective factory that builds an instance without running __hx_ctor.
	/// </summary>
	public static object __hx_createEmpty()
	{
		return new global::HxStoryManager(((global::haxe.lang.EmptyObject) (global::haxe.lang.EmptyObject.EMPTY) ));
	}
	
	
	/// <summary>
	/// Reflective factory that ignores its arguments and uses the normal constructor, so it creates
	/// a new object rather than returning the singleton.
	/// </summary>
	public static object __hx_create(global::Array arr)
	{
		return new global::HxStoryManager();
	}
	
	
	/// <summary>
	/// Runs once before first use of the type, fixing the condition codes, resetting fightType to 0
	/// and building the three roleHero portrait entries read by getStoryInfo.
	/// </summary>
	static HxStoryManager()
	{
		global::HxStoryManager.CONDITION_KILL_MONSTER = 3;
		global::HxStoryManager.CONDITION_OPEN_FIGHT_COMPENT = 6;
		global::HxStoryManager.CONDITION_HERO_LEGEND_START = 7;
		global::HxStoryManager.CONDITION_HERO_LEGEND_FIGHT_COMPENT = 8;
		global::HxStoryManager.fightType = 0;
		global::HxStoryManager.roleHero = new global::Array<object>(new object[]{new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{104, 119, 120, 121, 1246878287}), new global::Array<double>(new double[]{256, 256, 256, 512, 1})), new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{104, 119, 120, 121, 1246878287}), new global::Array<double>(new double[]{256, 256, 0, 256, 1})), new global::haxe.lang.DynamicObject(new global::Array<int>(new int[]{}), new global::Array<object>(new object[]{}), new global::Array<int>(new int[]{104, 119, 120, 121, 1246878287}), new global::Array<double>(new double[]{256, 256, 256, 256, 1}))});
	}
	
	
	/// <summary>
	/// The condition value currentStory must match in checkStory. DataReady and setPoint set it,
	/// and DialogueDone passes it to firstPass.
	/// </summary>
	public  string conditionPoint;
	
	/// <summary>
	/// Last type passed to checkStory; DialogueDone reads it to choose its follow-up.
	/// </summary>
	public  int conditionType;
	
	/// <summary>
	/// "Left" or "Right", as last computed by getStoryInfo.
	/// </summary>
	public  string side;
	
	/// <summary>
	/// A story kept for reuse: DataReady's "init" and DialogueDone set it, and setPoint makes it
	/// current.
	/// </summary>
	public  object duplicateStory;
	
	public  object nextStory;
	
	public  object currentStory;
	
	/// <summary>
	/// Target of storyOut's event_out calls.
	/// </summary>
	public  object root;
	
	
	/// <summary>
	/// Numeric reflective setter: it covers only the object and int fields. side and conditionPoint
	/// are not listed here and fall to the base class.
	/// </summary>
	public override  double __hx_setField_f(string field, int hash, double @value, bool handleProperties)
	{
		switch (hash)
		{
			case 1269755426:
			{
				return global::haxe.lang.Runtime.toDouble(this.root = @value);
			}
			
			
			case 1260517628:
			{
				return global::haxe.lang.Runtime.toDouble(this.currentStory = @value);
			}
			
			
			case 727395842:
			{
				return global::haxe.lang.Runtime.toDouble(this.nextStory = @value);
			}
			
			
			case 2102389354:
			{
				return global::haxe.lang.Runtime.toDouble(this.duplicateStory = @value);
			}
			
			
			case 1708814837:
			{
				// The double is cast straight to int, so any fractional part is dropped.
				return ((double) (this.conditionType = ((int) (@value) )) );
			}
			
			
			default:
			{
				return base.__hx_setField_f(field, hash, @value, handleProperties);
			}
			
		}
		
	}
	
	
	/// <summary>
	/// General reflective setter: it matches the name hash to one of the seven instance fields,
	/// converting strings and ints through the runtime. Unknown hashes go to the base class.
	/// </summary>
	public override  object __hx_setField(string field, int hash, object @value, bool handleProperties)
	{
		switch (hash)
		{
			case 1269755426:
			{
				return this.root = @value;
			}
			
			
			case 1260517628:
			{
				return this.currentStory = @value;
			}
			
			
			case 727395842:
			{
				return this.nextStory = @value;
			}
			
			
			case 2102389354:
			{
				return this.duplicateStory = @value;
			}
			
			
			case 1280544151:
			{
				return this.side = global::haxe.lang.Runtime.toString(@value);
			}
			
			
			case 1708814837:
			{
				return this.conditionType = global::haxe.lang.Runtime.toInt(@value);
			}
			
			
			case 1695385781:
			{
				return this.conditionPoint = global::haxe.lang.Runtime.toString(@value);
			}
			
			
			default:
			{
				return base.__hx_setField(field, hash, @value, handleProperties);
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Reflective getter: field hashes return the stored value, and method hashes return a Closure
	/// bound to this instance so the method can be called later. Unmatched hashes go to HxObject.
	/// </summary>
	public override  object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
	{
		switch (hash)
		{
			case 612624596:
			{
				return new global::haxe.lang.Closure(this, "destory", 612624596);
			}
			
			
			case 1269755426:
			{
				return this.root;
			}
			
			
			case 1169898256:
			{
				return new global::haxe.lang.Closure(this, "init", 1169898256);
			}
			
			
			case 1260517628:
			{
				return this.currentStory;
			}
			
			
			case 727395842:
			{
				return this.nextStory;
			}
			
			
			case 2102389354:
			{
				return this.duplicateStory;
			}
			
			
			case 1280544151:
			{
				return this.side;
			}
			
			
			case 1708814837:
			{
				return this.conditionType;
			}
			
			
			case 1695385781:
			{
				return this.conditionPoint;
			}
			
			
			case 1592093593:
			{
				return new global::haxe.lang.Closure(this, "storyOut", 1592093593);
			}
			
			
			case 1088435754:
			{
				return new global::haxe.lang.Closure(this, "event_in", 1088435754);
			}
			
			
			case 310041527:
			{
				return new global::haxe.lang.Closure(this, "dialogueSkip", 310041527);
			}
			
			
			case 1353056730:
			{
				return new global::haxe.lang.Closure(this, "DialogueDone", 1353056730);
			}
			
			
			case 944129524:
			{
				return new global::haxe.lang.Closure(this, "UICreated", 944129524);
			}
			
			
			case 701820201:
			{
				return new global::haxe.lang.Closure(this, "MenuOpen", 701820201);
			}
			
			
			case 1846300338:
			{
				return new global::haxe.lang.Closure(this, "getCurrentStory", 1846300338);
			}
			
			
			case 892515213:
			{
				return new global::haxe.lang.Closure(this, "getStoryInfo", 892515213);
			}
			
			
			case 731792600:
			{
				return new global::haxe.lang.Closure(this, "getScenceModel", 731792600);
			}
			
			
			case 1306881434:
			{
				return new global::haxe.lang.Closure(this, "saveStoryNode", 1306881434);
			}
			
			
			case 1422138702:
			{
				return new global::haxe.lang.Closure(this, "setPoint", 1422138702);
			}
			
			
			case 335943181:
			{
				return new global::haxe.lang.Closure(this, "checkStory", 335943181);
			}
			
			
			case 1748039481:
			{
				return new global::haxe.lang.Closure(this, "setCurrentStoryId", 1748039481);
			}
			
			
			case 1316815289:
			{
				return new global::haxe.lang.Closure(this, "DataReady", 1316815289);
			}
			
			
			default:
			{
				return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
			}
			
		}
		
	}
	
	
	public override  double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
	{
		switch (hash)
		{
			case 1269755426:
			{
				return global::haxe.lang.Runtime.toDouble(this.root);
			}
			
			
			case 1260517628:
			{
				return global::haxe.lang.Runtime.toDouble(this.currentStory);
			}
			
			
			case 727395842:
			{
				return global::haxe.lang.Runtime.toDouble(this.nextStory);
			}
			
			
			case 2102389354:
			{
				return global::haxe.lang.Runtime.toDouble(this.duplicateStory);
			}
			
			
			case 1708814837:
			{
				return ((double) (this.conditionType) );
			}
			
			
			default:
			{
				return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Calls a method by hash, converting the dynamic arguments by position. Methods with results
	/// return them directly. Void methods break out and return null at the end.
	/// </summary>
	public override  object __hx_invokeField(string field, int hash, global::Array dynargs)
	{
		switch (hash)
		{
			case 612624596:
			{
				this.destory();
				break;
			}
			
			
			case 1169898256:
			{
				this.init();
				break;
			}
			
			
			case 1592093593:
			{
				this.storyOut(global::haxe.lang.Runtime.toInt(dynargs[0]), dynargs[1]);
				break;
			}
			
			
			case 1088435754:
			{
				this.event_in(dynargs[0]);
				break;
			}
			
			
			case 310041527:
			{
				this.dialogueSkip();
				break;
			}
			
			
			case 1353056730:
			{
				this.DialogueDone();
				break;
			}
			
			
			case 944129524:
			{
				this.UICreated(dynargs[0]);
				break;
			}
			
			
			case 701820201:
			{
				this.MenuOpen();
				break;
			}
			
			
			case 1846300338:
			{
				return this.getCurrentStory();
			}
			
			
			case 892515213:
			{
				return this.getStoryInfo();
			}
			
			
			case 731792600:
			{
				return this.getScenceModel();
			}
			
			
			case 1306881434:
			{
				this.saveStoryNode(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
				break;
			}
			
			
			case 1422138702:
			{
				this.setPoint(global::haxe.lang.Runtime.toString(dynargs[0]));
				break;
			}
			
			
			case 335943181:
			{
				return this.checkStory(global::haxe.lang.Runtime.toInt(dynargs[0]));
			}
			
			
			case 1748039481:
			{
				this.setCurrentStoryId(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
				break;
			}
			
			
			case 1316815289:
			{
				this.DataReady(dynargs[0]);
				break;
			}
			
			
			default:
			{
				return base.__hx_invokeField(field, hash, dynargs);
			}
			
		}
		
		return default(object);
	}
	
	
	/// <summary>
	/// Adds the seven instance field names to the runtime's field list before the base class adds
	/// its own.
	/// </summary>
	public override  void __hx_getFields(global::Array<object> baseArr)
	{
		baseArr.push("root");
		baseArr.push("currentStory");
		baseArr.push("nextStory");
		baseArr.push("duplicateStory");
		baseArr.push("side");
		baseArr.push("conditionType");
		baseArr.push("conditionPoint");
		base.__hx_getFields(baseArr);
	}
	
}
