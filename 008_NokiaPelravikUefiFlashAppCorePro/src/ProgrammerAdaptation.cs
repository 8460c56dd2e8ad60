namespace Nokia.Pelravik.Uefi.FlashApp.CoreProgrammerAdaptation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using Connectivity;
    using Diagnostics;

    /// <summary>
    /// Class to easily call functions from CoreProgrammer component.
    /// </summary>
    public class ProgrammerAdaptation
    {
        /// <summary>
        /// Connection object to communicate with target phone.
        /// </summary>
        private readonly IPelravikConnection pelravikConnection;
        
        /// <summary>
        /// Holds progress thread.
        /// </summary>
        private Thread progressThread;

        /// <summary>
        /// Holds reference to CoreProgrammer progress instance.
        /// </summary>
        private Progress progress;

        /// <summary>
        /// Holds diagnostic thread.
        /// </summary>
        private Thread diagnosticThread;

        /// <summary>
        /// Holds diagnostic error thread.
        /// </summary>
        private Thread diagnosticErrorThread;

        /// <summary>
        /// Holds reference to CoreProgrammer diagnostic instance.
        /// </summary>
        private Diagnostic diagnostic;

        /// <summary>
        /// Holds reference to CoreProgrammer instance.
        /// </summary>
        private CoreProgrammer.Programmer programmer;

        /// <summary>
        /// Holds reference to CoreProgrammer messaging instance.
        /// </summary>
        private Messaging messaging;

       /// <summary>
        /// Set when working threads need to be stopped
        /// </summary>
        private volatile bool threadStop;

        /// <summary>
        /// Reservation key for excluding other processes.
        /// </summary>
        private string reservationKey;

        /// <summary>
        /// Used to communicate with Pelravik.
        /// </summary>
        private IPelravikMessaging pelravikMessaging;

        /// <summary>
        /// Progress event data signal to trigger sending of progress data to listeners.
        /// </summary>
        private readonly AutoResetEvent progressDataEvent = new AutoResetEvent(false);

        /// <summary>
        /// Diagnostic event data signal to trigger sending of diagnostic data to listeners.
        /// </summary>
        private readonly AutoResetEvent diagnosticDataEvent = new AutoResetEvent(false);

        /// <summary>
        /// Diagnostic error event data signal to trigger sending of diagnostic error data to listeners.
        /// </summary>
        private readonly AutoResetEvent diagnosticErrorDataEvent = new AutoResetEvent(false);

        /// <summary>
        /// Shared collection of progress data objects. CoreProgrammer pushes progress data from another thread and thus we
        /// bounce this call using event mechanism to the progress thread. Progress data will be read there and sent to the subscribers
        /// of 'ProgressChange' event.
        /// </summary>
        private readonly List<KeyValuePair<int, int>> progressData = new List<KeyValuePair<int, int>>();

        /// <summary>
        /// Shared collection of diagnostic data objects. CoreProgrammer pushes diagnostic data from another thread and thus we
        /// bounce this call using event mechanism to the diagnostic thread. Diagnostic data will be read there and traced.
        /// </summary>
        private readonly List<string> diagnosticData = new List<string>();

        /// <summary>
        /// Shared collection of diagnostic error data objects. CoreProgrammer pushes diagnostic error data from another thread and thus we
        /// bounce this call using event mechanism to the diagnostic error thread. Diagnostic error data will be read there and traced.
        /// </summary>
        private readonly List<string> diagnosticErrorData = new List<string>();

        /// <summary>
        /// Initializes a new instance of the ProgrammerAdaptation class.
        /// </summary>
        /// <param name="pelravikConnection">Connection object to communicate with target phone.</param>
        [CLSCompliant(false)]
        public ProgrammerAdaptation(IPelravikConnection pelravikConnection)
        {
            this.pelravikConnection = pelravikConnection;
        }

        /// <summary>
        /// Signals when progress data has been changed.
        /// </summary>
        public event EventHandler<ProgressEventArgs> ProgressChange;

        /// <summary>
        /// Initialize CoreProgrammer.
        /// </summary>
        public void Initialize()
        {
            Tracer<ProgrammerAdaptation>.WriteInformation("Initializing.");
            this.reservationKey = string.Format("CoreProgrammerPid{0}", Process.GetCurrentProcess().Id);
            this.pelravikMessaging = this.pelravikConnection.CreateMessaging();
            this.messaging = new Messaging(this.pelravikMessaging);
            this.programmer = new CoreProgrammer.Programmer();
            this.progress = new Progress();
            this.diagnostic = new Diagnostic();

            this.programmer.SetProgress(this.progress);
            this.programmer.SetMessaging(this.messaging);
            this.programmer.SetDiagnostic(this.diagnostic);
        }

        /// <summary>
        /// Start all threads.
        /// </summary>
        public void StartThreads()
        {
            Tracer<ProgrammerAdaptation>.WriteInformation("Starting threads.");
            this.progressThread = new Thread(this.WorkerProgress) { IsBackground = true, Name = "ProgressThread" };
            this.progressThread.Start();
            this.diagnosticThread = new Thread(this.WorkerDiagnostic) { IsBackground = true, Name = "DiagnosticThread" };
            this.diagnosticThread.Start();
            this.diagnosticErrorThread = new Thread(this.WorkerErrorDiagnostic) { IsBackground = true, Name = "DiagnosticErrorThread" };
            this.diagnosticErrorThread.Start();
        }

        /// <summary>
        /// Tell CoreProgrammer to start sending events.
        /// </summary>
        public void SubscribeEvents()
        {
            Tracer<ProgrammerAdaptation>.WriteInformation("Subscribing events.");
            this.programmer.OnProgressChange += this.OnProgressChange;
            this.programmer.OnDiagnosticMessage += this.OnDiagnosticMessage;
            this.programmer.OnDiagnosticError += this.OnDiagnosticErrorMessage;
        }

        /// <summary>
        /// Stop all threads.
        /// </summary>
        public void StopThreads()
        {
            Tracer<ProgrammerAdaptation>.WriteInformation("Stopping threads.");
            this.threadStop = true;
        }

        /// <summary>
        /// Unsubscribe events.
        /// </summary>
        public void UnsubscribeEvents()
        {
            Tracer<ProgrammerAdaptation>.WriteInformation("Unsubscribing events.");
            this.programmer.OnProgressChange -= this.OnProgressChange;
            this.programmer.OnDiagnosticMessage -= this.OnDiagnosticMessage;
            this.programmer.OnDiagnosticError -= this.OnDiagnosticErrorMessage;
        }
        
        /// <summary>
        /// Monitor progress data. Sends the latest queued progress entry to listeners.
        /// </summary>
        /// <param name="data">Ignored</param>
        public void WorkerProgress(object data)
        {
            List<KeyValuePair<int, int>> list;

            while (!this.threadStop)
            {
                if (this.progressDataEvent.WaitOne(10))
                {
                    list = new List<KeyValuePair<int, int>>();
                    lock (this.progressData)
                    {
                        if (this.progressData.Count <= 0)
                        {
                            Tracer<ProgrammerAdaptation>.WriteWarning("No progress data to indicate.");
                        }
                        else
                        {
                            list = new List<KeyValuePair<int, int>> { this.progressData[this.progressData.Count - 1] };
                            this.progressData.Clear();
                        }
                    }

                    if (list.Count != 0)
                    {
                        this.OnProgress(new ProgressEventArgs(list[0].Key, list[0].Value));
                        list.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Monitor diagnostic data.
        /// </summary>
        /// <param name="data">Ignored</param>
        public void WorkerDiagnostic(object data)
        {
            List<string> stringsToShow;

            while (!this.threadStop)
            {
                if (this.diagnosticDataEvent.WaitOne(10))
                {
                    stringsToShow = new List<string>();
                    lock (this.diagnosticData)
                    {
                        if (this.diagnosticData.Count <= 0)
                        {
                            Tracer<ProgrammerAdaptation>.WriteWarning("No diagnostic data to indicate.");
                        }
                        else
                        {
                            stringsToShow = new List<string>(this.diagnosticData);
                            this.diagnosticData.Clear();
                        }
                    }

                    if (stringsToShow.Count != 0)
                    {
                        foreach (string diagnosticLine in stringsToShow)
                        {
                            this.OnDiagnostic(new DiagnosticEventArgs(diagnosticLine));
                        }

                        stringsToShow.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Monitor error diagnostic data.
        /// </summary>
        /// <param name="data">Ignored</param>
        public void WorkerErrorDiagnostic(object data)
        {
            List<string> stringsToShow;

            while (!this.threadStop)
            {
                if (this.diagnosticErrorDataEvent.WaitOne(10))
                {
                    stringsToShow = new List<string>();
                    lock (this.diagnosticErrorData)
                    {
                        if (this.diagnosticErrorData.Count <= 0)
                        {
                            Tracer<ProgrammerAdaptation>.WriteWarning("No diagnostic error data to indicate.");
                        }
                        else
                        {
                            stringsToShow = new List<string>(this.diagnosticErrorData);
                            this.diagnosticErrorData.Clear();
                        }
                    }

                    if (stringsToShow.Count != 0)
                    {
                        foreach (string diagnosticLine in stringsToShow)
                        {
                            this.OnDiagnosticError(new DiagnosticEventArgs(diagnosticLine));
                        }
                        stringsToShow.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Program selected FFU file.
        /// </summary>
        /// <param name="file">Complete path to FFU file.</param>
        [MTAThread]
        public void Program(string file)
        {
            this.pelravikMessaging.ReserveConnection(this.reservationKey);
            try
            {
                Tracer<ProgrammerAdaptation>.WriteInformation("File to program: " + file);
                string resultMessage = string.Empty;
                int returnValue = this.programmer.ProgramFile(file, ref resultMessage);
        
                // wait for enough time to display all output on desktop.
                Thread.Sleep(500);
                if (returnValue != 0)
                {
                    if (resultMessage.Length > 0)
                    {
                        Tracer<ProgrammerAdaptation>.WriteError("Program: " + resultMessage);
                        throw new ProgrammingException(resultMessage, returnValue);
                    }

                    Tracer<ProgrammerAdaptation>.WriteError("Programming operation has failed with error code: " + returnValue.ToString("X"));
                    throw new ProgrammingException("Programming operation has failed with error code: " + returnValue, returnValue);
                }

                Tracer<ProgrammerAdaptation>.WriteInformation("Programming successful, file programmed: " + file);
            }
            finally
            {
                this.pelravikMessaging.ReleaseReservation();
            }
        }

        /// <summary>
        /// Program selected signed FFU file.
        /// </summary>
        /// <param name="file">Complete path to signed FFU file.</param>
        /// <param name="options">Optional programming options in form of xml.</param>
        [MTAThread]
        public void ProgramSignedFfu(string file, string options)
        {
            this.pelravikMessaging.ReserveConnection(this.reservationKey);
            try
            {
                Tracer<ProgrammerAdaptation>.WriteInformation("ProgramSignedFfu: " + file);
                string resultMessage = string.Empty;
                int returnValue = this.programmer.ProgramSignedFfuFile(file, options, ref resultMessage);

                // wait for enough time to display all output on desktop.
                Thread.Sleep(500);
                if (returnValue != 0)
                {
                    this.WriteTraces();
                    if (resultMessage.Length > 0)
                    {
                        Tracer<ProgrammerAdaptation>.WriteError("ProgramSignedFfu: " + resultMessage);
                        throw new ProgrammingException(resultMessage, returnValue);
                    }

                    Tracer<ProgrammerAdaptation>.WriteError("ProgramSignedFfu operation has failed with error code: " + returnValue.ToString("X"));
                    throw new ProgrammingException("Signed FFU programming operation has failed with error code: " + returnValue, returnValue);
                }

                Tracer<ProgrammerAdaptation>.WriteInformation("ProgramSignedFfu successful, file programmed: " + file);
            }
            finally
            {
                this.pelravikMessaging.ReleaseReservation();
            }
        }

        /// <summary>
        /// Program the given file to the SD card.
        /// </summary>
        /// <param name="file">Complete path to file.</param>
        [MTAThread]
        public void ProgramSdCard(string file)
        {
            this.pelravikMessaging.ReserveConnection(this.reservationKey);
            try
            {
                Tracer<ProgrammerAdaptation>.WriteInformation("ProgramSdCard: " + file);
                int returnValue = this.programmer.ProgramSdCardFile(file);

                // wait for enough time to display all output on desktop.
                Thread.Sleep(500);
                if (returnValue != 0)
                {
                    Tracer<ProgrammerAdaptation>.WriteError("ProgramSdCard operation has failed with error code: " + returnValue.ToString("X"));
                    throw new ProgrammingException("SD card programming operation has failed with error code: " + returnValue, returnValue);
                }

                Tracer<ProgrammerAdaptation>.WriteInformation("ProgramSdCard successful, file programmed: " + file);
            }
            finally
            {
                this.pelravikMessaging.ReleaseReservation();
            }
        }

        /// <summary>
        /// Releases the messaging object of the programmer.
        /// </summary>
        public void Release()
        {
            if (this.pelravikMessaging != null)
            {
                this.pelravikMessaging.Release();
                this.pelravikMessaging = null;
            }
        }

        /// <summary>
        /// Publishes progress data to the subscribers of the ProgressChange event.
        /// </summary>
        /// <param name="e">Progress data.</param>
        private void OnProgress(ProgressEventArgs e)
        {
            EventHandler<ProgressEventArgs> handler = this.ProgressChange;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Writes diagnostic data to the trace.
        /// </summary>
        /// <param name="e">Diagnostic data to write.</param>
        private void OnDiagnostic(DiagnosticEventArgs e)
        {
            if (e.Message != null)
            {
                Tracer<ProgrammerAdaptation>.WriteInformation(e.Message);
            }
        }

        /// <summary>
        /// Writes diagnostic error data to the trace.
        /// </summary>
        /// <param name="e">Diagnostic error data to write.</param>
        private void OnDiagnosticError(DiagnosticEventArgs e)
        {
            if (e.Message != null)
            {
                Tracer<ProgrammerAdaptation>.WriteError(e.Message);
            }
        }

        /// <summary>
        /// Gets progress data and bounces it from another thread to the progress thread, where it is sent to the subscribers of this event.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Progress data.</param>
        private void OnProgressChange(object sender, ManagedProgressEventArgs e)
        {
            lock (this.progressData)
            {
                this.progressData.Add(new KeyValuePair<int, int>((int)e.Total, (int)e.Current));
            }

            this.progressDataEvent.Set();
        }

        /// <summary>
        /// Gets diagnostic data and bounces it from another thread to the diagnostic thread, where it is traced.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Diagnostic data.</param>
        private void OnDiagnosticMessage(object sender, DiagnosticEventArgs e)
        {
            lock (this.diagnosticData)
            {
                this.diagnosticData.Add(e.Message);
            }

            this.diagnosticDataEvent.Set();
        }

        /// <summary>
        /// Gets diagnostic error data and bounces it from another thread to the diagnostic error thread, where it is traced.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Diagnostic data.</param>
        private void OnDiagnosticErrorMessage(object sender, DiagnosticEventArgs e)
        {
            lock (this.diagnosticErrorData)
            {
                this.diagnosticErrorData.Add(e.Message);
            }

            this.diagnosticErrorDataEvent.Set();
        }

        /// <summary>
        /// Reads traces from Messaging and logs them.
        /// </summary>
        private void WriteTraces()
        {
            Queue<byte[]> traces = this.pelravikMessaging.GetTraces();
            if (traces == null)
            {
                Tracer<ProgrammerAdaptation>.WriteWarning("Null traces received.");
                return;
            }

            if (traces.Count <= 0)
            {
                Tracer<ProgrammerAdaptation>.WriteInformation("No traces to log.");
                return;
            }

            int count = traces.Count;
            StringBuilder stringBuilder = new StringBuilder(count * 2);

            for (int traceNumber = 1; traceNumber <= count; ++traceNumber)
            {
                byte[] message = traces.Dequeue();
                foreach (byte value in message)
                {
                    stringBuilder.AppendFormat("{0:x2}", value);
                }

                string traceLine = " " + traceNumber + " MESSAGE: " + stringBuilder;
                Tracer<ProgrammerAdaptation>.WriteInformation(traceLine);
                stringBuilder.Clear();
            }
        }
    }

    /// <summary>
    /// Class to handle sending of messages.
    /// </summary>
    public class Messaging : CoreProgrammer.IMessagingWrapper
    {
        /// <summary>
        /// Used to communicate with Pelravik.
        /// </summary>
        private readonly IPelravikMessaging pelravikMessaging;
        
        /// <summary>
        /// Initializes a new instance of the Messaging class.
        /// </summary>
        /// <param name="pelravikMessaging">Object used to communicate with Pelravik.</param>
        public Messaging(IPelravikMessaging pelravikMessaging)
        {
            this.pelravikMessaging = pelravikMessaging;
        }

        /// <summary>
        /// Gets a value indicating whether the caller must call Invoke.
        /// </summary>
        public bool InvokeRequired
        {
            get { return Thread.CurrentThread.GetApartmentState() != ApartmentState.MTA; }
        }
        
        /// <summary>
        /// Sends one message and does not expect a response.
        /// </summary>
        /// <param name="messageToSend">Message to send.</param>
        /// <returns>Status of the transaction.</returns>
        public int Send(CoreProgrammer.IMessageWrapper messageToSend)
        {
            if (messageToSend == null)
            {
                Tracer<Messaging>.WriteError("Message is NULL, can't send a message");
                return -1;
            }

            try
            {
                this.pelravikMessaging.Send(messageToSend.GetData(), TimeSpan.FromSeconds(2));
                return 0;
            }
            catch (Exception exception)
            {
                Tracer<Messaging>.WriteError("Error: " + exception.Message + " Message sending failure.");
                return -1;
            }
        }
        
        /// <summary>
        /// Sends one message and expects a response.
        /// </summary>
        /// <param name="messageToSend">Message to send.</param>
        /// <param name="response">Response message.</param>
        /// <returns>Status of the transaction.</returns>
        public int SendAndReceive(CoreProgrammer.IMessageWrapper messageToSend, CoreProgrammer.IMessageWrapper response)
        {
            if (messageToSend == null)
            {
                Tracer<Messaging>.WriteError("Message is NULL, can't send a message");
                return -1;
            }
            
            return this.SendAndWaitResponse(messageToSend, ref response);
        }

        /// <summary>
        /// Not implemented for the Messaging class.
        /// </summary>
        /// <param name="method">Not implemented.</param>
        /// <param name="args">Not implemented.</param>
        /// <returns>Not implemented.</returns>
        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not implemented for the Messaging class.
        /// </summary>
        /// <param name="result">Not implemented.</param>
        /// <returns>Not implemented.</returns>
        public object EndInvoke(IAsyncResult result)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Invokes the specified method.
        /// </summary>
        /// <param name="method">Method to invoke.</param>
        /// <param name="args">Arguments to the given method.</param>
        /// <returns>Invoked method return value.</returns>
        public object Invoke(Delegate method, object[] args)
        {
            AutoResetEvent resetEvent = new AutoResetEvent(false);
            Exception exception = null;
            object returnValue = null;

            ThreadPool.QueueUserWorkItem(ob =>
                {
                    try
                    {
                        returnValue = method.DynamicInvoke(args);
                    }
                    catch (Exception e)
                    {
                        exception = e;
                    }
                    finally
                    {
                        resetEvent.Set();
                    }
                });

            resetEvent.WaitOne();
            resetEvent.Dispose();
            if (exception != null)
            {
                throw exception;
            }

            return returnValue;
        }

        /// <summary>
        /// Does messages sending and waits for responses as many times as needed/defined.
        /// </summary>
        /// <param name="request">Request message.</param>
        /// <param name="response">Response message.</param>
        /// <returns>Did the responds were successful.</returns>
        private int SendAndWaitResponse(CoreProgrammer.IMessageWrapper request, ref CoreProgrammer.IMessageWrapper response)
        {
            int retries = 5;
            byte[] responseBuffer;
            
            // repeat until response has been received or retries number is used.
            while (retries > 0)
            {
                try
                {
                    this.pelravikMessaging.Send(request.GetData(), TimeSpan.FromMilliseconds(request.SendTimeout));
                    responseBuffer = this.WaitForResponse(TimeSpan.FromMilliseconds(request.Timeout));
                    if (responseBuffer == null)
                    {
                        Tracer<Messaging>.WriteError("Received null response.");
                        return -1;
                    }

                    if (responseBuffer.Length <= 0)
                    {
                        Tracer<Messaging>.WriteError("Incorrect message length: " + responseBuffer.Length);
                        return -1;
                    }

                    response.SetData(responseBuffer, responseBuffer.Length);
                    break;
                }
                catch (Exception exception)
                {
                    Tracer<Messaging>.WriteWarning("Error: " + exception.Message + " Messaging failure.");
                    if (--retries == 0)
                    {
                        Tracer<Messaging>.WriteError("Error: " + exception.Message + " retries left: " + retries);
                        throw;
                    }
                    
                    Thread.Sleep(5000);
                    Tracer<Messaging>.WriteWarning("Error: " + exception.Message + " Messaging failure. retries left: " + retries);
                }
            }

            return 0;
        }

        /// <summary>
        /// Waits for phone to respond.
        /// </summary>
        /// <param name="timeout">Time to wait for the response.</param>
        /// <returns>Received response.</returns>
        private byte[] WaitForResponse(TimeSpan timeout)
        {
            double retryTimeout = timeout.TotalMilliseconds;
            byte[] responseBuffer = null;
            while (retryTimeout > 0)
            {
                try
                {
                    responseBuffer = this.pelravikMessaging.Receive(TimeSpan.FromMilliseconds(retryTimeout >= 1000.0 ? 1000.0 : retryTimeout));

                    if (responseBuffer == null)
                    {
                        throw new InvalidOperationException("Received null response.");
                    }

                    if (responseBuffer.Length <= 0)
                    {
                        throw new InvalidOperationException("Incorrect message length: " + responseBuffer.Length);
                    }

                    break;
                }
                catch (TimeoutException exception)
                {
                    retryTimeout -= 1000.0;
                    Tracer<Messaging>.WriteWarning("Error: {0}. Retrying still for {1} ms. ", exception.Message, retryTimeout);
                }
            }

            if (retryTimeout <= 0)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Waiting {0} ms failed.", timeout.TotalMilliseconds));
            }

            return responseBuffer;
        }
    }

    /// <summary>
    /// Class to define how to implement sending progress bar status changes.
    /// </summary>
    public class Progress : CoreProgrammer.IProgressWrapper
    {
        /// <summary>
        /// Not implemented. Use variadic version instead.
        /// </summary>
        /// <param name="total">If initial call, this is total count of actions to be performed. Ignored in other cases.</param>
        /// <param name="current">Current status of progress bar.</param>
        public void SendProgress(int total, int current)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Exception thrown by Programmer adaptation when an error occurs when programming a device.
    /// </summary>
    [Serializable]
    public class ProgrammingException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the ProgrammingException class.
        /// </summary>
        public ProgrammingException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProgrammingException class
        /// with given message.
        /// </summary>
        /// <param name="message">Error description.</param>
        public ProgrammingException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProgrammingException class
        /// with specified error message and a reference to the inner exception
        /// that is the cause of this exception.
        /// </summary>
        /// <param name="message">Error description.</param>
        /// <param name="inner">Exception that caused this exception to be thrown.</param>
        public ProgrammingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProgrammingException class
        /// with specified error message and error code.
        /// </summary>
        /// <param name="message">Error description.</param>
        /// <param name="errorCode">Error code.</param>
        public ProgrammingException(string message, int errorCode)
            : base(message)
        {
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the ProgrammingException class with serialized data.
        /// </summary>
        /// <param name="info">Serialized data.</param>
        /// <param name="context">Serialize source.</param>
        protected ProgrammingException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        ///  Gets error code assosiated with this exception.
        /// </summary>
        public int ErrorCode { get; internal set; }
    }
    
    /// <summary>
    /// Class to define how to implement sending diagnostic data.
    /// </summary>
    public class Diagnostic : CoreProgrammer.IDiagnosticWrapper
    {
        /// <summary>
        /// Not implemented. Use variadic version instead.
        /// </summary>
        /// <param name="message">Diagnostic message.</param>
        public void DiagnosticMessage(string message)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not implemented. Use variadic version instead.
        /// </summary>
        /// <param name="message">Diagnostic message.</param>
        public void DiagnosticErrorMessage(string message)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// The class to denote progress callback data.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ProgressEventArgs class with given properties.
        /// </summary>
        /// <param name="total">If initial call, this is total count of actions to be performed. Ignored in other cases.</param>
        /// <param name="current">Current status of progress bar.</param>
        public ProgressEventArgs(int total, int current)
        {
            this.Total = total;
            this.Current = current;
        }

        /// <summary>
        /// Gets the progress bar's total length.
        /// </summary>
        public int Total
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the progress bar's current position.
        /// </summary>
        public int Current
        {
            get;
            internal set;
        }
    }
}
