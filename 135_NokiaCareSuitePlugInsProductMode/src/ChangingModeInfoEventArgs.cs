/*
 * Carries one status text as event data; it is set only in the constructor and then read back
 * through a read-only property.
 */
#region [Using directives]

using System;

#endregion

namespace Nokia.CareSuite.PlugIns.ProductModePrimitives
{
    public class ChangingModeInfoEventArgs : EventArgs
    {
        private readonly string _statusInfo;

        /// <summary>
        /// The string is stored exactly as passed, including null or empty, with no checks.
        /// </summary>
        public ChangingModeInfoEventArgs(string statusInfo)
        {
            _statusInfo = statusInfo;
        }

        public string StatusInfo
        {
            get { return _statusInfo; }
        }
    }
}
