/*
 * Stand-in for a phone that comes back on the USB with another identity, as a mode change restarts
 * it (the USB connectivity server, a Windows COM server, can't be had here): the product
 * identification events are raised again for the connections registered to them, so that what
 * listens reads the phone's new identity from the phone file's state; a phone that restarts on
 * other USB interfaces is unplugged and plugged in again.
 */
using System.Collections.Generic;

namespace FuseLib
{
    public partial class DetectionClass
    {
        private static readonly List<Listener> Listeners = new List<Listener>();

        /// <summary>
        /// Raises the product identification events of all registered connections with the phone's
        /// current identity.
        /// </summary>
        public static void Reidentify()
        {
            Listener[] listeners;
            lock (Listeners)
            {
                listeners = Listeners.ToArray();
            }

            foreach (var listener in listeners)
            {
                var handler = listener.Detection.OnProductIdentified;
                if (handler != null)
                {
                    handler(listener.Identifier, listener.Detection.ReadProductIdentity(listener.Identifier, listener.Values));
                }
            }
        }

        /// <summary>
        /// The phone restarts as the given device with the given USB PID on the given interfaces of
        /// its USB port (one endpoint each, e.g. "4", "5"), with new connection ids: its new
        /// connections are reported added and the old ones removed.
        /// </summary>
        public static void Restart(string device, string productCode, params string[] interfaces)
        {
            string port = StandInPhone.Get("port", "USB1").Split(',')[0].Trim();
            string usbPort = port.Contains("&") ? port.Substring(0, port.LastIndexOf('&')) : port;
            StandInPhone.Set("connection.id", System.Guid.NewGuid().ToString("B").ToUpperInvariant());
            StandInPhone.Set("device", device);
            StandInPhone.Set("product.code", productCode);
            StandInPhone.Set("port", string.Join(",", System.Array.ConvertAll(interfaces, i => usbPort + "&" + i)));
        }

        private void ListenToIdentification(DtlConnectionIdentifier identifier, uint values)
        {
            lock (Listeners)
            {
                Listeners.Add(new Listener { Detection = this, Identifier = identifier, Values = values });
            }
        }

        private void ForgetIdentification(DtlConnectionIdentifier identifier)
        {
            lock (Listeners)
            {
                Listeners.RemoveAll(listener => listener.Detection == this && listener.Identifier.Guid == identifier.Guid);
            }
        }

        /// <summary>The identification values registered for on the connection, if any.</summary>
        private uint? RegisteredIdentification(DtlConnectionIdentifier identifier)
        {
            lock (Listeners)
            {
                var listener = Listeners.Find(l => l.Detection == this && l.Identifier.Guid == identifier.Guid);
                return listener == null ? (uint?)null : listener.Values;
            }
        }

        private sealed class Listener
        {
            public DetectionClass Detection;
            public DtlConnectionIdentifier Identifier;
            public uint Values;
        }
    }
}
