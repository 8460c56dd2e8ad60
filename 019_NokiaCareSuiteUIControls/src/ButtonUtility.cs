/*
 * Reads a button's internal mouse state by calling the non-public GetFlag method of ButtonBase
 * through reflection with the given flag value, then casting the result to bool.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
	internal static class ButtonUtility
	{
		private const int MouseDownFlag = 0x2;

		private const int MouseOverFlag = 0x1;

		public static bool IsMouseDown(ButtonBase button)
		{
			return GetFlagUnsafe(button, MouseDownFlag);
		}

		public static bool IsMouseOver(ButtonBase button)
		{
			return GetFlagUnsafe(button, MouseOverFlag);
		}

		private static bool GetFlagUnsafe(ButtonBase button, int flag)
		{
			// The method is looked up again on every call; nothing is cached between calls.
			MethodInfo method = typeof(ButtonBase).GetMethod("GetFlag", BindingFlags.Instance | BindingFlags.NonPublic);
			// Mono's ButtonBase has no GetFlag; there the state reads as not set.
			if (method == null)
			{
				return false;
			}
			return (bool)method.Invoke(button, new object[]
			{
				flag
			});
		}
	}
}
