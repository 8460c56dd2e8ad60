/*
 * Display contract the presenter drives: each of four battery fields has a value label, an
 * exception box, and separately toggled warning and busy indicators.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    internal interface IPelravikHVBatteryInfoView
    {
        /// <summary>
        /// Value labels receive either a read result, the Reading placeholder or the can't-read
        /// text, always as strings.
        /// </summary>
        void SetAuthenticationSuccessCountValueLabel(string authenticationSuccessCount);
        void SetAuthenticationSuccessCountExceptionInfoBox(Exception ex);
        void SetAuthenticationSuccessCountVisibleWarningInfoBox(bool visible);
        void SetAuthenticationSuccessCountVisibleBusyInfoBox(bool visible);

        void SetAuthenticationFailedCountValueLabel(string authenticationFailedCount);
        void SetAuthenticationFailedCountExceptionInfoBox(Exception ex);
        void SetAuthenticationFailedCountVisibleWarningInfoBox(bool visible);
        void SetAuthenticationFailedCountVisibleBusyInfoBox(bool visible);

        void SetAuthenticationMaxTriesCountValueLabel(string authenticationMaxTriesCount);
        void SetAuthenticationMaxTriesCountExceptionInfoBox(Exception ex);
        void SetAuthenticationMaxTriesCountVisibleWarningInfoBox(bool visible);
        void SetAuthenticationMaxTriesCountVisibleBusyInfoBox(bool visible);

        void SetBatteryUidValueLabel(string batteryUid);
        void SetBatteryUidExceptionInfoBox(Exception ex);
        void SetBatteryUidVisibleWarningInfoBox(bool visible);
        void SetBatteryUidVisibleBusyInfoBox(bool visible);

        /// <summary>
        /// The presenter calls ClearEvents before each read and on every availability change, but
        /// ClearFields only on availability change.
        /// </summary>
        void ClearEvents();
        void ClearFields();
        /// <summary>
        /// Receives true only when the product is both connected and ready, as derived by the
        /// model.
        /// </summary>
        void SetReadButtonState(bool readAvailable);
    }
}
