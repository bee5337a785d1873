// Stand-in for Boo's runtime, which the scripts were converted with: just what they call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right)
		{
			return left + right;
		}
	}
}
