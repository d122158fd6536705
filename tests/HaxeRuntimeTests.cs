using haxe.lang;
using Xunit;

// The Haxe runtime rules the Hx* logic and the scripts that read its objects rest on.
public class HaxeRuntimeTests
{
	static DynamicObject Literal()
	{
		// { EventNode : "Toy", X : 892, Y : 1133 } as the generated code writes it: hashes only, numbers apart.
		return new DynamicObject(new Array<int>(new int[] { 434762524 }), new Array<object>(new object[] { "Toy" }),
			new Array<int>(new int[] { 88, 89 }), new Array<double>(new double[] { 892, 1133 }));
	}

	[Fact]
	public void NumbersCompareByValueWhateverTheirBoxedType()
	{
		Assert.True(Runtime.eq(1, 1.0));
		Assert.True(Runtime.eq(Reflect.field(Literal(), "X"), 892));
		Assert.False(Runtime.eq(0, -1.0));
		Assert.False(Runtime.eq(null, 0));
		Assert.True(Runtime.eq("next", new string("next".ToCharArray())));
		Assert.True(Runtime.compare(2.0, 1) > 0);
		Assert.Equal(2, Runtime.toInt(2.9));
		Assert.Equal(0, Runtime.toInt(null));
		Assert.Equal("true,3,1.5", Std.@string(true) + "," + Runtime.toString(3) + "," + Std.@string(1.5));
	}

	[Fact]
	public void MissingFieldsReadAsNull()
	{
		DynamicObject o = Literal();
		Assert.Null(Runtime.getField(o, "Detail", Runtime.hash("Detail"), true));
		Assert.Null(Reflect.field(o, "2"));
		Assert.Null(Reflect.field(null, "X"));
		Reflect.setField(o, "Hero", null);
		Assert.True(Reflect.hasField(o, "Hero"));
		Assert.False(Reflect.hasField(o, "Detail"));
	}

	[Fact]
	public void HashedLiteralFieldsMeetReadsByName()
	{
		Assert.Equal(23515, Runtime.hash("id"));
		Assert.Equal(520590566, Runtime.hash("length"));
		Assert.Equal(811699763, Runtime.hash("EventParam"));
		DynamicObject o = Literal();
		Assert.Equal("Toy", Reflect.field(o, "EventNode"));
		Assert.IsType<double>(Reflect.field(o, "X"));
		Runtime.setField(o, "heroIndex", 2053613752, 3);
		Assert.IsType<int>(Reflect.field(o, "heroIndex"));
	}

	[Fact]
	public void JsonParseBoxesWholeNumbersAsInt32()
	{
		object v = haxe.Json.parse("{\"code\":0,\"rate\":1.5,\"big\":3000000000,\"list\":[{\"id\":\"a\"}]}");
		Assert.IsType<int>(Reflect.field(v, "code"));
		Assert.IsType<double>(Reflect.field(v, "rate"));
		Assert.IsType<double>(Reflect.field(v, "big"));
		Array list = (Array)Reflect.field(v, "list");
		Assert.Equal(1, (int)Runtime.getField_f(list, "length", 520590566, true));
		Assert.Equal("a", Runtime.getField(list[0], "id", 23515, true));
	}
}
