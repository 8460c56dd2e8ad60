/*
 * Creates the device-side flash, boot manager and product information components over a given
 * Pelravik connection. It also supplies a lookup table from numeric flashing error codes to
 * PelravikProgrammingError values, so callers can turn a raw code reported during flashing into a
 * typed error.
 */
using System;
using System.Collections.Generic;
using Nokia.Pelravik;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Interface;
using Nokia.Pelravik.Ncsd;
using Nokia.Pelravik.Uefi.BootManager;
using Nokia.Pelravik.Uefi.FlashApp;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    public interface IPelravikComponentsFactory
    {
        IPelravikFlashApp CreateFlashAppComponent(IPelravikConnection pelravikConnection);
        IPelravikBootManager CreateBootManagerComponent(IPelravikConnection pelravikConnection);
        IPelravikNcsd CreateProductInformationComponent(IPelravikConnection pelravikConnection);

        Dictionary<UInt32, PelravikProgrammingError> GetPelravikFlashingErrorDictionary();
    }
}
