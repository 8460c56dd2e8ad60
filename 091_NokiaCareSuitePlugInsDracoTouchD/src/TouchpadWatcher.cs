namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Threading;
    using Nokia.CareSuite.Generic;
    using Nokia.Draco.Connectivity;
    using Nokia.Draco.Connectivity.Messaging;
    using Nokia.Fuse.Messages;

    /// <summary>
    /// The touch pad watcher.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class TouchpadWatcher
    {
        #region Constants and Fields

        /// <summary>
        /// The time in miliseconds that last received position is sent when pen was released.
        /// </summary>
        private const int LastPositionFreezeTime = 1500;

        /// <summary>
        /// The watcher state value when started.
        /// </summary>
        private const int StateStarted = 1;

        /// <summary>
        /// The watcher state value when stopping.
        /// </summary>
        private const int StateStopping = 2;

        /// <summary>
        /// The watcher state value when not started.
        /// </summary>
        private const int StateNotStarted = 3;

        /// <summary>
        /// The touch pad resource.
        /// </summary>
        private const byte TouchPadResource = 112;

        /// <summary>
        /// The touch pad resource of the SOS server.
        /// </summary>
        private const byte SosTouchPadResource = 88;

        /// <summary>
        /// The control request message id.
        /// </summary>
        private const byte CtrlMessageId = 9;

        /// <summary>
        /// The control response message id.
        /// </summary>
        private const byte CtrlRespMessageId = 10;

        /// <summary>
        /// The status byte value for success.
        /// </summary>
        private const byte StatusOk = 0;

        /// <summary>
        /// The touch pad action requesting data.
        /// </summary>
        private const byte GetDataAction = 1;

        /// <summary>
        /// The Draco connection.
        /// </summary>
        private readonly IDeviceEndpoint<IDracoConnection> draco;

        /// <summary>
        /// The watcher state
        /// </summary>
        private int state;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TouchpadWatcher" /> class.
        /// </summary>
        /// <param name="draco">The Draco connection.</param>
        public TouchpadWatcher(IDeviceEndpoint<IDracoConnection> draco)
        {
            // The state is only changed through Interlocked calls, since Start runs on a
            // background thread while StopAsync and HasStarted are called from other threads.
            this.state = StateNotStarted;
            this.draco = draco;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when is start pulling data from touch pad.
        /// </summary>
        public event EventHandler<EventArgs> Starting;

        /// <summary>
        /// Occurs when touch pad is touched.
        /// </summary>
        public event EventHandler<TouchpadTouchedEventArgs> TouchpadTouched;

        /// <summary>
        /// Occurs when an error appeared.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether watcher has started.
        /// </summary>
        public bool HasStarted
        {
            // Comparing and exchanging with the same value acts as an atomic read that never
            // changes the state.
            get { return Interlocked.CompareExchange(ref this.state, StateStarted, StateStarted) == StateStarted; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The start asynchronous.
        /// </summary>
        /// <param name="touchpadSettings">The touchpad Settings.</param>
        public void StartAsync(TouchpadSettings touchpadSettings)
        {
            // A background thread does not keep the process alive if the loop is still polling on
            // exit.
            Thread thread = new Thread(Start) { IsBackground = true };
            thread.Start(touchpadSettings);
        }

        /// <summary>
        /// Starting the watcher.
        /// </summary>
        /// <param name="userState">The user state to be passed to watcher.</param>
        /// <exception cref="System.InvalidOperationException">
        /// No touch pad settings provided.
        /// </exception>
        public void Start(object userState)
        {
            // Only the thread that moves the state from not started to started proceeds; a second
            // call while running returns at once.
            int prevState = Interlocked.CompareExchange(ref this.state, StateStarted, StateNotStarted);
            if (prevState == StateStarted)
            {
                // This thread has been unable to change state,
                // and previous state was "started"
                return;
            }

            // A previous run is still shutting down, so this thread waits until that run sets the
            // state back to not started.
            if (prevState == StateStopping)
            {
                // If previous state was "stopping"
                uint count = 0;
                while (true)
                {
                    int curState = Interlocked.CompareExchange(ref this.state, StateStarted, StateNotStarted);
                    if (curState == StateNotStarted)
                    {
                        // StateFlow watcher has stopped, and this thread
                        // has been able to set state to "started".
                        break;
                    }

                    // This thread has been unable to change state,
                    // while state is still "stopping". Loooks like there are
                    // two threads competing.
                    if (prevState == StateStopping && curState == StateStarted)
                    {
                        // Other thread has raced ahead and started this watcher.
                        return;
                    }

                    // On one processor spinning cannot let the other thread progress, so it
                    // sleeps; otherwise it spins and sleeps every 100th try.
                    if (Environment.ProcessorCount == 1 || (++count) % 100 == 0)
                    {
                        // Hint the thread scheduler that this thread intends to yield the processor to any other thread that is ready to run on the current processor.
                        // Prioritize threads with same priority level.
                        System.Threading.Thread.Sleep(1);
                    }
                    else
                    {
                        // Very short spinWaitTime -> spin (give up processing time 
                        // to a hyperthreaded sibling). 
                        System.Threading.Thread.SpinWait(20);
                    }
                }
            }

            // Checked after the state is claimed, so a null here leaves the state as started until
            // the catch below resets it.
            TouchpadSettings touchpadSettings = (TouchpadSettings)userState;
            if (touchpadSettings == null)
            {
                throw new InvalidOperationException("No touch pad settings provided.");
            }

            IDracoIsiMessaging dracoMessaging = null;
            try
            {
                dracoMessaging = DracoIsiMessaging.CreateInstance(this.draco.GetEndpoint());
                dracoMessaging.Initialize();
                string lastResultFullValue = string.Empty;
                Stopwatch watch = new Stopwatch();

                try
                {
                    // If starting fails, the touch pad may still be active from an earlier
                    // session, so it is stopped and started once more; a second failure goes to
                    // the outer handlers.
                    TouchpadTest(dracoMessaging, TouchpadAction.Start, touchpadSettings.SosServer);
                }
                catch (Exception)
                {
                    TouchpadTest(dracoMessaging, TouchpadAction.Stop, touchpadSettings.SosServer);
                    TouchpadTest(dracoMessaging, TouchpadAction.Start, touchpadSettings.SosServer);
                }

                // Raised only after the device accepted the start request.
                Utilities.TryHandleEvent(this, EventArgs.Empty, this.Starting);

                while (Interlocked.CompareExchange(ref this.state, StateStarted, StateStarted) == StateStarted)
                {
                    // The 10 ms pause limits polling to about 100 requests per second.
                    Thread.Sleep(10);

                    try
                    {
                        // A malformed data response only skips that poll; any other exception ends
                        // the loop.
                        lastResultFullValue = this.StartLoopBody(dracoMessaging, lastResultFullValue, watch, touchpadSettings);
                    }
                    catch (InvalidResponseParametersException)
                    {
                    }
                }

                // Stop is sent only on a normal exit; after an error the device is not told to
                // stop.
                TouchpadTest(dracoMessaging, TouchpadAction.Stop, touchpadSettings.SosServer);
                // Resetting to not started releases any Start call waiting on the stopping state.
                Interlocked.Exchange(ref this.state, StateNotStarted);
            }
            catch (InvalidIsiMessageFormatException ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Properties.Resources.TouchpadTestFailedMessage, ex), this.ErrorOccured);
                Interlocked.Exchange(ref this.state, StateNotStarted);
            }
            catch (InvalidResponseException ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Properties.Resources.TouchpadTestFailedMessage, ex), this.ErrorOccured);
                Interlocked.Exchange(ref this.state, StateNotStarted);
            }
            catch (InvalidOperationException ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Properties.Resources.TouchpadTestFailedMessage, ex), this.ErrorOccured);
                Interlocked.Exchange(ref this.state, StateNotStarted);
            }
            catch (Exception ex)
            {
                Utilities.TryHandleEvent(this, new ErrorEventArgs(Properties.Resources.TouchpadTestFailedMessage, ex), this.ErrorOccured);
                Interlocked.Exchange(ref this.state, StateNotStarted);
            }
            finally
            {
                if (dracoMessaging != null)
                {
                    // Released on every path, including a failed Initialize.
                    dracoMessaging.Release();
                }
            }
        }

        #endregion

        /// <summary>
        /// Send stop command to watcher.
        /// </summary>
        public void StopAsync()
        {
            // Only a running watcher can move to stopping; the loop notices on its next check and
            // finishes the stop itself.
            Interlocked.CompareExchange(ref this.state, StateStopping, StateStarted);
        }

        #region Private Methods

        /// <summary>
        /// The get normalized coordinate.
        /// </summary>
        /// <param name="coordinate">The coordinate.</param>
        /// <param name="min">The min.</param>
        /// <param name="max">The max.</param>
        /// <returns>The normalized coordinate.</returns>
        private static int GetNormalized(int coordinate, int min, int max)
        {
            // Clamps the value into the inclusive range from min to max.
            if (coordinate < min)
            {
                return min;
            }

            return coordinate > max ? max : coordinate;
        }

        /// <summary>
        /// Gets the UINT16 from byte table.
        /// </summary>
        /// <param name="byteData">The byte data.</param>
        /// <param name="position">The position.</param>
        /// <returns>The UINT16.</returns>
        private static ushort GetUInt16FromByteTable(byte[] byteData, int position)
        {
            // The device sends values big-endian; the bytes are reversed on little-endian hosts
            // before conversion.
            byte[] arrayToConvert = new byte[2];
            Array.Copy(byteData, position, arrayToConvert, 0, 2);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(arrayToConvert);
            }

            return BitConverter.ToUInt16(arrayToConvert, 0);
        }

        /// <summary>
        /// The touch pad test.
        /// </summary>
        /// <param name="dracoMessaging">The Draco messaging protocol.</param>
        /// <param name="action">The touch action.</param>
        /// <param name="sosServer">Whether VPL file configuration is prepared for SOS server.</param>
        private static void TouchpadTest(IDracoIsiMessaging dracoMessaging, TouchpadAction action, bool sosServer)
        {
            IsiMessage req = new IsiMessage
            {
                Resource = sosServer ? SosTouchPadResource : TouchPadResource,
                MessageId = CtrlMessageId
            };

            // The second request byte is always zero.
            byte[] buffer = new byte[2];
            buffer[0] = (byte)action;
            req.IsiData = buffer;
            var res = dracoMessaging.SendAndReceive(req, TimeSpan.FromSeconds(5));
            
            // Any response that is not a control response, or a control response with a nonzero
            // status, is rejected.
            if (res[IsiMessage.MessageIdIndex] != CtrlRespMessageId || (res[IsiMessage.MessageIdIndex] == CtrlRespMessageId && res[IsiMessage.FirstDataByteIndex] != StatusOk))
            {
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}", res[IsiMessage.FirstDataByteIndex].ToString(CultureInfo.InvariantCulture), Environment.NewLine, BitConverter.ToString(req.Contents).Replace("-", ","), Environment.NewLine, BitConverter.ToString(res.Contents).Replace("-", ",")));
            }
        }

        /// <summary>
        /// Gets the results for touch pad.
        /// </summary>
        /// <param name="dracoMessaging">The Draco messaging.</param>
        /// <param name="sosServer">Whether VPL file configuration is prepared for SOS server.</param>
        /// <returns>The touch pad items.</returns>
        /// <exception cref="Nokia.Draco.Connectivity.Messaging.InvalidResponseException">Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}.</exception>
        /// <exception cref="Nokia.Draco.Connectivity.Messaging.InvalidResponseParametersException">Invalid response format.{0}Request: {1}{2}Response: {3}.</exception>
        private static System.Collections.Generic.List<TouchpadItem> TouchpadTestGetResults(IDracoIsiMessaging dracoMessaging, bool sosServer)
        {
            IsiMessage req = new IsiMessage();
            req.Resource = sosServer ? SosTouchPadResource : TouchPadResource;
            req.MessageId = CtrlMessageId;
            byte[] buffer = new byte[2];
            buffer[0] = GetDataAction;
            req.IsiData = buffer;
            var res = dracoMessaging.SendAndReceive(req, TimeSpan.FromSeconds(5));

            if (res[IsiMessage.MessageIdIndex] != CtrlRespMessageId || (res[IsiMessage.MessageIdIndex] == CtrlRespMessageId && res[IsiMessage.FirstDataByteIndex] != StatusOk))
            {
                throw new InvalidResponseException(string.Format(CultureInfo.InvariantCulture, "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}", res[IsiMessage.FirstDataByteIndex].ToString(CultureInfo.InvariantCulture), Environment.NewLine, BitConverter.ToString(req.Contents).Replace("-", ","), Environment.NewLine, BitConverter.ToString(res.Contents).Replace("-", ",")));
            }
            
            System.Collections.Generic.List<TouchpadItem> list = new System.Collections.Generic.List<TouchpadItem>();
            try
            {
                // Records start at data byte 2; data byte 1 holds the record count.
                int position = 2;
                for (int i = 0; i < res.IsiData[1]; i++)
                {
                    // In this record type the coordinates are at offsets 2 and 4 and the pen state
                    // is at offset 7.
                    if ((!sosServer && res.IsiData[position] == 0x02) || (sosServer && res.IsiData[position] == 0xF4))
                    {
                        int coordinateX = GetUInt16FromByteTable(res.IsiData, position + 2);
                        int coordinateY = GetUInt16FromByteTable(res.IsiData, position + 4);
                        int penState = res.IsiData[position + 7];
                        if (!Enum.IsDefined(typeof(PenState), penState))
                        {
                            // An unknown pen state ends parsing, and the records read so far are
                            // still returned.
                            break;
                        }

                        PenState castPenState = (PenState)penState;

                        TouchpadItem touchPadItem = new TouchpadItem() { CoordinateX = coordinateX, CoordinateY = coordinateY, PenState = castPenState };
                        list.Add(touchPadItem);
                    }
                    else if (!sosServer && res.IsiData[position] == 0x00)
                    {
                        // This record type puts the pen state at offset 3 and the coordinates at
                        // offsets 4 and 6, and it must declare a length of 12.
                        int coordinateX = GetUInt16FromByteTable(res.IsiData, position + 4);
                        int coordinateY = GetUInt16FromByteTable(res.IsiData, position + 6);
                        int penState = res.IsiData[position + 3];
                        if (!Enum.IsDefined(typeof(PenState), penState) || res.IsiData[position + 1] != 12)
                        {
                            break;
                        }

                        PenState castPenState = (PenState)penState;

                        TouchpadItem touchPadItem = new TouchpadItem() { CoordinateX = coordinateX, CoordinateY = coordinateY, PenState = castPenState };
                        list.Add(touchPadItem);
                    }
                    else if (sosServer && res.IsiData[position] == 0xF3)
                    {
                        int coordinateX = GetUInt16FromByteTable(res.IsiData, position + 2);
                        int coordinateY = GetUInt16FromByteTable(res.IsiData, position + 4);
                        int penState = res.IsiData[position + 7];
                        if (!Enum.IsDefined(typeof(PenState), penState))
                        {
                            break;
                        }

                        PenState castPenState = (PenState)penState;

                        TouchpadItem touchPadItem = new TouchpadItem() { CoordinateX = coordinateX, CoordinateY = coordinateY, PenState = castPenState };
                        list.Add(touchPadItem);
                    }

                    // Move to next record 
                    position += res.IsiData[position + 1];
                }

                return list;
            }
            catch (Exception ex)
            {
                // Reading past the end of the data is reported as a format error, which the poll
                // loop ignores.
                throw new InvalidResponseParametersException(string.Format(CultureInfo.InvariantCulture, "Invalid response format.{0}Request: {1}{2}Response: {3}", Environment.NewLine, BitConverter.ToString(req.Contents).Replace("-", ","), Environment.NewLine, BitConverter.ToString(res.Contents).Replace("-", ",")), ex);
            }
        }

        /// <summary>
        /// The report state and position.
        /// </summary>
        /// <param name="x">The x position.</param>
        /// <param name="y">The y position.</param>
        /// <param name="settings">The touch pad settings.</param>
        private void ReportStateAndPosition(int? x, int? y, TouchpadSettings settings)
        {
            // With no position only release is meant, but in this case no event is raised at all.
            if (x.HasValue && y.HasValue)
            {
                long positionX;
                long positionY;
                if (settings.CalculationType == CoordinatesCalculationType.UseShift)
                {
                    // For example a raw x of 2048 with a shift of 2 gives 512.
                    positionX = x.Value >> settings.XShiftPixel;
                    positionY = y.Value >> settings.YShiftPixel;
                }
                else
                {
                    // For example a raw x of 2148 with a minimum of 100 and 4 units per pixel
                    // gives 512. A null coordinate never reaches here.
                    positionX = Convert.ToInt32((x - settings.MinimumX) / settings.TouchPerPixelX, CultureInfo.InvariantCulture);
                    positionY = Convert.ToInt32((y - settings.MinimumY) / settings.TouchPerPixelY, CultureInfo.InvariantCulture);
                }

                // The result is clamped to 0 through the resolution inclusive, so the value can
                // equal the resolution itself.
                int normalizedX = GetNormalized((int)positionX, 0, settings.XResolution);
                int normalizedY = GetNormalized((int)positionY, 0, settings.YResolution);

                Utilities.TryHandleEvent(this, new TouchpadTouchedEventArgs(normalizedX, normalizedY), this.TouchpadTouched);
            }
        }

        /// <summary>
        /// Bodies of the loop thread.
        /// </summary>
        /// <param name="dracoMessaging">The draco messaging protocol.</param>
        /// <param name="lastResultFullValue">Value of the last result.</param>
        /// <param name="watch">The watch.</param>
        /// <param name="settings">The settings for touchpad.</param>
        /// <returns>The last result.</returns>
        private string StartLoopBody(IDracoIsiMessaging dracoMessaging, string lastResultFullValue, Stopwatch watch, TouchpadSettings settings)
        {
            var list = TouchpadTestGetResults(dracoMessaging, settings.SosServer);
            if (list.Count == 0)
            {
                return lastResultFullValue;
            }

            string relativeResultFullValue = string.Empty;
            foreach (var element in list)
            {
                // The key combines position and pen state, so a repeated identical sample is
                // reported only once.
                relativeResultFullValue = element.CoordinateX + "|" + element.CoordinateY + "|" + element.PenState;
                if (element.PenState != PenState.Released)
                {                    
                    if (relativeResultFullValue != lastResultFullValue)
                    {
                        this.ReportStateAndPosition(element.CoordinateX, element.CoordinateY, settings);

                        // The stopwatch measures time since the last reported touch for the
                        // release delay.
                        watch.Reset();
                        watch.Start();
                    }

                    if (settings.OldImplementation)
                    {
                        // That case is here to resets touchpad connection
                        TouchpadTest(dracoMessaging, TouchpadAction.Stop, settings.SosServer);
                        System.Threading.Thread.Sleep(10);
                        TouchpadTest(dracoMessaging, TouchpadAction.Start, settings.SosServer);
                    }
                }
                else if (lastResultFullValue.Length > 0 && watch.ElapsedMilliseconds > TouchpadWatcher.LastPositionFreezeTime)
                {
                    this.ReportStateAndPosition(null, null, settings);
                    // Clearing the key lets the next touch at the same spot be reported again.
                    relativeResultFullValue = string.Empty;
                }
            }

            // The key of the last record is returned, so the whole batch counts as one previous
            // value for the next poll.
            return relativeResultFullValue;
        }

        #endregion
    }
}
