/*
 * Collects log lines, raw trace bytes and progress values from worker code, and hands them to four
 * delegates on the single thread that runs ListenTraces. Producers add to locked lists or update
 * progress fields. The listener polls every 10 ms and delivers at most one trace and one output
 * line per pass, plus the percent or state when they change. After StopListening, it sends the
 * final progress, drains both queues and emits a quit line. All four delegates must be set before
 * ListenTraces starts, because they are called without null checks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Nokia.Wezen.Programming.Logger
{
    internal class Tracer
    {
        private long dataProgrammed = 1;
        private long totalData;
        private long totalEraseSize;
        private int percent;
        private int newPercent;
        private int programmingPercent;
        private int erasingPercent;
        private int finalizePercent;
        private Mutex outputMutex = new Mutex();
        private List<string> outputTexts = new List<string>();
        private Mutex traceMutex = new Mutex();
        private List<string> traces = new List<string>();
        private double programmingSpeed;
        private SendingTrace sendTrace;
        private SendingOutput sendOutput;
        private SendProgressInfo sendProgressInfo;
        private SendProgressState sendProgressState;
        private bool keepAlive;
        private AutoResetEvent waitInput = new AutoResetEvent(false);
        private DateTime startTime;
        private ProgressState currentProgressState;
        private ProgressState newProgressState;

        public VersionInfo OsblVersionInfo = new VersionInfo();

        public Tracer()
        {
            IsAborted = false;
        }

        public long DataProgrammed
        {
            get { return dataProgrammed; }
        }

        /// <summary>
        /// Speed is the cumulative bytes divided by the seconds since the first update after
        /// Initialize. For example, 5,242,880 bytes after 2 seconds gives 2.5 MiB/s.
        /// </summary>
        public void UpdateDataProgrammed(long programmed)
        {
            // Initialize sets the counter to 0, so the first update afterwards marks the start
            // time.
            if (dataProgrammed == 0)
            {
                startTime = DateTime.Now;
            }
            dataProgrammed = dataProgrammed + programmed;
            if (dataProgrammed > 0 && totalData > 0)
            {
                DateTime now = DateTime.Now;
                double speed = 0;
                if (now != startTime && (now.Ticks - startTime.Ticks) != 0)
                { 
                    TimeSpan timeSpan = now - startTime;

                    // Avoid a divide by zero error on next line
                    if (timeSpan.TotalSeconds != 0)
                        speed = ((dataProgrammed / 1024.0 / 1024.0) / (timeSpan.TotalSeconds));
                }
                // For example, 30 of 120 bytes gives 25. The result is capped at 100 when the
                // reported bytes exceed the announced total.
                int tempPercent = (int)((dataProgrammed * 100) / totalData);
                programmingPercent = tempPercent <= 100 ? tempPercent : 100;
                // The pattern rounds to one decimal. For a speed that rounds to zero it gives an
                // empty string, and the previous speed is then kept.
                var formattedSpeed = String.Format("{0:#.#}", speed);
                if (formattedSpeed.Length > 0)
                {
                    programmingSpeed = Convert.ToDouble(formattedSpeed);
                }
                CalculateProgrammingPercent();
            }
            waitInput.Set();
        }

        /// <summary>
        /// The terms come out as the percentages themselves, weighted and integer-divided one by
        /// one. With an erase area, programming 50, erase 100 and finalize 0 give 22 + 45 + 0 = 67.
        /// Without one, programming 50 gives 45, and all phases at 100 give 100.
        /// </summary>
        private void CalculateProgrammingPercent()
        {
            if (totalEraseSize > 0)
            {
                newPercent = (((programmingPercent * 100) / 100) * 45) / 100 +
                             (((erasingPercent * 100) / 100) * 45) / 100 +
                             ((finalizePercent * 100) / 100) * 10 / 100;
            }
            else
            {
                newPercent = (((programmingPercent * 100) / 100) * 90) / 100 +
                             ((finalizePercent * 100) / 100) * 10 / 100;
            }
        }

        public void Initialize()
        {
            IsAborted = false;
            dataProgrammed = 0;
            traces.Clear();
            outputTexts.Clear();
        }

        public void SetTraceDelegate(SendingTrace sendTrace)
        {
            this.sendTrace = sendTrace;
        }

        public void SetOutputDelegate(SendingOutput sendOutput)
        {
            this.sendOutput = sendOutput;
        }

        public void SetProgressInfoDelegate(SendProgressInfo sendProgressInfo)
        {
            this.sendProgressInfo = sendProgressInfo;
        }

        public void SetProgressStateDelegate(SendProgressState sendProgressState)
        {
            this.sendProgressState = sendProgressState;
        }

        public void SetProgressState(ProgressState state)
        {
            newProgressState = state;
            waitInput.Set();
        }

        /// <summary>
        /// The prefix comes from the first type test that matches, so the order of the tests
        /// decides the label.
        /// </summary>
        public void LogText(object o, string text)
        {
            var senderName = "";
            if (o is Messaging.Messenger)
                senderName = "[Messenger] - ";
            else if (o is Programmer)
                senderName = "[Programmer] - ";
            else if (o is SequenceLogic.ProgrammingLogic)
                senderName = "[ProgrammingLogic] - ";
            else if (o is SequenceLogic.Configurator)
                senderName = "[Configurator] ";
            else if (o is SequenceLogic.Authenticator)
                senderName = "[Authenticator] - ";
            else if (o is SequenceLogic.ImageLoader)
                senderName = "[ImageLoader] - ";
            else if (o is ImageHandling.ImageCollection)
                senderName = "[ImageCollection] - ";
            else if (o is ImageHandling.ImageFile)
                senderName = "[ImageFile] - ";
            else if (o is SequenceLogic.Bb0Logic)
                senderName = "[Bb0Logic] - ";
            else if (o is SequenceLogic.HashLoader)
                senderName = "[HashLoader] - ";
            else
                senderName = "[UnknownObject] - ";

            senderName += text;
            LogText(senderName);
        }

        private void LogText(string text)
        {
            AddTimeStamp(ref text);
            // The same list object is used as the monitor by GetOuputText, which only tries to
            // enter it. A busy lock therefore makes the listener skip a pass rather than block.
            lock (outputTexts)
            {
                outputTexts.Add(text);
            }
            waitInput.Set();
        }

        private void AddTimeStamp(ref string text)
        {
            DateTime currentTime = DateTime.Now;
            // This produces text like "14:03:07:1234 : message", with ten-thousandths of a second
            // after the last colon.
            string formattedText = currentTime.ToString("HH:mm:ss:ffff");

            formattedText += " : ";
            formattedText += text;

            text = formattedText;
        }

        public void SendTrace(byte[] trace)
        {
            string traceStr;

            lock (traces)
            {
                // Decoding and time-stamping happen inside the lock, so traces keep the order in
                // which their locks were taken.
                traceStr = Encoding.UTF8.GetString(trace);

                AddTimeStamp(ref traceStr);

                traces.Add(traceStr);
            }

            waitInput.Set();
        }

        public void ListenTraces()
        {
            keepAlive = true;
            // This clears any signal left over from before this listening session.
            waitInput.Reset();
            string trace;
            while (keepAlive)
            {
                if (GetTrace(out trace))
                    sendTrace(trace);

                string outputText;
                if (GetOuputText(out outputText))
                    sendOutput(outputText);

                if (percent != newPercent)
                {
                    percent = newPercent;
                    sendProgressInfo(percent, programmingSpeed);
                }

                if (currentProgressState != newProgressState)
                {
                    currentProgressState = newProgressState;
                    sendProgressState(currentProgressState);
                }

                // Each pass moves at most one item from each queue, so a burst of lines is spread
                // over several 10 ms passes.
                Thread.Sleep(10);
            }

            // After StopListening, the latest percent and state are delivered before the queued
            // text, and only if they changed.
            if (percent != newPercent)
            {
                percent = newPercent;
                sendProgressInfo(percent, programmingSpeed);
            }

            if (currentProgressState != newProgressState)
            {
                currentProgressState = newProgressState;
                sendProgressState(currentProgressState);
            }

            while (GetTrace(out trace))
            {
                sendTrace(trace);
            }

            string outputTxt;
            while (GetOuputText(out outputTxt))
            {
                sendOutput(outputTxt);
            }
            
            // The quit line goes straight to the output delegate, so it is always the last output
            // after the drained queue.
            var quitMessage = "Quit tracer!";
            AddTimeStamp(ref quitMessage);
            sendOutput(quitMessage);
        }

        private bool GetOuputText(out string text)
        {
            if (Monitor.TryEnter(outputTexts))
            {
                if (outputTexts.Count > 0)
                {
                    text = outputTexts[0];
                    outputTexts.RemoveAt(0);
                    Monitor.Exit(outputTexts);
                    return true;
                }
                Monitor.Exit(outputTexts);
            }
            text = "";
            return false;
        }

        private bool HasInput()
        {
            return traces.Count > 0 && outputTexts.Count > 0;
        }

        /// <summary>
        /// Unlike GetOuputText, this waits for the lock, so a trace is never skipped on contention.
        /// </summary>
        private bool GetTrace(out string trace)
        {
            trace = String.Empty;

            lock (traces)
            {
                if (traces.Count > 0)
                {
                    trace = traces[0];
                    traces.RemoveAt(0);
                    return true;
                }
            }
            return false;
        }

        public void StopListening()
        {
            keepAlive = false;
        }

        public void SetTotalDataSize(long totalDataSize)
        {
            totalData = totalDataSize;
            // Resetting the last sent percent makes the next listener pass report any non-zero
            // computed value again.
            percent = 0;
        }

        public void SendEraseProgress(int erasePercent)
        {
            erasingPercent = erasePercent;
            CalculateProgrammingPercent();
        }

        public void SendFinalizeProgress(int finalizePercent)
        {
            this.finalizePercent = finalizePercent;
            CalculateProgrammingPercent();
        }

        /// <summary>
        /// This overrides the weighted value, but the next erase, finalize or byte update
        /// recomputes and replaces it.
        /// </summary>
        public void SetTotalProgress(int percent)
        {
            newPercent = percent;
        }

        public void Abort()
        {
            IsAborted = true;
        }

        public void SetTotalEraseAreaSize(long totalEraseAreaSize)
        {
            totalEraseSize = totalEraseAreaSize;
        }


        public bool IsAlive
        {
            get { return keepAlive; }
        }

        public bool IsAborted { get; internal set; }
    }
}
