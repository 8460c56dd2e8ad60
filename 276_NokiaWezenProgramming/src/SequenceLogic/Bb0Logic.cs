/*
 * Issues the Bb0-level OSBL commands through the shared Messenger: reading the version, restarting
 * and powering off the device. The version request is queued and its reply is taken from the
 * messenger's response buffer, then copied into the tracer's OsblVersionInfo and logged. Reset and
 * power-off are queued without waiting for a reply; the methods return once the queue has drained
 * or the loop has stopped.
 */
using System;
using System.Threading;
using Nokia.Fuse;
using Nokia.Fuse.Messages;
using Nokia.Wezen.Programming.Logger;
using Nokia.Wezen.Programming.Messaging;
using Nokia.Wezen.Programming.Protocol;

namespace Nokia.Wezen.Programming.SequenceLogic
{
    internal class Bb0Logic
    {
        private readonly Messenger messenger;
        private readonly Tracer tracer;

        public Bb0Logic(Messenger messenger, Tracer tracer)
        {
            this.messenger = messenger;
            this.tracer = tracer;
        }

        /// <summary>
        /// Needs a running message loop; WaitForResponse throws after its default 30 s if no reply
        /// is buffered.
        /// </summary>
        public void GetOsblVersion()
        {
            tracer.LogText(this, "Get OSBL and Protocol version...");
            Bb6Tlv response;

            Bb0GetVersion msg = new Bb0GetVersion();
            messenger.SendMessage(msg);

            messenger.WaitForResponse(out response);

            Bb0GetVersionResponse rsp = new Bb0GetVersionResponse(response.GetBytes());

            // Resizing guarantees four bytes of room for each BlockCopy below, whatever the arrays
            // held before.
            Array.Resize(ref tracer.OsblVersionInfo.protocol, 4);
            Array.Resize(ref tracer.OsblVersionInfo.version, 4);
            Array.Resize(ref tracer.OsblVersionInfo.timestamp, 4);
            Array.Resize(ref tracer.OsblVersionInfo.build, 4);

            Buffer.BlockCopy(rsp.Protocol, 0, tracer.OsblVersionInfo.protocol, 0, 4);
            Buffer.BlockCopy(rsp.Version, 0, tracer.OsblVersionInfo.version, 0, 4);
            Buffer.BlockCopy(rsp.Timestamp, 0, tracer.OsblVersionInfo.timestamp, 0, 4);
            Buffer.BlockCopy(rsp.Build, 0, tracer.OsblVersionInfo.build, 0, 4);

            // The timestamp is read as seconds after the Unix epoch; e.g. 86400 adds one day to
            // this base.
            DateTime builtTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            builtTime = builtTime.AddSeconds(BitConverter.ToUInt32(rsp.Timestamp, 0));

            // On a little-endian machine, protocol bytes {2,0,1,0} give major 1 (bytes 2–3) and
            // minor 2 (bytes 0–1), logged as "1.2".
            tracer.LogText(this, "Protocol: " + BitConverter.ToUInt16(rsp.Protocol, 2) + "." + BitConverter.ToUInt16(rsp.Protocol, 0));
            tracer.LogText(this, "Version: " + rsp.Version[3] + "." + rsp.Version[2] + "." + rsp.Version[1] + "." + rsp.Version[0]);
            tracer.LogText(this, "Timestamp: " + builtTime);
            tracer.LogText(this, "Build: " + BitConverter.ToUInt32(rsp.Build, 0));
        }

        public void RestartDevice()
        {
            tracer.LogText(this, "Restart mobile device...");

            Bb0Reset msg = new Bb0Reset();
            messenger.SendMessage(msg);

            // Reset expects no reply, so this only waits until the loop has taken the message off
            // the queue or has stopped.
            while (messenger.HasUnsentMessage())
            {
                Thread.Sleep(100);
            }
        }

        public void ShutoffDevice()
        {
            tracer.LogText(this, "Power Off mobile device...");

            Bb0PowerOff msg = new Bb0PowerOff();
            messenger.SendMessage(msg);

            while (messenger.HasUnsentMessage())
            {
                Thread.Sleep(100);
            }
        }
    }
}
