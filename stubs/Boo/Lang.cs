// Stand-in for the Boo runtime's Boo.Lang types that the scripts import by alias or namespace (no members are called).
namespace Boo.Lang
{
	public class Hash : System.Collections.Hashtable { }
}

namespace Boo.Lang.Runtime.DynamicDispatching
{
	public delegate object Dispatcher(object target, object[] args);
}
