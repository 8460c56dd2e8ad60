/*
 * Holds a Pelravik connection supplied at construction for an emergency flasher adaptation;
 * Initialize has an empty body, so the other fields keep their default values.
 */
using Nokia.Pelravik.Connectivity;
using System;
namespace Nokia.Pelravik.Uefi.FlashApp.CoreProgrammerAdaptation
{
    public class EmergencyFlasherQuattroAdaptation
    {
        private readonly IPelravikConnection pelravikConnection;
        private string reservationKey;

        private IPelravikMessaging pelravikMessaging;
        private Messaging messaging;
        private CoreProgrammer.EmergencyFlasherQuattro emergencyFlasherQuattro;

        [CLSCompliant(false)]
        public EmergencyFlasherQuattroAdaptation(IPelravikConnection pelravikConnection)
        {
            // A null argument is stored without a check.
            this.pelravikConnection = pelravikConnection;
        }

        public void Initialize()
        {
        }
    }
}
