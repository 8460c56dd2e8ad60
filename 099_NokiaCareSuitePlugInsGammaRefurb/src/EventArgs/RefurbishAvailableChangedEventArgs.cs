using System;

namespace Nokia.CareSuite.PlugIns.GammaRefurbish.EventArgs
{
    /// <summary>
    /// Class to handle refurbish available change events arguments
    /// </summary>
    sealed class RefurbishAvailableChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="available">
        /// Refurbish Available or not
        /// </param>
        public RefurbishAvailableChangedEventArgs(bool available)
        {
            this.RefurbishAvailable = available;
        }

        /// <summary>
        /// Is refurbish available or not
        /// </summary>
        public bool RefurbishAvailable { get; private set; }

    }
}
