/*
 * Defines the stages of a programming run, plus the EventArgs classes and delegates that report
 * stage changes, progress percentage with speed, output text and device trace text. Each EventArgs
 * class wraps its constructor values in properties with internal setters, so code outside the
 * assembly can read them but not change them. The delegates in the Logger namespace carry the same
 * values as plain parameters.
 */
using System;

namespace Nokia.Wezen.Programming
{
    #region Enums

    public enum ProgressState
    {
        Preparing,
        LoadingFiles,
        Programming,
        Erasing,
        RestoringModemSw
    }

    #endregion

    #region EventArgs

    public class ProgressStateEventArgs : EventArgs
    {
        public ProgressStateEventArgs(ProgressState state)
        {
            State = state;
        }

        public ProgressState State { get; internal set; }
    }

    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Percent and speed are stored exactly as given, with no range check.
        /// </summary>
        public ProgressEventArgs(int percent, double speed)
        {
            Percent = percent;
            Speed = speed;
        }

        public int Percent { get; internal set; }
        public double Speed { get; internal set; }
    }

    public class OutputEventArgs : EventArgs
    {
        public OutputEventArgs(string output)
        {
            OutputText = output;
        }

        public string OutputText { get; internal set; }
    }

    public class DeviceTraceEventArgs : EventArgs
    {
        public DeviceTraceEventArgs(string trace)
        {
            TraceText = trace;
        }

        public string TraceText { get; internal set; }
    }

    #endregion
}

namespace Nokia.Wezen.Programming.Logger
{
    #region Delegates

    public delegate void SendProgressState(ProgressState state);
    public delegate void SendProgressInfo(int percent, double programmingSpeed);
    public delegate void SendingOutput(string output);
    public delegate void SendingTrace(string trace);
    #endregion
}
