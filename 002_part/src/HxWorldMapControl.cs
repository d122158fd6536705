/*
 * Drives the world-map screen as a singleton created on first use. It collects gate, chapter and
 * star data from HxTollgateManager and HxDataManager, turns it into dynamic objects and pushes
 * them to the HxWorldMap view through numbered initMap and SelectGateOut calls. Data arrives later
 * than it is requested: DataReady takes reward and chapter-star loads, while DgetMapUserData and
 * DgetStarReward take replies carrying a code and content. Each stores what it receives in fields
 * before it refreshes the view. Some methods depend on state that others set, so getCurrentMap
 * (areaId, Charter), getGateInfo (currentTollgate) and DataReadyCheck (mapPosData,
 * chapterStarData) must run before the methods that read those fields.
 */
using System;
using haxe.lang;

/// <summary>
/// Keeps all world-map state on one shared object. The fields are public, so outside code and the
/// hash-based accessors at the end can read and write them directly.
/// </summary>
public class HxWorldMapControl : haxe.lang.HxObject
{
	/// <summary>
	/// Singleton slot, filled on the first instance() call.
	/// </summary>
	public     static HxWorldMapControl m_instance;
	
	/// <summary>
	/// Goods built from the current gate's drop list on DataReady's no-hero path. equipTips indexes
	/// into it, so it reflects only the last gate whose rewards were loaded.
	/// </summary>
	public     Array itemArr;
	
	/// <summary>
	/// Tick counter for TimeRunning. It runs from 0 to 10, and reaching 10 rebuilds the routes and
	/// resets it.
	/// </summary>
	public     int count;
	
	/// <summary>
	/// Per-area route data from the map-user-data reply, indexed in getRandomRoute by the same
	/// index as mapPosData. Each element is an array of arrays of route records. It stays null
	/// until DgetMapUserData succeeds, and getRandomRoute does nothing while it is null.
	/// </summary>
	public     Array<object> chapterDatas;
	
	/// <summary>
	/// Star total of the current chapter; getStarStatu compares reward thresholds against it.
	/// </summary>
	public     int currenStar;
	
	/// <summary>
	/// Star thresholds already claimed in the current chapter; getStarStatu searches it to report
	/// Received.
	/// </summary>
	public     Array starRewardsArr;
	
	/// <summary>
	/// Stage records grouped by DataReadyCheck into 13 buckets at index areaId - 1. getRandomRoute
	/// reads start and target positions from it.
	/// </summary>
	public     Array<object> mapPosData;
	
	/// <summary>
	/// Chapter star rows, each with an id of the form chapter:N plus starRewards and stageMax.
	/// Stored when DataReady gets the LOAD_ChapterStar event.
	/// </summary>
	public     Array chapterStarData;
	
	/// <summary>
	/// Stage entries of the area being shown, from getStageByAreaId; getMapData walks them in
	/// order.
	/// </summary>
	public     Array Charter;
	
	/// <summary>
	/// Last init flag passed to getCurrentMap on the non-isGang path.
	/// </summary>
	public     bool isInit;
	
	/// <summary>
	/// Area number being shown. It keys HxTollgateManager's chapterStars and chapterStarsRewards
	/// tables and forms the chapter:N ids.
	/// </summary>
	public     int areaId;
	
	/// <summary>
	/// Gate chosen by getGateInfo. setHeroInfo and gotoEnterScene dereference it, so getGateInfo
	/// must run first.
	/// </summary>
	public     HxTollgate currentTollgate;
	
	/// <summary>
	/// View that receives every update. Within this class it is assigned only through
	/// __hx_setField, so it must be set before any refresh.
	/// </summary>
	public     HxWorldMap worldMap;
	
	
	/// <summary>
	/// Normal construction path. It runs __hx_ctor, which initialises nothing, so every field
	/// starts as null, 0 or false.
	/// </summary>
	public HxWorldMapControl(){
		unchecked
		{
			HxWorldMapControl.__hx_ctor(this);
		}
	}
	
	
	/// <summary>
	/// Construction that skips __hx_ctor; __hx_createEmpty uses it.
	/// </summary>
	public HxWorldMapControl(haxe.lang.EmptyObject empty){
		unchecked
		{
		}
	}
	
	
	public static   void __hx_ctor(HxWorldMapControl __temp_me341){
		unchecked
		{
		}
	}
	
	
	/// <summary>
	/// Returns the shared instance, creating it with default fields on the first call; later calls
	/// return the same object.
	/// </summary>
	public static   HxWorldMapControl instance(){
		unchecked
		{
			if ((HxWorldMapControl.m_instance == null)) {
				HxWorldMapControl.m_instance = new HxWorldMapControl();
			}
			
			return HxWorldMapControl.m_instance;
		}
	}
	
	
	/// <summary>
	/// Works out the player's chapter from the highest gate index. Index 1 gives chapter 1.
	/// Otherwise it checks the gate before the highest one: if that gate's pass status is above
	/// LEVEL_NORMAL, the result is the highest gate's area, else the previous gate's area. Example:
	/// index 8 checks guanqia:7, and if that gate is past normal, it returns the area of guanqia:8.
	/// </summary>
	public static   int getCurrentChapter(){
		unchecked
		{
			int totalGateIndex = HxTollgateManager.instance().getMaxTollgateIndex();
			int curChapter;
			if ((totalGateIndex == 1)) {
				curChapter = 1;
			}
			 else {
				HxTollgate nGate = HxTollgateManager.instance().getTollgateByGateId((("guanqia:") + global::haxe.lang.Runtime.toString((totalGateIndex - 1))));
				if ((nGate.getPassStatus() > HxTollgateType.LEVEL_NORMAL)) {
					curChapter = HxTollgateManager.instance().getTollgateByGateId((("guanqia:") + global::haxe.lang.Runtime.toString(totalGateIndex))).getAreaId();
				}
				 else {
					curChapter = nGate.getAreaId();
				}
				
			}
			
			return curChapter;
		}
	}
	
	
	/// <summary>
	/// Builds markup for a gate name: a fixed style prefix, then each character followed by
	/// &lt;n&gt;, then the trailing &lt;n&gt; is cut off. Example: AB gives the prefix plus
	/// A&lt;n&gt;B.
	/// </summary>
	public static   string getGateName(string name){
		unchecked
		{
			string outstr = "<s:0.06><c:ffffff>";
			{
				int _g1 = 0;
				int _g = name.Length;
				while ((_g1 < _g)){
					int i = _g1++;
					outstr = global::haxe.lang.Runtime.concat(outstr, global::haxe.lang.Runtime.concat(global::haxe.lang.StringExt.charAt(name, i), "<n>"));
				}
				
			}
			
			// Removes the last three characters, which is the final <n>. With an empty name there
			// is no <n>, so the three characters come off the prefix instead.
			outstr = global::haxe.lang.StringExt.substr(outstr, 0, new global::haxe.lang.Null<int>(( outstr.Length - 3 ), true));
			return outstr;
		}
	}
	
	
	/// <summary>
	/// Runtime factory hook that builds an instance without running __hx_ctor.
	/// </summary>
	public static new object __hx_createEmpty(){
		unchecked
		{
			return new HxWorldMapControl(haxe.lang.EmptyObject.EMPTY);
		}
	}
	
	
	/// <summary>
	/// Runtime factory hook that ignores its argument array and builds an instance normally.
	/// </summary>
	public static new object __hx_create(Array arr){
		unchecked
		{
			return new HxWorldMapControl();
		}
	}
	
	
	/// <summary>
	/// Handles data-load events. The event's EventThingsName object carries Id, which picks the
	/// kind of load, and Own, which names the requester; EventParam holds the payload. A stage
	/// reward load, as requested by getGateInfo, fills the gate popup. A chapterStar reward load,
	/// as requested by ChapterStarRewards, fills the star-reward popup. A LOAD_ChapterStar load is
	/// stored in chapterStarData.
	/// </summary>
	public virtual   void DataReady(object _v){
		unchecked
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Id", 16379, true), HxDataManager.LOAD_RewardByIds)) {
				if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Own", 3955238, true), "stage")) {
					// Hands the loaded rewards to the reward manager before the hero list and drop
					// list are fetched.
					HxRewardManager.instance().setGateReward(((Array) (global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true)) ));
					Array heroArr = Hx_Hero_HeroManager.instance().getHerosByTollgate();
					// Heroes for the gate take priority. Only when there are none are the drop
					// items shown instead, with mark 2.
					if ((((int) (global::haxe.lang.Runtime.getField_f(heroArr, "length", 520590566, true)) ) > 0)) {
						this.setHeroInfo(heroArr, 1);
					}
					 else {
						Array<object> dropArr = HxRewardManager.instance().getGateItemReward();
						// Rebuilt from scratch each time, so equipTips indexes refer to the latest
						// gate's drops.
						itemArr = new Array<object>();
						{
							int _g1 = 0;
							int _g = dropArr.length;
							while ((_g1 < _g)){
								int i = _g1++;
								global::haxe.lang.Runtime.callField(itemArr, "push", 1247875546, new Array<object>(new object[]{Hx_Goods_GoodsParser.GetGoods(global::haxe.lang.Runtime.toString(dropArr[i]))}));
							}
							
						}
						
						// Sorts the goods ascending by proto.level, then by proto.quality, both
						// compared as numbers.
						itemArr = HxArraySort.sortArrayByKeys(itemArr, new Array<object>(new object[]{"proto.level", "proto.quality"}), new Array<int>(new int[]{( HxArraySort.NUMERIC | HxArraySort.ASC ), ( HxArraySort.NUMERIC | HxArraySort.ASC )}));
						setHeroInfo(itemArr, 2);
					}
					
				}
				 else if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Own", 3955238, true), "chapterStar")) {
					// Takes the fixed string of the first EventParam entry as the reward JSON and
					// the event's Param as the star threshold, matching the descriptor built in
					// ChapterStarRewards.
					this.setChapterStarRewards(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.callField(global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true), "__get", 1915412854, new Array<object>(new object[]{0})), "fixed", 10615156, true)), ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Param", 1350758509, true))) ));
				}
				
			}
			 else if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(_v, "EventThingsName", 1171064394, true), "Id", 16379, true), HxDataManager.LOAD_ChapterStar)) {
				// Once stored, getChapterStar and the star summary in getMapData have data to
				// search.
				chapterStarData = ((Array) (global::haxe.lang.Runtime.getField(_v, "EventParam", 811699763, true)) );
			}
			
		}
	}
	
	
	/// <summary>
	/// Opens a tip for a drop item shown with mark 2; index follows itemArr's sorted order.
	/// </summary>
	public virtual   void equipTips(int index){
		unchecked
		{
			HxDes.CreateTips(this.itemArr[index], default(global::haxe.lang.Null<int> ), null);
		}
	}
	
	
	/// <summary>
	/// Builds the gate popup payload: Title from currentTollgate, Mark, and HeroInfo with one entry
	/// per element of arr. Mark 1 takes hero attributes from HxGatherHeroControl; any other mark
	/// reads point, name, quality colour and protoId from goods objects. With p as the gate's pass
	/// status, an entry is unlocked when p &gt; i and passed when p &gt; i + 1. Example: p = 2
	/// makes entry 0 unlocked and passed, entry 1 unlocked but not passed, and later entries
	/// locked.
	/// </summary>
	public virtual   void setHeroInfo(Array arr, int mark){
		unchecked
		{
			object _g = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
			Array _g1 = new Array<object>();
			{
				int _g2 = 0;
				int _g3 = ( (int) (global::haxe.lang.Runtime.getField_f(arr, "length", 520590566, true)) );
				while ((_g2 < _g3)){
					int i = _g2++;
					object heroObj = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
					if ((mark == 1)) {
						// Replaces the empty object, so the flags below are written onto the
						// object getHeroProtoAttr returned.
						heroObj = HxGatherHeroControl.instance().getHeroProtoAttr(arr[i]);
					}
					 else {
						global::haxe.lang.Runtime.setField(heroObj, "HeadPoint", 2078000880, global::haxe.lang.Runtime.callField(arr[i], "getPoint", 644269018, default(Array)));
						global::haxe.lang.Runtime.setField(heroObj, "NickName", 1622795182, global::haxe.lang.Runtime.callField(arr[i], "getName", 461513217, default(Array)));
						global::haxe.lang.Runtime.setField(heroObj, "Quality", 295513247, HxConstant.getEColorbyIndex(((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.callField(arr[i], "getQuality", 330140361, default(Array)))) )));
						global::haxe.lang.Runtime.setField(heroObj, "Id", 16379, global::haxe.lang.Runtime.getField(arr[i], "protoId", 2089727203, true));
					}
					
					if ((this.currentTollgate.getPassStatus() > i)) {
						global::haxe.lang.Runtime.setField(heroObj, "Unlock", 438376164, true);
					}
					 else {
						global::haxe.lang.Runtime.setField(heroObj, "Unlock", 438376164, false);
					}
					
					if ((this.currentTollgate.getPassStatus() > (i + 1))) {
						global::haxe.lang.Runtime.setField(heroObj, "PassStatus", 521942787, true);
					}
					 else {
						global::haxe.lang.Runtime.setField(heroObj, "PassStatus", 521942787, false);
					}
					
					global::haxe.lang.Runtime.callField(_g1, "push", 1247875546, new Array<object>(new object[]{heroObj}));
				}
				
			}
			
			global::haxe.lang.Runtime.setField(_g, "Title", 594052472, this.currentTollgate.getName());
			global::haxe.lang.Runtime.setField(_g, "HeroInfo", 753261992, _g1);
			global::haxe.lang.Runtime.setField(_g, "Mark", 858745901, mark);
			// Shows the popup through channel 1, then calls channel 2 with no data.
			this.worldMap.SelectGateOut(1, _g);
			this.worldMap.SelectGateOut(2, default(object));
		}
	}
	
	
	/// <summary>
	/// Builds route records for the current area and its neighbours and sends them as initMap 5.
	/// Source indices run from f to t - 1: areaId 1 uses 0 and 1, areaId 13 uses 11 and 12, and any
	/// other area uses areaId - 2 to areaId (areaId 5 gives 3, 4 and 5). Each record starts at a
	/// position in its own area and ends at a random position in a random area of the same range. A
	/// null chapter slot returns at once without updating the map.
	/// </summary>
	public virtual   void getRandomRoute(){
		unchecked
		{
			if ((this.chapterDatas == null)) {
				return;
			}
			
			Array<object> tmparr;
			int f;
			int t;
			if ((this.areaId == 1)) {
				f = ( this.areaId - 1 );
				t = ( this.areaId + 1 );
			}
			 else if ((this.areaId == 13)) {
				f = ( this.areaId - 2 );
				t = this.areaId;
			}
			 else {
				f = ( this.areaId - 2 );
				t = ( this.areaId + 1 );
			}
			
			Array finalArr = new Array<object>();
			int i1;
			int j1;
			int maxLen1;
			
			// chapterDatas and mapPosData share index i here, so chapter entries line up with the
			// area position buckets.
			for (int i = f;i < t; ++i) {
				if ((this.chapterDatas[i] == null)) {
					return;
				}
				
				tmparr = ((Array<object>) (((Array) (this.chapterDatas[i]) ).cast<object>()) );
				if ((tmparr == null)) {
					return;
				}
				
				maxLen1 = ((int) (global::haxe.lang.Runtime.toInt(tmparr.length)) );
				for (int j = 0;j < maxLen1; ++j) {
					// j also indexes area i's position bucket, so each chapter row needs a
					// matching position entry there.
					for (int m = 0;m < ( (int) (global::haxe.lang.Runtime.getField_f(tmparr[j], "length", 520590566, true)) ); ++m) {
						// Truncating NextDouble() * (t - f) + f gives an integer from f to t - 1.
						// With f = 3 and t = 6, a draw of 0.5 gives 4.
						i1 = ((int) (((Math.rand.NextDouble() * (( t - f ))) + f)) );
						// For a neighbour area, drawing that same area as the target ends the rest
						// of the row. In the current area (index areaId - 1) a route may stay
						// inside it.
						if (!( ( ( ( i == ( this.areaId - 1 ) ) )) )) {
							if ((i1 == i)) {
								break;
							}
							
						}
						
						// Random position index within the target area's bucket, in 0 to the
						// bucket length minus 1.
						j1 = ((int) (((Math.rand.NextDouble() * ( (int) (global::haxe.lang.Runtime.getField_f(this.mapPosData[i1], "length", 520590566, true)) )))) );
						object retObj = ((object) (((Array) (tmparr[j]) )[m]) );
						string quality = HxConstant.getEColorbyIndex(((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(retObj, "quality", 1145832639, true))) ));
						object nickname = global::haxe.lang.Runtime.getField(retObj, "nickname", 472841070, true);
						object namePoint = global::haxe.lang.Runtime.getField(retObj, "namePoint", 1078231557, true);
						object pX = global::haxe.lang.Runtime.getField(((Array) (this.mapPosData[i]) )[j], "posX", 1247577156, true);
						object pY = global::haxe.lang.Runtime.getField(((Array) (this.mapPosData[i]) )[j], "posY", 1247577157, true);
						object pZ = global::haxe.lang.Runtime.getField(((Array) (this.mapPosData[i]) )[j], "posZ", 1247577158, true);
						object linePx = global::haxe.lang.Runtime.getField(((Array) (this.mapPosData[i1]) )[j1], "posX", 1247577156, true);
						object linePy = global::haxe.lang.Runtime.getField(((Array) (this.mapPosData[i1]) )[j1], "posY", 1247577157, true);
						object linePz = global::haxe.lang.Runtime.getField(((Array) (this.mapPosData[i1]) )[j1], "posZ", 1247577158, true);
						// One record holds the start coordinates, nickname, name point, quality
						// colour and target coordinates.
						object _g = new haxe.lang.DynamicObject(new Array<int>(new int[]{49175837, 49175838, 49175839, 472841070, 1078231557, 1145832639, 1982409431, 1982409432, 1982409433}), new Array<object>(new object[]{pX, pY, pZ, nickname, namePoint, quality, linePx, linePy, linePz}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
						global::haxe.lang.Runtime.callField(finalArr, "push", 1247875546, new Array<object>(new object[]{_g}));
					}
					
				}
				
			}
			
			this.worldMap.initMap(5, finalArr);
		}
	}
	
	
	/// <summary>
	/// Timer callback. Starting from 0, the counter reaches 10 after ten calls, and the eleventh
	/// call resets it and rebuilds the routes, so routes change once every eleven ticks.
	/// </summary>
	public virtual   void TimeRunning(int _time){
		unchecked
		{
			if ((this.count == 10)) {
				this.count = 0;
				this.getRandomRoute();
			}
			 else {
				++this.count;
			}
			
		}
	}
	
	
	/// <summary>
	/// Removes this object from HxTimer, undoing the registration made in DgetMapUserData.
	/// </summary>
	public virtual   void releaseTimer(){
		unchecked
		{
			HxTimer.Release(this);
		}
	}
	
	
	/// <summary>
	/// Handles the reply to a star-reward claim. The Common loading overlay is released first, so
	/// it also goes away on failure. With code 0, any new star count and claimed thresholds are
	/// written both here and into HxTollgateManager's per-area tables, so later getMapData calls
	/// see them. The granted rewards are then processed and the star-reward list is rebuilt with
	/// fresh statuses. Any other code shows a notice.
	/// </summary>
	public virtual   void DgetStarReward(object _v){
		unchecked
		{
			HxLoading.Release(HxLoading.Common, new global::haxe.lang.Null<bool>(false, true));
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true), 0)) {
				object content = global::haxe.lang.Runtime.getField(_v, "content", 427265337, true);
				if (Reflect.hasField(global::haxe.lang.Runtime.getField(content, "chapterstar", 295578079, true), "stars")) {
					this.currenStar = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(content, "chapterstar", 295578079, true), "stars", 67859553, true))) );
					// Keyed by areaId, the same key getMapData reads back.
					global::HxTollgateManager.instance().chapterStarsRewards[this.areaId] = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(content, "chapterstar", 295578079, true), "rewards", 733865508, true);
					global::HxTollgateManager.instance().chapterStars[this.areaId] = this.currenStar;
					this.starRewardsArr = ((Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(content, "chapterstar", 295578079, true), "rewards", 733865508, true)) );
				}
				
				HxRewardsResult result = new HxRewardsResult();
				result.setRewards(global::haxe.lang.Runtime.getField(content, "rewardsResult", 1984689697, true));
				result.Deal(default(global::haxe.lang.Null<int> ));
				// Rebuilt after starRewardsArr changes, so a threshold just claimed now reports
				// Received.
				this.worldMap.initMap(7, this.starRewards(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.getChapterStar(), "starRewards", 1688676466, true))));
			}
			 else {
				HxMessageManager.Notice("领取失败", null);
			}
			
		}
	}
	
	
	/// <summary>
	/// Requests the reward for a star threshold in the current chapter, sending chapter and stars
	/// as JSON. Example: areaId 3 and stars 6 send {"chapter":"chapter:3","stars":6}.
	/// </summary>
	public virtual   void getStarReward(int stars){
		unchecked
		{
			HxMessage msg = new HxMessage();
			msg.code = HxMessageCode.GET_STAR_REWARD;
			msg.serverData = (((("{\"chapter\":\"chapter:") + global::haxe.lang.Runtime.toString(this.areaId)) + "\",\"stars\":") + global::haxe.lang.Runtime.toString(stars)) + "}";
			HxMessageManager.instance().sendMessage(msg.gcontent(), default(global::haxe.lang.Null<bool> ));
		}
	}
	
	
	/// <summary>
	/// Handles the map-user-data reply. On code 0 it stores the content as chapterDatas, draws
	/// routes at once, resets the tick counter and registers with HxTimer. Any other code changes
	/// nothing.
	/// </summary>
	public virtual   void DgetMapUserData(object _v){
		unchecked
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(_v, "code", 1103409453, true), 0)) {
				chapterDatas = ((Array<object>) (((Array) (global::haxe.lang.Runtime.getField(_v, "content", 427265337, true)) ).cast<object>()) );
				this.getRandomRoute();
				count = 0;
				HxTimer.Register(((HxWorldMapControl) (this) ));
			}
			
		}
	}
	
	
	/// <summary>
	/// Requests map user data with passNum one above the manager's highest stage index, for example
	/// 11 when that index is 10.
	/// </summary>
	public virtual   void getMapUserData(){
		unchecked
		{
			HxMessage msg = new HxMessage();
			msg.code = HxMessageCode.USER_TOLLGATE_DATA;
			global::System.Int32 passNum = ((global::System.Int32) (HxTollgateManager.instance().GetMaxStageIndex() + 1) );
			msg.serverData = (("{\"passNum\":") + global::haxe.lang.Runtime.toString(passNum)) + "}";
			HxMessageManager.instance().sendMessage(msg.gcontent(), default(global::haxe.lang.Null<bool> ));
		}
	}
	
	
	/// <summary>
	/// Enters currentTollgate at difficulty diff when that difficulty's level is at most the gate's
	/// pass status; otherwise shows text 1. On entry it closes the popup and map (SelectGateOut 3,
	/// initMap 3) and reports to the guide if a task with a non-empty Id is active. It then records
	/// gate and difficulty in HxTollgateManager and builds the scene.
	/// </summary>
	public virtual   void gotoEnterScene(string diff){
		unchecked
		{
			if ((HxTollgateType.getLevelByServer(diff) <= this.currentTollgate.getPassStatus())) {
				this.worldMap.SelectGateOut(3, default(object));
				this.worldMap.initMap(3, default(object));
				object v = HxTaskList.instance().getOnTask();
				if ((( ( ( ( ( v != default(object) ) ) ) && ( ( ( global::haxe.lang.Runtime.getField(v, "Id", 16379, true) != default(object) ) ) ) )) && ( ( ( !global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(v, "Id", 16379, true), "") ) ) ))) {
					HxNewGuide.instance().listenerGuide(HxGuideCondition.ACT_QUEST_TO_FINISH_STATUS, HxNewGuide.instance().CurTaskId());
				}
				
				HxTollgateManager.instance().setCurrentTollgate(this.currentTollgate.stageId, default(global::haxe.lang.Null<bool> ));
				HxTollgateManager.instance().setCurrentDifficulty(diff, default(global::haxe.lang.Null<bool> ));
				HxDuplicate.instance().setSceneInfo();
				HxDuplicate.instance().CreatMainScene(default(global::haxe.lang.Null<int> ));
			}
			 else {
				HxMessageManager.Notice(HxTEXT.OneString(1), null);
			}
			
			// Runs in both branches: the WorldMap loading overlay is released whenever the view's
			// curDiff is not empty.
			if ((!( global::System.String.Equals(this.worldMap.curDiff, "") ) )) {
				HxLoading.Release(HxLoading.WorldMap, new global::haxe.lang.Null<bool>(false, true));
			}
			
		}
	}
	
	
	/// <summary>
	/// Selects a gate and starts loading its rewards; it always returns null. The load descriptor
	/// sets Own to stage, Mark to WorldMap and Id to LOAD_RewardByIds, the case DataReady turns
	/// into the gate popup. It also tells the guide that the map-level panel is open, as
	/// ACT_PANEL_MAP_LEVEL joined by an underscore to the gate's index.
	/// </summary>
	public virtual   object getGateInfo(string gateId){
		unchecked
		{
			this.currentTollgate = HxTollgateManager.instance().getTollgateByGateId(gateId);
			HxDataManager.instance().loadRewardsByIds(((object) (new haxe.lang.DynamicObject(new Array<int>(new int[]{3955238, 858745901}), new Array<object>(new object[]{"stage", "WorldMap"}), new Array<int>(new int[]{16379}), new Array<double>(new double[]{HxDataManager.LOAD_RewardByIds})) )), this.currentTollgate.getRewardArr());
			HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_OPEN_PANEL, global::haxe.lang.Runtime.toString((((global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString(HxGuideCondition.ACT_PANEL_MAP_LEVEL), "_")) + global::haxe.lang.Runtime.toString(this.currentTollgate.index())))));
			return default(object);
		}
	}
	
	
	/// <summary>
	/// Builds the full map payload for initMap 1 from areaId and Charter, so getCurrentMap must set
	/// both first. It also reloads currenStar and starRewardsArr for this area from
	/// HxTollgateManager. Charter entries with a known tollgate go to TotalGate; the rest go to
	/// LockGate with positions only.
	/// </summary>
	public virtual   object getMapData(){
		unchecked
		{
			object retObj = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
			object chapterObj;
			Array chapterArr = new Array<object>(new object[]{});
			Array lockArr = new Array<object>(new object[]{});
			string currentGateId = HxTollgateManager.instance().getCurrentTollgate();
			currenStar = HxTollgateManager.instance().chapterStars[areaId];
			starRewardsArr = ((Array) (HxTollgateManager.instance().chapterStarsRewards[areaId]) );
			global::haxe.lang.Runtime.setField(retObj, "CurrentChapter", 101909620, this.areaId);
			global::haxe.lang.Runtime.setField(retObj, "CurrentGate", 1629711044, 0);
			{
				int _g1 = 0;
				int _g = ( (int) (global::haxe.lang.Runtime.getField_f(this.Charter, "length", 520590566, true)) );
				while ((_g1 < _g)){
					int i = _g1++;
					HxTollgate nGate = HxTollgateManager.instance().getTollgateByGateId(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.Charter[i], "id", 23515, true)));
					if ((nGate != default(HxTollgate))) {
						chapterObj = ((object) (new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}))) );
						global::haxe.lang.Runtime.setField(chapterObj, "Name", 869834347, global::haxe.lang.Runtime.getField(this.Charter[i], "name", 1224700491, true));
						global::haxe.lang.Runtime.setField(chapterObj, "PosX", 892711012, global::haxe.lang.Runtime.getField(this.Charter[i], "posX", 1247577156, true));
						global::haxe.lang.Runtime.setField(chapterObj, "PosY", 892711013, global::haxe.lang.Runtime.getField(this.Charter[i], "posY", 1247577157, true));
						global::haxe.lang.Runtime.setField(chapterObj, "PosZ", 892711014, global::haxe.lang.Runtime.getField(this.Charter[i], "posZ", 1247577158, true));
						global::haxe.lang.Runtime.setField(chapterObj, "X", 88, global::haxe.lang.Runtime.getField(this.Charter[i], "x", 120, true));
						global::haxe.lang.Runtime.setField(chapterObj, "Y", 89, global::haxe.lang.Runtime.getField(this.Charter[i], "y", 121, true));
						// A gate counts as complete only at LEVEL_PASS.
						global::haxe.lang.Runtime.setField(chapterObj, "IsComplete", 1898452707, ( nGate.getPassStatus() == HxTollgateType.LEVEL_PASS ));
						global::haxe.lang.Runtime.setField(chapterObj, "GateId", 170821350, global::haxe.lang.Runtime.getField(this.Charter[i], "id", 23515, true));
						global::haxe.lang.Runtime.setField(chapterObj, "Activation", 879041718, 0);
						global::haxe.lang.Runtime.setField(chapterObj, "MaxStar", 433939574, HxTollgateType.getLevelByServer(nGate.getDifficulty()));
						if ((( (bool) (global::haxe.lang.Runtime.getField(chapterObj, "IsComplete", 1898452707, true)) ))) {
							global::haxe.lang.Runtime.setField(chapterObj, "CurrentStar", 1763726475, global::haxe.lang.Runtime.getField(chapterObj, "MaxStar", 433939574, true));
						}
						 else {
							// An incomplete gate shows one star less than its pass status, so
							// status 3 shows 2.
							global::haxe.lang.Runtime.setField(chapterObj, "CurrentStar", 1763726475, nGate.getPassStatus() - 1);
						}
						
						// CurrentGate is a position within TotalGate, not within Charter, because
						// it is read before the push and locked entries are not counted. It stays
						// 0 when the current gate is not in this area.
						if (global::haxe.lang.Runtime.eq(currentGateId, global::haxe.lang.Runtime.getField(this.Charter[i], "id", 23515, true))) {
							global::haxe.lang.Runtime.setField(retObj, "CurrentGate", 1629711044, ( (int) (global::haxe.lang.Runtime.getField_f(chapterArr, "length", 520590566, true)) ));
						}
						
						global::haxe.lang.Runtime.callField(chapterArr, "push", 1247875546, new Array<object>(new object[]{chapterObj}));
					}
					 else {
						object lockObj = default(object);
						object lockPosX = global::haxe.lang.Runtime.getField(this.Charter[i], "posX", 1247577156, true);
						object lockPosY = global::haxe.lang.Runtime.getField(this.Charter[i], "posY", 1247577157, true);
						object lockPosZ = global::haxe.lang.Runtime.getField(this.Charter[i], "posZ", 1247577158, true);
						object lockX = global::haxe.lang.Runtime.getField(this.Charter[i], "x", 120, true);
						object lockY = global::haxe.lang.Runtime.getField(this.Charter[i], "y", 121, true);
						lockObj = new haxe.lang.DynamicObject(new Array<int>(new int[]{88, 89, 892711012, 892711013, 892711014}), new Array<object>(new object[]{lockX, lockY, lockPosX, lockPosY, lockPosZ}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
						global::haxe.lang.Runtime.callField(lockArr, "push", 1247875546, new Array<object>(new object[]{lockObj}));
					}
					
				}
				
			}
			
			global::haxe.lang.Runtime.setField(retObj, "TotalGate", 49056719, chapterArr);
			global::haxe.lang.Runtime.setField(retObj, "LockGate", 1664438198, lockArr);
			global::haxe.lang.Runtime.setField(retObj, "UserName", 1702260310, HxRoleUser.getNickName());
			global::haxe.lang.Runtime.setField(retObj, "Color", 1569317187, HxConstant.getEColorbyIndex(Hx_Hero_HeroManager.instance().getRoleHero().getQuality()));
			global::haxe.lang.Runtime.setField(retObj, "HeroTitleList", 1596994204, HxPeopleProperty.instance().heroTitleList);
			global::haxe.lang.Runtime.setField(retObj, "CurrentDiff", 1596837054, this.worldMap.curDiff);
			global::haxe.lang.Runtime.setField(retObj, "CurrentGateId", 15131583, this.worldMap.currentGateId);
			// Star summary and reward list are added only when chapterStarData has a row for this
			// area. For example, ChapterStar reads 7/18 for 7 stars and a stageMax of 18.
			object obj = this.getChapterStar();
			if ((obj != default(object))) {
				global::haxe.lang.Runtime.setField(retObj, "ChapterStar", 1621749215, ((global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString(this.currenStar), "/")) + Std.@string(global::haxe.lang.Runtime.getField(obj, "stageMax", 1665409670, true))));
				global::haxe.lang.Runtime.setField(retObj, "ChapterStarReward", 490385070, this.starRewards(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(obj, "starRewards", 1688676466, true))));
			}
			
			return retObj;
		}
	}
	
	
	/// <summary>
	/// Turns a starRewards JSON object into a list of the thresholds it contains, checked in the
	/// fixed order 4, 6, 12, 18; other keys are ignored. Each entry carries the State from
	/// getStarStatu and the threshold as a number. Example: keys 4 and 12 give two entries, in that
	/// order.
	/// </summary>
	public virtual   Array starRewards(string reward){
		unchecked
		{
			object rewardObj = haxe.Json.parse(reward);
			Array rewards = new Array<object>(new object[]{});
			object obj;
			if (Reflect.hasField(rewardObj, "4")) {
				string proStatu = this.getStarStatu(4);
				obj = ((object) (new haxe.lang.DynamicObject(new Array<int>(new int[]{389604849}), new Array<object>(new object[]{proStatu}), new Array<int>(new int[]{93357412}), new Array<double>(new double[]{4d})) ) );
				global::haxe.lang.Runtime.callField(rewards, "push", 1247875546, new Array<object>(new object[]{obj}));
			}
			
			if (Reflect.hasField(rewardObj, "6")) {
				string proStatu = this.getStarStatu(6);
				obj = ((object) (new haxe.lang.DynamicObject(new Array<int>(new int[]{389604849}), new Array<object>(new object[]{proStatu}), new Array<int>(new int[]{93357412}), new Array<double>(new double[]{6d})) ) );
				global::haxe.lang.Runtime.callField(rewards, "push", 1247875546, new Array<object>(new object[]{obj}));
			}
			
			if (Reflect.hasField(rewardObj, "12")) {
				string proStatu = this.getStarStatu(12);
				obj = ((object) (new haxe.lang.DynamicObject(new Array<int>(new int[]{389604849}), new Array<object>(new object[]{proStatu}), new Array<int>(new int[]{93357412}), new Array<double>(new double[]{12d})) ) );
				global::haxe.lang.Runtime.callField(rewards, "push", 1247875546, new Array<object>(new object[]{obj}));
			}
			
			if (Reflect.hasField(rewardObj, "18")) {
				string proStatu = this.getStarStatu(18);
				obj = ((object) (new haxe.lang.DynamicObject(new Array<int>(new int[]{389604849}), new Array<object>(new object[]{proStatu}), new Array<int>(new int[]{93357412}), new Array<double>(new double[]{18d})) ) );
				global::haxe.lang.Runtime.callField(rewards, "push", 1247875546, new Array<object>(new object[]{obj}));
			}
			
			return rewards;
		}
	}
	
	
	/// <summary>
	/// Finds the first chapterStarData row whose id equals chapter: followed by areaId; returns
	/// null if there is none.
	/// </summary>
	public virtual   object getChapterStar(){
		unchecked
		{
			global::System.String chapString = ((global::System.String) (global::haxe.lang.Runtime.concat("chapter:", global::haxe.lang.Runtime.toString(this.areaId))) );
			object retObj = default(object);
			{
				int _g1 = 0;
				int _g = ( (int) (global::haxe.lang.Runtime.getField_f(this.chapterStarData, "length", 520590566, true)) );
				while ((_g1 < _g)){
					int i = _g1++;
					if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(this.chapterStarData[i], "id", 23515, true), chapString)) {
						retObj = this.chapterStarData[i];
						break;
					}
					
				}
				
			}
			
			return retObj;
		}
	}
	
	
	/// <summary>
	/// Status of one threshold: Received if it is in starRewardsArr, otherwise Complete when
	/// currenStar has reached it and Inprogress when it has not. Example with 7 stars and [4]
	/// claimed: 4 is Received, 6 is Complete and 12 is Inprogress.
	/// </summary>
	public virtual   string getStarStatu(int rewardKey){
		unchecked
		{
			int index = HxArraySort.GetArrayIndex(this.starRewardsArr, rewardKey, null);
			string proStatu;
			// An index of -1 is taken to mean the key is not among the claimed thresholds.
			if ((index == -1)) {
				if ((this.currenStar >= rewardKey)) {
					proStatu = "Complete";
				}
				 else {
					proStatu = "Inprogress";
				}
				
			}
			 else {
				proStatu = "Received";
			}
			
			return proStatu;
		}
	}
	
	
	/// <summary>
	/// Builds the popup for one threshold's rewards and sends it as initMap 6 with State, Rewards
	/// and Stars. reward is a JSON array of entries with type, code and amount. Items are looked up
	/// with getItemSO for id, name, quality colour and parsed goodPoint. Copper, merit and gift
	/// currencies get a text label (43, 44 or 45), a fixed point pair and Yellow. Entries of other
	/// types or other currency codes are skipped.
	/// </summary>
	public virtual   void setChapterStarRewards(string reward, int rewardKey){
		unchecked
		{
			Array rewardArr = ((Array) (haxe.Json.parse(reward)) );
			Array retArr = new Array<object>(new object[]{});
			object obj;
			{
				int _g1 = 0;
				int _g = ( (int) (global::haxe.lang.Runtime.getField_f(rewardArr, "length", 520590566, true)) );
				while ((_g1 < _g)){
					int i = _g1++;
					if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(rewardArr[i], "type", 1292432058, true), HxRewardType.TYPE_ITEM)) {
						object itemObj = HxDataManager.instance().getItemSO(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rewardArr[i], "code", 1103409453, true)));
						object item = default(object);
						object id = global::haxe.lang.Runtime.getField(itemObj, "id", 23515, true);
						object name = global::haxe.lang.Runtime.getField(itemObj, "name", 1224700491, true);
						string quality = HxConstant.getEColorbyIndex(((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(itemObj, "quality", 1145832639, true))) ));
						object value = global::haxe.lang.Runtime.getField(rewardArr[i], "amount", 1426264536, true);
						object goodpoint = haxe.Json.parse(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(itemObj, "goodPoint", 154956243, true)));
						item = new haxe.lang.DynamicObject(new Array<int>(new int[]{16379, 869834347, 937565914, 1505567792, 1569317187, 1569764527}), new Array<object>(new object[]{id, name, "Item", goodpoint, quality, value}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
						global::haxe.lang.Runtime.callField(retArr, "push", 1247875546, new Array<object>(new object[]{item}));
					}
					 else if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(rewardArr[i], "type", 1292432058, true), HxRewardType.TYPE_CURRENCY)) {
						if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(rewardArr[i], "code", 1103409453, true), HxMoneyType.MONEY_COPPER)) {
							object copperObj = default(object);
							string nickN = HxTEXT.OneString(43);
							object nCoppervalue = global::haxe.lang.Runtime.getField(rewardArr[i], "amount", 1426264536, true);
							copperObj = new haxe.lang.DynamicObject(new Array<int>(new int[]{16379, 869834347, 937565914, 1505567792, 1569317187, 1569764527}), new Array<object>(new object[]{"", nickN, "Copper", new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{88, 89}), new Array<double>(new double[]{1135.0, 82.0})), "Yellow", nCoppervalue}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
							global::haxe.lang.Runtime.callField(retArr, "push", 1247875546, new Array<object>(new object[]{copperObj}));
						}
						 else if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(rewardArr[i], "code", 1103409453, true), HxMoneyType.MONEY_MERIT)) {
							object meritObj = default(object);
							string nickN = HxTEXT.OneString(44);
							object nMeritValue = global::haxe.lang.Runtime.getField(rewardArr[i], "amount", 1426264536, true);
							meritObj = new haxe.lang.DynamicObject(new Array<int>(new int[]{16379, 869834347, 937565914, 1505567792, 1569317187, 1569764527}), new Array<object>(new object[]{"", nickN, "Geste", new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{88, 89}), new Array<double>(new double[]{1621.0, 1.0})), "Yellow", nMeritValue}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
							global::haxe.lang.Runtime.callField(retArr, "push", 1247875546, new Array<object>(new object[]{meritObj}));
						}
						 else if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField(rewardArr[i], "code", 1103409453, true), HxMoneyType.MONEY_GIFT)) {
							object giftObj = default(object);
							string nickN = HxTEXT.OneString(45);
							object nGiftValue = global::haxe.lang.Runtime.getField(rewardArr[i], "amount", 1426264536, true);
							giftObj = new haxe.lang.DynamicObject(new Array<int>(new int[]{16379, 869834347, 937565914, 1505567792, 1569317187, 1569764527}), new Array<object>(new object[]{"", nickN, "Gold", new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{88, 89}), new Array<double>(new double[]{1216.0, 1.0})), "Yellow", nGiftValue}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
							global::haxe.lang.Runtime.callField(retArr, "push", 1247875546, new Array<object>(new object[]{giftObj}));
						}
						
					}
					
				}
				
			}
			
			obj = new haxe.lang.DynamicObject(new Array<int>(new int[]{}), new Array<object>(new object[]{}), new Array<int>(new int[]{}), new Array<double>(new double[]{}));
			global::haxe.lang.Runtime.setField(obj, "State", 389604849, this.getStarStatu(rewardKey));
			global::haxe.lang.Runtime.setField(obj, "Rewards", 2031029764, retArr);
			global::haxe.lang.Runtime.setField(obj, "Stars", 389604417, rewardKey);
			this.worldMap.initMap(6, obj);
		}
	}
	
	
	/// <summary>
	/// Starts loading one threshold's rewards. It parses the starRewards JSON of this chapter's
	/// row, takes the value under the key written as rewardKey, and requests it with Own
	/// chapterStar and Param rewardKey, which DataReady passes to setChapterStarRewards. Does
	/// nothing if the chapter has no row.
	/// </summary>
	public virtual   void ChapterStarRewards(int rewardKey){
		unchecked
		{
			object result = this.getChapterStar();
			if ((result != default(object))) {
				string rewards = global::haxe.lang.Runtime.toString(Reflect.field(haxe.Json.parse(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "starRewards", 1688676466, true))), Std.@string(rewardKey)));
				HxDataManager.instance().loadRewardsByIds(((object) (new haxe.lang.DynamicObject(new Array<int>(new int[]{3955238, 858745901}), new Array<object>(new object[]{"chapterStar", "WorldMap"}), new Array<int>(new int[]{16379, 1350758509}), new Array<double>(new double[]{HxDataManager.LOAD_RewardByIds, rewardKey})) )), new Array<object>(new object[]{rewards}));
			}
			
		}
	}
	
	
	/// <summary>
	/// Loads static data: groups every stage record by areaId into mapPosData, only on the first
	/// call, then requests chapter stars while they are not yet stored.
	/// </summary>
	public virtual   void DataReadyCheck(){
		unchecked
		{
			if ((this.mapPosData == null)) {
				Array dataArr = ((Array) (HxDataManager.instance().getStageSO("All")) );
				this.mapPosData = new Array<object>(new object[]{new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{}), new Array<object>(new object[]{})});
				int i = 0;
				int maxLen1 = ((int) (global::haxe.lang.Runtime.getField_f(dataArr, "length", 520590566, true)) );
				while ((i < maxLen1)) {
					int ai = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(dataArr[i], "areaId", 794331336, true))) );
					// The bucket index is areaId - 1, so areaId must lie in 1 to 13; area 1 goes
					// to bucket 0.
					global::haxe.lang.Runtime.callField(this.mapPosData[ai - 1], "push", 1247875546, new Array<object>(new object[]{dataArr[i]}));
					++i;
				}
				
			}
			
			if ((chapterStarData == null)) {
				HxDataManager.instance().loadChapterStar();
			}
			
		}
	}
	
	
	/// <summary>
	/// Picks the area and shows it. Missing arguments default to mark -1, init false and isGang
	/// false. With isGang, mark is the area and only areaId and Charter change, with no view
	/// update. Otherwise mark -1 means the current tollgate's area. The map is sent as initMap 1,
	/// then either initMap 2 (init) or fresh routes with the tick counter reset, and the guide is
	/// told that the world map panel for this area is open.
	/// </summary>
	public virtual   void getCurrentMap(haxe.lang.Null<int> __temp_mark338, haxe.lang.Null<bool> __temp__init339, haxe.lang.Null<bool> __temp_isGang340){
		unchecked
		{
			bool isGang = ( ( (! __temp_isGang340.hasValue ) ) ? (false) : (((bool) (__temp_isGang340.value) )) );
			bool _init = ( ( (! __temp__init339.hasValue ) ) ? (false) : (((bool) (__temp__init339.value) )) );
			int mark = ( ( (! __temp_mark338.hasValue ) ) ? (- 1) : (((int) (__temp_mark338.value) )) );
			if (isGang) {
				areaId = mark;
				Charter = HxDataManager.instance().getStageByAreaId(areaId);
			}
			 else {
				isInit = _init;
				if ((mark == - 1)) {
					areaId = HxTollgateManager.instance().getTollgateByGateId(HxTollgateManager.instance().getCurrentTollgate()).getAreaId();
				}
				 else {
					areaId = ((int) (mark) );
				}
				
				Charter = HxDataManager.instance().getStageByAreaId(areaId);
				if (isInit) {
					// On init, the WorldMap overlay is released only when curDiff is empty, the
					// reverse of the check in gotoEnterScene.
					if ((global::System.String.Equals(worldMap.curDiff, ""))) {
						HxLoading.Release(HxLoading.WorldMap, default(global::haxe.lang.Null<bool> ));
					}
					
					this.worldMap.initMap(1, this.getMapData());
					this.worldMap.initMap(2, default(object));
				}
				 else {
					this.worldMap.initMap(1, this.getMapData());
					this.count = 0;
					this.getRandomRoute();
				}
				
				HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CUSTOM, HxGuideCondition.PARAMS_NEXT);
				HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_OPEN_PANEL, global::haxe.lang.Runtime.toString((((global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString(HxGuideCondition.ACT_PANEL_WORLD_MAP), "_")) + global::haxe.lang.Runtime.toString(this.areaId)))));
			}
			
		}
	}
	
	
	/// <summary>
	/// Numeric set by field hash for the three int fields, truncating the double; other hashes go
	/// to the base class.
	/// </summary>
	public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties){
		unchecked
		{
			switch (hash){
				case 794331336:
				{
					this.areaId = ((int) (value) );
					return value;
				}
				
				
				case 830168397:
				{
					this.currenStar = ((int) (value) );
					return value;
				}
				
				
				case 1248019663:
				{
					this.count = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Dynamic set by field hash for every field. areaId, currenStar and count go through
	/// Runtime.toInt, and the rest are cast directly. Unknown hashes go to the base class.
	/// </summary>
	public override   object __hx_setField(string field, int hash, object value, bool handleProperties){
		unchecked
		{
			switch (hash){
				case 613116778:
				{
					this.worldMap = ((HxWorldMap) (value) );
					return value;
				}
				
				
				case 1764525471:
				{
					this.currentTollgate = ((HxTollgate) (value) );
					return value;
				}
				
				
				case 794331336:
				{
					this.areaId = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1663172634:
				{
					this.isInit = ((bool) (value) );
					return value;
				}
				
				
				case 483168427:
				{
					this.Charter = ((Array) (value) );
					return value;
				}
				
				
				case 330318793:
				{
					this.chapterStarData = ((Array) (value) );
					return value;
				}
				
				
				case 400761506:
				{
					this.mapPosData = ((Array<object>) (((Array) (value) ).cast<object>()) );
					return value;
				}
				
				
				case 2043535631:
				{
					this.starRewardsArr = ((Array) (value) );
					return value;
				}
				
				
				case 830168397:
				{
					this.currenStar = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1014006844:
				{
					this.chapterDatas = ((Array<object>) (((Array) (value) ).cast<object>()) );
					return value;
				}
				
				
				case 1248019663:
				{
					this.count = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1600790286:
				{
					this.itemArr = ((Array) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Dynamic get by hash. Fields return their value, and methods return a Closure bound to this
	/// object with the method's name and hash, which __hx_invokeField dispatches on when called.
	/// </summary>
	public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties){
		unchecked
		{
			switch (hash){
				case 613116778:
				{
					return this.worldMap;
				}
				
				
				case 1764525471:
				{
					return this.currentTollgate;
				}
				
				
				case 794331336:
				{
					return this.areaId;
				}
				
				
				case 1663172634:
				{
					return this.isInit;
				}
				
				
				case 483168427:
				{
					return this.Charter;
				}
				
				
				case 330318793:
				{
					return this.chapterStarData;
				}
				
				
				case 400761506:
				{
					return this.mapPosData;
				}
				
				
				case 2043535631:
				{
					return this.starRewardsArr;
				}
				
				
				case 830168397:
				{
					return this.currenStar;
				}
				
				
				case 597699609:
				{
					return new global::haxe.lang.Closure(this, "getCurrentMap", 597699609);
				}
				
				
				case 950609999:
				{
					return new global::haxe.lang.Closure(this, "DataReadyCheck", 950609999);
				}
				
				
				case 1981688325:
				{
					return new global::haxe.lang.Closure(this, "ChapterStarRewards", 1981688325);
				}
				
				
				case 1975473703:
				{
					return new global::haxe.lang.Closure(this, "setChapterStarRewards", 1975473703);
				}
				
				
				case 707691897:
				{
					return new global::haxe.lang.Closure(this, "getStarStatu", 707691897);
				}
				
				
				case 68528393:
				{
					return new global::haxe.lang.Closure(this, "getChapterStar", 68528393);
				}
				
				
				case 1688676466:
				{
					return new global::haxe.lang.Closure(this, "starRewards", 1688676466);
				}
				
				
				case 1992331504:
				{
					return new global::haxe.lang.Closure(this, "getMapData", 1992331504);
				}
				
				
				case 609518287:
				{
					return new global::haxe.lang.Closure(this, "getGateInfo", 609518287);
				}
				
				
				case 682658967:
				{
					return new global::haxe.lang.Closure(this, "gotoEnterScene", 682658967);
				}
				
				
				case 1014006844:
				{
					return this.chapterDatas;
				}
				
				
				case 1795271643:
				{
					return new global::haxe.lang.Closure(this, "getMapUserData", 1795271643);
				}
				
				
				case 2111314719:
				{
					return new global::haxe.lang.Closure(this, "DgetMapUserData", 2111314719);
				}
				
				
				case 1134852375:
				{
					return new global::haxe.lang.Closure(this, "getStarReward", 1134852375);
				}
				
				
				case 2041486931:
				{
					return new global::haxe.lang.Closure(this, "DgetStarReward", 2041486931);
				}
				
				
				case 1465407614:
				{
					return new global::haxe.lang.Closure(this, "releaseTimer", 1465407614);
				}
				
				
				case 1248019663:
				{
					return this.count;
				}
				
				
				case 1106357586:
				{
					return new global::haxe.lang.Closure(this, "TimeRunning", 1106357586);
				}
				
				
				case 1603892112:
				{
					return new global::haxe.lang.Closure(this, "getRandomRoute", 1603892112);
				}
				
				
				case 60091210:
				{
					return new global::haxe.lang.Closure(this, "setHeroInfo", 60091210);
				}
				
				
				case 704768392:
				{
					return new global::haxe.lang.Closure(this, "equipTips", 704768392);
				}
				
				
				case 1600790286:
				{
					return this.itemArr;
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
	}
	
	
	/// <summary>
	/// Numeric get for the three int fields, returned as doubles; other hashes go to the base
	/// class.
	/// </summary>
	public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties){
		unchecked
		{
			switch (hash){
				case 794331336:
				{
					return ((double) (this.areaId) );
				}
				
				
				case 830168397:
				{
					return ((double) (this.currenStar) );
				}
				
				
				case 1248019663:
				{
					return ((double) (this.count) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Calls a method by hash with arguments taken from dynargs, converting each with
	/// Runtime.toInt, Runtime.toString or a cast. Methods with results return them; the others
	/// break out and return null.
	/// </summary>
	public override   object __hx_invokeField(string field, int hash, Array dynargs){
		unchecked
		{
			switch (hash){
				case 597699609:
				{
					this.getCurrentMap(haxe.lang.Null<object>.ofDynamic<int>(dynargs[0]), haxe.lang.Null<object>.ofDynamic<bool>(dynargs[1]), haxe.lang.Null<object>.ofDynamic<bool>(dynargs[2]));
					break;
				}
				
				
				case 950609999:
				{
					this.DataReadyCheck();
					break;
				}
				
				
				case 1981688325:
				{
					this.ChapterStarRewards(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				
				case 1975473703:
				{
					this.setChapterStarRewards(global::haxe.lang.Runtime.toString(dynargs[0]), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ));
					break;
				}
				
				
				case 707691897:
				{
					return this.getStarStatu(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				
				case 68528393:
				{
					return this.getChapterStar();
				}
				
				
				case 1688676466:
				{
					return this.starRewards(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1992331504:
				{
					return this.getMapData();
				}
				
				
				case 609518287:
				{
					return this.getGateInfo(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 682658967:
				{
					this.gotoEnterScene(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 1795271643:
				{
					this.getMapUserData();
					break;
				}
				
				
				case 2111314719:
				{
					this.DgetMapUserData(dynargs[0]);
					break;
				}
				
				
				case 1134852375:
				{
					this.getStarReward(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				
				case 2041486931:
				{
					this.DgetStarReward(dynargs[0]);
					break;
				}
				
				
				case 1465407614:
				{
					this.releaseTimer();
					break;
				}
				
				
				case 1106357586:
				{
					this.TimeRunning(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				
				case 1603892112:
				{
					this.getRandomRoute();
					break;
				}
				
				
				case 60091210:
				{
					this.setHeroInfo(((Array) (dynargs[0]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ));
					break;
				}
				
				
				case 704768392:
				{
					this.equipTips(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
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
	}
	
	
	/// <summary>
	/// Adds the names of the twelve instance fields, then lets the base class add its own.
	/// </summary>
	public override   void __hx_getFields(Array<object> baseArr){
		unchecked
		{
			baseArr.push("worldMap");
			baseArr.push("currentTollgate");
			baseArr.push("areaId");
			baseArr.push("isInit");
			baseArr.push("Charter");
			baseArr.push("chapterStarData");
			baseArr.push("mapPosData");
			baseArr.push("starRewardsArr");
			baseArr.push("currenStar");
			baseArr.push("chapterDatas");
			baseArr.push("count");
			baseArr.push("itemArr");
			base.__hx_getFields(baseArr);
		}
	}
}
