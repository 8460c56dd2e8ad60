/*
 * Keeps a process-wide, lock-guarded set of trace objects for data package downloads that have
 * been started, so other code can ask whether a trace is present. Traces are compared with Equals
 * and stored at most once. The object behind Instance can be swapped through SetInstance.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    internal sealed class DownloadingDataPackagesTracer
    {
        // Fields.
        private static DownloadingDataPackagesTracer instance = new DownloadingDataPackagesTracer();
        /// <summary>
        /// All reads and writes lock on this list itself.
        /// </summary>
        private readonly List<object> downloadingDPTraces;

        // Constructors.
        internal DownloadingDataPackagesTracer() // For unit testing.
        {
            this.downloadingDPTraces = new List<object>();
        }

        // Properties.
        public static DownloadingDataPackagesTracer Instance
        {
            get
            {
                return instance;
            }
        }

        internal int Count
        {
            get
            {
                lock (this.downloadingDPTraces)
                {
                    return downloadingDPTraces.Count;
                }
            }
        }

        // Methods.
        public void AddTrace(object trace)
        {
            if (trace == null)
                throw new ArgumentNullException("trace");

            lock (this.downloadingDPTraces)
            {
                // Adding a trace that is already present, by Equals, leaves the list unchanged.
                if (this.downloadingDPTraces.Contains(trace) == false)
                    this.downloadingDPTraces.Add(trace);
            }
        }

        public void ClearTraces()
        {
            lock (this.downloadingDPTraces)
            {
                this.downloadingDPTraces.Clear();
            }
        }

        public bool ContainsTrace(Object trace)
        {
            if (trace == null)
                throw new ArgumentNullException("trace");

            lock (this.downloadingDPTraces)
            {
                return this.downloadingDPTraces.Contains(trace);
            }
        }

        public bool RemoveTrace(object trace)
        {
            if (trace == null)
                throw new ArgumentNullException("trace");

            lock (this.downloadingDPTraces)
            {
                // ContainsTrace takes the same lock again; C# locks are reentrant for the owning
                // thread, so this does not block.
                if (ContainsTrace(trace) == false)
                    return false;

                return this.downloadingDPTraces.Remove(trace);
            }
        }

        /// <summary>
        /// Replaces the object Instance returns; code that already holds the previous instance
        /// keeps using it.
        /// </summary>
        internal static void SetInstance(DownloadingDataPackagesTracer tracer) // For unit testing.
        {
            DownloadingDataPackagesTracer.instance = tracer;
        }
    }
}
