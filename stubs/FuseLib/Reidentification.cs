/*
 * Stand-in for a phone that comes back on the USB with another identity, as a mode change restarts
 * it (the USB connectivity server, a Windows COM server, can't be had here): the product
 * identification events are raised again for the connections registered to them, so that what
 * listens reads the phone's new identity from the phone file's state.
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
