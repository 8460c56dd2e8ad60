/*
 * Carries raw boot-time bytes over an ISI messaging link. The event handler appends each incoming
 * payload to a shared byte buffer and signals an auto-reset event. Receive blocks on that event
 * until enough bytes have gathered, then takes exactly the requested count from the front. Send
 * turns transport failures into the boot-time exception. Uninitialize detaches the handler when
 * the link is done.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Diagnostics;
using Nokia.Fuse;
using Nokia.Fuse.Messages;

namespace Nokia.Draco.Lepton.Flash
{
    internal class BootTimeCommunications
    {
        /// <summary>
        /// Holds bytes across indications, because one frame may span several messages; any bytes
        /// past a requested frame stay queued for the next Receive.
        /// </summary>
        private readonly List<byte> response;
        private readonly AutoResetEvent responseReceived;
        private readonly IDracoIsiMessaging messaging;
        private readonly int communicationTimeout;

        public BootTimeCommunications(IDracoIsiMessaging messaging, int communicationTimeout)
        {
            response = new List<byte>();
            responseReceived = new AutoResetEvent(false);
            this.messaging = messaging;
            this.messaging.ReceivedIndication += OnReceivedMessageEvent;
            this.communicationTimeout = communicationTimeout;
        }

        public List<byte> Receive(int responseLength)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            var timeoutLeft = communicationTimeout;

            // The timeout covers the whole receive, not each wait: with 1000 ms and 400 ms already
            // spent when the first chunk arrives, the next wait is 600 ms.
            while (timeoutLeft > 0 && response.Count < responseLength)
            {
                if (!responseReceived.WaitOne(timeoutLeft))
                {
                    throw new BootTimeCommunicationException(
                        "No response received in specified time ("
                        + communicationTimeout
                        + "ms).");
                }

                timeoutLeft = communicationTimeout - (int)stopwatch.ElapsedMilliseconds;
            }

            // This is reached when the remaining budget falls to zero or below after a chunk
            // arrives but the frame is still short.
            if (response.Count < responseLength)
            {
                throw new BootTimeCommunicationException(
                    "Didn't receive correct ammout of data ("
                    + responseLength
                    + ") specified time ("
                    + communicationTimeout
                    + "ms).");
            }

            List<byte> frame;
            // This uses the same lock as the handler, so bytes appended meanwhile cannot
            // interleave with the copy-and-remove.
            lock (response)
            {
                frame = response.Take(responseLength).ToList();
                response.RemoveRange(0, responseLength);
            }

            // Long frames log only their first 150 bytes, while the count still shows the full
            // length.
            if (responseLength > 150)
            {
                Tracer<BootTimeCommunications>.WriteInformation(
                    "Received message (150/{0}) bytes: {1}",
                    frame.Count,
                    BitConverter.ToString(frame.Take(150).ToArray()));
            }
            else
            {
                Tracer<BootTimeCommunications>.WriteInformation(
                    "Received message {0} bytes: {1}",
                    frame.Count,
                    BitConverter.ToString(frame.ToArray()));
            }

            return frame;
        }

        public void Send(List<byte> message)
        {
            try
            {
                messaging.Send(new RawMessage(message, false), TimeSpan.FromMilliseconds(communicationTimeout));
            }
            catch (FuseException ex)
            {
                throw new BootTimeCommunicationException("Sending message failed", ex);
            }
        }

        public void Uninitialize()
        {
            messaging.ReceivedIndication -= OnReceivedMessageEvent;
            Tracer<BootTimeCommunications>.WriteInformation("BootTimCommunication uninitialized");
        }

        private void OnReceivedMessageEvent(object sender, ReceivedEventArgs e)
        {
            if (e.Message == null
                || !e.Message.Contents.Any())
            {
                throw new BootTimeCommunicationException(
                    "There was no message content in received event");
            }

            lock (response)
            {
                response.AddRange(e.Message.Contents);
            }
            Tracer<BootTimeCommunications>.WriteVerbose("Rx: " + BitConverter.ToString(e.Message.Contents));
            // The event is set after the append, so a woken Receive sees the new bytes. Several
            // arrivals can merge into one wake-up, and the loop handles this by checking the count
            // again.
            responseReceived.Set();
        }
    }
}
