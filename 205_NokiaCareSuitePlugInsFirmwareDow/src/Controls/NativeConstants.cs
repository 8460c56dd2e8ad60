using System;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload.Controls
{
    /// <summary>
    /// Inspired by http://www.pinvoke.net/ .
    /// </summary>
    static class NativeConstants
    {
        // Special value for CreateWindowEx.
        public const int CW_USEDEFAULT = unchecked((int)0x80000000);

        // Tooltip delay time values.
        public const int TTDT_AUTOMATIC = 0;
        public const int TTDT_RESHOW = 1;
        public const int TTDT_AUTOPOP = 2;
        public const int TTDT_INITIAL = 3;

        // Window handles.
        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
    }
}
