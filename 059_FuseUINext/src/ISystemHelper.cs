/*
 * Declares one operation: bringing the window with the given handle to the front.
 */
using System;

namespace FuseUINext
{
    public interface ISystemHelper
    {
        void BringWindowToFront(IntPtr handle);
    }
}
