/// <summary>
/// Drives the hero property panel and its star-up, growth-upgrade and title sub-panels: hero, bag
/// and user data become dynamic display objects sent to the UI through root's event_out and
/// event_out_asyn. UI actions arrive in event_in, which checks items and gold before sending server
/// requests; the D-prefixed handlers apply the replies, update hero and bag counts and refresh the
/// panels. Shared state: selectedIndex (1-based lineup slot), NonSelected (opening flow),
/// curStarId, StoneCost, the QualityAble request gate and AttrArr, a per-prototype attribute cache
/// cleared when stats change. init() sets LineUpHeros, AttrArr, QualityAble and GuildSelect, which
/// the constructor leaves null, false or unset.
/// </summary>
public class HxPeopleProperty : haxe.lang.HxObject
{
	/// <summary>
	/// Constructor taking the runtime's EmptyObject marker; it skips __hx_ctor, so every field
	/// keeps its C# default (selectedIndex 0, and LEFT through ShowEffect all 0) until something
	/// sets it. __hx_createEmpty uses this form.
	/// </summary>
	public HxPeopleProperty(haxe.lang.EmptyObject empty)
	{
	}
	
	
	/// <summary>
	/// Delegates all field setup to __hx_ctor, so the defaults live in one place.
	/// </summary>
	public HxPeopleProperty()
	{
		HxPeopleProperty.__hx_ctor(this);
	}
	
	
	/// <summary>
	/// Sets field defaults. The numbers given to LEFT, CENTER, RIGHT, SHOW, HIDE and ShowEffect are
	/// the mode values that leftClickOut, centerClickOut and rightClickOut compare against, so
	/// changing one changes which branch a caller reaches. selectedIndex starts at 1, the first
	/// lineup slot. QualityAble is not set here and stays false until init(), D_CodeQualityUp or a
	/// dynamic set makes it true, so QualityLvUp clicks in event_in are ignored before then.
	/// </summary>
	public static   void __hx_ctor(HxPeopleProperty __temp_me251)
	{
		{
			__temp_me251.DrugBtn = false;
			__temp_me251.ProtectBtn = false;
			__temp_me251.QualityUse = null;
			__temp_me251.NonSelected = "";
			__temp_me251.StarUse = false;
			__temp_me251.curHeroId = null;
			__temp_me251.firstIn = false;
			__temp_me251.selectedIndex = 1;
			__temp_me251.ShowEffect = 6;
			__temp_me251.HIDE = 5;
			__temp_me251.SHOW = 4;
			__temp_me251.RIGHT = 3;
			__temp_me251.CENTER = 2;
			__temp_me251.LEFT = 1;
		}
	}
	
	
	/// <summary>
	/// UI event target: every *Out method calls event_out or event_out_asyn on it dynamically. In
	/// the code shown only the dynamic setters below assign it.
	/// </summary>
	public  object root;
	
	/// <summary>
	/// LEFT through ShowEffect are instance fields rather than constants and are writable through
	/// __hx_setField; the click-out methods read their current values each time.
	/// </summary>
	public  int LEFT;
	
	public  int CENTER;
	
	public  int RIGHT;
	
	public  int SHOW;
	
	public  int HIDE;
	
	public  int ShowEffect;
	
	/// <summary>
	/// Hero objects of the current lineup, reloaded by InitHeros. Positions here are 0-based while
	/// selectedIndex is 1-based: slot n maps to LineUpHeros[n - 1].
	/// </summary>
	public  Array LineUpHeros;
	
	/// <summary>
	/// 1-based selected lineup slot; 0 or a value above the lineup length means no lineup hero is
	/// selected, and the lookup helpers then fall back to a hero id.
	/// </summary>
	public  int selectedIndex;
	
	public  bool firstIn;
	
	/// <summary>
	/// Lazily created shared instance handed out by instance().
	/// </summary>
	public static  HxPeopleProperty proterty;
	
	/// <summary>
	/// Returns the shared instance, creating it with the full constructor on first call; init() is
	/// not called here.
	/// </summary>
	public static   HxPeopleProperty instance()
	{
		if (( HxPeopleProperty.proterty == null )) 
		{
			HxPeopleProperty.proterty = new HxPeopleProperty();
		}
		
		return HxPeopleProperty.proterty;
	}
	
	
	/// <summary>
	/// Builds the left-hand lineup display object for one hero plus five lineup slots. The hero
	/// comes from lineupHero[selectIndex - 1] when selectIndex is 1..length, otherwise from
	/// HeroManager by HeroId; e.g. with three lineup heroes, selectIndex 2 picks lineupHero[1],
	/// while 0 or 4 falls back to HeroId. A missing selection argument counts as 0. The result also
	/// echoes SelectedIndex, which leftClickOut(LEFT) copies back into selectedIndex.
	/// </summary>
	public static   object getHerosSample(haxe.lang.Null<int> __temp_selec250, Array lineupHero, string HeroId)
	{
		int selectIndex = ( (  (! __temp_selec250.hasValue) ) ? (0) : (__temp_selec250.value) );
		object lodash = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		Hx_Hero_Hero hero = default(Hx_Hero_Hero);
		int count = - 1;
		// Both conditions are needed: slot 0 means no selection, and a slot above the lineup
		// length would index past its end.
		if (( ( selectIndex != 0 ) && ( ((int) (global::haxe.lang.Runtime.getField_f(lineupHero, @"length", 520590566, true)) ) >= selectIndex ) )) 
		{
			count = ( selectIndex - 1 );
			hero = ((Hx_Hero_Hero) (lineupHero[count]) );
		}
		else if ( (! string.Equals(HeroId, default(string))) ) 
		{
			// Fallback by instance id when no valid slot is given; a null HeroId skips the lookup.
			hero = Hx_Hero_HeroManager.instance().getHeroById(HeroId);
		}
		
		// ShowWing starts false and is turned on only for the role hero, when a current sobriquet
		// exists and HxSobriquet.ShowWing is set.
		global::haxe.lang.Runtime.setField(lodash, @"ShowHero", 105101239, ((object) (true) ));
		global::haxe.lang.Runtime.setField(lodash, @"ModeName", 318511982, ((object) (hero.hmodel.getModel()) ));
		global::haxe.lang.Runtime.setField(lodash, @"ShowWing", 271642760, ((object) (false) ));
		if (hero.hmodel.isRole()) 
		{
			// Wing model and texture are taken from the current sobriquet record's module and
			// texture fields.
			object o = HxSobriquet.instance().getCurrentSob(HxSobriquet.instance().currentKnightId);
			if (( ( o != default(object) ) && HxSobriquet.ShowWing )) 
			{
				global::haxe.lang.Runtime.setField(lodash, @"ShowWing", 271642760, ((object) (true) ));
				global::haxe.lang.Runtime.setField(lodash, @"WingId", 119745958, global::haxe.lang.Runtime.getField(o, @"module", 1087583404, true));
				global::haxe.lang.Runtime.setField(lodash, @"WingTexturename", 1613586811, global::haxe.lang.Runtime.getField(o, @"texture", 518047963, true));
			}
			
		}
		
		// Five slot objects, one per lineup position, each created with the same two preset flag
		// values; the loops below overwrite them for occupied and unlocked slots, and slots past
		// the lineup keep their presets.
		Array wearInfo = new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{396884590, 516467434}), new Array<object>(new object[]{false, true}), new Array<int>(new int[]{}), new Array<double>(new double[]{})), new haxe.lang.DynamicObject(new Array<int>(new int[]{396884590, 516467434}), new Array<object>(new object[]{false, true}), new Array<int>(new int[]{}), new Array<double>(new double[]{})), new haxe.lang.DynamicObject(new Array<int>(new int[]{396884590, 516467434}), new Array<object>(new object[]{false, true}), new Array<int>(new int[]{}), new Array<double>(new double[]{})), new haxe.lang.DynamicObject(new Array<int>(new int[]{396884590, 516467434}), new Array<object>(new object[]{false, true}), new Array<int>(new int[]{}), new Array<double>(new double[]{})), new haxe.lang.DynamicObject(new Array<int>(new int[]{396884590, 516467434}), new Array<object>(new object[]{false, true}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))});
		Hx_Hero_HeroModel item = default(Hx_Hero_HeroModel);
		// Number of unlocked lineup cells, capped at 5 because wearInfo has only five entries;
		// e.g. a grid count of 7 unlocks all five slots.
		int cell = HxLineupControl.instance().setLineUpGrid();
		if (( cell > 5 )) 
		{
			cell = 5;
		}
		
		{
			// Fills one slot per lineup hero in lineup order: marks it as not blank and copies
			// star, head-image point, name, career, quality colour and strengthen level from the
			// hero model.
			int _g = 0;
			int _g1 = ((int) (global::haxe.lang.Runtime.getField_f(lineupHero, @"length", 520590566, true)) );
			while (( _g < _g1 )) 
			{
				int i = _g++;
				item = ((Hx_Hero_HeroModel) (global::haxe.lang.Runtime.getField(lineupHero[i], @"hmodel", 561359425, true)) );
				global::haxe.lang.Runtime.setField(wearInfo[i], @"IsBlank", 516467434, ((object) (false) ));
				global::haxe.lang.Runtime.setField(wearInfo[i], @"StarLv", 982430492, ((object) (item.getStar()) ));
				// getPoint is called twice, once for X and once for Y, each time with the optional
				// flag left unset.
				global::haxe.lang.Runtime.setField(wearInfo[i], @"HeadMapX", 235364252, global::haxe.lang.Runtime.getField(item.getPoint(default(haxe.lang.Null<bool>)), @"X", 88, true));
				global::haxe.lang.Runtime.setField(wearInfo[i], @"HeadMapY", 235364253, global::haxe.lang.Runtime.getField(item.getPoint(default(haxe.lang.Null<bool>)), @"Y", 89, true));
				global::haxe.lang.Runtime.setField(wearInfo[i], @"Name", 869834347, ((object) (item.getName()) ));
				global::haxe.lang.Runtime.setField(wearInfo[i], @"Career", 1869529246, ((object) (item.getCareer()) ));
				// Quality is stored as the colour from HxConstant.getEColorbyIndex, not as the raw
				// quality index.
				global::haxe.lang.Runtime.setField(wearInfo[i], @"Quality", 295513247, ((object) (HxConstant.getEColorbyIndex(item.getQuality())) ));
				global::haxe.lang.Runtime.setField(wearInfo[i], @"StrengthenLevel", 2089879514, ((object) (item.strengthenPro) ));
			}
			
		}
		
		{
			// Unlocks the first cell slots regardless of whether they hold a hero; e.g. cell 3
			// with two lineup heroes unlocks slot 3 while leaving its other preset flag untouched.
			int _g2 = 0;
			while (( _g2 < cell )) 
			{
				int i1 = _g2++;
				global::haxe.lang.Runtime.setField(wearInfo[i1], @"IsUnlock", 396884590, ((object) (true) ));
			}
			
		}
		
		global::haxe.lang.Runtime.setField(lodash, @"Info", 815031438, ((object) (wearInfo) ));
		global::haxe.lang.Runtime.setField(lodash, @"SelectedIndex", 2085013143, ((object) (selectIndex) ));
		return lodash;
	}
	
	
	/// <summary>
	/// Creates an instance through the EmptyObject constructor, so __hx_ctor does not run and
	/// fields keep their C# defaults.
	/// </summary>
	public static new object __hx_createEmpty()
	{
		return new HxPeopleProperty(((haxe.lang.EmptyObject) (haxe.lang.EmptyObject.EMPTY) ));
	}
	
	
	/// <summary>
	/// Creates an instance through the full constructor; the argument array is not read.
	/// </summary>
	public static new object __hx_create(Array arr)
	{
		return ((object) (new HxPeopleProperty()) );
	}
	
	
	/// <summary>
	/// Builds the protection-item entry for the growth panel: the item's proto id, icon point and
	/// the current ProtectBtn choice as object values, and its bag amount as a number. As a side
	/// effect it stores the looked-up item in ProtectGood.
	/// </summary>
	public virtual   object getQualityProtect()
	{
		this.ProtectGood = ((Hx_Goods_Goods) (HxBagControl.instance().getGoodByProtoId(HxBagControl.ZiZhiProtectID)) );
		object o = default(object);
		int tempAmount = this.ProtectGood.getAmount();
		object Point = ((object) (this.ProtectGood.getPoint()) );
		o = new haxe.lang.DynamicObject(new Array<int>(new int[]{16379, 3306533, 3308092}), new Array<object>(new object[]{this.ProtectGood.protoId, Point, this.ProtectBtn}), new Array<int>(new int[]{3905062}), new Array<double>(new double[]{tempAmount}));
		return o;
	}
	
	
	/// <summary>
	/// Looks the protection item up in the bag afresh on each call and, unlike getQualityProtect,
	/// leaves ProtectGood alone; D_CodeQualityUp uses it to decrement the count and to read
	/// where-to-obtain text.
	/// </summary>
	public virtual   Hx_Goods_Goods GetProtectGood()
	{
		return ((Hx_Goods_Goods) (HxBagControl.instance().getGoodByProtoId(HxBagControl.ZiZhiProtectID)) );
	}
	
	
	/// <summary>
	/// Builds the growth-stone entry for a quality index: the stone's proto id, icon point, the
	/// current DrugBtn choice and its name, plus amount and gold buy price as numbers. drugIndex
	/// goes through HxConstant.getQualityStoneId, so callers pass a hero quality, e.g.
	/// getDrugLvUp(hero.getQuality()).
	/// </summary>
	public virtual   object getDrugLvUp(int drugIndex)
	{
		Hx_Goods_Goods drug = ((Hx_Goods_Goods) (HxBagControl.instance().getGoodByProtoId(HxConstant.getQualityStoneId(drugIndex))) );
		object o = default(object);
		string tempUse = drug.getName();
		object tempPoint = ((object) (drug.getPoint()) );
		int tempAmount = drug.getAmount();
		int tempGoldBuyprice = drug.getGoldBuyPrice();
		o = new haxe.lang.DynamicObject(new Array<int>(new int[]{16379, 3306533, 3308092, 869834347}), new Array<object>(new object[]{drug.protoId, tempPoint, this.DrugBtn, tempUse}), new Array<int>(new int[]{3905062, 1538834025}), new Array<double>(new double[]{tempAmount, tempGoldBuyprice}));
		return o;
	}
	
	
	/// <summary>
	/// Server reply handler for the growth upgrade request sent by sendCodeQualityUp. It releases
	/// the UserInfo loading lock and reopens QualityAble, then rebuilds the growth panel data for
	/// the role hero. Code 0 applies the new growth, removes any spent stone and protection item,
	/// and refreshes purse and property panel; negative codes show their tip. Every path past the
	/// role-hero check attaches a fresh protection entry, notifies the guide and refreshes user
	/// info. Returns early, without refreshing anything, when there is no role hero.
	/// </summary>
	public virtual   void D_CodeQualityUp(object _v)
	{
		// Pairs with the Register in sendCodeQualityUp; QualityAble goes back to true even on
		// failure codes, so a failed request does not block the next attempt.
		HxLoading.Release(HxLoading.UserInfo, new haxe.lang.Null<bool>(false, true));
		this.QualityAble = true;
		object useQuality = default(object);
		Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().getRoleHero();
		if (( hero == default(Hx_Hero_Hero) )) 
		{
			return;
		}
		
		Hx_Hero_HeroModel hmodel = hero.hmodel;
		// Nulls the cached attributes for this prototype so getHeroInfo and getHerosAttr recompute
		// them with the new growth.
		Reflect.setField(this.AttrArr, hmodel.prototypeId, null);
		int Quality = hero.getQuality();
		object HeroTemp = default(object);
		string tempId = HxRoleUser.instance().userId;
		string tempName = hmodel.getallName();
		object tempPoint = ((object) (hero.getHeroPoint()) );
		int tempHealth = hmodel.getSumAttribute(HxHeroAttributeKey.ATTR_HP_MAX);
		int tempAttack = hmodel.getSumAttribute(HxHeroAttributeKey.ATTR_ATTACK);
		int tempArmor = hmodel.getSumAttribute(HxHeroAttributeKey.ATTR_DEFENCE);
		int tempSpeed = hmodel.getSumAttribute(HxHeroAttributeKey.ATTR_SPEED);
		double tempQuality = hero.hmodel.getGrowth();
		int tempSex = HxRoleUser.instance().getsex();
		// Snapshot of the role hero before the reply is applied: icon point, full name and user
		// id, plus summed max HP, attack, defence and speed, the growth and the user's sex as
		// numbers.
		HeroTemp = new haxe.lang.DynamicObject(new Array<int>(new int[]{809428709, 869834347, 1988341542}), new Array<object>(new object[]{tempPoint, tempName, tempId}), new Array<int>(new int[]{16168, 295513247, 345442151, 346320872, 1406199649, 1806995808}), new Array<double>(new double[]{tempHealth, tempQuality, tempSpeed, tempAttack, tempSex, tempArmor}));
		double tempVipRate = 0;
		// Success chance shown to the player: 0.98^(growth - 20) plus the VIP bonus, capped at 1
		// and floored to a whole percent. E.g. with no bonus, growth 25 gives 0.98^5 ≈ 0.9039,
		// shown as "90%"; growth 30 gives ≈ 0.8171, "81%"; growth 20 or lower gives at least 1,
		// shown as "100%".
		double rateValue = System.Math.Pow(0.98, hero.hmodel.getGrowth() - 20) + HxRoleUser.instance().getVipValue();
		tempVipRate = ( rateValue < 1 ) ? rateValue : 1;
		double tempPercent = System.Math.Floor(tempVipRate * 100);
		string tempSuccRate = global::haxe.lang.Runtime.concat(global::Std.@string(((object) ((int) (tempPercent)) )), "%");
		object tempDrugItem = this.getDrugLvUp(Quality);
		// Failure-shaped default result: success rate text, a nested result object holding the
		// failure tip text and false, the drug entry, the snapshot, and a null protection slot
		// that is filled at the end of the method.
		useQuality = new haxe.lang.DynamicObject(new Array<int>(new int[]{748149283, 1033810530, 1212651255, 1647457401, 1758678110}), new Array<object>(new object[]{tempSuccRate, new haxe.lang.DynamicObject(new Array<int>(new int[]{4200763, 1025039613}), new Array<object>(new object[]{"Quality LvUp Failed", false}), new Array<int>(new int[]{}), new Array<double>(new double[]{})), tempDrugItem, HeroTemp, null}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		// Code 0 means the server accepted the request; the growth may still have risen, stayed or
		// dropped, as the update value below shows.
		if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"code", 1103409453, true), ((object) (0) )) )) 
		{
			// useDan says a growth stone was spent; the stone is picked from the growth the hero
			// had before setGrowth below, so this step has to stay ahead of it.
			if ((bool) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"useDan", 1103915082, true))) 
			{
				Hx_Goods_Goods drug = ((Hx_Goods_Goods) (HxBagControl.instance().getGoodByProtoId(HxConstant.getQualityStoneId(HxConstant.getQualityByGrowth(((int) (hero.hmodel.getGrowth()) ))))) );
				drug.addAmount(- 1);
			}
			
			// update > 0 is a rise, update == 0 no change, anything else a drop; each case shows
			// its own notice, the rise and drop ones with the new growth and "!" appended.
			bool upFalg = ( global::haxe.lang.Runtime.compare(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"update", 117802505, true), ((object) (0) )) > 0 );
			hero.hmodel.setGrowth(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"qualityLevel", 2036329541, true)));
			Quality = hero.getQuality();
			if (upFalg) 
			{
				HxMessageManager.Notice(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(HxTEXT.OneString(226), global::haxe.lang.Runtime.toString(((object) (hmodel.getGrowth()) ))), "!"), default(string));
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"update", 117802505, true), ((object) (0) )) )) 
			{
				HxMessageManager.Notice(HxTEXT.OneString(228), default(string));
			}
			else
			{
				HxMessageManager.Notice(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(HxTEXT.OneString(227), global::haxe.lang.Runtime.toString(((object) (hmodel.getGrowth()) ))), "!"), default(string));
			}
			
			// useGuard says the protection item was spent; one is removed from the local bag
			// count.
			if ((bool) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"useGuard", 1666258718, true))) 
			{
				this.GetProtectGood().addAmount(- 1);
			}
			
			// Rebuilds the result from the updated hero: getHeroInfo recomputes attributes because
			// the cache entry was nulled above, and the drug entry follows the new quality.
			double ttt = hero.hmodel.getGrowth();
			object tttinfo = this.getHeroInfo(hero);
			int ttsex = HxRoleUser.instance().getsex();
			object tttDrug = this.getDrugLvUp(Quality);
			useQuality = new haxe.lang.DynamicObject(new Array<int>(new int[]{1033810530, 1212651255, 1647457401}), new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{4200763, 1025039613}), new Array<object>(new object[]{"Quality LvUp Failed", false}), new Array<int>(new int[]{}), new Array<double>(new double[]{})), tttDrug, tttinfo}), new Array<int>(new int[]{295513247, 1406199649}), new Array<double>(new double[]{ttt, ttsex}));
			double newVipRate = 0;
			// Recomputes the rate from the reply's qualityLevel with the same 0.98 formula, so the
			// panel shows the chance for the next attempt; e.g. qualityLevel 21 with no VIP bonus
			// gives floor(98) = "98%".
			double newRateValue = System.Math.Pow(0.98, global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"qualityLevel", 2036329541, true)) - 20) + HxRoleUser.instance().getVipValue();
			newVipRate = ( newRateValue < 1 ) ? newRateValue : 1;
			double SuccessRate = System.Math.Floor(newVipRate * 100);
			string SuccessRateText = global::Std.@string(((object) ((int) (SuccessRate)) ));
			global::haxe.lang.Runtime.setField(useQuality, @"SuccessRate", 748149283, ((object) (global::haxe.lang.Runtime.concat(SuccessRateText, "%")) ));
			// The colour that getHeroInfo stored in UserInfo.Quality is replaced by the numeric
			// growth, and the drug entry is also attached inside UserInfo.
			global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(useQuality, @"UserInfo", 1647457401, true), @"Quality", 295513247, ((object) (hero.hmodel.getGrowth()) ));
			global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(useQuality, @"UserInfo", 1647457401, true), @"QualityLvUpItem", 1212651255, this.getDrugLvUp(Quality));
			// Result flag and tip follow upFalg, so an accepted request whose growth did not rise
			// still reports the failure tip to the panel.
			global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(useQuality, @"LvUpResult", 1033810530, true), @"Result", 1025039613, ((object) (upFalg) ));
			global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(useQuality, @"LvUpResult", 1033810530, true), @"Tip", 4200763, ((object) (( upFalg ? (@"Quality LvUp Succeed") : (@"Quality LvUp Failed") )) ));
			// Purse data from the reply goes to HxRoleUser before peoplePropertyRefresh reads
			// copper, geste and gold for the refreshed panel.
			HxRoleUser.instance().refreshPurse(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"purse", 1250808991, true));
			// Mode 2 sends a Refresh built from the current selectedIndex, so the property panel's
			// stats include the new growth.
			this.peoplePropertyOut(new haxe.lang.Null<int>(2, true), this.peoplePropertyRefresh());
		}
		else
		{
			// Non-zero code: the result stays false with an empty tip unless a branch below fills
			// it.
			global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(useQuality, @"LvUpResult", 1033810530, true), @"Result", 1025039613, ((object) (false) ));
			global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(useQuality, @"LvUpResult", 1033810530, true), @"Tip", 4200763, ((object) ("") ));
			object error = global::haxe.lang.Runtime.getField(_v, @"code", 1103409453, true);
			// -1 opens the message tip with text 229 and where to obtain the role hero's growth
			// stone; -2 shows text 230 as a notice and as the panel tip; -3 opens the gold tip
			// with text 460; -4 shows notice 231; -5 opens the message tip with text 243 and where
			// to obtain the protection item. Other codes only produce the empty failure result.
			if (global::haxe.lang.Runtime.eq(error, ((object) (-1) ))) 
			{
				Hx_Goods_Goods qualityStone = ((Hx_Goods_Goods) (HxBagControl.instance().getGoodByProtoId(HxConstant.getQualityStoneId(Hx_Hero_HeroManager.instance().getRoleHero().getQuality()))) );
				this.QualityUpOut(new haxe.lang.Null<int>(6, true), new Array<object>(new object[]{HxTEXT.OneString(229), qualityStone.getDes_from_where()}));
			}
			else if (global::haxe.lang.Runtime.eq(error, ((object) (-2) ))) 
			{
				HxMessageManager.Notice(HxTEXT.OneString(230), default(string));
				global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(useQuality, @"LvUpResult", 1033810530, true), @"Tip", 4200763, ((object) (HxTEXT.OneString(230)) ));
			}
			else if (global::haxe.lang.Runtime.eq(error, ((object) (-3) ))) 
			{
				this.QualityUpOut(new haxe.lang.Null<int>(5, true), HxTEXT.OneString(460));
			}
			else if (global::haxe.lang.Runtime.eq(error, ((object) (-4) ))) 
			{
				HxMessageManager.Notice(HxTEXT.OneString(231), default(string));
			}
			else if (global::haxe.lang.Runtime.eq(error, ((object) (-5) ))) 
			{
				this.QualityUpOut(new haxe.lang.Null<int>(6, true), new Array<object>(new object[]{HxTEXT.OneString(243), this.GetProtectGood().getDes_from_where()}));
			}
			
		}
		
		// Added on every path that gets this far, so the panel receives a current protection
		// amount after each reply.
		global::haxe.lang.Runtime.setField(useQuality, @"QualityLvUpProtectItem", 1758678110, this.getQualityProtect());
		this.QualityUpOut(new haxe.lang.Null<int>(2, true), useQuality);
		// Tutorial case: only a successful upgrade during task "guidTask:81" that lands exactly on
		// growth 21 closes the growth and property panels and reports "cur_growth21" to the guide;
		// every other outcome advances the guide with PARAMS_NEXT.
		if (( ( (bool) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(useQuality, @"LvUpResult", 1033810530, true), @"Result", 1025039613, true)) ) && string.Equals(HxNewGuide.instance().CurTaskId(), @"guidTask:81") && ( hmodel.getGrowth() == 21 ) )) 
		{
			this.QualityUpOut(new haxe.lang.Null<int>(4, true), null);
			this.leftClickOut(new haxe.lang.Null<int>(HIDE, true), null);
			HxNewGuide.instance().listenerGuide(222, global::haxe.lang.Runtime.concat("cur_growth", global::haxe.lang.Runtime.toString(((object) (hmodel.getGrowth()) ))));
		}
		else
		{
			HxNewGuide.instance().listenerGuide(222, HxGuideCondition.PARAMS_NEXT);
		}
		
		// Both calls run on success and failure alike, after the panels have been updated.
		HxRoleUser.instance().sendCodeRefreshPurse();
		HxSystemConfigure.instance().refreshUserInfo(default(haxe.lang.Null<int>));
	}
	
	
	/// <summary>
	/// Sends the growth upgrade request. It takes the UserInfo loading lock, closes the QualityAble
	/// gate until D_CodeQualityUp runs, and keeps the UI's EventParam in QualityUse. The JSON body
	/// maps the panel's Protection choice to useGuard and Qualification to useGold; e.g. Protection
	/// true and Qualification false give { "useGuard":true,"useGold":false}.
	/// </summary>
	public virtual   void sendCodeQualityUp(object _v)
	{
		HxLoading.Register(HxLoading.UserInfo, new haxe.lang.Null<bool>(false, true));
		this.QualityAble = false;
		this.QualityUse = global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true);
		HxMessage m = new HxMessage();
		m.code = HxMessageCode.U_UPDATE_QUALITY;
		m.serverData = "{ \"useGuard\":" + global::Std.@string(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), @"Protection", 1527984185, true)) + ",\"useGold\":" + global::Std.@string(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), @"Qualification", 733024143, true)) + "}";
		HxMessageManager.instance().sendMessage(m.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	/// <summary>
	/// Hides the property panel, which also empties the attribute cache (see leftClickOut HIDE),
	/// and forgets which flow opened star-up.
	/// </summary>
	public virtual   void ClosePanel()
	{
		this.leftClickOut(new haxe.lang.Null<int>(HIDE, true), null);
		this.NonSelected = "";
	}
	
	
	/// <summary>
	/// Reports star-up progress to the guide for the hero in curStarId, after first sending
	/// PARAMS_BACK. Under task "guidTask:32" it sends "role_&lt;star&gt;_star" as a custom value
	/// and closes the star-up window; otherwise it sends "&lt;star&gt;_STAR" under the star-up
	/// panel condition. E.g. a hero now at 2 stars gives "role_2_star" or "2_STAR".
	/// </summary>
	public virtual   void checkNewTeach()
	{
		HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CUSTOM, HxGuideCondition.PARAMS_BACK);
		Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().getHeroById(this.curStarId);
		if (string.Equals(HxNewGuide.instance().CurTaskId(), "guidTask:32")) 
		{
			HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CUSTOM, "role_" + global::haxe.lang.Runtime.toString(((object) (hero.hmodel.getStar()) )) + "_star");
			this.StarUpOut(new haxe.lang.Null<int>(4, true), ((object) (false) ));
		}
		else
		{
			HxNewGuide.instance().listenerGuide(HxGuideCondition.ACT_PANEL_UPDATE_STAR, global::haxe.lang.Runtime.toString(((object) (hero.hmodel.getStar()) )) + "_STAR");
		}
		
	}
	
	
	/// <summary>
	/// Server reply handler for the star-up request from sendCodeStarUp, keyed on curStarId. Code 0
	/// closes the star-up window; if levelStar equals the current star nothing changed and text 221
	/// is used, otherwise the new star is stored, loyalty and skill data reload, stones are removed
	/// and the success popup opens. Codes -1 and -2 close the window with failure effects, -1 also
	/// opening the charge screen. Every path ends by sending errorStr to the star-up panel and as a
	/// notice; an unlisted code leaves it empty.
	/// </summary>
	public virtual   void D_CodeStarUp(object _v)
	{
		// Pairs with the Common loading lock taken in sendCodeStarUp.
		HxLoading.Release(HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		string errorStr = @"";
		if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"code", 1103409453, true), ((object) (0) )) )) 
		{
			this.StarUpOut(new haxe.lang.Null<int>(4, true), ((object) (true) ));
			Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().getHeroById(this.curStarId);
			// Nulls the cached attributes for this prototype so the next panel build recomputes
			// them for the new star.
			Reflect.setField(this.AttrArr, hero.hmodel.prototypeId, null);
			if (( global::haxe.lang.Runtime.eq(((object) (hero.hmodel.getStar()) ), global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"levelStar", 36386678, true)) )) 
			{
				errorStr = HxTEXT.OneString(221);
			}
			else
			{
				// levelStar is converted to int before storing; the star checks below read the
				// updated value.
				hero.hmodel.setStar(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"levelStar", 36386678, true)));
				string tempSkillIds = hero.hmodel.getSkillId(default(haxe.lang.Null<bool>));
				HxGatherHeroControl.instance().setPerfectGatherArr(((Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"loyaltyInfo", 1725669972, true)) ));
				// Skill data for the hero's current skill ids is loaded with a marker object
				// holding "UpStar".
				HxDataManager.instance().loadSkillByIds(new haxe.lang.DynamicObject(new Array<int>(new int[]{858745901}), new Array<object>(new object[]{@"UpStar"}), new Array<int>(new int[]{}), new Array<double>(new double[]{})), new Array<object>(new object[]{tempSkillIds}));
				// Stone type comes from the hero's quality, the same lookup getStarUpInitsample
				// used to price the upgrade.
				Hx_Goods_Goods stone = ((Hx_Goods_Goods) (HxBagControl.instance().getGoodByProtoId(HxConstant.getStoneId(hero.getQuality()))) );
				// When star-up was opened from the gather screen, that screen receives mark 8 with
				// 0 before the success popup.
				if (( string.Equals(this.NonSelected, "Gather") )) 
				{
					HxGatherHero.instance().GatherHeroOut(new haxe.lang.Null<int>(8, true), ((object) (0) ));
				}
				
				// Stones removed match Star_Times in getStarUpInitsample for the star just left:
				// reaching 1 star removes 1, 2 stars 4, 3 stars 16. At 2 stars the popup shows the
				// skill with id "A:099" instead of the hero's own skill.
				if (( hero.hmodel.getStar() == 1 )) 
				{
					errorStr = HxTEXT.OneString(222);
					stone.addAmount(- 1);
					this.starUpSuccess(tempSkillIds);
				}
				else if (( hero.hmodel.getStar() == 2 )) 
				{
					errorStr = HxTEXT.OneString(223);
					stone.addAmount(- 4);
					this.starUpSuccess("A:099");
				}
				else
				{
					errorStr = HxTEXT.OneString(224);
					stone.addAmount(- 16);
					this.starUpSuccess(tempSkillIds);
				}
				
			}
			
			// Refresh target depends on NonSelected: "Task" refreshes the property panel, "Gather"
			// re-requests the gather list, and any other value refreshes the property panel only
			// when the hero is in the lineup (getLineupPos not -1).
			if (( string.Equals(this.NonSelected, "Task") )) 
			{
				this.peoplePropertyOut(new haxe.lang.Null<int>(2, true), this.peoplePropertyRefresh());
			}
			else if (( string.Equals(this.NonSelected, "Gather") )) 
			{
				HxGatherHeroControl.instance().sendGatherbyCharter(new haxe.lang.Null<int>(- 1, true), new haxe.lang.Null<int>(1, true), default(haxe.lang.Null<bool>));
			}
			else if (( hero.hmodel.getLineupPos() != - 1 )) 
			{
				this.peoplePropertyOut(new haxe.lang.Null<int>(2, true), this.peoplePropertyRefresh());
			}
			
			// The ShowEffect mode gets 0 on code 0 and 1 on every failure code below.
			this.rightClickOut(new haxe.lang.Null<int>(this.ShowEffect, true), ((object) (0) ));
			// Purse is refreshed only when the reply carries one.
			if (( global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"purse", 1250808991, true) != default(object) )) 
			{
				HxRoleUser.instance().refreshPurse(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"purse", 1250808991, true));
			}
			
		}
		else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"code", 1103409453, true), ((object) (-1) )) )) 
		{
			this.StarUpOut(new haxe.lang.Null<int>(4, true), ((object) (false) ));
			errorStr = HxTEXT.OneString(130);
			this.rightClickOut(new haxe.lang.Null<int>(this.ShowEffect, true), ((object) (1) ));
			HxCharge.CallCharge();
		}
		else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"code", 1103409453, true), ((object) (-2) )) )) 
		{
			this.StarUpOut(new haxe.lang.Null<int>(4, true), ((object) (false) ));
			this.rightClickOut(new haxe.lang.Null<int>(this.ShowEffect, true), ((object) (1) ));
			errorStr = HxTEXT.OneString(225);
		}
		else
		{
			this.StarUpOut(new haxe.lang.Null<int>(4, true), ((object) (false) ));
			this.rightClickOut(new haxe.lang.Null<int>(this.ShowEffect, true), ((object) (1) ));
		}
		
		// Runs for every code, so the star-up panel and the notice receive errorStr even when it
		// is empty.
		this.StarUpOut(new haxe.lang.Null<int>(2, true), ((object) (errorStr) ));
		HxMessageManager.Notice(errorStr, default(string));
		HxSystemConfigure.instance().refreshUserInfo(default(haxe.lang.Null<int>));
	}
	
	
	/// <summary>
	/// Opens the star-up success popup (mode 5) with the name, icon map and description of the
	/// given skill, advancing the guide with PARAMS_NEXT before the popup is sent.
	/// </summary>
	public virtual   void starUpSuccess(string _skillId)
	{
		HxSkill skill = HxSkillManager.instance().getSkillById(_skillId);
		object o = default(object);
		string tempName = skill.name();
		object tempMap = ((object) (skill.getSkillMap()) );
		string tempDescription = skill.description();
		o = new haxe.lang.DynamicObject(new Array<int>(new int[]{1596598497, 1597045163, 1817358428}), new Array<object>(new object[]{tempDescription, tempMap, tempName}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CUSTOM, HxGuideCondition.PARAMS_NEXT);
		this.StarUpOut(new haxe.lang.Null<int>(5, true), o);
	}
	
	
	/// <summary>
	/// Checks and sends a star-up request. StoneCost comes from the last getStarUpInitsample: when
	/// positive the bag lacks stones, so the request needs useGold and at least StoneCost gold;
	/// otherwise notice 386 or 220 is shown and nothing is sent. E.g. StoneCost 30 with 25 gold
	/// stops with 386. A sent request records StarUse and curStarId for D_CodeStarUp, with a body
	/// like { "heroId":"&lt;id&gt;","useGold":true}.
	/// </summary>
	public virtual   void sendCodeStarUp(object _v)
	{
		if (( this.StoneCost > 0 )) 
		{
			if ((bool) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), @"useGold", 1393891975, true))) 
			{
				if (( this.StoneCost > HxRoleUser.instance().getgold() )) 
				{
					HxMessageManager.Notice(HxTEXT.OneString(386), default(string));
					return;
				}
				
			}
			else
			{
				HxMessageManager.Notice(HxTEXT.OneString(220), default(string));
				return;
			}
			
		}
		
		// Reached only after the checks pass; StarUse is kept so the next star-up panel data
		// echoes the last choice.
		this.StarUse = (bool) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), @"useGold", 1393891975, true));
		HxLoading.Register(HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		this.curStarId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), @"heroId", 138734197, true));
		HxMessage m = new HxMessage();
		m.code = HxMessageCode.U_UPDATE_STAR;
		m.serverData = "{ \"heroId\":\"" + this.curStarId + "\",\"useGold\":" + global::Std.@string(((object) (this.StarUse) )) + "}";
		HxMessageManager.instance().sendMessage(m.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	/// <summary>
	/// Title lists: userTitleList holds the player's titles with a Show flag, allTitleList every
	/// title with its obtain state and progress text, fightNameList the title definitions stored by
	/// DataReady, and heroTitleList the point values of the currently active titles.
	/// </summary>
	public  Array userTitleList;
	
	public  Array allTitleList;
	
	public  Array fightNameList;
	
	public  Array heroTitleList;
	
	/// <summary>
	/// Set once DinitHeroTitle has filled the title lists; event_in then reuses them instead of
	/// asking the server again, and the title Hide action or UICreated resets it.
	/// </summary>
	public  bool inTitleInterface;
	
	/// <summary>
	/// DrugBtn and ProtectBtn hold the last Qualification and Protection choices from the growth
	/// panel; getDrugLvUp and getQualityProtect echo them back so the panel keeps its toggles.
	/// </summary>
	public  bool DrugBtn;
	
	public  bool ProtectBtn;
	
	/// <summary>
	/// Last protection item looked up by getQualityProtect.
	/// </summary>
	public  Hx_Goods_Goods ProtectGood;
	
	/// <summary>
	/// EventParam of the last growth request, stored by sendCodeQualityUp.
	/// </summary>
	public  object QualityUse;
	
	/// <summary>
	/// Request gate: false while a growth request awaits its reply, so event_in ignores further
	/// QualityLvUp clicks until D_CodeQualityUp resets it.
	/// </summary>
	public  bool QualityAble;
	
	/// <summary>
	/// Reloads LineUpHeros from HeroManager; UICreated calls it each time the panel is built.
	/// </summary>
	public virtual   void InitHeros()
	{
		this.LineUpHeros = Hx_Hero_HeroManager.instance().getLineUpHerosAll();
	}
	
	
	/// <summary>
	/// Stores the title definition list that getTitle searches; setHeroTitleList asks HxDataManager
	/// to load it while it is still missing.
	/// </summary>
	public virtual   void DataReady(object _v)
	{
		this.fightNameList = ((Array) (((object) (_v) )) );
	}
	
	
	/// <summary>
	/// Per-prototype attribute cache keyed by hmodel.prototypeId. getHerosAttr and getHeroInfo fill
	/// it, the star and growth reply handlers null their hero's entry, and leftClickOut(HIDE) and
	/// init() replace it with an empty object.
	/// </summary>
	public  object AttrArr;
	
	/// <summary>
	/// Gold still missing when the player chose to pay for a growth stone; the charge action in
	/// event_in resets it to 0.
	/// </summary>
	public  int GoldCoost;
	
	/// <summary>
	/// Lineup slot chosen through MenuOpen; event_in compares lineup clicks with it to decide which
	/// guide step to report, and hiding the panel resets it to -1.
	/// </summary>
	public  int GuildSelect;
	
	/// <summary>
	/// Gold needed to cover missing stones for the next star, written by getStarUpInitsample and
	/// checked by sendCodeStarUp; zero or negative means the bag already has enough.
	/// </summary>
	public  int StoneCost;
	
	/// <summary>
	/// Whether the last star-up request paid with gold; echoed into the next star-up panel data.
	/// </summary>
	public  bool StarUse;
	
	/// <summary>
	/// Which flow opened star-up, e.g. "Task", "Gather" or empty; D_CodeStarUp picks its refresh
	/// from it, and hiding the panel or UICreated clears it.
	/// </summary>
	public  string NonSelected;
	
	/// <summary>
	/// Hero id used when selectedIndex does not point into the lineup; StarUpOpenPanel sets it and
	/// UICreated clears it after its first build.
	/// </summary>
	public  string curHeroId;
	
	/// <summary>
	/// Instance id of the hero in the pending star-up request, read by D_CodeStarUp and
	/// checkNewTeach.
	/// </summary>
	public  string curStarId;
	
	/// <summary>
	/// Builds the star-up window data, or returns null after a notice when the hero is missing
	/// (326) or already at 3 stars (213). Stones needed are Star_Times[star]: 1 from 0 stars, 4
	/// from 1, 16 from 2. The gold shown is stone price times shortfall, rounded: e.g. price 10,
	/// need 4, own 1 gives floor(30 + 0.5) = 30. ShowBtn is true only when that gold is positive,
	/// and the same value becomes StoneCost.
	/// </summary>
	public virtual   object getStarUpInitsample(Hx_Hero_Hero hero)
	{
		if (( hero == default(Hx_Hero_Hero) )) 
		{
			HxMessageManager.Notice(HxTEXT.OneString(326), default(string));
			return ((object) (null) );
		}
		
		if (( hero.hmodel.getStar() == 3 )) 
		{
			HxMessageManager.Notice(HxTEXT.OneString(213), default(string));
			return ((object) (null) );
		}
		
		// Three per-star texts indexed by the current star, like Star_Times; the valid indices are
		// 0..2, which the star-3 return above keeps to.
		Array<object> Star_The_Temp = new Array<object>(new object[]{HxTEXT.OneString(217), HxTEXT.OneString(218), HxTEXT.OneString(219)});
		Array<int> Star_Times = new Array<int>(new int[]{1, 4, 16});
		Hx_Goods_Goods stone = ((Hx_Goods_Goods) (HxBagControl.instance().getGoodByProtoId(HxConstant.getStoneId(hero.getQuality()))) );
		Hx_Hero_HeroModel hmodel = hero.hmodel;
		object o = default(object);
		object tempPoint = ((object) (stone.getPoint()) );
		int tempStoneAmount = stone.getAmount();
		int tStone = Star_Times[hmodel.getStar()];
		// Adding 0.5 before Floor rounds to the nearest whole gold; with more stones than needed
		// the result is zero or negative, e.g. need 1, own 3, price 10 gives -20.
		int tempGold = (int) System.Math.Floor(HxConstant.getStonePrice(stone.getQuality()) * ( Star_Times[hero.hmodel.getStar()] - stone.getAmount() ) + 0.5);
		string tStarMassage = global::haxe.lang.Runtime.toString(Star_The_Temp[hmodel.getStar()]);
		o = new haxe.lang.DynamicObject(new Array<int>(new int[]{543572583, 809428709, 936770264, 1223182655, 1988341542}), new Array<object>(new object[]{this.StarUse, tempPoint, tStarMassage, false, hero.id}), new Array<int>(new int[]{792903360, 1927691810, 1935733958}), new Array<double>(new double[]{tempGold, tStone, tempStoneAmount}));
		global::haxe.lang.Runtime.setField(o, @"ShowBtn", 1223182655, ((object) (( global::haxe.lang.Runtime.compare(global::haxe.lang.Runtime.getField(o, @"Gold", 792903360, true), ((object) (0) )) > 0 )) ));
		// StoneCost is read back from the object's gold value, so it equals what the panel shows.
		this.StoneCost = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(o, @"Gold", 792903360, true));
		return o;
	}
	
	
	/// <summary>
	/// Opens the star-up window. A null type defaults to "Gather", where ID is a prototype id; any
	/// other type treats ID as a hero instance id. The type is stored in NonSelected for
	/// D_CodeStarUp. With valid data the window gets its data (mode 1), is shown (mode 3) and the
	/// guide is told; otherwise it is hidden with mode 4.
	/// </summary>
	public virtual   void CallStarUpWindow(string ID, string type)
	{
		if (( string.Equals(type, default(string)) )) 
		{
			type = "Gather";
		}
		
		this.NonSelected = type;
		Hx_Hero_Hero hero = default(Hx_Hero_Hero);
		if (( string.Equals(type, "Gather") )) 
		{
			hero = Hx_Hero_HeroManager.instance().getHeroByProtoId(ID);
		}
		else
		{
			hero = Hx_Hero_HeroManager.instance().getHeroById(ID);
		}
		
		object starupPanel = this.getStarUpInitsample(hero);
		if (( starupPanel != default(object) )) 
		{
			this.StarUpOut(new haxe.lang.Null<int>(1, true), starupPanel);
			this.StarUpOut(new haxe.lang.Null<int>(3, true), null);
			HxNewGuide.instance().listenerGuide(HxGuideCondition.ACT_PANEL_UPDATE_STAR, ((object) (HxGuideCondition.PARAMS_OPEN_PANEL) ));
		}
		else
		{
			this.StarUpOut(new haxe.lang.Null<int>(4, true), ((object) (false) ));
		}
		
	}
	
	
	/// <summary>
	/// Builds the growth panel data for the first lineup hero, whose id is used in place of the ID
	/// argument; returns an empty object if that hero is not found. The fields follow the success
	/// shape of D_CodeQualityUp: success rate text, drug entry, getHeroInfo output, growth and sex,
	/// with the protection entry added last.
	/// </summary>
	public virtual   object getQualityInitsample(string ID)
	{
		ID = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.LineUpHeros[0], @"id", 23515, true));
		Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().getHeroById(ID);
		if (( hero == default(Hx_Hero_Hero) )) 
		{
			return new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		}
		
		object o = default(object);
		object tempinfo = this.getHeroInfo(((Hx_Hero_Hero) (this.LineUpHeros[0]) ));
		double tempQuality = hero.hmodel.getGrowth();
		int tempSex = HxRoleUser.instance().getsex();
		double tempVipRate = 0;
		// Same success-rate formula as D_CodeQualityUp; e.g. growth 22 with no VIP bonus gives
		// 0.98^2 = 0.9604, shown as "96%".
		double rateValue = System.Math.Pow(0.98, hero.hmodel.getGrowth() - 20) + HxRoleUser.instance().getVipValue();
		tempVipRate = ( rateValue < 1 ) ? rateValue : 1;
		double tempPercent = System.Math.Floor(tempVipRate * 100);
		string tempSuccRate = global::haxe.lang.Runtime.concat(global::Std.@string(((object) ((int) (tempPercent)) )), "%");
		object tempDrugItem = this.getDrugLvUp(hero.getQuality());
		o = new haxe.lang.DynamicObject(new Array<int>(new int[]{748149283, 1212651255, 1647457401, 1758678110}), new Array<object>(new object[]{tempSuccRate, tempDrugItem, tempinfo, null}), new Array<int>(new int[]{295513247, 1406199649}), new Array<double>(new double[]{tempQuality, tempSex}));
		global::haxe.lang.Runtime.setField(o, @"QualityLvUpProtectItem", 1758678110, this.getQualityProtect());
		return o;
	}
	
	
	/// <summary>
	/// Builds skill display data for one hero, chosen like getHerosSample (1-based lineup slot
	/// first, then HeroId). Star 1 lists only the hero's own skill; stars 2 and 3 add a second
	/// entry made of texts 214, 215 and 216 for name, description and target. Any other star leaves
	/// the skill arrays empty and sets no SkillMap. Returns an empty object when no hero is found.
	/// </summary>
	public virtual   object getSkillsample(string HeroId, haxe.lang.Null<int> __temp_selec240)
	{
		int selectIndex = ( (  (! __temp_selec240.hasValue) ) ? (0) : (__temp_selec240.value) );
		Hx_Hero_Hero hero = default(Hx_Hero_Hero);
		if (( ( selectIndex != 0 ) && ( ((int) (global::haxe.lang.Runtime.getField_f(this.LineUpHeros, @"length", 520590566, true)) ) >= selectIndex ) )) 
		{
			int lCount1 = ( selectIndex - 1 );
			hero = ((Hx_Hero_Hero) (this.LineUpHeros[lCount1]) );
		}
		else if ( (! string.Equals(HeroId, default(string))) ) 
		{
			hero = Hx_Hero_HeroManager.instance().getHeroById(HeroId);
		}
		
		if (( hero == default(Hx_Hero_Hero) )) 
		{
			return new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		}
		
		object lodash = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		HxSkill skill = default(HxSkill);
		global::haxe.lang.Runtime.setField(lodash, @"PlayerId", 570769852, ((object) (HxRoleUser.instance().userId) ));
		global::haxe.lang.Runtime.setField(lodash, @"Id", 16379, ((object) (hero.id) ));
		global::haxe.lang.Runtime.setField(lodash, @"SkillId", 7160748, ((object) (new Array<object>(new object[]{}) )));
		global::haxe.lang.Runtime.setField(lodash, @"StarLevel", 721578034, ((object) (hero.hmodel.getStar()) ));
		global::haxe.lang.Runtime.setField(lodash, @"SkillColor", 266306098, ((object) (HxConstant.getColorbyIndex(hero.getQuality())) ));
		global::haxe.lang.Runtime.setField(lodash, @"Color", 1569317187, ((object) (HxConstant.getEColorbyIndex(hero.getQuality())) ));
		global::haxe.lang.Runtime.setField(lodash, @"SkillDescripts", 5581558, ((object) (new Array<object>(new object[]{}) )));
		global::haxe.lang.Runtime.setField(lodash, @"SkillTargetDes", 1164462928, ((object) (new Array<object>(new object[]{}) )));
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(lodash, @"StarLevel", 721578034, true), ((object) (1) ))) 
		{
			skill = HxSkillManager.instance().getSkillById(hero.hmodel.getSkillId(default(haxe.lang.Null<bool>)));
			global::haxe.lang.Runtime.setField(lodash, @"SkillMap", 1597045163, ((object) (skill.getSkillMap()) ));
			global::haxe.lang.Runtime.setField(lodash, @"SkillTargetMap", 1164909594, ((object) (skill.getSkillTargetMap()) ));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillId", 7160748, true), "push", 1247875546, ((Array) (new Array<object>(new object[]{skill.name()}) )));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillDescripts", 5581558, true), "push", 1247875546, ((Array) (new Array<object>(new object[]{skill.description()}) )));
			global::haxe.lang.Runtime.setField(lodash, @"SkillTargetDes", 1164462928, ((object) (new Array<object>(new object[]{skill.targetDescription()}) )));
		}
		else if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(lodash, @"StarLevel", 721578034, true), ((object) (2) ))) 
		{
			skill = HxSkillManager.instance().getSkillById(hero.hmodel.getSkillId(default(haxe.lang.Null<bool>)));
			global::haxe.lang.Runtime.setField(lodash, @"SkillMap", 1597045163, ((object) (skill.getSkillMap()) ));
			global::haxe.lang.Runtime.setField(lodash, @"SkillTargetMap", 1164909594, ((object) (skill.getSkillTargetMap()) ));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillId", 7160748, true), "push", 1247875546, ((Array) (new Array<object>(new object[]{skill.name()}) )));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillId", 7160748, true), "push", 1247875546, ((Array) (new Array<object>(new object[]{HxTEXT.OneString(214)}) )));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillDescripts", 5581558, true), "push", 1247875546, ((Array) (new Array<object>(new object[]{skill.description()}) )));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillDescripts", 5581558, true), "push", 1247875546, ((Array) (new Array<object>(new object[]{HxTEXT.OneString(215)}) )));
			global::haxe.lang.Runtime.setField(lodash, @"SkillTargetDes", 1164462928, ((object) (new Array<object>(new object[]{skill.targetDescription(), HxTEXT.OneString(216)}) )));
		}
		else if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(lodash, @"StarLevel", 721578034, true), ((object) (3) ))) 
		{
			skill = HxSkillManager.instance().getSkillById(hero.hmodel.getSkillId(default(haxe.lang.Null<bool>)));
			global::haxe.lang.Runtime.setField(lodash, @"SkillMap", 1597045163, ((object) (skill.getSkillMap()) ));
			global::haxe.lang.Runtime.setField(lodash, @"SkillTargetMap", 1164909594, ((object) (skill.getSkillTargetMap()) ));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillId", 7160748, true), "push", 1247875546, ((Array) (new Array<object>(new object[]{skill.name()}) )));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillId", 7160748, true), "push", 1247875546, ((Array) (new Array<object>(new object[]{HxTEXT.OneString(214)}) )));
			// Star 3 assigns new description and target arrays instead of pushing, ending with the
			// same two entries as star 2.
			global::haxe.lang.Runtime.setField(lodash, @"SkillDescripts", 5581558, ((object) (new Array<object>(new object[]{skill.description(), HxTEXT.OneString(215)}) )));
			global::haxe.lang.Runtime.setField(lodash, @"SkillTargetDes", 1164462928, ((object) (new Array<object>(new object[]{skill.targetDescription(), HxTEXT.OneString(216)}) )));
		}
		
		return lodash;
	}
	
	
	/// <summary>
	/// Builds the centre attribute panel for one hero, chosen like getSkillsample; with no hero it
	/// shows notice 326 and returns an empty object. Attributes come from AttrArr when cached, else
	/// from getAttributes, which are then cached. ShowQualityBtn reads the field selectedIndex, not
	/// the argument, so it is true only when lineup slot 1 is selected and the hero has 3 stars.
	/// </summary>
	public virtual   object getHerosAttr(string HeroId, haxe.lang.Null<int> __temp_selec241)
	{
		int selectIndex = ( (  (! __temp_selec241.hasValue) ) ? (0) : (__temp_selec241.value) );
		Hx_Hero_Hero hero = default(Hx_Hero_Hero);
		int count = - 1;
		if (( ( selectIndex != 0 ) && ( ((int) (global::haxe.lang.Runtime.getField_f(this.LineUpHeros, @"length", 520590566, true)) ) >= selectIndex ) )) 
		{
			count = ( selectIndex - 1 );
			hero = ((Hx_Hero_Hero) (this.LineUpHeros[count]) );
		}
		else if ( (! string.Equals(HeroId, default(string))) ) 
		{
			hero = Hx_Hero_HeroManager.instance().getHeroById(HeroId);
		}
		
		if (( hero == default(Hx_Hero_Hero) )) 
		{
			HxMessageManager.Notice(HxTEXT.OneString(326), default(string));
			return new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		}
		
		object lodash = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		Hx_Hero_HeroModel item = hero.hmodel;
		global::haxe.lang.Runtime.setField(lodash, @"PlayerId", 570769852, ((object) (HxRoleUser.instance().userId) ));
		global::haxe.lang.Runtime.setField(lodash, @"Id", 16379, ((object) (hero.id) ));
		global::haxe.lang.Runtime.setField(lodash, @"SelectedIndex", 2085013143, ((object) (selectedIndex) ));
		global::haxe.lang.Runtime.setField(lodash, @"ShowQualityBtn", 1794843226, ((object) (( ( selectedIndex == 1 ) && ( hero.hmodel.getStar() == 3 ) )) ));
		global::haxe.lang.Runtime.setField(lodash, @"Level", 93357412, ((object) (item.getLevel()) ));
		global::haxe.lang.Runtime.setField(lodash, @"Career", 1869529246, ((object) (item.getCareer()) ));
		global::haxe.lang.Runtime.setField(lodash, @"NickName", 1622795182, ((object) (item.getallName()) ));
		global::haxe.lang.Runtime.setField(lodash, @"Quality", 295513247, ((object) (HxConstant.getColorbyIndex(hero.getQuality())) ));
		global::haxe.lang.Runtime.setField(lodash, @"Color", 1569317187, ((object) (HxConstant.getEColorbyIndex(hero.getQuality())) ));
		global::haxe.lang.Runtime.setField(lodash, @"MultiLength", 1871498271, ((object) (@"200") ));
		object atTemp = default(object);
		// An entry counts only when present and non-null, because the reply handlers null entries
		// rather than removing them.
		if (( Reflect.hasField(this.AttrArr, hero.hmodel.prototypeId) && ( Reflect.@field(this.AttrArr, hero.hmodel.prototypeId) != null ) )) 
		{
			atTemp = Reflect.@field(this.AttrArr, hero.hmodel.prototypeId);
		}
		else
		{
			atTemp = hero.hmodel.getAttributes(default(haxe.lang.Null<bool>));
			Reflect.setField(this.AttrArr, hero.hmodel.prototypeId, atTemp);
		}
		
		global::haxe.lang.Runtime.setField(lodash, @"Strength", 1749061281, global::haxe.lang.Runtime.getField(atTemp, @"FightPower", 1016240181, true));
		global::haxe.lang.Runtime.setField(lodash, @"HealthMulti", 990557213, global::haxe.lang.Runtime.getField(atTemp, @"HealthMulti", 990557213, true));
		global::haxe.lang.Runtime.setField(lodash, @"SpeedMulti", 970243474, global::haxe.lang.Runtime.getField(atTemp, @"SpeedMulti", 970243474, true));
		global::haxe.lang.Runtime.setField(lodash, @"ArmorMulti", 1558471578, global::haxe.lang.Runtime.getField(atTemp, @"ArmorMulti", 1558471578, true));
		global::haxe.lang.Runtime.setField(lodash, @"AttackMulti", 473424241, global::haxe.lang.Runtime.getField(atTemp, @"AttackMulti", 473424241, true));
		global::haxe.lang.Runtime.setField(lodash, @"Ignore", 1197288754, global::haxe.lang.Runtime.getField(atTemp, @"Ignore", 1197288754, true));
		global::haxe.lang.Runtime.setField(lodash, @"Crit", 748693626, global::haxe.lang.Runtime.getField(atTemp, @"Crit", 748693626, true));
		global::haxe.lang.Runtime.setField(lodash, @"Miss", 859143964, global::haxe.lang.Runtime.getField(atTemp, @"Miss", 859143964, true));
		// Health is copied from the attribute object's Hp field, and Strength above from its
		// FightPower.
		global::haxe.lang.Runtime.setField(lodash, @"Health", 832216252, global::haxe.lang.Runtime.getField(atTemp, @"Hp", 16168, true));
		global::haxe.lang.Runtime.setField(lodash, @"Attack", 346320872, global::haxe.lang.Runtime.getField(atTemp, @"Attack", 346320872, true));
		global::haxe.lang.Runtime.setField(lodash, @"Accuracy", 1500955225, global::haxe.lang.Runtime.getField(atTemp, @"Accuracy", 1500955225, true));
		global::haxe.lang.Runtime.setField(lodash, @"Armor", 951656031, global::haxe.lang.Runtime.getField(atTemp, @"Armor", 951656031, true));
		global::haxe.lang.Runtime.setField(lodash, @"Speed", 345442151, global::haxe.lang.Runtime.getField(atTemp, @"Speed", 345442151, true));
		// heroTitleList is the active-title list built by setHeroTitleList; it stays null until
		// that method runs.
		global::haxe.lang.Runtime.setField(lodash, @"HeroTitleList", 1596994204, ((object) (this.heroTitleList) ));
		return lodash;
	}
	
	
	/// <summary>
	/// Builds the full display object for one hero, used by the property panel, the growth panel
	/// and the lineup list: model and wing, identity, level, career, colours, attributes through
	/// AttrArr, icon point, star and two skill slots. Slot 0 belongs to the hero's own skill and
	/// slot 1 to the skill with id "A:099".
	/// </summary>
	public virtual   object getHeroInfo(Hx_Hero_Hero hero)
	{
		object lodash = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		Hx_Hero_HeroModel item = hero.hmodel;
		// Model and wing fields are set the same way as in getHerosSample.
		global::haxe.lang.Runtime.setField(lodash, @"ShowHero", 105101239, ((object) (true) ));
		global::haxe.lang.Runtime.setField(lodash, @"ModeName", 318511982, ((object) (item.getModel()) ));
		global::haxe.lang.Runtime.setField(lodash, @"ShowWing", 271642760, ((object) (false) ));
		if (item.isRole()) 
		{
			object o = HxSobriquet.instance().getCurrentSob(HxSobriquet.instance().currentKnightId);
			if (( ( o != default(object) ) && HxSobriquet.ShowWing )) 
			{
				global::haxe.lang.Runtime.setField(lodash, @"ShowWing", 271642760, ((object) (true) ));
				global::haxe.lang.Runtime.setField(lodash, @"WingId", 119745958, global::haxe.lang.Runtime.getField(o, @"module", 1087583404, true));
				global::haxe.lang.Runtime.setField(lodash, @"WingTexturename", 1613586811, global::haxe.lang.Runtime.getField(o, @"texture", 518047963, true));
			}
			
		}
		
		global::haxe.lang.Runtime.setField(lodash, @"PlayerId", 570769852, ((object) (HxRoleUser.instance().userId) ));
		global::haxe.lang.Runtime.setField(lodash, @"Id", 16379, ((object) (hero.id) ));
		global::haxe.lang.Runtime.setField(lodash, @"SelectedIndex", 2085013143, ((object) (selectedIndex) ));
		global::haxe.lang.Runtime.setField(lodash, @"ShowQualityBtn", 1794843226, ((object) (( ( selectedIndex == 1 ) && ( item.getStar() == 3 ) )) ));
		global::haxe.lang.Runtime.setField(lodash, @"Level", 93357412, ((object) (item.getLevel()) ));
		global::haxe.lang.Runtime.setField(lodash, @"Career", 1869529246, ((object) (item.getCareer()) ));
		global::haxe.lang.Runtime.setField(lodash, @"NickName", 1622795182, ((object) (item.getallName()) ));
		global::haxe.lang.Runtime.setField(lodash, @"Quality", 295513247, ((object) (HxConstant.getColorbyIndex(hero.getQuality())) ));
		global::haxe.lang.Runtime.setField(lodash, @"Color", 1569317187, ((object) (HxConstant.getEColorbyIndex(hero.getQuality())) ));
		global::haxe.lang.Runtime.setField(lodash, @"MultiLength", 1871498271, ((object) (@"200") ));
		global::haxe.lang.Runtime.setField(lodash, @"HeroPoint", 615883222, hero.getHeroPoint());
		object atTemp = default(object);
		if (( Reflect.hasField(this.AttrArr, item.prototypeId) && ( Reflect.@field(this.AttrArr, item.prototypeId) != null ) )) 
		{
			atTemp = Reflect.@field(this.AttrArr, item.prototypeId);
		}
		else
		{
			atTemp = item.getAttributes(default(haxe.lang.Null<bool>));
			Reflect.setField(this.AttrArr, item.prototypeId, atTemp);
		}
		
		global::haxe.lang.Runtime.setField(lodash, @"Strength", 1749061281, global::haxe.lang.Runtime.getField(atTemp, @"FightPower", 1016240181, true));
		global::haxe.lang.Runtime.setField(lodash, @"HealthMulti", 990557213, global::haxe.lang.Runtime.getField(atTemp, @"HealthMulti", 990557213, true));
		global::haxe.lang.Runtime.setField(lodash, @"SpeedMulti", 970243474, global::haxe.lang.Runtime.getField(atTemp, @"SpeedMulti", 970243474, true));
		global::haxe.lang.Runtime.setField(lodash, @"ArmorMulti", 1558471578, global::haxe.lang.Runtime.getField(atTemp, @"ArmorMulti", 1558471578, true));
		global::haxe.lang.Runtime.setField(lodash, @"AttackMulti", 473424241, global::haxe.lang.Runtime.getField(atTemp, @"AttackMulti", 473424241, true));
		global::haxe.lang.Runtime.setField(lodash, @"Ignore", 1197288754, global::haxe.lang.Runtime.getField(atTemp, @"Ignore", 1197288754, true));
		global::haxe.lang.Runtime.setField(lodash, @"Crit", 748693626, global::haxe.lang.Runtime.getField(atTemp, @"Crit", 748693626, true));
		global::haxe.lang.Runtime.setField(lodash, @"Miss", 859143964, global::haxe.lang.Runtime.getField(atTemp, @"Miss", 859143964, true));
		global::haxe.lang.Runtime.setField(lodash, @"Health", 832216252, global::haxe.lang.Runtime.getField(atTemp, @"Hp", 16168, true));
		global::haxe.lang.Runtime.setField(lodash, @"Attack", 346320872, global::haxe.lang.Runtime.getField(atTemp, @"Attack", 346320872, true));
		global::haxe.lang.Runtime.setField(lodash, @"Accuracy", 1500955225, global::haxe.lang.Runtime.getField(atTemp, @"Accuracy", 1500955225, true));
		global::haxe.lang.Runtime.setField(lodash, @"Armor", 951656031, global::haxe.lang.Runtime.getField(atTemp, @"Armor", 951656031, true));
		global::haxe.lang.Runtime.setField(lodash, @"Speed", 345442151, global::haxe.lang.Runtime.getField(atTemp, @"Speed", 345442151, true));
		global::haxe.lang.Runtime.setField(lodash, @"HeroTitleList", 1596994204, ((object) (this.heroTitleList) ));
		global::haxe.lang.Runtime.setField(lodash, @"StarLevel", 721578034, ((object) (item.getStar()) ));
		// One placeholder point object fills both SkillMap slots; the star branches below swap
		// slots with __set rather than editing the shared object.
		object Point_The_Temp = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{88, 89}), new Array<double>(new double[]{892, 1133}));
		global::haxe.lang.Runtime.setField(lodash, @"SkillMap", 1597045163, ((object) (new Array<object>(new object[]{Point_The_Temp, Point_The_Temp}) )));
		HxSkill skill = default(HxSkill);
		// Slot 1 always carries the "A:099" skill's name, target map, description and target text;
		// only its SkillMap stays a placeholder below 2 stars.
		HxSkill zsk = HxSkillManager.instance().getSkillById("A:099");
		global::haxe.lang.Runtime.setField(lodash, @"SkillId", 7160748, ((object) (new Array<object>(new object[]{@"", zsk.name()}) )));
		global::haxe.lang.Runtime.setField(lodash, @"SkillTargetMap", 1164909594, ((object) (new Array<object>(new object[]{null, zsk.getSkillTargetMap()}) )));
		global::haxe.lang.Runtime.setField(lodash, @"SkillDescripts", 5581558, ((object) (new Array<object>(new object[]{@"", zsk.description()}) )));
		global::haxe.lang.Runtime.setField(lodash, @"SkillTargetDes", 1164462928, ((object) (new Array<object>(new object[]{@"", zsk.targetDescription()}) )));
		// Star 1 fills slot 0 with the hero's own skill; star 2 or more also sets slot 1's
		// SkillMap; star 0 leaves slot 0 as empty strings, null and the placeholder point.
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(lodash, @"StarLevel", 721578034, true), ((object) (1) ))) 
		{
			skill = HxSkillManager.instance().getSkillById(item.getSkillId(default(haxe.lang.Null<bool>)));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillMap", 1597045163, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{0, skill.getSkillMap()}))));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillId", 7160748, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{0, skill.name()}))));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillTargetMap", 1164909594, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{0, skill.getSkillTargetMap()}))));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillDescripts", 5581558, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{0, skill.description()}))));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillTargetDes", 1164462928, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{0, skill.targetDescription()}))));
		}
		else if (global::haxe.lang.Runtime.compare(global::haxe.lang.Runtime.getField(lodash, @"StarLevel", 721578034, true), ((object) (2) )) >= 0) 
		{
			skill = HxSkillManager.instance().getSkillById(item.getSkillId(default(haxe.lang.Null<bool>)));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillMap", 1597045163, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{0, skill.getSkillMap()}))));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillMap", 1597045163, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{1, zsk.getSkillMap()}))));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillId", 7160748, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{0, skill.name()}))));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillTargetMap", 1164909594, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{0, skill.getSkillTargetMap()}))));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillDescripts", 5581558, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{0, skill.description()}))));
			global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(lodash, @"SkillTargetDes", 1164462928, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{0, skill.targetDescription()}))));
		}
		
		return lodash;
	}
	
	
	/// <summary>
	/// Builds refresh data for the property panel: getHeroInfo for the selected lineup hero, or for
	/// curHeroId when selectedIndex is outside the lineup, plus the user's copper, geste, gold and
	/// total fight power.
	/// </summary>
	public virtual   object peoplePropertyRefresh()
	{
		Hx_Hero_Hero hero = default(Hx_Hero_Hero);
		if (( ( this.selectedIndex != 0 ) && ( ((int) (global::haxe.lang.Runtime.getField_f(this.LineUpHeros, @"length", 520590566, true)) ) >= this.selectedIndex ) )) 
		{
			hero = ((Hx_Hero_Hero) (this.LineUpHeros[this.selectedIndex - 1]) );
		}
		else if ( (! string.Equals(this.curHeroId, default(string))) ) 
		{
			hero = Hx_Hero_HeroManager.instance().getHeroById(this.curHeroId);
		}
		
		HxRoleUser user = HxRoleUser.instance();
		object propertySample = this.getHeroInfo(hero);
		global::haxe.lang.Runtime.setField(propertySample, @"Copper", 2109786937, ((object) (user.getcopper()) ));
		global::haxe.lang.Runtime.setField(propertySample, @"Geste", 613246246, ((object) (user.getGeste()) ));
		global::haxe.lang.Runtime.setField(propertySample, @"Gold", 792903360, ((object) (user.getgold()) ));
		global::haxe.lang.Runtime.setField(propertySample, @"FightPower", 1016240181, ((object) (user.getSumFightPower(default(haxe.lang.Null<bool>))) ));
		return propertySample;
	}
	
	
	/// <summary>
	/// Builds the first property panel data: five-entry image-point and strengthen-level arrays,
	/// purse totals and selectedIndex; then each lineup hero's point and strengthen level overwrite
	/// the matching entries, and getHeroInfo for each hero is collected into HeroInfoList.
	/// </summary>
	public virtual   object peoplePropertyInit()
	{
		object Point_The_Temp = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{88, 89}), new Array<double>(new double[]{892, 1133}));
		HxRoleUser user = HxRoleUser.instance();
		object propertySample = default(object);
		int tempCopper = user.getcopper();
		int tempGeste = user.getGeste();
		int tempGold = user.getgold();
		int tempFightPower = user.getSumFightPower(default(haxe.lang.Null<bool>));
		// Both arrays have five entries; the image points start as the shared placeholder and new
		// int[5] starts every strengthen level at zero.
		propertySample = new haxe.lang.DynamicObject(new Array<int>(new int[]{1225686805, 2089879514}), new Array<object>(new object[]{new Array<object>(new object[]{Point_The_Temp, Point_The_Temp, Point_The_Temp, Point_The_Temp, Point_The_Temp}), new Array<int>(new int[5])}), new Array<int>(new int[]{613246246, 792903360, 1016240181, 2085013143, 2109786937}), new Array<double>(new double[]{tempGeste, tempGold, tempFightPower, this.selectedIndex, tempCopper}));
		int herosLength = ((int) (global::haxe.lang.Runtime.getField_f(this.LineUpHeros, @"length", 520590566, true)) );
		Array resTeach = new Array<object>(new object[]{});
		{
			int _g = 0;
			// Writes index i into the five-entry arrays, one per lineup hero; getHeroPoint and
			// strengthenPro are reached through dynamic calls on each hero.
			while (( _g < herosLength )) 
			{
				int i = _g++;
				global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(propertySample, @"ImagePoint", 1225686805, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{i, global::haxe.lang.Runtime.callField(this.LineUpHeros[i], @"getHeroPoint", 305749632, ((Array) (null) ))}))));
				global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(propertySample, @"StrengthenLevel", 2089879514, true), "__set", 1916009602, ((Array) (new Array<object>(new object[]{i, global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.LineUpHeros[i], @"hmodel", 561359425, true), @"strengthenPro", 1693229347, true)}))));
				global::haxe.lang.Runtime.callField(((object) (resTeach) ), "push", 1247875546, ((Array) (new Array<object>(new object[]{this.getHeroInfo(((Hx_Hero_Hero) (this.LineUpHeros[i]) ))}))));
			}
			
		}
		
		global::haxe.lang.Runtime.setField(propertySample, @"HeroInfoList", 2138446374, ((object) (resTeach) ));
		return propertySample;
	}
	
	
	/// <summary>
	/// Opens the property panel from a task link focused on hero Id: NonSelected becomes "Task",
	/// selectedIndex becomes the hero's position in the full lineup plus one, and curHeroId keeps
	/// the id. E.g. a hero at array index 2 gives selectedIndex 3.
	/// </summary>
	public virtual   void StarUpOpenPanel(string Id)
	{
		this.NonSelected = "Task";
		this.selectedIndex = ( HxArraySort.GetArrayIndex(Hx_Hero_HeroManager.instance().getLineUpHerosAll(), Id, "id") + 1 );
		this.curHeroId = Id;
		this.MenuOpen(new haxe.lang.Null<int>(this.selectedIndex, true));
	}
	
	
	/// <summary>
	/// Opens the property window when the user menu is open and HxMainMenu.heroOpen is set, else
	/// shows notice 41. Any slot other than -1 becomes both selectedIndex and GuildSelect, which
	/// event_in later compares against for guide steps; a missing argument counts as 0. The window
	/// is created with this instance attached and WIN_PeopleProperty as its id.
	/// </summary>
	public virtual   void MenuOpen(haxe.lang.Null<int> __temp_selec242)
	{
		int selec = ( (  (! __temp_selec242.hasValue) ) ? (0) : (__temp_selec242.value) );
		if (( (bool) (HxMainMenu.CheckOpen(HxMainMenu.TYPE_USER, default(haxe.lang.Null<bool>), default(haxe.lang.Null<int>))) )) 
		{
			if (( HxMainMenu.heroOpen )) 
			{
				if (( selec != - 1 )) 
				{
					this.GuildSelect = ( this.selectedIndex = selec );
				}
				
				object pdat = new haxe.lang.DynamicObject(new Array<int>(new int[]{3955238}), new Array<object>(new object[]{this}), new Array<int>(new int[]{1570215671}), new Array<double>(new double[]{HxWinIds.WIN_PeopleProperty}));
				HxCreate.Create(pdat, default(haxe.lang.Null<bool>));
			}
			else
			{
				HxMessageManager.Notice(HxTEXT.OneString(41), default(string));
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Fills a freshly built property window: reloads the lineup and, when it is not empty, sends
	/// the left lineup data (which sets selectedIndex from its SelectedIndex) and the initial panel
	/// data. The window is then shown and the guide receives a next step and an open-panel event.
	/// </summary>
	public virtual   void UICreated(object Mark)
	{
		this.InitHeros();
		this.NonSelected = "";
		if (( ((int) (global::haxe.lang.Runtime.getField_f(this.LineUpHeros, @"length", 520590566, true)) ) != 0 )) 
		{
			object selectSample = HxPeopleProperty.getHerosSample(new haxe.lang.Null<int>(this.selectedIndex, true), this.LineUpHeros, this.curHeroId);
			this.leftClickOut(new haxe.lang.Null<int>(LEFT, true), selectSample);
			this.peoplePropertyOut(new haxe.lang.Null<int>(1, true), this.peoplePropertyInit());
		}
		
		// Cleared after the first build, so later refreshes rely on selectedIndex alone until
		// StarUpOpenPanel sets it again.
		this.curHeroId = null;
		this.inTitleInterface = false;
		this.leftClickOut(new haxe.lang.Null<int>(SHOW, true), null);
		HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CUSTOM, HxGuideCondition.PARAMS_NEXT);
		HxNewGuide.instance().listenerGuide(HxGuideCondition.ACT_PANEL_USER, ((object) (HxGuideCondition.PARAMS_OPEN_PANEL) ));
	}
	
	
	/// <summary>
	/// Server reply to activiteHeroTitle. Code 0 stores the active titles' points via
	/// setHeroTitleList, sets Show to 1 on each userTitleList entry whose Id appears in the reply
	/// and 0 on the others, shows notice 780 and redraws the centre panel, whose data includes
	/// heroTitleList. Codes -1, -2 and -3 show notices 773, 129 and 927.
	/// </summary>
	public virtual   void DactiviteHeroTitle(object _v)
	{
		HxLoading.Release(HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"code", 1103409453, true), ((object) (0) )) )) 
		{
			Array content = ((Array) (global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true)) );
			this.setHeroTitleList(content);
			{
				int _g1 = 0;
				int _g = ((int) (global::haxe.lang.Runtime.getField_f(this.userTitleList, @"length", 520590566, true)) );
				while (( _g1 < _g )) 
				{
					int i = _g1++;
					// Reset before matching so titles missing from the reply end at 0; the match
					// is a nested scan, user titles times reply entries.
					global::haxe.lang.Runtime.setField(this.userTitleList[i], @"Show", 925630749, ((object) (0) ));
					{
						int _g11 = 0;
						while (( _g11 < ((int) (global::haxe.lang.Runtime.getField_f(content, @"length", 520590566, true)) ) )) 
						{
							object title = content[_g11];
							_g11++;
							if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.userTitleList[i], @"Id", 16379, true), global::haxe.lang.Runtime.getField(title, @"id", 23515, true))) 
							{
								global::haxe.lang.Runtime.setField(this.userTitleList[i], @"Show", 925630749, ((object) (1) ));
							}
							
						}
						
					}
					
				}
				
			}
			
			HxMessageManager.Notice(HxTEXT.OneString(780), default(string));
			this.centerClickOut(new haxe.lang.Null<int>(this.CENTER, true), this.getHerosAttr(this.curHeroId, new haxe.lang.Null<int>(this.selectedIndex, true)));
		}
		else
		{
			object code = global::haxe.lang.Runtime.getField(_v, @"code", 1103409453, true);
			if (global::haxe.lang.Runtime.eq(code, ((object) (-1) ))) 
			{
				HxMessageManager.Notice(HxTEXT.OneString(773), default(string));
			}
			else if (global::haxe.lang.Runtime.eq(code, ((object) (-2) ))) 
			{
				HxMessageManager.Notice(HxTEXT.OneString(129), default(string));
			}
			else if (global::haxe.lang.Runtime.eq(code, ((object) (-3) ))) 
			{
				HxMessageManager.Notice(HxTEXT.OneString(927), default(string));
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Returns progress text for one title condition. Without progress data, and for GET_SUIT and
	/// PASS_STAGE conditions, it returns "". Otherwise it reads the progress field named by
	/// cond.type and formats "(progress/complete)"; e.g. type "x" with current.x = 3 and complete
	/// 10 gives "(3/10)".
	/// </summary>
	public virtual   string getCondition(object current, object cond)
	{
		if (( current == default(object) )) 
		{
			return "";
		}
		
		string con = "";
		object __temp_svar289 = global::haxe.lang.Runtime.getField(cond, @"type", 1292432058, true);
		if (( ( global::haxe.lang.Runtime.eq(__temp_svar289, ((object) (@"GET_SUIT") )) ) || ( global::haxe.lang.Runtime.eq(__temp_svar289, ((object) (@"PASS_STAGE") )) ) )) 
		{
			con = "";
		}
		else
		{
			con = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("(", global::Std.@string(Reflect.@field(current, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cond, @"type", 1292432058, true))))), "/"), global::Std.@string(global::haxe.lang.Runtime.getField(cond, @"complete", 2143813817, true))), ")");
		}
		
		return con;
	}
	
	
	/// <summary>
	/// Linear search of fightNameList for the entry whose id equals id; returns null when none
	/// matches.
	/// </summary>
	public virtual   object getTitle(string id)
	{
		{
			int _g1 = 0;
			Array list = this.fightNameList;
			while (( _g1 < ((int) (global::haxe.lang.Runtime.getField_f(list, @"length", 520590566, true)) ) )) 
			{
				object temp = list[_g1];
				_g1++;
				if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(temp, @"id", 23515, true), id)) 
				{
					return temp;
				}
				
			}
			
		}
		
		return default(object);
	}
	
	
	/// <summary>
	/// Server reply to initHeroTitle. Code 0 marks the titles as loaded and rebuilds both lists:
	/// each user title takes Id, Show from isactivated, and name, picture and requirement text from
	/// its definition; each entry of all titles takes Id, AlreadyGet from state and a requirement
	/// text with getCondition progress appended. The user list goes to the title panel (mode 1)
	/// with the role hero's model name. Other codes show notice 594.
	/// </summary>
	public virtual   void DinitHeroTitle(object _v)
	{
		HxLoading.Release(HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"code", 1103409453, true), ((object) (0) )) )) 
		{
			// Set before the lists are built, so a later MyList click reuses them.
			this.inTitleInterface = true;
			Array userInfo = ((Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"userInfo", 142637145, true)) );
			Array allInfo = ((Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"content", 427265337, true), @"allInfo", 1342702127, true)) );
			this.userTitleList = new Array<object>(new object[]{});
			this.allTitleList = new Array<object>(new object[]{});
			object temp;
			object title;
			{
				int _g1 = 0;
				while (( _g1 < ((int) (global::haxe.lang.Runtime.getField_f(userInfo, @"length", 520590566, true)) ) )) 
				{
					object info = userInfo[_g1];
					_g1++;
					temp = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
					global::haxe.lang.Runtime.setField(temp, @"Id", 16379, global::haxe.lang.Runtime.getField(info, @"id", 23515, true));
					global::haxe.lang.Runtime.setField(temp, @"Show", 925630749, global::haxe.lang.Runtime.getField(info, @"isactivated", 1301936167, true));
					title = this.getTitle(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(info, @"id", 23515, true)));
					global::haxe.lang.Runtime.setField(temp, @"Title", 594052472, global::haxe.lang.Runtime.getField(title, @"name", 1224700491, true));
					// The definition's point value is a JSON string, parsed into an object for the
					// picture.
					global::haxe.lang.Runtime.setField(temp, @"Pic", 4001834, global::haxe.Json.parse(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(title, @"point", 1183822928, true))));
					global::haxe.lang.Runtime.setField(temp, @"Required", 202657151, global::haxe.lang.Runtime.getField(title, @"desc", 1114005073, true));
					global::haxe.lang.Runtime.callField(((object) (this.userTitleList) ), "push", 1247875546, ((Array) (new Array<object>(new object[]{temp}))));
				}
				
			}
			
			{
				int _g11 = 0;
				while (( _g11 < ((int) (global::haxe.lang.Runtime.getField_f(allInfo, @"length", 520590566, true)) ) )) 
				{
					object info1 = allInfo[_g11];
					_g11++;
					temp = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
					global::haxe.lang.Runtime.setField(temp, @"Id", 16379, global::haxe.lang.Runtime.getField(info1, @"id", 23515, true));
					global::haxe.lang.Runtime.setField(temp, @"AlreadyGet", 1578136574, global::haxe.lang.Runtime.getField(info1, @"state", 67859985, true));
					title = this.getTitle(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(info1, @"id", 23515, true)));
					global::haxe.lang.Runtime.setField(temp, @"Title", 594052472, global::haxe.lang.Runtime.getField(title, @"name", 1224700491, true));
					global::haxe.lang.Runtime.setField(temp, @"Pic", 4001834, global::haxe.Json.parse(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(title, @"point", 1183822928, true))));
					// Requirement text is desc followed by progress text such as "(3/10)"; the
					// definition's conditions value is also a JSON string parsed before use.
					global::haxe.lang.Runtime.setField(temp, @"Required", 202657151, ((object) (global::haxe.lang.Runtime.concat(global::Std.@string(global::haxe.lang.Runtime.getField(title, @"desc", 1114005073, true)), this.getCondition(global::haxe.lang.Runtime.getField(info1, @"conditionsVo", 1328502737, true), global::haxe.Json.parse(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(title, @"conditions", 825785976, true)))))) ));
					global::haxe.lang.Runtime.callField(((object) (this.allTitleList) ), "push", 1247875546, ((Array) (new Array<object>(new object[]{temp}))));
				}
				
			}
			
			string modelName = Hx_Hero_HeroManager.instance().getRoleHero().hmodel.getModel();
			object titleTemp = new haxe.lang.DynamicObject(new Array<int>(new int[]{939689515, 1124674164}), new Array<object>(new object[]{this.userTitleList, modelName}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
			this.titleOut(new haxe.lang.Null<int>(1, true), titleTemp);
		}
		else
		{
			HxMessageManager.Notice(HxTEXT.OneString(594), default(string));
		}
		
	}
	
	
	/// <summary>
	/// Turns a "|"-separated id list into JSON array text: "a|b" becomes ["a","b"], and null or
	/// empty gives "[]".
	/// </summary>
	public virtual   string getJsonString(string str)
	{
		if (( string.IsNullOrEmpty(str) )) 
		{
			return "[]";
		}
		else
		{
			string out1 = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("[\"", str.Replace("|", "\",\"")), "\"]");
			return out1;
		}
		
	}
	
	
	/// <summary>
	/// Sends a title activation request; ids is already JSON array text (see getJsonString), giving
	/// e.g. {"ids":["a","b"]}. DactiviteHeroTitle releases the Common loading lock.
	/// </summary>
	public virtual   void activiteHeroTitle(string ids)
	{
		HxLoading.Register(HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		HxMessage m = new HxMessage();
		m.code = HxMessageCode.ACTIVITE_HEROTITLE;
		m.serverData = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("{\"ids\":", ids), "}");
		HxMessageManager.instance().sendMessage(m.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	/// <summary>
	/// Requests the title lists; DinitHeroTitle handles the reply and releases the Common loading
	/// lock.
	/// </summary>
	public virtual   void initHeroTitle()
	{
		HxLoading.Register(HxLoading.Common, new haxe.lang.Null<bool>(false, true));
		HxMessage m = new HxMessage();
		m.code = HxMessageCode.INIT_HEROTITLE;
		HxMessageManager.instance().sendMessage(m.gcontent(), default(haxe.lang.Null<bool>));
	}
	
	
	/// <summary>
	/// Replaces heroTitleList with the point value of each entry in tempList, in order, and
	/// requests the title definitions if fightNameList is still null.
	/// </summary>
	public virtual   void setHeroTitleList(Array tempList)
	{
		this.heroTitleList = new Array<object>(new object[]{});
		{
			int _g = 0;
			while (( _g < ((int) (global::haxe.lang.Runtime.getField_f(tempList, @"length", 520590566, true)) ) )) 
			{
				object item = tempList[_g];
				_g++;
				global::haxe.lang.Runtime.callField(((object) (this.heroTitleList) ), "push", 1247875546, ((Array) (new Array<object>(new object[]{global::haxe.lang.Runtime.getField(item, @"point", 1183822928, true)}))));
			}
			
		}
		
		if (( this.fightNameList == default(Array) )) 
		{
			HxDataManager.instance().loadFightNameSample();
		}
		
	}
	
	
	/// <summary>
	/// Sends title list data to the title panel: mode 1 as MyList, mode 2 as TotalList, both
	/// through event_out_asyn; a missing mode counts as 1 and other values send nothing.
	/// </summary>
	public virtual   void titleOut(haxe.lang.Null<int> __temp_mark243, object param)
	{
		int mark = ( (  (! __temp_mark243.hasValue) ) ? (1) : (__temp_mark243.value) );
		switch (mark)
		{
			case 1:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out_asyn", 1369666525, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPeoplePropertyTitleList", @"PeopleProperty", @"click", param, @"MyList"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 2:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out_asyn", 1369666525, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPeoplePropertyTitleList", @"PeopleProperty", @"click", param, @"TotalList"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			default:
			{
				break;
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Routes UI events by EventNode, then EventFrom, then EventThingsName. PersonQualityLvUp
	/// covers the growth panel (hide, item tips, charge, upgrade request); HeroStarUp covers the
	/// star-up window; PeopleProperty covers the main panel's hide, lineup selection, growth and
	/// star-up buttons, title lists, and jumps to tattoo or bag. The PeopleProperty check is a
	/// separate if, evaluated after the first chain, though one EventNode value can match only one
	/// of them.
	/// </summary>
	public virtual   void event_in(object _v)
	{
		if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventNode", 434762524, true), ((object) (@"PersonQualityLvUp") )) )) 
		{
			if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UIPersonQualityLvUpHide") )) )) 
			{
				object tempThingsName = global::haxe.lang.Runtime.getField(_v, @"EventThingsName", 1171064394, true);
				// Hiding the growth panel also tells the guide a panel closed.
				if (global::haxe.lang.Runtime.eq(tempThingsName, "Hide")) 
				{
					this.QualityUpOut(new haxe.lang.Null<int>(4, true), null);
					HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CUSTOM, ((object) (HxGuideCondition.PARAMS_CLOSE_PANEL) ));
				}
				
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UIPersonQualityUp") )) )) 
			{
				object tempThingsName1 = global::haxe.lang.Runtime.getField(_v, @"EventThingsName", 1171064394, true);
				if (global::haxe.lang.Runtime.eq(tempThingsName1, "Explain")) 
				{
					// EventParam holds a proto id; that bag item's tip opens with default position
					// and text.
					HxDes.CreateTips(HxBagControl.instance().getGoodByProtoId(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true))), default(haxe.lang.Null<int>), default(string));
				}
				
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UISystemPromt") )) )) 
			{
				object tempThingsName2 = global::haxe.lang.Runtime.getField(_v, @"EventThingsName", 1171064394, true);
				if (global::haxe.lang.Runtime.eq(tempThingsName2, "Money")) 
				{
					// Opens the charge screen and clears the pending gold shortfall.
					HxCharge.CallCharge();
					this.GoldCoost = 0;
				}
				
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UIPersonQualityLvUp") )) )) 
			{
				object tempThingsName3 = global::haxe.lang.Runtime.getField(_v, @"EventThingsName", 1171064394, true);
				if (global::haxe.lang.Runtime.eq(tempThingsName3, "QualityLvUp")) 
				{
					// Ignored while an earlier growth request still awaits its reply.
					if (( this.QualityAble != true )) 
					{
						return ;
					}
					
					// The toggles are stored even when the checks below stop the request, so the
					// next panel build shows them as chosen.
					this.ProtectBtn = (bool) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), @"Protection", 1527984185, true));
					this.DrugBtn = (bool) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), @"Qualification", 733024143, true));
					Hx_Goods_Goods protect = ((Hx_Goods_Goods) (HxBagControl.instance().getGoodByProtoId(HxBagControl.ZiZhiProtectID)) );
					// Checks in order: protection chosen but none in the bag gives tip 210; no
					// growth stone and gold not chosen gives tip 211; no stone, gold chosen but
					// too little gold sets GoldCoost to price minus gold and opens gold tip 130;
					// otherwise the request is sent. E.g. price 50 with 20 gold sets GoldCoost to
					// 30.
					if (( ( (bool) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), @"Protection", 1527984185, true)) ) && ( protect.getAmount() < 1 ) )) 
					{
						this.QualityUpOut(new haxe.lang.Null<int>(6, true), new Array<object>(new object[]{HxTEXT.OneString(210), protect.getDes_from_where()}));
					}
					else
					{
						Hx_Goods_Goods qualityStone = ((Hx_Goods_Goods) (HxBagControl.instance().getGoodByProtoId(HxConstant.getQualityStoneId(Hx_Hero_HeroManager.instance().getRoleHero().getQuality()))) );
						if (( qualityStone.getAmount() < 1 )) 
						{
							if ((bool) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), @"Qualification", 733024143, true))) 
							{
								if (( HxRoleUser.instance().getgold() < qualityStone.getGoldBuyPrice() )) 
								{
									this.GoldCoost = ( qualityStone.getGoldBuyPrice() - HxRoleUser.instance().getgold() );
									this.QualityUpOut(new haxe.lang.Null<int>(5, true), HxTEXT.OneString(130));
								}
								else
								{
									this.sendCodeQualityUp(_v);
								}
								
							}
							else
							{
								this.QualityUpOut(new haxe.lang.Null<int>(6, true), new Array<object>(new object[]{HxTEXT.OneString(211), qualityStone.getDes_from_where()}));
							}
							
						}
						else
						{
							this.sendCodeQualityUp(_v);
						}
						
					}
					
				}
				
			}
			
		}
		else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventNode", 434762524, true), ((object) (@"HeroStarUp") )) )) 
		{
			// StarUpHide closes the window and reports the close to the guide; StarUpClick goes
			// through the stone and gold checks in sendCodeStarUp.
			if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UIStarUp") )) )) 
			{
				object tempThingsName4 = global::haxe.lang.Runtime.getField(_v, @"EventThingsName", 1171064394, true);
				if (global::haxe.lang.Runtime.eq(tempThingsName4, "StarUpHide")) 
				{
					this.StarUpOut(new haxe.lang.Null<int>(4, true), ((object) (false) ));
					HxNewGuide.instance().listenerGuide(HxGuideCondition.ACT_PANEL_UPDATE_STAR, ((object) (HxGuideCondition.PARAMS_CLOSE_PANEL) ));
				}
				else if (global::haxe.lang.Runtime.eq(tempThingsName4, "StarUpClick")) 
				{
					this.sendCodeStarUp(_v);
				}
				
			}
			
		}
		
		if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventNode", 434762524, true), "PeopleProperty")) 
		{
			if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UIPeoplePropertyHide") )) )) 
			{
				object tempThingsName5 = global::haxe.lang.Runtime.getField(_v, @"EventThingsName", 1171064394, true);
				if (global::haxe.lang.Runtime.eq(tempThingsName5, "Hide")) 
				{
					// Closing the main panel clears the flow marker, sets GuildSelect to -1 and
					// reports the current stage point to the guide.
					this.leftClickOut(new haxe.lang.Null<int>(HIDE, true), null);
					this.NonSelected = "";
					this.GuildSelect = -1;
					HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CLOSE_PANEL, HxTollgateManager.instance().getCurrentPoint());
				}
				
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UIPeoplePropertyPeople") )) )) 
			{
				object tempThingsName6 = global::haxe.lang.Runtime.getField(_v, @"EventThingsName", 1171064394, true);
				// Lineup click, ignored when it repeats the selected slot or falls outside
				// 1..lineup length; e.g. with three heroes, clicks 1 to 3 pass and 0 or 4 are
				// ignored. The guide gets the open-panel event when the click matches GuildSelect,
				// else a next step; then selectedIndex updates and new lineup data is sent.
				if (( global::haxe.lang.Runtime.eq(tempThingsName6, "Left_click") && ! ( global::haxe.lang.Runtime.eq(((object) (this.selectedIndex) ), global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true)) ) )) 
				{
					this.NonSelected = "";
					if (( global::haxe.lang.Runtime.compare(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), ((object) ((int) (global::haxe.lang.Runtime.getField_f(this.LineUpHeros, @"length", 520590566, true)) )) ) <= 0 ) && ( global::haxe.lang.Runtime.compare(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true), ((object) (0) )) > 0 )) 
					{
						if (global::haxe.lang.Runtime.eq(((object) (this.GuildSelect) ), global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true))) 
						{
							HxNewGuide.instance().listenerGuide(HxGuideCondition.ACT_PANEL_USER, ((object) (HxGuideCondition.PARAMS_OPEN_PANEL) ));
						}
						else
						{
							HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CUSTOM, HxGuideCondition.PARAMS_NEXT);
						}
						
						this.selectedIndex = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true));
						// HeroId is passed as null, so the clicked slot alone picks the hero.
						object selectSample = HxPeopleProperty.getHerosSample(haxe.lang.Null<object>.ofDynamic<int>(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true)), this.LineUpHeros, default(string));
						this.leftClickOut(new haxe.lang.Null<int>(LEFT, true), selectSample);
					}
					
				}
				
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UIPeoplePropertyCenter") )) )) 
			{
				object tempThingsName7 = global::haxe.lang.Runtime.getField(_v, @"EventThingsName", 1171064394, true);
				if (global::haxe.lang.Runtime.eq(tempThingsName7, "QualityUpClick")) 
				{
					// Opens the growth panel: data first (mode 1), then show (mode 3), then the
					// guide's openGrowthPanel step; getQualityInitsample works on the first lineup
					// hero.
					this.QualityUpOut(new haxe.lang.Null<int>(1, true), this.getQualityInitsample(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true))));
					this.QualityUpOut(new haxe.lang.Null<int>(3, true), null);
					HxNewGuide.instance().listenerGuide(2, "openGrowthPanel");
				}
				
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UIPeoplePropertyRight") )) )) 
			{
				object tempThingsName8 = global::haxe.lang.Runtime.getField(_v, @"EventThingsName", 1171064394, true);
				if (global::haxe.lang.Runtime.eq(tempThingsName8, "StarUpClick")) 
				{
					// NonSelected passes through as the type, so an empty value selects the
					// instance-id lookup and a null one the "Gather" default.
					this.CallStarUpWindow(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true)), this.NonSelected);
				}
				
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UIPeoplePropertyTitleList") )) )) 
			{
				object tempThingsName9 = global::haxe.lang.Runtime.getField(_v, @"EventThingsName", 1171064394, true);
				if (global::haxe.lang.Runtime.eq(tempThingsName9, "MyList")) 
				{
					// MyList reuses the loaded lists when inTitleInterface is set, otherwise
					// requests them; DinitHeroTitle then sends the same shape of data.
					if (( this.inTitleInterface )) 
					{
						string modelName = Hx_Hero_HeroManager.instance().getRoleHero().hmodel.getModel();
						object titleTemp = new haxe.lang.DynamicObject(new Array<int>(new int[]{939689515, 1124674164}), new Array<object>(new object[]{this.userTitleList, modelName}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
						this.titleOut(new haxe.lang.Null<int>(1, true), titleTemp);
					}
					else
					{
						this.initHeroTitle();
					}
					
				}
				else if (global::haxe.lang.Runtime.eq(tempThingsName9, "TotalList")) 
				{
					this.titleOut(new haxe.lang.Null<int>(2, true), ((object) (this.allTitleList) ));
				}
				else if (global::haxe.lang.Runtime.eq(tempThingsName9, "Commit")) 
				{
					// EventParam is a "|"-separated id string, converted to JSON array text before
					// sending.
					this.activiteHeroTitle(this.getJsonString(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_v, @"EventParam", 811699763, true))));
				}
				else if (global::haxe.lang.Runtime.eq(tempThingsName9, "Hide")) 
				{
					this.inTitleInterface = false;
				}
				
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UITattoo") )) )) 
			{
				// Tattoo and bag buttons close this panel before opening the other screen.
				this.ClosePanel();
				HxTattooGo.instance().MenuOpen();
			}
			else if (( global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, @"EventFrom", 346197636, true), ((object) (@"UIBag") )) )) 
			{
				this.ClosePanel();
				HxBagControl.instance().DO_OpenBag(null, default(haxe.lang.Null<int>), null);
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Sends star-up window events carrying param: 1 StarUpInit and 2 StarUpClick through
	/// event_out_asyn; 3 StarUpShow, 4 StarUpHide and 5 StarUpSuccess through event_out. A missing
	/// mark counts as 1; unknown marks send nothing.
	/// </summary>
	public virtual   void StarUpOut(haxe.lang.Null<int> __temp_mark244, object param)
	{
		int mark = ( (  (! __temp_mark244.hasValue) ) ? (1) : (__temp_mark244.value) );
		switch (mark)
		{
			case 1:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out_asyn", 1369666525, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxStarUp", @"HeroStarUp", @"click", param, @"StarUpInit"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 2:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out_asyn", 1369666525, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxStarUp", @"HeroStarUp", @"click", param, @"StarUpClick"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 3:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxStarUp", @"HeroStarUp", @"click", param, @"StarUpShow"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 4:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxStarUp", @"HeroStarUp", @"click", param, @"StarUpHide"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 5:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxStarUp", @"HeroStarUp", @"click", param, @"StarUpSuccess"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			default:
			{
				break;
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Sends growth panel events: 1 GetAllInfo and 2 QualityLvUp with param, 3 Show and 4 Hide with
	/// no param, 5 MsgGold and 6 Msg to the upgrade tip window with param. Marks 1, 2, 5 and 6 use
	/// event_out_asyn, 3 and 4 event_out; a missing mark counts as 1.
	/// </summary>
	public virtual   void QualityUpOut(haxe.lang.Null<int> __temp_mark245, object param)
	{
		int mark = ( (  (! __temp_mark245.hasValue) ) ? (1) : (__temp_mark245.value) );
		switch (mark)
		{
			case 1:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out_asyn", 1369666525, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPersonQualityLvUp", @"PersonQualityLvUp", @"click", param, @"GetAllInfo"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 2:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out_asyn", 1369666525, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPersonQualityLvUp", @"PersonQualityLvUp", @"click", param, @"QualityLvUp"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 3:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPersonQuality", @"PersonQualityLvUp", @"click", null, @"Show"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 4:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPersonQuality", @"PersonQualityLvUp", @"click", null, @"Hide"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 5:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out_asyn", 1369666525, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxQualityUpgradeTip", @"PersonQualityLvUp", @"click", param, @"MsgGold"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 6:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out_asyn", 1369666525, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxQualityUpgradeTip", @"PersonQualityLvUp", @"click", param, @"Msg"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			default:
			{
				break;
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Right panel events: the RIGHT mode sends Initial and the ShowEffect mode sends ShowEffect.
	/// The default of 1 matches neither while those fields keep their defaults, so a call without a
	/// mark sends nothing.
	/// </summary>
	public virtual   void rightClickOut(haxe.lang.Null<int> __temp_mark246, object param)
	{
		int selectEffect = ( (  (! __temp_mark246.hasValue) ) ? (1) : (__temp_mark246.value) );
		if (( selectEffect == this.RIGHT )) 
		{
			global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPeoplePropertyRight", @"PeopleProperty", @"click", param, @"Initial"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
		}
		else if (( selectEffect == this.ShowEffect )) 
		{
			global::haxe.lang.Runtime.callField(this.root, "event_out_asyn", 1369666525, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPeoplePropertyRight", @"PeopleProperty", @"click", param, @"ShowEffect"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
		}
		
	}
	
	
	/// <summary>
	/// Main panel data: 1 sends Init and 2 sends Refresh, both through event_out with param; a
	/// missing mark counts as 1.
	/// </summary>
	public virtual   void peoplePropertyOut(haxe.lang.Null<int> __temp_mark247, object param)
	{
		int mark = ( (  (! __temp_mark247.hasValue) ) ? (1) : (__temp_mark247.value) );
		switch (mark)
		{
			case 1:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPeopleProperty", @"PeopleProperty", @"click", param, @"Init"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			case 2:
			{
				global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPeopleProperty", @"PeopleProperty", @"click", param, @"Refresh"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
				break;
			}
			
			default:
			{
				break;
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Centre panel: only the CENTER mode sends HeroClick; the default of 1 equals LEFT, so a call
	/// without a mark sends nothing.
	/// </summary>
	public virtual   void centerClickOut(haxe.lang.Null<int> __temp_mark248, object param)
	{
		int mark = ( (  (! __temp_mark248.hasValue) ) ? (1) : (__temp_mark248.value) );
		if (( mark == this.CENTER )) 
		{
			global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPeoplePropertyCenter", @"PeopleProperty", @"click", param, @"HeroClick"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
		}
		
	}
	
	
	/// <summary>
	/// Left side and whole-panel events. LEFT copies param.SelectedIndex into selectedIndex before
	/// sending SelectInit, so param carries SelectedIndex as getHerosSample provides. SHOW shows
	/// the panel. HIDE empties AttrArr, calls cameraCloseOrOpen with "SHmain", hides the panel and
	/// sends the guide a back step. The default of 1 equals LEFT.
	/// </summary>
	public virtual   void leftClickOut(haxe.lang.Null<int> __temp_mark249, object param)
	{
		int mark = ( (  (! __temp_mark249.hasValue) ) ? (1) : (__temp_mark249.value) );
		if (( mark == this.LEFT )) 
		{
			this.selectedIndex = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(param, @"SelectedIndex", 2085013143, true));
			global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPeoplePropertyPeople", @"PeopleProperty", @"click", param, @"SelectInit"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
		}
		else if (( mark == this.SHOW )) 
		{
			global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPeopleProperty", @"PeopleProperty", @"click", null, @"Show"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
		}
		else if (( mark == this.HIDE )) 
		{
			// Emptying the cache on hide means each reopen recomputes every hero's attributes.
			this.AttrArr = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
			HxMainMenu.instance().cameraCloseOrOpen("SHmain");
			global::haxe.lang.Runtime.callField(this.root, "event_out", 55820969, ((Array) (new Array<object>(new object[]{new haxe.lang.DynamicObject(new Array<int>(new int[]{346197636, 434762524, 501799892, 811699763, 1171064394}), new Array<object>(new object[]{@"HxPeopleProperty", @"PeopleProperty", @"click", null, @"Hide"}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))}))));
			HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CUSTOM, HxGuideCondition.PARAMS_BACK);
		}
		
	}
	
	
	/// <summary>
	/// Resets panel state: empty lineup, slot 1, both toggles off, QualityAble on, a new attribute
	/// cache and GuildSelect -1. NonSelected, curHeroId and the title lists are left as they are.
	/// </summary>
	public virtual   void init()
	{
		this.LineUpHeros = new Array<object>(new object[]{});
		this.selectedIndex = 1;
		this.ProtectBtn = false;
		this.DrugBtn = false;
		this.QualityAble = true;
		this.AttrArr = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
		this.GuildSelect = - 1;
	}
	
	
	public virtual   void destory()
	{
	}
	
	
	/// <summary>
	/// Numeric setter used by the runtime's dynamic field writes: the field-name hash selects the
	/// field, and any hash not listed goes to the base class. Only int fields and the object fields
	/// root, AttrArr and QualityUse appear; int fields are truncated from the double.
	/// </summary>
	public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
	{
		switch (hash)
		{
			case 1269755426: { return global::haxe.lang.Runtime.toDouble(this.root = value); }
			case 846254087: { return this.LEFT = ((int) (value) ); }
			case 945672661: { return this.CENTER = ((int) (value) ); }
			case 1733444540: { return this.RIGHT = ((int) (value) ); }
			case 924032253: { return this.SHOW = ((int) (value) ); }
			case 802094274: { return this.HIDE = ((int) (value) ); }
			case 1086915470: { return this.ShowEffect = ((int) (value) ); }
			case 878081719: { return this.selectedIndex = ((int) (value) ); }
			case 590262511: { return this.GuildSelect = ((int) (value) ); }
			case 840824004: { return this.GoldCoost = ((int) (value) ); }
			case 106976656: { return global::haxe.lang.Runtime.toDouble(this.AttrArr = value); }
			case 642216242: { return this.StoneCost = ((int) (value) ); }
			case 222307560: { return global::haxe.lang.Runtime.toDouble(this.QualityUse = value); }
			default: { return base.__hx_setField_f(field, hash, value, handleProperties); }
		}
		
	}
	
	
	/// <summary>
	/// Setter for values of any type: covers every field named in __hx_getFields, converting ints
	/// and strings through Runtime.toInt and toString and casting bools, arrays and the goods item.
	/// </summary>
	public override object __hx_setField(string field, int hash, object value, bool handleProperties)
	{
		switch (hash)
		{
			case 1269755426: { return this.root = value; }
			case 846254087: { return this.LEFT = global::haxe.lang.Runtime.toInt(value); }
			case 945672661: { return this.CENTER = global::haxe.lang.Runtime.toInt(value); }
			case 1733444540: { return this.RIGHT = global::haxe.lang.Runtime.toInt(value); }
			case 924032253: { return this.SHOW = global::haxe.lang.Runtime.toInt(value); }
			case 802094274: { return this.HIDE = global::haxe.lang.Runtime.toInt(value); }
			case 1086915470: { return this.ShowEffect = global::haxe.lang.Runtime.toInt(value); }
			case 599863594: { return this.LineUpHeros = ((Array) (value) ); }
			case 878081719: { return this.selectedIndex = global::haxe.lang.Runtime.toInt(value); }
			case 2098209845: { return this.firstIn = ((bool) (value) ); }
			case 357801926: { return this.inTitleInterface = ((bool) (value) ); }
			case 390062780: { return this.heroTitleList = ((Array) (value) ); }
			case 1833131577: { return this.fightNameList = ((Array) (value) ); }
			case 1945715893: { return this.allTitleList = ((Array) (value) ); }
			case 1880241739: { return this.userTitleList = ((Array) (value) ); }
			case 590262511: { return this.GuildSelect = global::haxe.lang.Runtime.toInt(value); }
			case 840824004: { return this.GoldCoost = global::haxe.lang.Runtime.toInt(value); }
			case 2027029525: { return this.curHeroId = global::haxe.lang.Runtime.toString(value); }
			case 106976656: { return this.AttrArr = value; }
			case 642216242: { return this.StoneCost = global::haxe.lang.Runtime.toInt(value); }
			case 1988580845: { return this.curStarId = global::haxe.lang.Runtime.toString(value); }
			case 39114613: { return this.StarUse = ((bool) (value) ); }
			case 1390980200: { return this.NonSelected = global::haxe.lang.Runtime.toString(value); }
			case 2107310553: { return this.QualityAble = ((bool) (value) ); }
			case 222307560: { return this.QualityUse = value; }
			case 1061011916: { return this.ProtectGood = ((Hx_Goods_Goods) (value) ); }
			case 1526045869: { return this.ProtectBtn = ((bool) (value) ); }
			case 1116471484: { return this.DrugBtn = ((bool) (value) ); }
			default: { return base.__hx_setField(field, hash, value, handleProperties); }
		}
		
	}
	
	
	/// <summary>
	/// Getter: fields return their value and methods return a Closure bound to this instance, so
	/// methods can be fetched and called by name; unknown hashes go to the base class.
	/// </summary>
	public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
	{
		switch (hash)
		{
			case 612624596: { return new haxe.lang.Closure(this, "destory", 612624596); }
			case 1269755426: { return this.root; }
			case 846254087: { return this.LEFT; }
			case 945672661: { return this.CENTER; }
			case 1733444540: { return this.RIGHT; }
			case 924032253: { return this.SHOW; }
			case 802094274: { return this.HIDE; }
			case 1086915470: { return this.ShowEffect; }
			case 599863594: { return this.LineUpHeros; }
			case 878081719: { return this.selectedIndex; }
			case 1169898256: { return new haxe.lang.Closure(this, "init", 1169898256); }
			case 233725005: { return new haxe.lang.Closure(this, "leftClickOut", 233725005); }
			case 104921115: { return new haxe.lang.Closure(this, "centerClickOut", 104921115); }
			case 2115556650: { return new haxe.lang.Closure(this, "peoplePropertyOut", 2115556650); }
			case 1522122018: { return new haxe.lang.Closure(this, "rightClickOut", 1522122018); }
			case 1999978452: { return new haxe.lang.Closure(this, "QualityUpOut", 1999978452); }
			case 1623551905: { return new haxe.lang.Closure(this, "StarUpOut", 1623551905); }
			case 2098209845: { return this.firstIn; }
			case 1088435754: { return new haxe.lang.Closure(this, "event_in", 1088435754); }
			case 1289015766: { return new haxe.lang.Closure(this, "titleOut", 1289015766); }
			case 357801926: { return this.inTitleInterface; }
			case 390062780: { return this.heroTitleList; }
			case 1833131577: { return this.fightNameList; }
			case 1945715893: { return this.allTitleList; }
			case 1880241739: { return this.userTitleList; }
			case 1470265786: { return new haxe.lang.Closure(this, "setHeroTitleList", 1470265786); }
			case 1200481806: { return new haxe.lang.Closure(this, "initHeroTitle", 1200481806); }
			case 1340524035: { return new haxe.lang.Closure(this, "activiteHeroTitle", 1340524035); }
			case 781666639: { return new haxe.lang.Closure(this, "getJsonString", 781666639); }
			case 2107116362: { return new haxe.lang.Closure(this, "DinitHeroTitle", 2107116362); }
			case 1880237346: { return new haxe.lang.Closure(this, "getTitle", 1880237346); }
			case 193627685: { return new haxe.lang.Closure(this, "getCondition", 193627685); }
			case 846346559: { return new haxe.lang.Closure(this, "DactiviteHeroTitle", 846346559); }
			case 590262511: { return this.GuildSelect; }
			case 840824004: { return this.GoldCoost; }
			case 2027029525: { return this.curHeroId; }
			case 944129524: { return new haxe.lang.Closure(this, "UICreated", 944129524); }
			case 701820201: { return new haxe.lang.Closure(this, "MenuOpen", 701820201); }
			case 1980090925: { return new haxe.lang.Closure(this, "StarUpOpenPanel", 1980090925); }
			case 1403326196: { return new haxe.lang.Closure(this, "peoplePropertyInit", 1403326196); }
			case 1167166583: { return new haxe.lang.Closure(this, "peoplePropertyRefresh", 1167166583); }
			case 2032657470: { return new haxe.lang.Closure(this, "getHeroInfo", 2032657470); }
			case 106976656: { return this.AttrArr; }
			case 450902420: { return new haxe.lang.Closure(this, "getHerosAttr", 450902420); }
			case 424496005: { return new haxe.lang.Closure(this, "getSkillsample", 424496005); }
			case 1175227235: { return new haxe.lang.Closure(this, "getQualityInitsample", 1175227235); }
			case 1528601723: { return new haxe.lang.Closure(this, "CallStarUpWindow", 1528601723); }
			case 642216242: { return this.StoneCost; }
			case 599547165: { return new haxe.lang.Closure(this, "getStarUpInitsample", 599547165); }
			case 1316815289: { return new haxe.lang.Closure(this, "DataReady", 1316815289); }
			case 1646968297: { return new haxe.lang.Closure(this, "InitHeros", 1646968297); }
			case 1988580845: { return this.curStarId; }
			case 39114613: { return this.StarUse; }
			case 1414924098: { return new haxe.lang.Closure(this, "sendCodeStarUp", 1414924098); }
			case 1390980200: { return this.NonSelected; }
			case 729754230: { return new haxe.lang.Closure(this, "starUpSuccess", 729754230); }
			case 231209813: { return new haxe.lang.Closure(this, "D_CodeStarUp", 231209813); }
			case 422340829: { return new haxe.lang.Closure(this, "checkNewTeach", 422340829); }
			case 2128927820: { return new haxe.lang.Closure(this, "ClosePanel", 2128927820); }
			case 2107310553: { return this.QualityAble; }
			case 222307560: { return this.QualityUse; }
			case 95974309: { return new haxe.lang.Closure(this, "sendCodeQualityUp", 95974309); }
			case 1569066354: { return new haxe.lang.Closure(this, "D_CodeQualityUp", 1569066354); }
			case 1255422907: { return new haxe.lang.Closure(this, "getDrugLvUp", 1255422907); }
			case 1061011916: { return this.ProtectGood; }
			case 218042646: { return new haxe.lang.Closure(this, "GetProtectGood", 218042646); }
			case 1526045869: { return this.ProtectBtn; }
			case 1116471484: { return this.DrugBtn; }
			case 1340845382: { return new haxe.lang.Closure(this, "getQualityProtect", 1340845382); }
			default: { return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties); }
		}
		
	}
	
	
	public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
	{
		switch (hash)
		{
			case 1269755426: { return global::haxe.lang.Runtime.toDouble(this.root); }
			case 846254087: { return ((double) (this.LEFT) ); }
			case 945672661: { return ((double) (this.CENTER) ); }
			case 1733444540: { return ((double) (this.RIGHT) ); }
			case 924032253: { return ((double) (this.SHOW) ); }
			case 802094274: { return ((double) (this.HIDE) ); }
			case 1086915470: { return ((double) (this.ShowEffect) ); }
			case 878081719: { return ((double) (this.selectedIndex) ); }
			case 590262511: { return ((double) (this.GuildSelect) ); }
			case 840824004: { return ((double) (this.GoldCoost) ); }
			case 106976656: { return global::haxe.lang.Runtime.toDouble(this.AttrArr); }
			case 642216242: { return ((double) (this.StoneCost) ); }
			case 222307560: { return global::haxe.lang.Runtime.toDouble(this.QualityUse); }
			default: { return base.__hx_getField_f(field, hash, throwErrors, handleProperties); }
		}
		
	}
	
	
	/// <summary>
	/// Calls a method by its name hash with dynamic arguments. Optional int arguments go through
	/// Null.ofDynamic, so a null argument leaves the method's own default; void methods return null
	/// and the others return their result.
	/// </summary>
	public override object __hx_invokeField(string field, int hash, Array dynargs)
	{
		switch (hash)
		{
			case 612624596: { this.destory(); return null; }
			case 1169898256: { this.init(); return null; }
			case 233725005: { this.leftClickOut(haxe.lang.Null<object>.ofDynamic<int>(dynargs[0]), dynargs[1]); return null; }
			case 104921115: { this.centerClickOut(haxe.lang.Null<object>.ofDynamic<int>(dynargs[0]), dynargs[1]); return null; }
			case 2115556650: { this.peoplePropertyOut(haxe.lang.Null<object>.ofDynamic<int>(dynargs[0]), dynargs[1]); return null; }
			case 1522122018: { this.rightClickOut(haxe.lang.Null<object>.ofDynamic<int>(dynargs[0]), dynargs[1]); return null; }
			case 1999978452: { this.QualityUpOut(haxe.lang.Null<object>.ofDynamic<int>(dynargs[0]), dynargs[1]); return null; }
			case 1623551905: { this.StarUpOut(haxe.lang.Null<object>.ofDynamic<int>(dynargs[0]), dynargs[1]); return null; }
			case 1088435754: { this.event_in(dynargs[0]); return null; }
			case 1289015766: { this.titleOut(haxe.lang.Null<object>.ofDynamic<int>(dynargs[0]), dynargs[1]); return null; }
			case 1470265786: { this.setHeroTitleList(((Array) (dynargs[0]) )); return null; }
			case 1200481806: { this.initHeroTitle(); return null; }
			case 1340524035: { this.activiteHeroTitle(global::haxe.lang.Runtime.toString(dynargs[0])); return null; }
			case 781666639: { return this.getJsonString(global::haxe.lang.Runtime.toString(dynargs[0])); }
			case 2107116362: { this.DinitHeroTitle(dynargs[0]); return null; }
			case 1880237346: { return this.getTitle(global::haxe.lang.Runtime.toString(dynargs[0])); }
			case 193627685: { return this.getCondition(dynargs[0], dynargs[1]); }
			case 846346559: { this.DactiviteHeroTitle(dynargs[0]); return null; }
			case 944129524: { this.UICreated(dynargs[0]); return null; }
			case 701820201: { this.MenuOpen(haxe.lang.Null<object>.ofDynamic<int>(dynargs[0])); return null; }
			case 1980090925: { this.StarUpOpenPanel(global::haxe.lang.Runtime.toString(dynargs[0])); return null; }
			case 1403326196: { return this.peoplePropertyInit(); }
			case 1167166583: { return this.peoplePropertyRefresh(); }
			case 2032657470: { return this.getHeroInfo(((Hx_Hero_Hero) (dynargs[0]) )); }
			case 450902420: { return this.getHerosAttr(global::haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Null<object>.ofDynamic<int>(dynargs[1])); }
			case 424496005: { return this.getSkillsample(global::haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Null<object>.ofDynamic<int>(dynargs[1])); }
			case 1175227235: { return this.getQualityInitsample(global::haxe.lang.Runtime.toString(dynargs[0])); }
			case 1528601723: { this.CallStarUpWindow(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1])); return null; }
			case 599547165: { return this.getStarUpInitsample(((Hx_Hero_Hero) (dynargs[0]) )); }
			case 1316815289: { this.DataReady(dynargs[0]); return null; }
			case 1646968297: { this.InitHeros(); return null; }
			case 1414924098: { this.sendCodeStarUp(dynargs[0]); return null; }
			case 729754230: { this.starUpSuccess(global::haxe.lang.Runtime.toString(dynargs[0])); return null; }
			case 231209813: { this.D_CodeStarUp(dynargs[0]); return null; }
			case 422340829: { this.checkNewTeach(); return null; }
			case 2128927820: { this.ClosePanel(); return null; }
			case 95974309: { this.sendCodeQualityUp(dynargs[0]); return null; }
			case 1569066354: { this.D_CodeQualityUp(dynargs[0]); return null; }
			case 1255422907: { return this.getDrugLvUp(global::haxe.lang.Runtime.toInt(dynargs[0])); }
			case 218042646: { return this.GetProtectGood(); }
			case 1340845382: { return this.getQualityProtect(); }
			default: { return base.__hx_invokeField(field, hash, dynargs); }
		}
		
	}
	
	
	/// <summary>
	/// Adds the instance field names for reflection, then lets the base class add its own; methods
	/// and the static proterty are not listed.
	/// </summary>
	public override void __hx_getFields(Array<object> baseArr)
	{
		baseArr.push("root");
		baseArr.push("LEFT");
		baseArr.push("CENTER");
		baseArr.push("RIGHT");
		baseArr.push("SHOW");
		baseArr.push("HIDE");
		baseArr.push("ShowEffect");
		baseArr.push("LineUpHeros");
		baseArr.push("selectedIndex");
		baseArr.push("firstIn");
		baseArr.push("inTitleInterface");
		baseArr.push("heroTitleList");
		baseArr.push("fightNameList");
		baseArr.push("allTitleList");
		baseArr.push("userTitleList");
		baseArr.push("GuildSelect");
		baseArr.push("GoldCoost");
		baseArr.push("curHeroId");
		baseArr.push("AttrArr");
		baseArr.push("StoneCost");
		baseArr.push("curStarId");
		baseArr.push("StarUse");
		baseArr.push("NonSelected");
		baseArr.push("QualityAble");
		baseArr.push("QualityUse");
		baseArr.push("ProtectGood");
		baseArr.push("ProtectBtn");
		baseArr.push("DrugBtn");
		base.__hx_getFields(baseArr);
	}
	
	
}
