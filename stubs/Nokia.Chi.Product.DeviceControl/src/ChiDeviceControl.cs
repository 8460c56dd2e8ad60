/*
 * Stand-in for the Chi device control library (Nokia.Chi.Product.DeviceControl, which sends the
 * phone's mode (MTC) state messages): the phone's state reads and mode changes answer from the
 * simulated phone (STANDIN_PHONE, chi.devicemode in stubs/README.md) through FuseLib.ChiPhone. The
 * modes are those of the Braretix device control library (172), which the Chi phones share.
 */
using System;
using FuseLib;
using Nokia.Braretix.Product.DeviceControl;
using Nokia.Chi.Connectivity;

namespace Nokia.Chi.Product.DeviceControl
{
    /// <summary>
    /// Answer of the phone to a mode change request.
    /// </summary>
    public enum ResponseStatus
    {
        Ok = 0,
        Fail = 1,
    }

    /// <summary>
    /// The phone's current mode.
    /// </summary>
    public struct ChiDeviceControlStatus
    {
        public DeviceMode CurrentState;
    }

    /// <summary>
    /// Mode (state) control of a Chi product.
    /// </summary>
    public interface IChiDeviceControl : IInitializable, IReleasable
    {
        ChiDeviceControlStatus ReadDeviceState();

        /// <summary>Asks the phone to change its mode; ResponseStatus.Ok (0) when the phone takes the request.</summary>
        int ChangeDeviceEnoswState(DeviceMode mode);
    }

    /// <summary>
    /// Mode control of a Chi product on a Chi connection.
    /// </summary>
    public class ChiDeviceControl : IChiDeviceControl
    {
        private bool initialized;

        protected ChiDeviceControl(IChiConnection chiConnection)
        {
            if (chiConnection == null)
            {
                throw new ArgumentNullException("chiConnection");
            }
        }

        /// <summary>
        /// Creates the mode control on a Chi connection.
        /// </summary>
        [CLSCompliant(false)]
        public static IChiDeviceControl CreateInstance(IChiConnection chiConnection)
        {
            return new ChiDeviceControl(chiConnection);
        }

        public void Initialize()
        {
            ChiPhone.CheckConnected();
            initialized = true;
        }

        public void Release()
        {
            initialized = false;
        }

        public ChiDeviceControlStatus ReadDeviceState()
        {
            CheckInitialized();
            return new ChiDeviceControlStatus { CurrentState = (DeviceMode)Enum.Parse(typeof(DeviceMode), ChiPhone.Read("chi.devicemode")) };
        }

        public int ChangeDeviceEnoswState(DeviceMode mode)
        {
            CheckInitialized();
            ChiPhone.Write("chi.devicemode", mode);
            return (int)ResponseStatus.Ok;
        }

        private void CheckInitialized()
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
        }
    }
}
