/*
 * Reports whether a button is pressed or under the mouse by calling ButtonBase's non-public
 * GetFlag method through reflection and casting the result to bool. Each public method passes its
 * own constant flag to the shared helper.
 */
namespace Nokia.CareSuite.WinForms.Controls
{
    using System.Windows.Forms;
    using System.Reflection;

    internal static class ButtonUtility
    {
        private const int MouseDownFlag = 0x02;
        private const int MouseOverFlag = 0x01;

        private static bool GetFlagUnsafe(ButtonBase button, int flag)
        {
            // The method is looked up again on every call; nothing is cached between calls.
            MethodInfo method = typeof(ButtonBase).GetMethod(
                    "GetFlag", BindingFlags.Instance | BindingFlags.NonPublic);

            return (bool)method.Invoke(button, new object[] { flag });
        }

        public static bool IsMouseDown(ButtonBase button)
        {
            return GetFlagUnsafe(button, MouseDownFlag);
        }

        public static bool IsMouseOver(ButtonBase button)
        {
            return GetFlagUnsafe(button, MouseOverFlag);
        }
    }
}
