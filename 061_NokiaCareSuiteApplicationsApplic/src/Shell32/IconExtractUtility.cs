/*
 * Stands in for the shell's file icon lookup (SHGetFileInfo in shell32, a Windows DLL that does
 * not exist here): every file gets the system's application icon in the asked size.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Shell32
{
    using System.Drawing;

    internal static class IconExtractUtility
    {
        public static Icon GetFileIcon(string fileName, IconSize size)
        {
            int side = size == IconSize.Large ? 32 : 16;
            return new Icon(SystemIcons.Application, side, side);
        }
    }
}
