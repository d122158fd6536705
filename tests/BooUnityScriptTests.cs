using System.Collections;
using Boo.Lang.Runtime;
using Xunit;

// The Boo and UnityScript runtime rules the decompiled scripts rest on.
public class BooUnityScriptTests
{
	[Fact]
	public void CoerceConvertsHaxeArraysToTheListTypesTheScriptsCastTo()
	{
		Array<object> haxe = new Array<object>(new object[] { 1, "b" });
		UnityScript.Lang.Array us = (UnityScript.Lang.Array)RuntimeServices.Coerce(haxe, typeof(UnityScript.Lang.Array));
		System.Array sys = (System.Array)RuntimeServices.Coerce(haxe, typeof(System.Array));
		ArrayList list = (ArrayList)RuntimeServices.Coerce(haxe, typeof(ArrayList));
		Array back = (Array)RuntimeServices.Coerce(us, typeof(Array));
		Assert.Equal(new object[] { 1, "b" }, new object[] { us[0], us[1] });
		Assert.Equal(new object[] { 1, "b" }, (object[])sys);
		Assert.Equal(new object[] { 1, "b" }, list.ToArray());
		Assert.Equal("b", back[1]);
		Assert.Same(haxe, RuntimeServices.Coerce(haxe, typeof(Array)));
		Assert.Null(RuntimeServices.Coerce(null, typeof(System.Array)));
	}

	[Fact]
	public void NumbersCoerceWhateverTheirBoxedType()
	{
		Assert.Equal(3f, RuntimeServices.Coerce(3.0, typeof(float)));
		Assert.Equal("2.5", RuntimeServices.Coerce(2.5, typeof(string)));
		Assert.Equal(7, RuntimeServices.UnboxInt32(7.0));
		Assert.Equal(1.5f, RuntimeServices.UnboxSingle(1.5));
		Assert.True(RuntimeServices.EqualityOperator(2.0, 2));
		Assert.True(RuntimeServices.EqualityOperator("data_ready", new string("data_ready".ToCharArray())));
		Assert.False(RuntimeServices.ToBool(0.0));
		Assert.Equal("Lv.3/1.5", RuntimeServices.op_Addition(RuntimeServices.op_Addition("Lv.", 3), RuntimeServices.op_Addition("/", 1.5)));
	}

	[Fact]
	public void UnityScriptArrayGivesNullSlotsAndGrowsOnWrite()
	{
		UnityScript.Lang.Array slots = new UnityScript.Lang.Array(2);
		Assert.Equal(2, slots.length);
		Assert.Null(slots[1]);
		UnityScript.Lang.Array grown = new UnityScript.Lang.Array();
		grown[4] = 1;
		Assert.Equal(5, grown.length);
		Assert.Equal(",,,,1", grown.join(","));
		grown.splice(0, 4);
		Assert.Equal(1, grown[0]);
	}
}
