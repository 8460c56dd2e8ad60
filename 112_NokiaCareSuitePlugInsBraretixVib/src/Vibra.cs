/*
 * Sets a device's vibra level over a new connection opened for each call. Vibra keeps the
 * IBraretixIsi it is given, and each SetVibrationLevel call opens connectivity, creates and
 * initializes an accessory on it, sends one vibra control request, then releases both. Errors from
 * the request become InvalidOperationException, with a message that depends on the cause and on
 * whether value was 0.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Braretix;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Product.Accessory;

namespace Nokia.CareSuite.PlugIns.BraretixVibraTest
{
    /// <summary>
    /// Vibra test model.
    /// </summary>
    public class Vibra
    {
        private IBraretixIsi braretix;

        /// <summary>
        /// Initializes a new instance of the <see cref="Vibra" /> class.
        /// </summary>
        public Vibra(IBraretixIsi braretix)
        {
            this.braretix = braretix;
        }

        /// <summary>
        /// Releases run time resources.
        /// </summary>
        public void Release()
        {
        }

        /// <summary>
        /// Sets the vibration level.
        /// </summary>
        /// <param name="value">The vibra level.</param>
        public void SetVibrationLevel(int value)
        {
            // Both start as null so the finally block can tell which of them were created before a
            // failure.
            IBraretixAccessory accessory = null;
            ConnectivityProvider connectivity = null;
            try
            {
                connectivity = braretix.GetIsiConnectivity();
                accessory = BraretixAccessory.CreateInstance(connectivity.Connection);
                accessory.Initialize();

                // A value of 0 sends a zero duration. Intensity keeps only the low byte, so 300
                // would become 44.
                st_acc_vibra_control_req_data req = new st_acc_vibra_control_req_data
                {
                    Action = 0x10,
                    Duration = (ushort)(value == 0 ? 0 : 60000), //value 0 - stop vibra, other values 1 minute
                    PriorityTable = 1,
                    Intensity = (byte)value
                };

                int ret = accessory.AccVibraControlReq(req);
                // A nonzero return counts as a failure only when value is positive; for 0 or below
                // it is ignored.
                if ((ret != 0) && (value > 0))
                {
                    // The general catch below turns this into the level-failure message.
                    throw new BraretixDeviceException();
                }
            }
            catch (TargetInvocationException ter)
            {
                // Only an access-denied Win32 error maps to the connection message; any other
                // wrapped error gets the same message as the general catch.
                if (ter.InnerException is Win32Exception &&
                    ter.InnerException.Message.Contains("Access is denied"))
                {
                    throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpen);
                }

                throw new InvalidOperationException(value == 0 ? Properties.Resources.SettingVibraOffFailed
                                                               : Properties.Resources.SettingVibraLevelFailed);

            }
            catch (Exception)
            {
                throw new InvalidOperationException(value == 0 ? Properties.Resources.SettingVibraOffFailed
                                                               : Properties.Resources.SettingVibraLevelFailed);
            }
            finally
            {
                // The accessory is released before its connection is disposed.
                if (accessory != null)
                {
                    accessory.Release();
                }
                if (connectivity != null)
                {
                    connectivity.Dispose();
                }
            }
        }
    }
}
