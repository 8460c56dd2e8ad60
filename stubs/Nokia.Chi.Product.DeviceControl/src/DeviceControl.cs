/*
 * Stands in for the Chi DeviceControl library (Nokia.Chi.Product.DeviceControl), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's DeviceControl.cs (172_NokiaBraretixProductDeviceContro), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
using System;
using System.Collections.Generic;
using Nokia.Chi.Connectivity;

namespace Nokia.Chi.Product.DeviceControl
{
    public interface IChiDeviceControlPC : IInitializable, IReleasable
    {
        TimeSpan ConfigureTimeout { get; set; }

        DeviceState ReadDeviceState();
        /// <summary>
        /// Integer overload takes raw mode values that DeviceMode may not name.
        /// </summary>
        int ChangeDeviceEnoswState(Int32 state);
        int ChangeDeviceEnoswState(DeviceMode state);
        DeviceMode GetDeviceEnoswState();
    }

    public interface IChiDeviceControl : IChiDeviceControlPC, IInitializable, IReleasable
    {
        TimeSpan ResponseTimeout { get; set; }

        bool PowerOff();
        int SleepTest(int sleeptime, bool reset);
        int CallSetAutoanswerModeOff(int modem);
        int CallSetAutoanswerModeOn(int modem, NetworkRfMode rfMode, Operator oper);
        NetworkInfo CallGetNetworkState(int modem);
        CallStatus CallGetCallState(int modem);
        GyroscopeCalibData CalibrateGyroscope();
        int WriteTraceInfo(string traceInfo);
        /// <summary>
        /// Returns a long, matching LogFile.LogFileSize, for the fetched log.
        /// </summary>
        long ReadTraceLog(Int32 logType, Int32 logRevision,
                             string fileName, string filePath);
        List<LogFile> ReadAllTraceLogs(string fileName, string filePath);
        BootUpStatus ReadDeviceBootUpStatus();
        int TestServerConfigReset();
        string TestServerConfigRead(string fileName, string filePath);
        int TestServerConfigWrite(string[] configurations);
        int TestServerReStart();
        int DeviceModemReset();
        /// <summary>
        /// Takes MTCStateMode, not DeviceMode, so Reset and ExposeFlashport can be requested only
        /// here.
        /// </summary>
        int MTCStateReq(MTCStateMode state);
    }
}
