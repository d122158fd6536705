using haxe.lang;

/// <summary>
/// What a reply says the role gained: [{type, code, amount, content}] (or {content: that list}).
/// Deal applies it: items to the bag, currencies to the purse, heroes (content: the hero's record)
/// to the heroes. A reply that also carries the new purse has no currency entries.
/// </summary>
public class HxRewardsResult : haxe.lang.HxObject
{
	public global::Array rewards = new global::Array<object>();

	public bool heroEffect;

	public HxRewardsResult()
	{
	}

	public virtual void setRewards(object result)
	{
		object list = result is global::Array ? result : Reflect.field(result, "content");
		this.rewards = (global::Array) list ?? new global::Array<object>();
	}

	/// <summary>
	/// The heroes gained are shown with the get-hero effect.
	/// </summary>
	public virtual void setHeroEffect()
	{
		this.heroEffect = true;
	}

	/// <summary>
	/// Applies the rewards; mark 2 (a hero call, shown by its own effect) gives no tip. Experience
	/// is the server's to count: when it leaves the role at a new level ({level} of its entry), the
	/// role is read again, for its level and what that level opens.
	/// </summary>
	public virtual void Deal(Null<int> mark)
	{
		HxRoleUser user = HxRoleUser.instance();
		string tip = "";
		bool grown = false;
		foreach (object e in this.rewards)
		{
			object type = Reflect.field(e, "type");
			string code = Runtime.toString(Reflect.field(e, "code"));
			int amount = Runtime.toInt(Reflect.field(e, "amount"));
			string name = null;
			// Equipment is the role's record (the bag reads it from the server), named by the equipment table.
			object equip = HxDataManager.instance().read("equip", "id", new global::Array<object>(new object[] { code })).__get(0);
			if (Runtime.eq(type, HxRewardType.TYPE_ITEM) && equip != null)
			{
				name = Runtime.toString(Reflect.field(equip, "name"));
			}
			else if (Runtime.eq(type, HxRewardType.TYPE_ITEM))
			{
				HxBagControl.instance().addGoods(code, amount);
				name = HxBagControl.instance().getGoodByProtoId(code).getName();
			}
			else if (Runtime.eq(type, HxRewardType.TYPE_CURRENCY))
			{
				if (code == HxMoneyType.MONEY_COPPER)
				{
					user.copper += amount;
					name = HxTEXT.OneString(43);
				}
				else if (code == HxMoneyType.MONEY_MERIT)
				{
					user.geste += amount;
					name = HxTEXT.OneString(44);
				}
				else if (code == HxMoneyType.MONEY_GIFT)
				{
					user.gold += amount;
					name = HxTEXT.OneString(45);
				}
				else if (code == "exp")
				{
					grown = grown || Runtime.toInt(Reflect.field(e, "level")) > user.level;
				}
			}
			else if (Runtime.eq(type, HxRewardType.TYPE_HERO))
			{
				Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().creatHero(Reflect.field(e, "content"));
				name = hero.hmodel.getName();
				if (this.heroEffect)
				{
					HxToy.instance().getHeroEffect(hero.hmodel.prototypeId);
				}
			}

			if (name != null)
			{
				tip = tip + ( tip == "" ? "" : " " ) + name + "x" + amount;
			}
		}

		if (tip != "" && !( mark.hasValue && mark.value == 2 ))
		{
			HxMessageManager.Notice(tip, default(string));
		}

		HxSystemConfigure.instance().refreshUserInfo(default(Null<int>));
		if (grown)
		{
			user.sendCodeUserInfo();
		}
	}
}
