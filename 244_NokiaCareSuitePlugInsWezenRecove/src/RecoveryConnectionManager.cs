/*
 * Opens a recovery connection to a device through COM connectivity objects made by a loader. If a
 * connection is given, it attaches to the matching identifier directly. Otherwise it scans all
 * connection identifiers, skips any whose name contains CU-4, and attaches to the first device
 * whose product presence reads as PCOM closed, asking the user whether to keep retrying. Any
 * failure, including the user giving up, releases the COM objects created so far and rethrows.
 * Dispose releases them as well.
 */
using System;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.WezenRecovery.Properties;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    internal class RecoveryConnectionManager : IDisposable
    {
        private readonly IConnectionServices connectionServices;
        private readonly Detection fuseDetection;

        internal RecoveryConnectionManager(IConnection connection, UserInteractionDelegate userInteractionDelegate) : this(new FuseLoaderClass(), connection, userInteractionDelegate) { }

        internal RecoveryConnectionManager(FuseLoader fuseLoader, IConnection connection, UserInteractionDelegate userInteractionDelegate)
        {
            try
            {
                FuseLoader = fuseLoader;
                DtlConnection = FuseLoader.CreateDtlConnection();
                connectionServices = FuseLoader.CreateConnectionServices();

                if (connection == null)
                {
                    fuseDetection = FuseLoader.CreateDetection();

                    // The first round scans once. Each later round runs up to 15 scans one second
                    // apart, about 15 s, and a new round starts only while the delegate returns
                    // true.
                    var tries = 1;

                    do
                    {
                        for (var i = 0; i < tries; i++)
                        {
                            var deviceIds = connectionServices.ConnectionIdentifiers;

                            // The identifier collection is read from index 1 through Count
                            // inclusive.
                            for (int x = 1; x <= deviceIds.Count; x++)
                            {
                                var deviceId = deviceIds[x];

                                // IGNORE CU-4
                                if (deviceId.FriendlyName.Contains("CU-4"))
                                {
                                    continue;
                                }

                                var product = fuseDetection.ProductPresence.ReadProductPresence(deviceId);
                                if (product == EnumDtlProductPresenceState.DtlProductPresenceStatePCOMClosed)
                                {
                                    DtlConnection.Attach(deviceId);
                                    DtlConnection.ConnectToMedia();
                                    return;
                                }
                            }

                            Thread.Sleep(1000);
                        }

                        tries = 15;
                    } while (userInteractionDelegate());
                }
                else
                {
                    DtlConnection.Attach(connectionServices.GetConnectionIdentifier(connection.ConnectionId));
                    DtlConnection.ConnectToMedia();
                    return;
                }

                // Reached only when the user declines to retry; the catch below then releases the
                // objects and rethrows.
                throw new InvalidOperationException(Resources.RecoveryAborted);
            }
            catch
            {
                // ReleaseComObject skips null fields, so this also works when construction failed
                // partway.
                Dispose();
                throw;
            }
        }

        public FuseLoader FuseLoader { get; private set; }
        public DtlConnection DtlConnection { get; private set; }

        public void Dispose()
        {
            ReleaseComObject(this.DtlConnection);
            ReleaseComObject(this.fuseDetection);
            ReleaseComObject(this.connectionServices);
            ReleaseComObject(this.FuseLoader);
        }

        private static void ReleaseComObject(object o)
        {
            // Only runtime COM wrappers are released; null or ordinary managed objects are
            // ignored.
            if (o != null && System.Runtime.InteropServices.Marshal.IsComObject(o))
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            }
        }

        internal delegate bool UserInteractionDelegate();
    }
}
