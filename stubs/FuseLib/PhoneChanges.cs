/*
 * Stand-in for the USB connectivity server's plug and unplug notifications: while a program runs,
 * a change of the phone file (STANDIN_PHONE) is the phone of the old file unplugged and the one of
 * the new file plugged in, and so is a phone that restarts with other USB interfaces (a mode change,
 * DetectionClass.Restart). Each connection services object looks for a change twice a second and
 * reports the old phone's connections removed and the new one's added.
 */
using System.Collections.Generic;
using System.Threading;

namespace FuseLib
{
    public partial class ConnectionServicesClass
    {
        private const int CheckInterval = 500;

        private readonly object changeLock = new object();
        private readonly Timer changeTimer;
        private int generation;
        private List<DtlConnectionIdentifier> phone;

        public ConnectionServicesClass()
        {
            this.phone = DtlConnectionIdentifierClass.Endpoints();
            this.generation = StandInPhone.Generation;
            this.changeTimer = new Timer(state => this.ReportPhoneChange(), null, CheckInterval, CheckInterval);
        }

        private void ReportPhoneChange()
        {
            List<DtlConnectionIdentifier> removed;
            List<DtlConnectionIdentifier> added;
            bool restarted;
            lock (this.changeLock)
            {
                added = DtlConnectionIdentifierClass.Endpoints();
                restarted = StandInPhone.Generation == this.generation;
                if (restarted && Ports(added) == Ports(this.phone))
                {
                    return;
                }

                this.generation = StandInPhone.Generation;
                removed = this.phone;
                this.phone = added;
            }

            var onRemoved = this.OnConnectionRemoved;
            var onAdded = this.OnConnectionAdded;
            System.Action reportRemoved = () => { if (onRemoved != null) removed.ForEach(connection => onRemoved(connection)); };
            System.Action reportAdded = () => { if (onAdded != null) added.ForEach(connection => onAdded(connection)); };

            // A restarted phone's new interfaces show before its old ones go, so that its USB
            // connection stays; another phone's come after the old one's are gone.
            if (restarted)
            {
                reportAdded();
                reportRemoved();
            }
            else
            {
                reportRemoved();
                reportAdded();
            }
        }

        private static string Ports(List<DtlConnectionIdentifier> endpoints)
        {
            return string.Join(",", endpoints.ConvertAll(endpoint => ((DtlConnectionIdentifierClass)endpoint).Port));
        }
    }
}
