/*
 * Stand-in for the base of the device tests of the Draco (Quasar) libraries, which talk to the
 * phone's test servers over the ISI messaging of a Draco connection: a test needs a connection with
 * ISI messaging, Initialize before use, and a connected simulated phone for each request.
 */
using System;
using FuseLib;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;

namespace Nokia.Draco.Quasar.DeviceTests
{
    /// <summary>
    /// A device test on a Draco connection.
    /// </summary>
    public abstract class DeviceTest : IInitializable, IReleasable
    {
        private readonly IDracoConnection connection;
        private bool initialized;

        protected DeviceTest(IDracoConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            this.connection = connection;
        }

        public void Initialize()
        {
            if (!(this.connection.GetMessaging() is IDracoIsiMessaging))
            {
                throw new WrongConnectionTypeException("The connection has no ISI messaging.");
            }

            this.initialized = true;
        }

        public void Release()
        {
            this.initialized = false;
        }

        /// <summary>
        /// Throws a TimeoutException, as a request does that no phone answers, when the test is not
        /// initialized or the phone is gone.
        /// </summary>
        protected void EnsureConnected()
        {
            if (!this.initialized || !StandInPhone.IsConnected)
            {
                throw new TimeoutException("The phone did not answer the test request.");
            }
        }
    }
}
