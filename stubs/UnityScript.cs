// Stand-in for UnityScript.Lang.Array of Unity's UnityScript runtime: a list with `length`.
namespace UnityScript.Lang
{
	public class Array : System.Collections.ArrayList
	{
		public int length => Count;
	}
}
