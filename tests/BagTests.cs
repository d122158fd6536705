using System;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The bag (goods, tips, selling, using, combining, wearing, the reel), strengthening, another role's equipment, the currency bar.</summary>
public class BagTests : GameTest
{
	/// <summary>The main scene, then the bag from the main menu; before is the server state the role has by then.</summary>
	static Role OpenBag(Action<Role> before = null)
	{
		Role role = MainMenu();
		before?.Invoke(role);
		Menu(7);
		return role;
	}

	static void Click(string name) => Click(Commands.Find(name, System.IO.TextWriter.Null));

	static readonly FieldInfo SlotId = typeof(M_BagGoodsItem).GetField("id", BindingFlags.NonPublic | BindingFlags.Instance);

	/// <summary>The clickable slot of the page on show holding a good (an item id or an equipment uid).</summary>
	static GameObject Slot(string id) => Host.Objects.Select(o => o.GetComponent<M_BagGoodsItem>())
		.First(m => m != null && m.Viewer.ClickBtn.MyClickLayer == 1 && (string)SlotId.GetValue(m) == id).Viewer.ClickBtn.gameObject;

	/// <summary>A number shown in colour markup.</summary>
	static int Plain(string name) => int.Parse(System.Text.RegularExpressions.Regex.Replace(Text(name), "<[^>]*>", ""));

	[Fact]
	public void TheBagShowsSellsUsesCombinesAndWears()
	{
		Role role = OpenBag();
		Assert.Equal(1, ClickLayer.NowClickLayer);
		Assert.Contains(role.bag.Count(b => b.Value > 0) + 2 + "/48", Text("ContainerText"));
		EquipRecord sword = role.equips.First(e => e.id == "eq:wuqi01");

		// A slot's tip; wearing it puts the sword on the role's hero and its attack on the panel.
		int attack = Plain("Bag_Attack");
		Click(Slot(sword.uid));
		Assert.Contains("Iron sword", Text("Title"));
		Click("Bag_Equip");
		Assert.Equal(role.heroes.First(h => h.role).id, sword.hero);
		Assert.Equal(attack + 20, Plain("Bag_Attack"));
		Click("HeroHead1");
		Assert.Contains("Swordsman", Text("Bag_HeroName"));
		Click("HeroHead0");

		// Selling a stack: its copper, the stack gone (the reply brings the goods given meanwhile).
		role.bag["it:tongqiandai"] = 2;
		role.bag["it:baoshi01"] = 7;
		int copper = role.copper;
		Click("Bag_Sell");
		Click(Slot("it:zizhi01"));
		Click("Bag_Sell");
		Assert.Equal((copper + 5, 0), (role.copper, role.bag["it:zizhi01"]));

		// Using a copper purse, combining pearl shards.
		Click("Bag_Head_Consume");
		Click(Slot("it:tongqiandai"));
		Click("Bag_Equip");
		Click("Combine_Usebtn");
		Assert.Equal((copper + 1005, 1), (role.copper, role.bag["it:tongqiandai"]));
		Assert.Equal(1, ClickLayer.NowClickLayer);
		// The last one: the tab's list comes back empty, and the bag takes it without an error.
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.IO.TextWriter console = Console.Error;
		Console.SetError(log);
		try { Click(Slot("it:tongqiandai")); Click("Bag_Equip"); Click("Combine_Usebtn"); }
		finally { Console.SetError(console); }
		Assert.Equal(0, role.bag["it:tongqiandai"]);
		Assert.DoesNotContain("Exception", log.ToString());
		Click("Bag_Head_Materia");
		Click(Slot("it:baoshi01"));
		Click("Bag_Combine");
		Click("Combine_PropCombineBtn");
		Assert.Equal((1, 2), (role.bag["it:baoshi01"], role.bag["it:baoshi02"]));

		// Runes are worn from level 10: before, the code's tip.
		Click("Bag_Tattoo");
		Assert.Contains("穿戴符文未开启", Tip());
		Click("Bag_Hide");
		Assert.Null(GameObject.Find("V_Bag(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void StrengtheningPaysFromThePurseAndCoolsDown()
	{
		Role role = OpenBag();
		EquipRecord sword = role.equips.First(e => e.id == "eq:wuqi01");
		role.gold = 3;
		Click(Slot(sword.uid));
		Click("Bag_Strengthen");
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Assert.Contains("Iron sword(+0)", Text("EName"));
		Assert.Contains("100%", Text("SuccessRate"));

		// With the gold checkbox: a sure success for 1 gold and its copper; the bar and the cooling show it.
		int copper = role.copper;
		Click("Strengthen_UseGold");
		Click("Strengthen_Once");
		Assert.Equal((1, 2, copper - 200), (sword.level, role.gold, role.copper));
		Assert.Contains("强化成功 +1", Text("StrengthenSucceed_Text"));
		Assert.Equal((role.gold.ToString(), role.copper.ToString()), (Text("GoldNum"), Text("MoneyNum")));
		Assert.Contains("00:01:00", Text("Cooling"));
		Play("wait 2");
		Assert.Contains("00:00:58", Text("Cooling"));

		// Clearing the cooling for a gold, after its pop.
		Click("Strengthen_ClearCooling");
		Assert.Contains("<c:ffff00>1<c:ffffff>钻石", Colour("Des"));
		Click("Cooling_Confirm");
		Assert.Equal((1, false), (role.gold, role.timers.ContainsKey("Strengthen")));
		Assert.Equal("", Text("Cooling"));

		// Not enough copper: the tip, nothing paid.
		role.copper = 100;
		Click("Strengthen_Once");
		Assert.Contains("贝里不足", Tip());
		Assert.Equal((1, 1), (sword.level, role.gold));

		// The help pop, then closing back to the bag.
		Click("Strengthen_Help");
		Assert.Contains("装备强化", Text("Title"));
		Click("Instruction_Ok");
		Click("Strengthen_Hide");
		Assert.Equal(1, ClickLayer.NowClickLayer);
		Assert.NotNull(GameObject.Find("V_Bag(Clone)"));
	}

	[Fact]
	public void AnotherRolesEquipmentShowsFromTheChat()
	{
		Role role = EnterMainScene();
		Role bob = new Role { id = role.id + 100, user_id = role.user_id + 100, area = role.area, openid = "other", nickname = "Bob", sex = 1, level = 20 };
		Program.Server.Roles.Add(bob);
		bob.equips = new System.Collections.Generic.List<EquipRecord> { new EquipRecord { uid = "b1", id = "eq:wuqi01", level = 3, hero = bob.user_id + "hero:role1" } };
		bob.gems = new System.Collections.Generic.List<GemRecord> { new GemRecord { id = 1, sampleId = "gem:2", value = 10, equip = "b1" } };
		bob.runes.Add(new RuneRecord { id = 1, sampleId = "tattoo:2", level = 2, slot = 0, hero = bob.user_id + "hero:role1" });
		bob.destiny = 1;
		Program.Server.Chat.Add(new ChatLine { index = 1, channel = 1, area = role.area, from = bob, content = "Ahoy" });
		Play("click Game_New_Close", "wait 0.1", "click ChatBtn", "wait 0.3");
		Click(Host.Objects.First(o => o.name == "Chat_Item_Left(Clone)" && o.transform.Find("Chat_Name").GetComponent<TextMesh>().text == "Bob").transform.Find("Chat_Head").gameObject);
		Click(Host.Objects.First(o => o.name.StartsWith("ClickMenuItem") && o.GetComponent<TextMesh>().text == "查看装备"));

		// Bob's own hero, at Bob's level, with his sword, gem, rune and destiny; its tip.
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Assert.Contains("Bob", Text("Check_NickName"));
		Assert.Contains("20", Text("Check_Level"));
		Assert.Contains("+3", Text("Equip0/Level"));
		Assert.Equal(("<color=#ffff00>1</color>", "<color=#00ff00>5%</color>"), (Text("Tianming"), Text("GemBonus")));
		Assert.EndsWith(":" + bob.Power, Text("Check_FightPower")); // with his gem, rune and destiny, as the server counts
		Click("Check_Equip0");
		Assert.Contains("Iron sword +3  攻击 +32", Tip());

		// His companion: no equipment.
		Click("HeroHead1");
		Assert.Contains("Swordsman", Text("Check_NickName"));
		Click("Check_Hide");
		Assert.Null(GameObject.Find("V_CheckEquip(Clone)"));
	}

	[Fact]
	public void TheReelCombinesAnEquipmentAndFailuresKeepTheLevel()
	{
		Role role = OpenBag(r => { r.bag["it:juanzhou01"] = 1; r.bag["it:tiekuang"] = 3; });
		EquipRecord sword = role.equips.First(e => e.id == "eq:wuqi01");
		sword.level = 5;

		// A piece without a reel (the deck coat): its combine button stays off.
		Click(Slot(role.equips.First(e => e.id == "eq:yifu01").uid));
		Assert.Contains("#ffffff", Text("Bag_Combine/Text"));
		Click("Bag_Head_Weapon");

		// The reel: its goods held/needed; without gold the steel sword keeps half the level.
		Click(Slot(sword.uid));
		Click("Bag_Combine");
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Assert.Contains("3/3", Text("Item4/Num"));
		Click("Reel_Combine");
		Assert.Equal(("eq:wuqi02", 2, 0, 0), (sword.id, sword.level, role.bag["it:juanzhou01"], role.bag["it:tiekuang"]));
		Assert.Equal(1, ClickLayer.NowClickLayer);

		// Worn and at the top level only deifying is left: its pop first, then a failure keeps the level and plays its effect.
		sword.level = HxRoleUser.instance().getLevel() + 10;
		role.copper = 100000;
		Click(Slot(sword.uid));
		Click("Bag_Equip");
		Click("Bag_Eq0");
		Click("Bag_Strengthen");
		Click("Strengthen_Once");
		Click("Deify_NotAgain");
		Click("Deify_Confirm");
		for (int i = 0; i < 20 && GameObject.Find("DeifyFail_Anim") == null; i++)
			Click("Strengthen_Once");
		Assert.NotNull(GameObject.Find("DeifyFail_Anim"));
		Assert.Equal(HxRoleUser.instance().getLevel() + 10, sword.level);
	}
}
