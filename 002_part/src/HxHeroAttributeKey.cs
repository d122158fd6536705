/// <summary>
/// Keys for Hx_Hero_HeroModel.getSumAttribute: the names of the matching fields of getAttributes().
/// </summary>
public class HxHeroAttributeKey : haxe.lang.HxObject
{
	public static string ATTR_HP_MAX = "Hp";

	public static string ATTR_ATTACK = "Attack";

	public static string ATTR_DEFENCE = "Armor";

	public static string ATTR_SPEED = "Speed";
}
