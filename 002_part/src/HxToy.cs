/*
 * Runs a panel for lottery draws, hero summoning, alchemy, selling pieces and composing drugs. UI
 * events reach event_in, which turns each into a server request: it opens the common loading
 * indicator and sends a hand-built JSON string under a message code. The D-prefixed methods take
 * the reply, release the indicator and, on code 0, refresh the purse or rewards and pass the
 * content to toyOut; any other code goes to errorCodeHandle. toyOut wraps data in an event and
 * sends it through root's event_out, so root must be set first. init fills drugTypeArr, which
 * alchemyInit indexes, and isOpen tracks whether the panel window exists.
 */
using System;
using haxe.lang;

/// <summary>
/// Keeps the panel's state (root, isOpen, isOpenAlchemy, drugTypeArr). It also exposes its members
/// through the hash-keyed reflection overrides at the end, so dynamic callers can read fields and
/// call methods by hash.
/// </summary>
public class HxToy : haxe.lang.HxObject
{
	/// <summary>
	/// Builds an instance without running __hx_ctor. __hx_createEmpty uses this path, so fields
	/// stay at their defaults until set.
	/// </summary>
	public HxToy(haxe.lang.EmptyObject empty)
	{
	}
	
	/// <summary>
	/// __hx_ctor has an empty body, so after construction isOpen is false, drugTypeArr is null and
	/// root is null; init and root assignment must happen afterwards.
	/// </summary>
	public HxToy()
	{
		global::HxToy.__hx_ctor(this);
	}
	
	public static   void __hx_ctor(global::HxToy __temp_me331)
	{
		{
		}
	}
	
	
	/// <summary>
	/// Creates the shared instance on the first call and returns that same object on every later
	/// call. It does not call init or set root.
	/// </summary>
	public static   global::HxToy instance()
	{
		if (global::HxToy.m_instance == default(global::HxToy))
		{
			global::HxToy.m_instance = new global::HxToy();
		}
		
		return global::HxToy.m_instance;
	}
	
	
	/// <summary>
	/// Resolves the hero by prototype id through the hero manager, then asks the gather-hero
	/// control for that hero's attribute object. Both hero-effect events use this object as their
	/// EventParam.
	/// </summary>
	public static   object getLotteryHeroInfo(string id)
	{
		return global::HxGatherHeroControl.instance().getHeroAttr(global::Hx_Hero_HeroManager.instance().getHeroByProtoId(id));
	}
	
	
	public new static   object __hx_createEmpty()
	{
		return new global::HxToy(haxe.lang.EmptyObject.EMPTY);
	}
	
	
	/// <summary>
	/// The array argument is ignored; the result is the same as calling the public constructor.
	/// </summary>
	public new static   object __hx_create(global::Array arr)
	{
		return new global::HxToy();
	}
	
	
	/// <summary>
	/// Maps the negative reply codes -1 through -12 to a fixed notice text each and shows it with a
	/// null second argument. Codes outside that range, positive ones included, fall to default and
	/// show nothing.
	/// </summary>
	public  virtual   void errorCodeHandle(int _code)
	{
		{
			int _g13 = _code;
			
			switch (_g13)
			{
				case -1:
				{
					global::HxMessageManager.Notice("没有活动", default(string));
					break;
				}
				
				
				case -2:
				{
					global::HxMessageManager.Notice("抽奖时间cd中", default(string));
					break;
				}
				
				
				case -3:
				{
					global::HxMessageManager.Notice("钻石不足", default(string));
					break;
				}
				
				
				case -4:
				{
					global::HxMessageManager.Notice("贝里不足", default(string));
					break;
				}
				
				
				case -5:
				{
					global::HxMessageManager.Notice("碎片不足", default(string));
					break;
				}
				
				
				case -6:
				{
					global::HxMessageManager.Notice("伙伴已经拥有", default(string));
					break;
				}
				
				
				case -7:
				{
					global::HxMessageManager.Notice("物品信息有误", default(string));
					break;
				}
				
				
				case -8:
				{
					global::HxMessageManager.Notice("兑换失败", default(string));
					break;
				}
				
				
				case -9:
				{
					global::HxMessageManager.Notice("需确定是否消耗元宝来抽取", default(string));
					break;
				}
				
				
				case -10:
				{
					global::HxMessageManager.Notice("没选择物品", default(string));
					break;
				}
				
				
				case -11:
				{
					global::HxMessageManager.Notice("数量不够", default(string));
					break;
				}
				
				
				case -12:
				{
					global::HxMessageManager.Notice("合成失败", default(string));
					break;
				}
				
				
				default:
				{
					break;
				}
				
			}
			
		}
	}
	
	
	public  virtual   void DsellPiece(object _v)
	{
		// The release comes before the code check so the loading indicator opened by sellPiece
		// closes whether the reply succeeds or fails. The other handlers follow the same order.
		global::HxLoading.Release(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		// Only code 0 counts as success; the value is compared through Runtime.eq because the
		// reply is an untyped object.
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true), 0))
		{
			// The purse is refreshed from content.purse before the UI event, so the UI already
			// sees updated currency when SellResult arrives.
			global::HxRoleUser.instance().refreshPurse(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "content", 427265337, true), "purse", 1250808991, true));
			// Only content.list.user_sp is forwarded, as mark 7 (SellResult), not the whole
			// content.
			this.toyOut(7, global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "content", 427265337, true), "list", 1202920542, true), "user_sp", 1869949265, true));
		}
		else
		{
			this.errorCodeHandle(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true)));
		}
		
	}
	
	
	public  virtual   void DcomposeDrug(object _v)
	{
		global::HxLoading.Release(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true), 0))
		{
			object a = global::haxe.lang.Runtime.getField(_v, "content", 427265337, true);
			global::HxRoleUser.instance().refreshPurse(global::haxe.lang.Runtime.getField(a, "purse", 1250808991, true));
			// A fresh HxRewardsResult is filled from content.rewardsResult and dealt with a null
			// argument, unlike Dcallhero, which passes 2 and sets the hero effect first.
			global::HxRewardsResult r = new global::HxRewardsResult();
			r.setRewards(global::haxe.lang.Runtime.getField(a, "rewardsResult", 1984689697, true));
			r.Deal(default(haxe.lang.Null<int>));
			// Mark 9 sends ComposeDrugResult with content.list.user_sp, after both the purse and
			// the rewards have been applied.
			this.toyOut(9, global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(a, "list", 1202920542, true), "user_sp", 1869949265, true));
		}
		else
		{
			this.errorCodeHandle(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true)));
		}
		
	}
	
	
	public  virtual   void DalchemyInit(object _v)
	{
		global::HxLoading.Release(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true), 0))
		{
			object a = default(object);
			object b = global::haxe.lang.Runtime.getField(_v, "content", 427265337, true);
			// Wraps the reply content together with the current isOpenAlchemy flag in a two-field
			// object. The UI can then tell a first open (flag true, from AlchemyInit) from a type
			// switch (flag false, from AlchemySwitch).
			a = new haxe.lang.DynamicObject(new Array<int>(new int[]{758940234, 819335380}), new Array<object>(new object[]{b, this.isOpenAlchemy}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
			this.toyOut(5, a);
		}
		else
		{
			this.errorCodeHandle(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true)));
		}
		
	}
	
	
	/// <summary>
	/// Handles the summon reply: it applies the purse and rewards with the hero effect, then adds a
	/// heroId field to the content before sending it as CallHeroResult.
	/// </summary>
	public  virtual   void Dcallhero(object _v)
	{
		global::HxLoading.Release(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true), 0))
		{
			object a = global::haxe.lang.Runtime.getField(_v, "content", 427265337, true);
			global::HxRoleUser.instance().refreshPurse(global::haxe.lang.Runtime.getField(a, "purse", 1250808991, true));
			global::HxRewardsResult r = new global::HxRewardsResult();
			r.setRewards(global::haxe.lang.Runtime.getField(a, "rewardsResult", 1984689697, true));
			r.setHeroEffect();
			// setHeroEffect is called before Deal, and Deal receives 2 here, while the compose
			// path passes null.
			r.Deal(new haxe.lang.Null<int>(2, true));
			// Reads rewardsResult.content[0].content.sampleId and stores it on the content as
			// heroId. The reply must therefore carry at least one reward entry whose own content
			// has sampleId; only the first entry is used.
			global::haxe.lang.Runtime.setField(a, "heroId", 138734197, global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(a, "rewardsResult", 1984689697, true), "content", 427265337, true), "__get", 1915412854, new Array<object>(new object[]{0})), "content", 427265337, true), "sampleId", 1287814821, true));
			this.toyOut(8, a);
		}
		else
		{
			this.errorCodeHandle(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true)));
		}
		
	}
	
	
	public  virtual   void DcallheroInit(object _v)
	{
		global::HxLoading.Release(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true), 0))
		{
			// Forwards content.list.user_sp as mark 4 (CallHeroInit) and changes no purse or
			// rewards.
			this.toyOut(4, global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "content", 427265337, true), "list", 1202920542, true), "user_sp", 1869949265, true));
		}
		else
		{
			this.errorCodeHandle(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true)));
		}
		
	}
	
	
	/// <summary>
	/// Registers a hero granted by a lottery draw: it requests the hero's data by id, creates a
	/// local hero record from it and clears the heroes of the current tollgate's area.
	/// </summary>
	public  virtual   void setHero(object heroProtoData)
	{
		// Passes an empty object and a one-element array holding the prototype id, so only that
		// one hero is requested.
		global::HxDataManager.instance().loadHeroByIds(new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{})), new Array<object>(new object[]{global::haxe.lang.Runtime.getField(heroProtoData, "id", 23515, true)}), default(haxe.lang.Null<bool>));
		object a = default(object);
		object b = global::haxe.lang.Runtime.getField(heroProtoData, "id", 23515, true);
		// The record's string id joins the user id and the prototype id with no separator; for
		// example, user id "100" and prototype id "h7" give "100h7".
		string c = global::haxe.lang.Runtime.concat(global::HxRoleUser.getUserId(), global::Std.@string(global::haxe.lang.Runtime.getField(heroProtoData, "id", 23515, true)));
		// The new record's string fields hold that joined id, false, the prototype id and an empty
		// string. Its numeric fields hold 0, 1, HxMessage.UserId and four more zeros.
		a = new haxe.lang.DynamicObject(new Array<int>(new int[]{23515, 1269754742, 1287814821, 2128986845}), new Array<object>(new object[]{c, false, b, string.Empty}), new Array<int>(new int[]{244241025, 1095298428, 1213433244, 1281090514, 1611356514, 2036329541, 2047999811}), new Array<double>(new double[]{0.0, 1.0, global::HxMessage.UserId, 0.0, 0.0, 0.0, 0.0}));
		global::Hx_Hero_HeroManager.instance().creatHero(a);
		// Looks up the area of the current tollgate so that the following clear affects only that
		// area.
		int areaId = global::HxTollgateManager.instance().getTollgateByGateId(global::HxTollgateManager.instance().getCurrentTollgate()).getAreaId();
		global::HxGatherHeroControl.instance().clearAreaHeros(areaId);
	}
	
	
	/// <summary>
	/// Tells the guide that a panel opened for this hero, emits an HxUnlockHeroEffect event with
	/// the hero's attributes, then sends the guide the custom next step. The next-step signal comes
	/// only after the event has been sent.
	/// </summary>
	public  virtual   void unLockHeroEffect(string heroId)
	{
		global::HxNewGuide.instance().listenerGuide(global::HxGuideCondition.PARAMS_OPEN_PANEL, heroId);
		object evt = default(object);
		object b = global::HxToy.getLotteryHeroInfo(heroId);
		// Uses the same event keys that event_in reads (EventFrom, EventNode, EventParam,
		// EventThingsName) and adds a fifth key holding "click". The node is GetHeroEffect rather
		// than Toy, so this panel's own event_in ignores it.
		evt = new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxUnlockHeroEffect", "GetHeroEffect", "click", b, "ShowGetHeroEffect"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{evt}));
		global::HxNewGuide.instance().listenerGuide(global::HxGuideCondition.PARAMS_CUSTOM, global::HxGuideCondition.PARAMS_NEXT);
	}
	
	
	/// <summary>
	/// Tells the guide a panel opened, using the current point with "_2" appended; for example,
	/// point "3" gives "3_2". It then emits an HxGetHeroEffect event with the hero's attributes.
	/// Unlike unLockHeroEffect, it sends no next-step signal.
	/// </summary>
	public  virtual   void getHeroEffect(string heroId)
	{
		global::HxNewGuide.instance().listenerGuide(global::HxGuideCondition.PARAMS_OPEN_PANEL, global::haxe.lang.Runtime.concat(global::HxTollgateManager.instance().getCurrentPoint(), "_2"));
		object evt = default(object);
		object b = global::HxToy.getLotteryHeroInfo(heroId);
		evt = new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxGetHeroEffect", "GetHeroEffect", "click", b, "ShowGetHeroEffect"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{evt}));
	}
	
	
	/// <summary>
	/// Handles the draw reply: it refreshes the purse and, if a hero was won, registers it and
	/// reserves a random slot for it among the rewards before sending LotteryResult.
	/// </summary>
	public  virtual   void Dlottery(object _v)
	{
		global::HxLoading.Release(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true), 0))
		{
			object a = global::haxe.lang.Runtime.getField(_v, "content", 427265337, true);
			global::HxRoleUser.instance().refreshPurse(global::haxe.lang.Runtime.getField(a, "purse", 1250808991, true));
			int heroIndex = -1;
			// heroIndex is written as -1 first, so a reply without rewardHero still reaches the UI
			// with -1 meaning no hero slot.
			global::haxe.lang.Runtime.setField(a, "heroIndex", 2053613752, ((object) (heroIndex) ));
			if (global::haxe.lang.Runtime.getField(a, "rewardHero", 186802953, true) != default(object))
			{
				this.setHero(global::haxe.lang.Runtime.getField(a, "rewardHero", 186802953, true));
				global::Array b = ((global::Array) (global::haxe.lang.Runtime.getField(a, "rewardsResult", 1984689697, true)) );
				// Chooses floor(random * length), a value from 0 to length - 1, or 0 when the list
				// is empty. For example, length 5 and random 0.93 give floor(4.65) = 4.
				heroIndex = ((int) (System.Math.Floor(global::Math.rand.NextDouble() * ((int) (global::haxe.lang.Runtime.getField_f(((object) (b) ), "length", 520590566, true)) ))) );
				// Inserts an empty string at that index, shifting the reward that was there one
				// place later. With index 4 out of 5, the placeholder sits at 4 and the old fifth
				// reward moves to 5, so the placeholder is never the last entry of a non-empty
				// list.
				global::haxe.lang.Runtime.callField(((object) (b) ), "insert", 501039929, new Array<object>(new object[]{heroIndex, string.Empty}));
				// The chosen index overwrites the -1 so the UI knows where to show the hero.
				global::haxe.lang.Runtime.setField(a, "heroIndex", 2053613752, ((object) (heroIndex) ));
			}
			
			this.toyOut(6, a);
		}
		else
		{
			this.errorCodeHandle(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true)));
		}
		
	}
	
	
	public  virtual   void DtoyInit(object _v)
	{
		global::HxLoading.Release(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true), 0))
		{
			// The first successful init reply opens the window through MenuOpen, and UICreated
			// later sends Init and Show. While isOpen stays true, later replies only resend Init.
			if ( ! (this.isOpen) )
			{
				// isOpen is set before MenuOpen so that a second reply arriving before the window
				// exists does not open it again. Only toyOut mark 3 (Hide) sets it back to false.
				this.isOpen = true;
				this.MenuOpen(global::haxe.lang.Runtime.getField(_v, "content", 427265337, true));
			}
			else
			{
				this.toyOut(1, global::haxe.lang.Runtime.getField(_v, "content", 427265337, true));
			}
			
		}
		else
		{
			this.errorCodeHandle(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true)));
		}
		
	}
	
	
	/// <summary>
	/// Sends a sell request built by string concatenation. nums and ids go in without quotes, so
	/// they must already be valid JSON values. type goes inside quotes and must contain no double
	/// quote or backslash.
	/// </summary>
	public  virtual   void sellPiece(string nums, string ids, string type)
	{
		global::HxLoading.Register(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		global::HxMessage msg = new global::HxMessage();
		msg.code = global::HxMessageCode.TOY_SELL_SP;
		// For example, nums "[1,2]", type "x" and ids "[5,6]" give
		// {"num":[1,2],"type":"x","ids":[5,6]}.
		msg.serverData = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("{\"num\":", nums), ",\"type\":\""), type), "\",\"ids\":"), ids), "}");
		global::HxMessageManager.instance().sendMessage(msg.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	public  virtual   void composeDrug(string type, int num, string ids)
	{
		global::HxLoading.Register(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		global::HxMessage msg = new global::HxMessage();
		msg.code = global::HxMessageCode.TOY_COMPOSE;
		// num is written as a bare number and ids without quotes; for example, type "a", num 3 and
		// ids "[7]" give {"type":"a","num":3,"ids":[7]}.
		msg.serverData = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("{\"type\":\"", type), "\",\"num\":"), global::haxe.lang.Runtime.toString(((object) (num) ))), ",\"ids\":"), ids), "}");
		global::HxMessageManager.instance().sendMessage(msg.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	/// <summary>
	/// Requests alchemy data for the drug type at _typeIndex in drugTypeArr, which init fills with
	/// six entries. init must therefore have run, and the index must be from 0 to 5.
	/// </summary>
	public  virtual   void alchemyInit(int _typeIndex)
	{
		global::HxLoading.Register(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		global::HxMessage msg = new global::HxMessage();
		msg.code = global::HxMessageCode.TOY_ALCHEMY;
		msg.serverData = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("{\"type\":\"", global::haxe.lang.Runtime.toString(this.drugTypeArr[_typeIndex])), "\"}");
		global::HxMessageManager.instance().sendMessage(msg.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	public  virtual   void callhero(string heroid)
	{
		global::HxLoading.Register(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		global::HxMessage msg = new global::HxMessage();
		msg.code = global::HxMessageCode.TOY_CALLHERO;
		// The hero id is placed between quotes as the buy value, for example {"buy":"h7"}, and
		// must contain no double quote.
		msg.serverData = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("{\"buy\":\"", heroid), "\"}");
		global::HxMessageManager.instance().sendMessage(msg.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	public  virtual   void callheroInit()
	{
		global::HxLoading.Register(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		global::HxMessage msg = new global::HxMessage();
		// This request, like cleanLottery and toyInit, sets only a code and no serverData.
		msg.code = global::HxMessageCode.TOY_CALLHERO_INIT;
		global::HxMessageManager.instance().sendMessage(msg.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	public  virtual   void cleanLottery()
	{
		global::HxLoading.Register(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		global::HxMessage msg = new global::HxMessage();
		msg.code = global::HxMessageCode.TOY_CLEAN_LOTTERY;
		global::HxMessageManager.instance().sendMessage(msg.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	public  virtual   void lottery(string type, int num, int confirm)
	{
		global::HxLoading.Register(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		global::HxMessage msg = new global::HxMessage();
		msg.code = global::HxMessageCode.TOY_LOTTERY;
		// For example, type "a", num 10 and confirm 1 give {"type":"a","num":10,"confirm":1}.
		msg.serverData = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("{\"type\":\"", type), "\",\"num\":"), global::haxe.lang.Runtime.toString(((object) (num) ))), ",\"confirm\":"), global::haxe.lang.Runtime.toString(((object) (confirm) ))), "}");
		global::HxMessageManager.instance().sendMessage(msg.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	public  virtual   void toyInit()
	{
		global::HxLoading.Register(global::HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		global::HxMessage msg = new global::HxMessage();
		msg.code = global::HxMessageCode.TOY_INIT;
		global::HxMessageManager.instance().sendMessage(msg.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	public  virtual   void MenuOpen(object param)
	{
		// Packs this instance, the param and the WIN_Toy window id for HxCreate. param sits under
		// the same key that UICreated later reads as Param, which is how the init content reaches
		// the UI.
		object param0 = new haxe.lang.DynamicObject(new Array<int>(new int[]{3955238, 1350758509}), new Array<object>(new object[]{this, param}), new Array<int>(new int[]{1570215671}), new Array<double>(new double[]{((double) (global::HxWinIds.WIN_Toy) )}));
		global::HxCreate.Create(param0, default(haxe.lang.Null<bool>));
	}
	
	
	/// <summary>
	/// Sends Init with the saved param first and then Show with no param, so the UI has its data
	/// before it becomes visible.
	/// </summary>
	public  virtual   void UICreated(object Mark)
	{
		this.toyOut(1, global::haxe.lang.Runtime.getField(Mark, "Param", 1350758509, true));
		this.toyOut(2, default(object));
	}
	
	
	public  virtual   void event_in(object _v)
	{
		// Only events whose EventNode is "Toy" and whose EventFrom is "UIToy" are handled, and
		// they are dispatched by EventThingsName. Any other event, or an unknown name, is ignored.
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "EventNode", 434762524, true), "Toy") && global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "EventFrom", 346197636, true), "UIToy"))
		{
			object a = global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true);
			if (global::haxe.lang.Runtime.eq(a, "Hide"))
			{
				// Hide resets isOpen through toyOut mark 3, so the next successful init reply
				// opens the window again. It also closes the gift panel with 0.
				this.toyOut(3, default(object));
				global::HxGiftCommon.instance().closed(0);
			}
			else if (global::haxe.lang.Runtime.eq(a, "LotteryInit"))
			{
				this.toyInit();
			}
			else if (global::haxe.lang.Runtime.eq(a, "CallHeroInit"))
			{
				this.callheroInit();
			}
			else if (global::haxe.lang.Runtime.eq(a, "AlchemyInit"))
			{
				// The flag is set to true before the request, so DalchemyInit reports a first
				// open. The first drug type (index 0) is always used here.
				this.isOpenAlchemy = true;
				this.alchemyInit(0);
			}
			else if (global::haxe.lang.Runtime.eq(a, "Lottery"))
			{
				// The lottery parameters are read from EventParam.Type, Num and Confirm, with Num
				// and Confirm converted to int.
				this.lottery(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "Type", 937565914, true)), global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "Num", 3905062, true)), global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "Confirm", 1569375456, true)));
			}
			else if (global::haxe.lang.Runtime.eq(a, "CleanLottery"))
			{
				this.cleanLottery();
			}
			else if (global::haxe.lang.Runtime.eq(a, "SellSp"))
			{
				// Here Nums is converted to a string and placed raw into the JSON. ComposeDrugs
				// reads the same key as an int.
				this.sellPiece(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "Nums", 870828941, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "Ids", 3652632, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "Type", 937565914, true)));
			}
			else if (global::haxe.lang.Runtime.eq(a, "CallHero"))
			{
				// For CallHero, EventParam itself is the hero id, not an object.
				this.callhero(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true)));
			}
			else if (global::haxe.lang.Runtime.eq(a, "ComposeDrugs"))
			{
				object b = global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true);
				this.composeDrug(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(b, "Type", 937565914, true)), global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(b, "Nums", 870828941, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(b, "Ids", 3652632, true)));
			}
			else if (global::haxe.lang.Runtime.eq(a, "AlchemySwitch"))
			{
				// Switching types clears the flag, and the new type index comes straight from
				// EventParam.
				this.isOpenAlchemy = false;
				this.alchemyInit(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true)));
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Turns a mark number into a UI event sent through root's event_out. Marks 1 to 9 map to Init,
	/// Show, Hide, CallHeroInit, AlchemyInit, LotteryResult, SellResult, CallHeroResult and
	/// ComposeDrugResult; any other mark sends nothing.
	/// </summary>
	public  virtual   void toyOut(int mark, object param)
	{
		{
			int _g14 = mark;
			
			switch (_g14)
			{
				case 1:
				{
					// Every event uses the keys event_in reads: EventFrom "HxToy", EventNode
					// "Toy", EventParam param and EventThingsName per mark, plus a fifth key
					// holding "click". EventFrom differs from "UIToy", so these events do not
					// re-enter this panel's event_in.
					global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxToy", "Toy", "click", param, "Init"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}));
					break;
				}
				
				
				case 2:
				{
					global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxToy", "Toy", "click", param, "Show"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}));
					break;
				}
				
				
				case 3:
				{
					// isOpen is cleared before the Hide event is sent, so a later init reply opens
					// the window through MenuOpen again.
					this.isOpen = false;
					global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxToy", "Toy", "click", param, "Hide"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}));
					break;
				}
				
				
				case 4:
				{
					global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxToy", "Toy", "click", param, "CallHeroInit"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}));
					break;
				}
				
				
				case 5:
				{
					global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxToy", "Toy", "click", param, "AlchemyInit"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}));
					break;
				}
				
				
				case 6:
				{
					global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxToy", "Toy", "click", param, "LotteryResult"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}));
					break;
				}
				
				
				case 7:
				{
					global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxToy", "Toy", "click", param, "SellResult"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}));
					break;
				}
				
				
				case 8:
				{
					global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxToy", "Toy", "click", param, "CallHeroResult"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}));
					break;
				}
				
				
				case 9:
				{
					global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{"HxToy", "Toy", "click", param, "ComposeDrugResult"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}));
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
	/// Must run before alchemyInit. It resets isOpen and sets the six drug type strings that
	/// alchemyInit picks from by index 0 to 5.
	/// </summary>
	public  virtual   void init()
	{
		this.isOpen = false;
		this.drugTypeArr = new global::Array<object>(new object[]{"it:huobansp01", "it:huobansp02", "it:huobansp03", "it:huobansp04", "it:huobansp05", "it:huobansp06"});
	}
	
	
	/// <summary>
	/// Only root accepts a numeric value; the double is stored boxed in root. Every other hash goes
	/// to the base class.
	/// </summary>
	public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties)
	{
		unchecked
		{
			int __temp_hash343 = hash;
			
			switch (__temp_hash343)
			{
				case 1269755426:
				{
					return ((double) (this.root = value) );
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Handles root, isOpen, isOpenAlchemy and drugTypeArr. The booleans are cast directly, so
	/// value must be a bool. drugTypeArr is converted from an untyped Array with
	/// cast&lt;object&gt;().
	/// </summary>
	public override   object __hx_setField(string field, int hash, object value, bool handleProperties)
	{
		unchecked
		{
			int __temp_hash344 = hash;
			
			switch (__temp_hash344)
			{
				case 1269755426:
				{
					return this.root = value;
				}
				
				
				case 1729808596:
				{
					return this.isOpen = ((bool) (value) );
				}
				
				
				case 1514764877:
				{
					return this.isOpenAlchemy = ((bool) (value) );
				}
				
				
				case 700123719:
				{
					return this.drugTypeArr = ((global::Array<object>) (((global::Array) (value) ).cast<object>()) );
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Returns a bound Closure for each method hash, so dynamic callers get a callable tied to this
	/// instance. It returns the current value for the four field hashes, and any other hash goes to
	/// the base class.
	/// </summary>
	public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
	{
		unchecked
		{
			int __temp_hash345 = hash;
			
			switch (__temp_hash345)
			{
				case 1169898256:
				{
					return new haxe.lang.Closure(this, "init", 1169898256);
				}
				
				
				case 454518928:
				{
					return new haxe.lang.Closure(this, "toyOut", 454518928);
				}
				
				
				case 1088435754:
				{
					return new haxe.lang.Closure(this, "event_in", 1088435754);
				}
				
				
				case 1269755426:
				{
					return this.root;
				}
				
				
				case 1729808596:
				{
					return this.isOpen;
				}
				
				
				case 1514764877:
				{
					return this.isOpenAlchemy;
				}
				
				
				case 700123719:
				{
					return this.drugTypeArr;
				}
				
				
				case 944129524:
				{
					return new haxe.lang.Closure(this, "UICreated", 944129524);
				}
				
				
				case 701820201:
				{
					return new haxe.lang.Closure(this, "MenuOpen", 701820201);
				}
				
				
				case 359101646:
				{
					return new haxe.lang.Closure(this, "toyInit", 359101646);
				}
				
				
				case 69220489:
				{
					return new haxe.lang.Closure(this, "lottery", 69220489);
				}
				
				
				case 2060788224:
				{
					return new haxe.lang.Closure(this, "cleanLottery", 2060788224);
				}
				
				
				case 834996936:
				{
					return new haxe.lang.Closure(this, "callheroInit", 834996936);
				}
				
				
				case 50395032:
				{
					return new haxe.lang.Closure(this, "callhero", 50395032);
				}
				
				
				case 477754481:
				{
					return new haxe.lang.Closure(this, "alchemyInit", 477754481);
				}
				
				
				case 1690571666:
				{
					return new haxe.lang.Closure(this, "composeDrug", 1690571666);
				}
				
				
				case 1656032508:
				{
					return new haxe.lang.Closure(this, "sellPiece", 1656032508);
				}
				
				
				case 1187890442:
				{
					return new haxe.lang.Closure(this, "DtoyInit", 1187890442);
				}
				
				
				case 898009285:
				{
					return new haxe.lang.Closure(this, "Dlottery", 898009285);
				}
				
				
				case 1231985249:
				{
					return new haxe.lang.Closure(this, "getHeroEffect", 1231985249);
				}
				
				
				case 1152914991:
				{
					return new haxe.lang.Closure(this, "unLockHeroEffect", 1152914991);
				}
				
				
				case 177174716:
				{
					return new haxe.lang.Closure(this, "setHero", 177174716);
				}
				
				
				case 954622220:
				{
					return new haxe.lang.Closure(this, "DcallheroInit", 954622220);
				}
				
				
				case 186702812:
				{
					return new haxe.lang.Closure(this, "Dcallhero", 186702812);
				}
				
				
				case 324211373:
				{
					return new haxe.lang.Closure(this, "DalchemyInit", 324211373);
				}
				
				
				case 1537028558:
				{
					return new haxe.lang.Closure(this, "DcomposeDrug", 1537028558);
				}
				
				
				case 1987896376:
				{
					return new haxe.lang.Closure(this, "DsellPiece", 1987896376);
				}
				
				
				case 1671537309:
				{
					return new haxe.lang.Closure(this, "errorCodeHandle", 1671537309);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
	}
	
	
	public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
	{
		unchecked
		{
			int __temp_hash346 = hash;
			
			switch (__temp_hash346)
			{
				case 1269755426:
				{
					return global::haxe.lang.Runtime.toDouble(this.root);
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Converts the untyped arguments to each method's parameter types with toInt and toString
	/// before calling. Every local method returns null, and unknown hashes go to the base class.
	/// </summary>
	public override   object __hx_invokeField(string field, int hash, global::Array dynargs)
	{
		unchecked
		{
			int __temp_hash347 = hash;
			
			switch (__temp_hash347)
			{
				case 1169898256:
				{
					this.init();
					break;
				}
				
				
				case 454518928:
				{
					this.toyOut(global::haxe.lang.Runtime.toInt(dynargs[0]), dynargs[1]);
					break;
				}
				
				
				case 1088435754:
				{
					this.event_in(dynargs[0]);
					break;
				}
				
				
				case 944129524:
				{
					this.UICreated(dynargs[0]);
					break;
				}
				
				
				case 701820201:
				{
					this.MenuOpen(dynargs[0]);
					break;
				}
				
				
				case 359101646:
				{
					this.toyInit();
					break;
				}
				
				
				case 69220489:
				{
					this.lottery(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}
				
				
				case 2060788224:
				{
					this.cleanLottery();
					break;
				}
				
				
				case 834996936:
				{
					this.callheroInit();
					break;
				}
				
				
				case 50395032:
				{
					this.callhero(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 477754481:
				{
					this.alchemyInit(global::haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}
				
				
				case 1690571666:
				{
					this.composeDrug(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]));
					break;
				}
				
				
				case 1656032508:
				{
					this.sellPiece(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]));
					break;
				}
				
				
				case 1187890442:
				{
					this.DtoyInit(dynargs[0]);
					break;
				}
				
				
				case 898009285:
				{
					this.Dlottery(dynargs[0]);
					break;
				}
				
				
				case 1231985249:
				{
					this.getHeroEffect(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 1152914991:
				{
					this.unLockHeroEffect(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 177174716:
				{
					this.setHero(dynargs[0]);
					break;
				}
				
				
				case 954622220:
				{
					this.DcallheroInit(dynargs[0]);
					break;
				}
				
				
				case 186702812:
				{
					this.Dcallhero(dynargs[0]);
					break;
				}
				
				
				case 324211373:
				{
					this.DalchemyInit(dynargs[0]);
					break;
				}
				
				
				case 1537028558:
				{
					this.DcomposeDrug(dynargs[0]);
					break;
				}
				
				
				case 1987896376:
				{
					this.DsellPiece(dynargs[0]);
					break;
				}
				
				
				case 1671537309:
				{
					this.errorCodeHandle(global::haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return null;
		}
	}
	
	
	/// <summary>
	/// Adds this class's four field names before the base class adds its own.
	/// </summary>
	public override   void __hx_getFields(global::Array<object> baseArr)
	{
		{
			baseArr.push("root");
			baseArr.push("isOpen");
			baseArr.push("isOpenAlchemy");
			baseArr.push("drugTypeArr");
		}
		base.__hx_getFields(baseArr);
	}
	
	
	/// <summary>
	/// Target of every event_out call in toyOut and the hero-effect methods. Nothing in this class
	/// assigns it, so it must be set from outside before any UI event is sent.
	/// </summary>
	public  object root;
	
	/// <summary>
	/// True from the first successful init reply until Hide; it decides whether DtoyInit opens the
	/// window or only resends Init.
	/// </summary>
	public  bool isOpen;
	
	/// <summary>
	/// Set by AlchemyInit (true) and AlchemySwitch (false), and echoed back with the alchemy
	/// content by DalchemyInit.
	/// </summary>
	public  bool isOpenAlchemy;
	
	/// <summary>
	/// Filled only by init or reflection; alchemyInit reads it by index.
	/// </summary>
	public  global::Array<object> drugTypeArr;
	
	/// <summary>
	/// Holds the object that instance() creates on its first call.
	/// </summary>
	public static  global::HxToy m_instance;
}
