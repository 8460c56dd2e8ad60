/*
 * Keeps one shared stack of cleanup handlers and invokes them from a single callback hooked to
 * both the app domain's unload and the process's exit events, holding one lock while registering
 * or running them. A serializable exception type with no members of its own is declared alongside.
 */
namespace Nokia.Pelravik.Uefi.FlashApp.Core {
    using System;
    using System.Collections;
    using System.Security;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.Serialization;

    internal class ModuleUninitializer : Stack {
        internal static ModuleUninitializer _ModuleUninitializer;
        private static object @lock;

        [SecurityCritical]
        static ModuleUninitializer() {
            // The lock is created before the instance, so it already exists whenever AddHandler or
            // the unload callback takes it.
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer() {
            AppDomain.CurrentDomain.DomainUnload += new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(this.SingletonDomainUnload);
        }

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler) {
            lock (@lock) {
                // PrepareDelegate prepares the handler in advance so it can run during shutdown
                // without further compilation.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
        }

        [PrePrepareMethod, SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments) {
            lock (@lock) {
                IEnumerator enumerator = null;
                try {
                    enumerator = GetEnumerator();
                    // Stack enumeration yields the most recently pushed handler first, so cleanup
                    // runs in reverse order of registration.
                    while (enumerator.MoveNext()) {
                        EventHandler current = (EventHandler) enumerator.Current;
                        current(source, arguments);
                    }
                } finally {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null) {
                        disposable.Dispose();
                    }
                }
            }
        }
    }

    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception {
        public OpenMPWithMultipleAppdomainsException() {
        }

        /// <summary>
        /// Used when the exception is deserialized.
        /// </summary>
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
