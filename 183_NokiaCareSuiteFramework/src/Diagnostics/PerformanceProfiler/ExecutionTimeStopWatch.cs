/*
 * Measures the elapsed time of named operations and writes progress lines through Trace. It does
 * so only when a flag file exists in the current directory at the moment the type is first used.
 * Each operation name maps to one Stopwatch in a shared dictionary: Start creates and runs it,
 * Pause and Resume stop and restart it, PrintElapsedExecutionTime reports without losing running
 * time, and Stop removes it, optionally printing a final total. All public work runs under one
 * lock and swallows every exception, so timing never alters the flow of the code it measures.
 * Unknown names are ignored, and so is a second Start for a name already in use.
 */
namespace Nokia.CareSuite.Framework.Diagnostics.PerformanceProfiler
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// ExecutionTimeStopWatch is a static utility class which provides methods
    /// to measure time between code blocks and to output this information 
    /// on Debug-Window. This class is for Debugging and Performance profiling purposes only.
    /// Use PerformanceProfiling.Enabled .flag file in Framework folder of CST to enable the output.
    /// </summary>
    public static class ExecutionTimeStopWatch
    {
        #region Constants and Fields

        /// <summary>
        /// This is a relative path, so File.Exists resolves it against the process's current
        /// working directory, not against the assembly's folder.
        /// </summary>
        private const string ExecutionTimeEnableFilename = "performanceprofiling.enabled";

        /// <summary>
        /// Holds running and paused timers keyed by operation name; an entry exists from Start
        /// until Stop. Dictionary is not thread-aware, so every access goes through LockObject.
        /// </summary>
        private static readonly Dictionary<string, Stopwatch> ExecutionTimers;

        /// <summary>
        /// Decided once in the static constructor and fixed for the life of the process. Creating
        /// or deleting the flag file later has no effect.
        /// </summary>
        private static readonly bool IsEnabled;

        /// <summary>
        /// A single lock that serializes all dictionary access and trace output across threads.
        /// </summary>
        private static readonly object LockObject;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes static members of the ExecutionTimeStopWatch class. 
        /// </summary>
        static ExecutionTimeStopWatch()
        {
            ExecutionTimers = new Dictionary<string, Stopwatch>();
            LockObject = new object();

            // File.Exists returns false rather than throwing for most bad paths. If anything else
            // fails, the catch leaves IsEnabled false.
            try
            {
                if (File.Exists(ExecutionTimeEnableFilename))
                {
                    IsEnabled = true;
                }
            }
            catch (Exception)
            {
                // Exception is silently thrown away, performance profiling flag file is not there.                
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Pauses the process stop watch which is running with operationName.
        /// </summary>
        /// <param name="operationName"> List of hierarchy elements, for example:
        /// list [ "Nokia Care Suite", "Tec-ID 12345678"] would be displayed as
        /// Nokia Care Suite\Tec-ID 12345678\[operationName] in the output.
        /// </param>
        public static void Pause(string operationName)
        {
            try
            {
                lock (LockObject)
                {
                    // The disabled state is checked first, so when profiling is off every call
                    // returns right after taking the lock.
                    if (!IsEnabled)
                    {
                        return;
                    }

                    // Pausing a name that was never started, or that was already stopped, does
                    // nothing.
                    if (!ExecutionTimers.ContainsKey(operationName))
                    {
                        return;
                    }

                    // Stopping only freezes the elapsed time; the entry stays so that Resume or
                    // Stop can still find it. Pausing twice just stops a watch that is already
                    // stopped.
                    ExecutionTimers[operationName].Stop();
                    // Printed after the watch stops, so the reported milliseconds are the total
                    // frozen at the pause.
                    PrintMessage(operationName, "Paused ");
                }
            }
            catch (Exception)
            {
                // NOTE: Ignore all exceptions.
                // Because this method is used to profile execution times only, it should never affect to the rest of the code.
                // Swallow.
            }
        }

        /// <summary>
        /// Prints stopwatch's elapsed execution time to output. The stopwatch keeps running
        /// after the message has been printed.</summary>
        /// <param name="operationName">Operation name to be printed.</param>
        /// <param name="message">Message to be printed. Elapsed milliseconds will be printed after the given message.</param>
        /// <exception cref="Exception">Any exceptions.</exception>
        public static void PrintElapsedExecutionTime(string operationName, string message)
        {
            try
            {
                lock (LockObject)
                {
                    if (!IsEnabled)
                    {
                        return;
                    }

                    if (!ExecutionTimers.ContainsKey(operationName))
                    {
                        return;
                    }

                    var stopWatch = ExecutionTimers[operationName];
                    // The watch is halted while the line is written, so tracing time is not
                    // counted, and then restarted. For example, at 1200 ms the line reports 1200
                    // and timing continues from there. A paused watch stays paused after this
                    // call.
                    var wasRunning = stopWatch.IsRunning;
                    stopWatch.Stop();
                    PrintMessage(operationName, message);
                    if (wasRunning)
                    {
                        stopWatch.Start();
                    }
                }
            }
            catch (Exception)
            {
                // NOTE: Ignore all exceptions.
                // Because this method is used to profile execution times only, it should never affect to the rest of the code.
                // Swallow.
            }
        }

        /// <summary>
        /// Resumes the stopwatch after pause, if stopwatch is not running this has no effect
        /// and stopwatch can not be resumed.
        /// </summary>
        /// <param name="operationName">Operation name to be resumed.</param>
        /// <exception cref="Exception">Any exceptions.</exception>
        public static void Resume(string operationName)
        {
            try
            {
                lock (LockObject)
                {
                    if (!IsEnabled)
                    {
                        return;
                    }

                    if (!ExecutionTimers.ContainsKey(operationName))
                    {
                        return;
                    }

                    // Printed before the watch starts, so the line shows the time accumulated
                    // before the pause. Resuming a watch that is already running leaves it
                    // running, but the line is still printed.
                    PrintMessage(operationName, "Resumed ");
                    ExecutionTimers[operationName].Start();
                }
            }
            catch (Exception)
            {
                // NOTE: Ignore all exceptions.
                // Because this method is used to profile execution times only, it should never affect to the rest of the code.
                // Swallow.
            }
        }

        /// <summary>
        /// Start executing profiling for given operation.
        /// </summary>
        /// <param name="operationName">List of hierarchy elements, for example:
        /// list [ "Nokia Care Suite", "Tec-ID 12345678"] would be displayed as
        /// Nokia Care Suite\Tec-ID 12345678\[operationName] in the output.
        /// </param>
        /// <param name="message">
        /// Message to be added to Start-row, represents information
        /// about execution that is being timed.
        /// </param>
        /// <exception cref="Exception">Any exceptions.</exception>        
        public static void Start(string operationName, string message)
        {
            try
            {
                lock (LockObject)
                {
                    if (!IsEnabled)
                    {
                        return;
                    }

                    // A name already in use is ignored rather than restarted. Repeated or nested
                    // Start calls with the same name therefore keep the first timing.
                    if (ExecutionTimers.ContainsKey(operationName))
                    {
                        return;
                    }

                    // Printed before the entry is added, so PrintMessage takes its branch for
                    // unknown names and writes only the Starting line with the operation name.
                    PrintMessage(operationName, message);

                    // The watch is created and started inside the lock, immediately before it is
                    // registered under the name.
                    var stopWatch = new Stopwatch();
                    stopWatch.Start();
                    ExecutionTimers.Add(operationName, stopWatch);
                }
            }
            catch (Exception)
            {
                // NOTE: Ignore all exceptions.
                // Because this method is used to profile execution times only, it should never affect to the rest of the code.
                // Swallow.
            }
        }

        /// <summary>
        /// Start executing profiling for given operation.
        /// </summary>
        /// <param name="operationName">Operation name, e.g. "Updating SW".</param>
        public static void Start(string operationName)
        {
            // When profiling is disabled, this overload returns without taking the lock.
            if (!IsEnabled)
            {
                return;
            }

            // Delegates to the two-argument overload, which repeats the enabled check under the
            // lock.
            Start(operationName, string.Empty);
        }

        /// <summary>
        /// Stops the process stop watch which is running with operationName.
        /// </summary>
        /// <param name="operationName"> List of hierarchy elements, for example:
        /// list [ "Nokia Care Suite", "Tec-ID 12345678"] would be displayed as
        /// Nokia Care Suite\Tec-ID 12345678\[operationName] in the output.
        /// </param>
        /// <exception cref="Exception">Any exceptions.</exception>
        public static void Stop(string operationName)
        {
            try
            {
                lock (LockObject)
                {
                    if (!IsEnabled)
                    {
                        return;
                    }

                    if (!ExecutionTimers.ContainsKey(operationName))
                    {
                        return;
                    }

                    // Stops and removes the entry without printing anything. The two-argument
                    // overload writes a final total line instead.
                    var stopWatch = ExecutionTimers[operationName];
                    stopWatch.Stop();
                    // Removing the entry frees the name, so a later Start begins a fresh timing
                    // from zero.
                    ExecutionTimers.Remove(operationName);                    
                }
            }
            catch (Exception)
            {
                // NOTE: Ignore all exceptions.
                // Because this method is used to profile execution times only, it should never affect to the rest of the code.
                // Swallow.
            }
        }

        /// <summary>
        /// Stop executing profiling for given operation.
        /// </summary>
        /// <param name="operationName"> List of hierarchy elements, for example:
        /// list [ "Nokia Care Suite", "Tec-ID 12345678"] would be displayed as
        /// Nokia Care Suite\Tec-ID 12345678\[operationName] in the output.
        /// </param>
        /// <param name="message">
        /// Message to be added to the ending row, represents information
        /// about execution that is being timed.
        /// </param>
        /// <exception cref="Exception">Any exceptions.</exception>
        public static void Stop(string operationName, string message)
        {
            try
            {
                lock (LockObject)
                {
                    if (!IsEnabled)
                    {
                        return;
                    }

                    if (!ExecutionTimers.ContainsKey(operationName))
                    {
                        return;
                    }

                    var stopWatch = ExecutionTimers[operationName];
                    stopWatch.Stop();
                    // Printed while the entry is still in the dictionary, because
                    // PrintEndingMessage writes only when the name is present. Removing the entry
                    // first would suppress the line.
                    PrintEndingMessage(operationName, message, stopWatch);
                    ExecutionTimers.Remove(operationName);
                }
            }
            catch (Exception)
            {
                // NOTE: Ignore all exceptions.
                // Because this method is used to profile execution times only, it should never affect to the rest of the code.
                // Swallow.
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Prints an ending text.
        /// </summary>
        /// <param name="operationName">The operation name.</param>
        /// <param name="message">The given message.</param>
        /// <param name="stopWatch">The stop watch.</param>
        /// <exception cref="Exception">Any exceptions from underlying code.</exception>
        private static void PrintEndingMessage(string operationName, string message, Stopwatch stopWatch)
        {
            try
            {
                // The only caller, Stop, calls this inside the lock after confirming the entry
                // exists, so this check passes there.
                if (ExecutionTimers.ContainsKey(operationName))
                {
                    // The elapsed time excludes paused intervals. For example, running 500 ms,
                    // pausing for 300 ms and running 200 ms more reports 700 milliseconds.
                    Trace.WriteLine("-- Performance Profiling -- : [" + operationName + "]: ended with \"" + message + "\" in " + stopWatch.ElapsedMilliseconds + " milliseconds.");
                }
            }
            catch (Exception)
            {
                // NOTE: Ignore all exceptions.
                // Because this method is used to profile execution times only, it should never affect to the rest of the code.
                // Swallow.
            }
        }        

        /// <summary>
        /// Prints a message to the Output-window.
        /// </summary>
        /// <param name="operationName">Operation name to be printed.</param>
        /// <param name="message">Message to be printed along with the operation name. Will be like "[operationName]: message"
        /// or "[operationName]: message + elapsedMilliSeconds"</param>
        private static void PrintMessage(string operationName, string message)
        {
            try
            {
                // Pause, Resume and PrintElapsedExecutionTime call this only after confirming the
                // name exists, so they always get a progress line with the current milliseconds.
                // Only Start reaches the else branch, because it calls this before registering the
                // name.
                if (ExecutionTimers.ContainsKey(operationName))
                {
                    var stopWatch = ExecutionTimers[operationName];
                    // For example, name Load with message "Paused " at 1200 ms prints [Load]:
                    // "Paused " in 1200 milliseconds.
                    Trace.WriteLine("-- Performance Profiling -- : [" + operationName + "]: \"" + message + "\" in " + stopWatch.ElapsedMilliseconds + " milliseconds.");
                }
                else
                {
                    Trace.WriteLine("-- Performance Profiling -- : Starting [" + operationName + "] -operation.");
                }
            }
            catch (Exception)
            {
                // NOTE: Ignore all exceptions.
                // Because this method is used to profile execution times only, it should never affect to the rest of the code.
                // Swallow.
                return;
            }
        }
        #endregion
    }
}
