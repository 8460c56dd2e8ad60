/*
 * Holds shared, read-only instances for common system commands, each pairing a NativeMethods
 * command id with a name. Every member is static, so the public constructor yields an object with
 * nothing of its own.
 */
namespace Nokia.CareSuite.UI.Controls.Commands
{
    public sealed class SystemCommands
    {
        public SystemCommands()
        {
        }

        public static readonly SystemCommand CloseCommand = new SystemCommand(NativeMethods.SC_CLOSE, "Close");
        public static readonly SystemCommand HelpCommand = new SystemCommand(NativeMethods.SC_HELP, "Help");
        public static readonly SystemCommand MinimizeCommand = new SystemCommand(NativeMethods.SC_MINIMIZE, "Minimize");
        public static readonly SystemCommand MaximizeCommand = new SystemCommand(NativeMethods.SC_MAXIMIZE, "Maximize");
        public static readonly SystemCommand MouseMenuCommand = new SystemCommand(NativeMethods.SC_MOUSEMENU, "MouseMenu");
        public static readonly SystemCommand RestoreCommand = new SystemCommand(NativeMethods.SC_RESTORE, "Restore");
    }
}
