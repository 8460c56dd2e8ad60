/*
 * Keeps a static list of ThreadSafeTracer instances that all write into one main trace writer.
 * CreateTraceSource makes a tracer at the current level, attaches the registered writer's
 * listener, and records the tracer. RegisterDiagnosticTrace installs the writer, wraps it in
 * a TraceListenerAdapter when needed, attaches it to every existing tracer and starts them. The
 * enable, disable, change-folder and move operations all act on the writer and every tracer
 * together. RegisterDiagnosticTrace must run before any of them, because each one dereferences
 * MainTraceWriter, which is null until then. Only tracer creation and the process-exit cleanup
 * take LoggerLock.
 */
namespace Nokia.CareSuite.Framework.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;

    using Nokia.CareSuite.Framework.ApplicationModel.Primitives;

    /// <summary>
    /// Defines how to manage the CareSuite Framework traces.
    /// </summary>
    public static class CareSuiteTraceManager
    {
        // Every time the main trace listener is modified we need to ensure for the main trace listener to be updated.
        // Use this lock to ensure this synchronization.
        private static readonly object LoggerLock;

        /// <summary>
        /// Contains the registered tracers.
        /// </summary>
        private static List<IThreadSafeTracer> tracers;

        /// <summary>
        /// Contains the <see cref="DiagnosticLogTextWriter"/> that all the Trace Sources will write into.
        /// </summary>
        private static ITraceWriter mainTraceWriter;

        /// <summary>
        /// Contains the listener of <see cref="mainTraceWriter"/>: the writer itself or its adapter.
        /// </summary>
        private static TraceListener mainTraceListener;

        /// <summary>
        /// Contains the logging level.
        /// </summary>
        private static SourceLevels traceLevel;

        /// <summary>
        /// Initializes static member of the CareSuiteTraceManager class.
        /// </summary>
        static CareSuiteTraceManager()
        {
            // The static constructor runs once before first use; hooking ProcessExit makes every
            // tracer get closed when the process ends.
            LoggerLock = new object();
            tracers = new List<IThreadSafeTracer>();
            AppDomain.CurrentDomain.ProcessExit += OnCurrentDomainProcessExit;
        }

        /// <summary>
        /// Gets or sets the trace list. This is used for unit test to facilitate inspecting the 
        /// contents of the list.
        /// </summary>
        internal static List<IThreadSafeTracer> Tracers
        {
            // The setter swaps the whole list without taking LoggerLock, and every later operation
            // works on the new list.
            get { return tracers; }
            set { tracers = value; }
        }

        /// <summary>
        /// Gets the main trace writer.
        /// </summary>
        internal static ITraceWriter MainTraceWriter
        {
            get
            {
                // Null until RegisterDiagnosticTrace; Enable, Disable, Change and Move all
                // dereference it.
                return mainTraceWriter;
            }
        }

        /// <summary>
        /// Creates a new trace source with the specified name.
        /// </summary>
        /// <param name="sourceName">The trace source name.</param>
        /// <returns>A new trace source.</returns>
        public static ThreadSafeTracer CreateTraceSource(string sourceName)
        {
            try
            {
                // The lock makes creating and adding a tracer atomic against the exit handler,
                // which closes and clears the list under the same lock.
                lock (LoggerLock)
                {
                    // The new tracer starts at the shared level. That is Off, the enum's zero
                    // default, before any registration or after Disable(false), and All after
                    // Register, Enable or Move.
                    var tracer = new ThreadSafeTracer(sourceName, traceLevel);
                    // The registered writer's listener is attached, the adapter for a writer that is
                    // not a TraceListener itself.
                    var writer = mainTraceListener;
                    if (writer != null)
                    {
                        tracer.AddTraceListener(writer);
                    }

                    Tracers.Add(tracer);
                    return tracer;
                }
            }
            catch(Exception e)
            {
                // Reports the failure through System.Diagnostics.Trace, then rethrows with the
                // original stack preserved.
                System.Diagnostics.Trace.WriteLine("CareSuiteTraceManager CreateTraceSource throws:"+e.Message);
                throw;
            }
        }


        /// <summary>
        /// Disable diagnostic logs and if the removeCurrentLogFile parameter is set, delete the current diagnostic log file.
        /// </summary>
        /// <param name="removeCurrentLogFile">Indicates whether the current diagnostic log file should be removed.</param>
        public static void DisableDiagnosticLogs(bool removeCurrentLogFile)
        {
            // True closes every tracer and deletes the file; false keeps the file, stops tracing
            // and sets the level to Off.
            if (removeCurrentLogFile)
            {
                foreach (IThreadSafeTracer tracer in Tracers)
                {
                    tracer.Close();
                }

                try
                {
                    // A null writer or a failed delete surfaces only as the wrapped
                    // InvalidOperationException, after all tracers are already closed.
                    File.Delete(MainTraceWriter.LogFilePath);
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Cannot Disable diagnostic log", e);
                }
            }
            else
            {
                // Written before tracing stops so that the announcement still reaches the log.
                CareSuiteTracer<DiagnosticLogTextWriter>.WriteInformation("Diagnostic logs Disabled.");
                foreach (IThreadSafeTracer tracer in Tracers)
                {
                    tracer.StopTracing();
                }

                // Tracers created from now on start silent.
                traceLevel = SourceLevels.Off;
            }
        }

        /// <summary>
        /// Enable diagnostic logs.
        /// </summary>
        public static void EnableDiagnosticLogs()
        {
            if (MainTraceWriter.IsClosed)
            {
                // The folder is reset to a fixed location under CommonApplicationData only when
                // the writer is closed; an open writer keeps its current folder.
                MainTraceWriter.SetLogFolder(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Nokia\Nokia Care Suite\Logs\Diagnostic\");
            }

            foreach (IThreadSafeTracer tracer in Tracers)
            {
                tracer.StartTracing();
            }

            traceLevel = SourceLevels.All;
            // Logged after tracers restart and the level is raised, so the message is recorded.
            CareSuiteTracer<DiagnosticLogTextWriter>.WriteInformation("Diagnostic logs Enabled.");
        }

        /// <summary>
        /// Changes the folder containing the current log file. 
        /// </summary>
        /// <param name="newPath">The new folder for current log file.</param>
        public static void ChangeDiagnosticLogFolder(string newPath)
        {
            // Only the writer is pointed at the new folder: the existing file is not moved and
            // tracers are not restarted, unlike MoveDiagnosticLogFile.
            MainTraceWriter.SetLogFolder(newPath);
            CareSuiteTracer<DiagnosticLogTextWriter>.WriteInformation("Diagnostic logs folder changed.");
        }

        /// <summary>
        /// Moves the current log file to a new location.
        /// </summary>
        /// <param name="newPath">The path to move the log file.</param>
        public static void MoveDiagnosticLogFile(string newPath)
        {
            try
            {
                // Order: close tracers, create the folder (no-op if present), move the file under
                // its same name, repoint the writer, restart tracers.
                foreach (IThreadSafeTracer tracer in Tracers)
                {
                    tracer.Close();
                }

                Directory.CreateDirectory(newPath);
                // Example: LogFilePath C:\Logs\diag.log and newPath D:\New give D:\New\diag.log;
                // File.Move throws if that target already exists.
                File.Move(mainTraceWriter.LogFilePath, Path.Combine(newPath, Path.GetFileName(mainTraceWriter.LogFilePath)));
                MainTraceWriter.ChangeLogFolder(newPath);

                foreach (IThreadSafeTracer tracer in Tracers)
                {
                    tracer.StartTracing();
                }

                traceLevel = SourceLevels.All;

                CareSuiteTracer<DiagnosticLogTextWriter>.WriteInformation("Diagnostic logs folder changed.");
            }
            catch (Exception e)
            {
                // Any failure, even one before the restart loop, leaves tracers closed and
                // surfaces as InvalidOperationException.
                throw new InvalidOperationException("Cannot move diagnostic log file", e);
            }
        }

        /// <summary>
        /// Registers a central trace manager.
        /// </summary>
        /// <param name="writer">The <see cref="ITraceWriter"/>.</param>
        public static void RegisterDiagnosticTrace(ITraceWriter writer)
        {
            // Replaces any previously registered writer for later CreateTraceSource calls.
            mainTraceWriter = writer;

            var tempWriter = writer as TraceListener;
            if (tempWriter == null)
            {
                // The adapter forwards only TraceData; its Write and WriteLine always throw.
                tempWriter = new TraceListenerAdapter(writer);
            }

            mainTraceListener = tempWriter;

            foreach (IThreadSafeTracer t in Tracers)
            {
                t.AddTraceListener(tempWriter);
                t.StartTracing();
            }

            // Tracers created after registration start at All.
            traceLevel = SourceLevels.All;
        }

        /// <summary>
        /// Closes the writer at process exit.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private static void OnCurrentDomainProcessExit(object sender, EventArgs e)
        {
            try
            {
                lock (LoggerLock)
                {
                    // The loop casts each entry to ThreadSafeTracer; that failure and any close
                    // failure are swallowed, since the process is exiting.
                    foreach (ThreadSafeTracer tracer in Tracers)
                    {
                        tracer.Close();
                    }

                    // Emptied after closing so later operations find no closed tracers.
                    Tracers.Clear();
                }
            }
            catch (Exception)
            {
                // Ignore the exception!
            }
        }
    }
}
