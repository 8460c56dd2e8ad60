/*
 * Specializes the shared attachment logic for the AT endpoint of a Sirrah phone in normal mode
 * (port ending in "&2"): when the base refresh reports a product state change, it builds the AT
 * connectivity over the attached connection, connects it to media and raises StateChanged with
 * the old and new states.
 */
using System.ComponentModel.Composition;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.Sirrah.Connectivity.At;
using Nokia.Sirrah.Diagnostics;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// This Sirrah subclass encapsulates the functionality specific to AT commands.
    /// </summary>
    [Export(typeof(ISirrahAt))]
    public class SirrahAt : Sirrah, ISirrahAt
    {
        private readonly object syncRoot = new object();
        private SirrahAtConnectivity sirrahAtConnectivity;

        [ImportingConstructor]
        public SirrahAt(ISelectedConnection selectedConnection, IDataPackage dataPackage)
            : base(selectedConnection, dataPackage)
        {
        }

        /// <summary>
        /// Connection end point suffix for Sirrah AT
        /// </summary>
        protected override string ConnectionEndPointSuffix
        {
            get { return "&2"; }
        }

        /// <summary>
        /// Gets the AT connectivity of the attached phone.
        /// </summary>
        public ISirrahAtConnectivity GetAtConnectivity()
        {
            return sirrahAtConnectivity;
        }

        protected override void OnProductStateChanged()
        {
            SirrahStateChangedEventArgs args;
            var tempIsProductConnected = IsProductConnected;
            var tempConnectionId = ConnectionId;

            lock (syncRoot)
            {
                var oldState = State ?? new SirrahState(null, false, false);
                var tempIsReady = false;
                if (tempIsProductConnected && !string.IsNullOrEmpty(tempConnectionId))
                {
                    var connection = FuseConnection;
                    sirrahAtConnectivity = new SirrahAtConnectivity((Nokia.Fuse.Connection)connection);
                    sirrahAtConnectivity.Initialize();
                    try
                    {
                        connection.ConnectToMedia();
                    }
                    catch (System.Runtime.InteropServices.COMException exc)
                    {
                        Tracer<SirrahAt>.WriteWarning(exc, "Connect to media fails. Connection Id: {0}", tempConnectionId);
                        throw;
                    }
                    tempIsReady = true;
                }
                IsReady = tempIsReady;
                State = new SirrahState(tempConnectionId, tempIsProductConnected, tempIsReady);
                args = new SirrahStateChangedEventArgs(oldState, State);
            }

            OnStateChanged(args);
        }
    }
}
