/*
 * Wraps one diagnostic message string as event data, set once at construction and read back
 * through Data.
 */
using System;

namespace Nokia.Pelravik.Uefi.FlashApp.CoreProgrammerAdaptation
{
    //Diagnostic Message EventArgs for post message events
    public sealed class DiagnosticMessageEventArgs : EventArgs
    {

        #region Fields

        /// <summary>
        /// Readonly with no setter, so handlers cannot replace the message once set.
        /// </summary>
        readonly string data;

        #endregion



        #region Constructors

        public DiagnosticMessageEventArgs(string data)
        {
            this.data = data;
        }

        #endregion



        #region Properties

        public string Data
        {
            get { return data; }
        }
        #endregion
    }

}
