/*
 * The Delta adaptation for phones in emergency download mode (Qualcomm USB id 05C6:9008), which
 * take the Sahara and Firehose protocols over their one raw USB interface.
 */
using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Connectivity;
using Nokia.Delta;
using Nokia.Delta.Connectivity;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// The Delta flash mode adaptation.
    /// </summary>
    [Export(typeof(IDeltaFlash))]
    public class DeltaFlash : Delta, IDeltaFlash
    {
        [ImportingConstructor]
        public DeltaFlash(ISelectedConnection selectedConnection)
            : base(selectedConnection)
        {
        }

        public ConnectivityProvider GetConnectivity()
        {
            return new ConnectivityProvider(new Connection(new Messaging(this.DevicePath)));
        }

        protected override Func<string, string> ConnectionEndPointSelector
        {
            get
            {
                return path => path.StartsWith(@"\\?\USB#VID_05C6&PID_9008#", StringComparison.OrdinalIgnoreCase) ? path : null;
            }
        }
    }
}
