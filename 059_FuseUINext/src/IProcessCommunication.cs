/*
 * Declares a disposable channel for exchanging a main window handle, with separate reservations
 * for writing and reading.
 */
using System;
namespace FuseUINext
{
    public interface IProcessCommunication : IDisposable
    {
        void ReserveForWriting();
        void ReserveForReading();

        void WriteMainWindowHandle(IntPtr handle);
        IntPtr ReadMainWindowHandle();
    }

}
