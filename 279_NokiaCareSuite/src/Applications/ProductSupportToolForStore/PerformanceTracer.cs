/*
 * Times named actions and writes each elapsed time through the diagnostics tracer for T.
 * BeginTracing starts a stopwatch and puts it at the front of a list shared by all callers with
 * the same T. EndTracing stops and removes the first entry with the same name, then logs it. Both
 * methods carry the Conditional attribute for PERFORMANCE_TRACE, so calls to them are dropped at
 * compile time unless that symbol is defined.
 */
namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;

    internal static class PerformanceTracer<T>
    {
        /// <summary>
        /// Holds the running timers for this T; every access locks on the list itself.
        /// </summary>
        private static readonly LinkedList<PerformanceTracerInternal> PerformanceTracerInternals =
            new LinkedList<PerformanceTracerInternal>();

        internal static ReadOnlyCollection<PerformanceTracerInternal> Tracers
        {
            get
            {
                lock (PerformanceTracerInternals)
                {
                    // Returns a copy, so callers can enumerate it while other threads begin or end
                    // tracing.
                    return new List<PerformanceTracerInternal>(PerformanceTracerInternals).AsReadOnly();
                }
            }
        }

        [Conditional("PERFORMANCE_TRACE")]
        public static void BeginTracing(string actionName)
        {
            PerformanceTracerInternal performanceTracer =
                PerformanceTracerInternal.StartNew(actionName);
            lock (PerformanceTracerInternals)
            {
                // Adding at the front makes EndTracing match the most recent start: after two
                // BeginTracing("Load") calls, the first EndTracing("Load") stops the second timer.
                PerformanceTracerInternals.AddFirst(performanceTracer);
            }
        }

        [Conditional("PERFORMANCE_TRACE")]
        public static void EndTracing(string actionName)
        {
            lock (PerformanceTracerInternals)
            {
                for (LinkedListNode<PerformanceTracerInternal> node =
                    PerformanceTracerInternals.First;
                     node != null;
                     node = node.Next)
                {
                    PerformanceTracerInternal performanceTracer = node.Value;
                    // The names are compared case-sensitively; an EndTracing call with no matching
                    // start does nothing and logs nothing.
                    if (performanceTracer.ActionName.Equals(
                        actionName, StringComparison.Ordinal))
                    {
                        Stopwatch stopwatch = performanceTracer.Stopwatch;
                        stopwatch.Stop();
                        PerformanceTracerInternals.Remove(node);
                        Diagnostics.Tracer<T>.WriteInformation(
                            "{0} time was {1}.", actionName, stopwatch.Elapsed);
                        // Stops after the first match, so each EndTracing call ends at most one
                        // timer.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs an action name with a stopwatch that is already running; StartNew is the only way
        /// to create one.
        /// </summary>
        internal sealed class PerformanceTracerInternal
        {
            private readonly string actionName;
            private readonly Stopwatch stopwatch;

            private PerformanceTracerInternal(string actionName, Stopwatch stopwatch)
            {
                this.actionName = actionName;
                this.stopwatch = stopwatch;
            }

            public Stopwatch Stopwatch
            {
                get { return this.stopwatch; }
            }

            public string ActionName
            {
                get { return this.actionName; }
            }

            public static PerformanceTracerInternal StartNew(string actionName)
            {
                return new PerformanceTracerInternal(actionName, Stopwatch.StartNew());
            }
        }
    }
}
