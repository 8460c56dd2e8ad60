/*
 * Holds a singleton stack of event handlers that AddHandler fills and that runs, last registered
 * first, when the appdomain unloads or the process exits. It also declares a serializable
 * exception type, the BROM option enums, and a factory that logs an error message through the
 * tracer before returning the BromException built from it.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Text;

using Nokia.Sirrah.Diagnostics;
#endregion

namespace b
{
    // uninitializer used to make sure that registered handlers are called
    // before unloading appdomain (or process).
    // handlers are called when the appdomain unloads or the process exits,
    // eg. GUI application with closing button.
    class ModuleUninitializer : Stack
    {
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            lock (_lock)
            {
                // Prepares the delegate ahead of time, since it will only be invoked during unload
                // or exit.
                RuntimeHelpers.PrepareDelegate(handler);

                Push(handler);
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            // Creating the single instance here also subscribes its unload handler to both events.
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {

            EventHandler domainUnload = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += domainUnload;
            // The same handler serves both events; whichever fires second finds the stack already
            // emptied, so no handler runs twice.
            AppDomain.CurrentDomain.ProcessExit += domainUnload;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            lock (_lock)
            {
                // Pop removes each handler before calling it, so the loop ends with an empty
                // stack.
                while (0 < Count)
                {
                    ((EventHandler)Pop())(source, arguments);
                }
            }
        }

        /// <summary>
        /// Shared by AddHandler and the unload loop so pushes and pops never interleave.
        /// </summary>
        static object _lock = new object();
        internal static ModuleUninitializer _ModuleUninitializer;
    }
    [Serializable]
    class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(
                        SerializationInfo info,
                        StreamingContext context) : base(info, context) { }

        public OpenMPWithMultipleAppdomainsException() { }
    }
}

namespace Nokia.Sirrah.Flash.Brom
{
    public enum BromRestartToMode
    {
        Default,
        Local,
        Normal,
    }

    public enum BromEfuseName
    {
        EnableSBC,
        EnableDAA,
        EnableSLA,
        EnableRootCert,
        SwControlJtag,
    }
    public enum BromFormat
    {
        UserData,
        Full,
    }
    class BromExceptionFactory2
    {
        public static BromException NewBromException(
                    string errorDescription,
                    BromException innerException)
        {
            StringBuilder errorDescriptionEx = new StringBuilder();

            // The "{0}" format copies the description unchanged, writing nothing for null.
            errorDescriptionEx.AppendFormat("{0}", errorDescription);

            Tracer<BromWrapper>.WriteError(errorDescriptionEx.ToString());

            return new BromException(errorDescriptionEx.ToString(), innerException);
        }

        public static BromException NewBromException(
                                    string errorDescription,
                                    int bromReturnValue)
        {
            StringBuilder errorDescriptionEx = new StringBuilder();

            // For example, "Write failed" with -5 yields "Write failed Error: -5".
            errorDescriptionEx.AppendFormat(
                        "{0} Error: {1}",
                        errorDescription,
                        bromReturnValue);

            Tracer<BromWrapper>.WriteError(errorDescriptionEx.ToString());

            // The exception carries the numeric return value as well as the logged text.
            return new BromException(bromReturnValue, errorDescriptionEx.ToString());
        }
    }
}
