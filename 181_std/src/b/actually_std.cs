/*
 * Keeps one process-wide stack of event handlers and runs them when the current AppDomain unloads
 * or the process exits. The static constructor builds the lock and then the single instance, whose
 * constructor subscribes SingletonDomainUnload to both events. AddHandler pushes handlers under
 * that lock. A serializable exception type with no members of its own is also declared.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Printing;
using System.Security.Permissions;

namespace b
{
    /// <summary>
    /// Because this derives from Stack, enumeration in SingletonDomainUnload runs the last added
    /// handler first.
    /// </summary>
    class ModuleUninitializer : System.Collections.Stack
    {
        [System.Security.SecuritySafeCritical()]
        internal void AddHandler(System.EventHandler handler)
        {
            // lockTaken records whether Monitor.Enter really took the lock, so the finally block
            // exits only a lock it holds.
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler now so it is ready to run inside the constrained region at
                // unload.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(@lock);
            }
        }
        [System.Security.SecurityCritical()]
        static ModuleUninitializer()
        {
            // The lock is created before the instance, so it exists by the time AddHandler can be
            // reached.
            @lock = new System.Object();
            _ModuleUninitializer = new ModuleUninitializer();
        }
        private static object @lock;
        internal static ModuleUninitializer _ModuleUninitializer;
        [System.Runtime.ConstrainedExecution.PrePrepareMethod()]
        [System.Security.SecurityCritical()]
        private void SingletonDomainUnload(object source, System.EventArgs arguments)
        {
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref lockTaken);
                // The lock stays held while every handler runs, so a concurrent AddHandler waits
                // until all have finished.
                System.Collections.IEnumerator enumerator = this.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ((System.EventHandler)(enumerator.Current))(source, arguments);
                    }
                }
                finally
                {
                    System.Collections.IEnumerator enumerator2 = enumerator;
                    System.IDisposable disposable = enumerator2 as System.IDisposable;
                    // Disposes the enumerator only if it implements IDisposable.
                    if (disposable != null) disposable.Dispose();
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(@lock);
            }
        }
        [System.Security.SecuritySafeCriticalAttribute()]
        private ModuleUninitializer()
        {
            System.EventHandler handler = new System.EventHandler(this.SingletonDomainUnload);
            System.AppDomain.CurrentDomain.DomainUnload += handler;
            System.AppDomain.CurrentDomain.ProcessExit += handler;
        }
    }
    [Serializable]
    class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        /// <summary>
        /// Used when the exception is deserialized.
        /// </summary>
        protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
        public OpenMPWithMultipleAppdomainsException() { }
    }
}
