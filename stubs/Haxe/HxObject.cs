// Stands in for the Haxe C# runtime's haxe.lang.HxObject, the base of the generated Hx* classes.
namespace haxe.lang
{
	/// <summary>The generated classes override these for the fields and methods they know and call the base for
	/// the rest; the base reaches the rest by .NET reflection, so a class written without hash tables works too.</summary>
	public class HxObject
	{
		public HxObject() { }
		public HxObject(EmptyObject empty) { }

		public virtual object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			return Runtime.reflectGet(this, field, hash, throwErrors);
		}

		public virtual double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			return Runtime.toDouble(__hx_getField(field, hash, throwErrors, false, handleProperties));
		}

		public virtual object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			return Runtime.reflectSet(this, field, value);
		}

		public virtual double __hx_setField_f(string field, int hash, double value, bool handleProperties)
		{
			__hx_setField(field, hash, value, handleProperties);
			return value;
		}

		public virtual object __hx_invokeField(string field, int hash, global::Array dynargs)
		{
			return Runtime.reflectCall(this, field, dynargs);
		}

		/// <summary>Each override pushes its own field names, then calls the base.</summary>
		public virtual void __hx_getFields(global::Array<object> baseArr) { }
	}
}
